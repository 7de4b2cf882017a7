using UnityEngine;
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;

public class UDPHandheldListener {
	private UdpClient _client;
	private int _port;
	public HandheldMessage Message;
	private bool _receiving;

	public UDPHandheldListener(int port) {
		_receiving = false;
		Message = new HandheldMessage();
		_port = port;
		// Binds every local interface on the port; throws here if the port is already in use.
		_client = new UdpClient(new IPEndPoint(IPAddress.Any, port));

		Debug.Log("[UDPHandheldListener] Listening at port " + port);

		try {
			_client.BeginReceive(new AsyncCallback(recv), null);
		} catch(Exception e) {
			Console.WriteLine(e.Message);
		}
	}

	public bool Receiving
	{
		get
		{
			return _receiving;
		}
	}

	/// <summary>
	/// Closes the socket, so that the port can be bound again; nothing is received after this.
	/// </summary>
	public void Close() {
		_client.Close();
	}

	/// <summary>
	/// Runs on a thread-pool thread, so Message is written concurrently with whoever reads it.
	/// </summary>
	public void recv(IAsyncResult res) {
		try {
			IPEndPoint ipIn = new IPEndPoint(IPAddress.Any, _port);
			byte[] received = _client.EndReceive(res, ref ipIn);

			//Process codes
			Message.Update(Encoding.UTF8.GetString(received));

			// Set once the first datagram is processed, and never reset.
			_receiving = true;
		
			// Receiving must be rearmed after each datagram or listening stops; an exception above
			// skips this and ends it.
			_client.BeginReceive(new AsyncCallback(recv), null);
		} catch(ObjectDisposedException) {
			// Close was called, so the pending receive ends and listening with it.
		}
	}
}

/*
 * Runs the scripts once from the console. It sends the handheld text as one UDP datagram to a
 * listener on the given local port, waits for the listener to report receiving, and prints the
 * parsed message. It then feeds the body text to a Human, prints each joint and writes each one as
 * a line to the given file. Last, it draws a green outline through the four points given in the
 * L3-separated form.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// Does with the scripts what a Unity script would: usage is
/// Example PORT HANDHELD BODY FILE A B C D
/// </summary>
public static class Example
{
    public static void Main(string[] args)
    {
        // The handheld device's part: one message sent to the listener on this machine.
        var port = int.Parse(args[0]);
        // Made before sending, because a UDP datagram that reaches a port nobody has bound is
        // lost.
        var listener = new UDPHandheldListener(port);
        using (var device = new UdpClient())
        {
            var bytes = Encoding.UTF8.GetBytes(args[1]);
            device.Send(bytes, bytes.Length, "127.0.0.1", port);
        }
        // Waits at most 300 × 10 ms, about 3 s; on timeout it goes on anyway and prints Receiving
        // False.
        for (int i = 0; i < 300 && !listener.Receiving; i++)
        {
            Thread.Sleep(10);
        }
        var message = listener.Message;
        Console.WriteLine("Receiving " + listener.Receiving + ": hand " + message.Hand + ", click " + message.Click + ", reset " + message.Reset + ", attitude " + message.Attitude);
        listener.Close();

        var human = new Human();
        human.Update(new Body(args[2]));
        Console.WriteLine("Human " + human.id);
        var writer = new CubePositionsFileWriter();
        foreach (var joint in human.body.Joints)
        {
            Console.WriteLine("  " + joint.Key + " " + joint.Value);
            writer.addLine(joint.Key.ToString() + MessageSeparators.SET + joint.Value.x + MessageSeparators.L3 + joint.Value.y + MessageSeparators.L3 + joint.Value.z);
        }
        bool saved;
        writer.tryFlush(args[3], out saved);
        Console.WriteLine("Saved " + args[3] + ": " + saved);

        CommonUtils.drawSurface(
            CommonUtils.networkStringToVector3(args[4], MessageSeparators.L3),
            CommonUtils.networkStringToVector3(args[5], MessageSeparators.L3),
            CommonUtils.networkStringToVector3(args[6], MessageSeparators.L3),
            CommonUtils.networkStringToVector3(args[7], MessageSeparators.L3),
            new Color(0, 1, 0, 1));
    }
}

/*
 * Checks the scripts with xUnit: Body and HandheldMessage parsing, Human taking its id,
 * UDPHandheldListener receiving real loopback datagrams, CubePositionsFileWriter saving, and
 * CommonUtils parsing and drawing. The listener test polls with waitFor rather than asserting
 * right after a send. The drawing test reads standard output, which is where Debug writes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// One class, so the tests that read standard output never run beside each other.
public class Tests
{
    [Fact]
    public void BodyParsesJointsAndPropertiesAndSkipsTheRest()
    {
        // Parts are split on '/' and each is name=value; a joint needs three ':'-separated
        // numbers, and '1,5' reads as 1.5. The nose part and the bare 'junk' leave no entry, so
        // only head and neck count as joints.
        var body = new Body("UID=7/head=1,5:2:3/neck=0:1:2/HandLeftState=Open/nose=1:1:1/junk");

        Assert.Equal(2, body.Joints.Count);
        Assert.Equal(new Vector3(1.5f, 2, 3), body.Joints[BodyJointType.head]);
        Assert.Equal(new Vector3(0, 1, 2), body.Joints[BodyJointType.neck]);
        Assert.Equal(2, body.Properties.Count);
        Assert.Equal("7", body.Properties[BodyPropertiesType.UID]);
        Assert.Equal("Open", body.Properties[BodyPropertiesType.HandLeftState]);

        // A joint with only two numbers throws instead of being skipped.
        Assert.ThrowsAny<Exception>(() => new Body("UID=7/head=1:2"));
    }

    [Fact]
    public void HumanTakesItsIdFromTheBody()
    {
        var human = new Human();
        var body = new Body("UID=42/head=0:0:0");
        var before = DateTime.Now;
        human.Update(body);

        Assert.Equal("42", human.id);
        Assert.Same(body, human.body);
        Assert.InRange(human.lastUpdated, before, DateTime.Now);

        // The id comes from the UID property, so a body without it throws.
        Assert.Throws<KeyNotFoundException>(() => human.Update(new Body("head=0:0:0")));
    }

    [Fact]
    public void HandheldMessageKeepsStateButRebuildsTheAttitude()
    {
        var message = new HandheldMessage();
        message.Update("hand=Right/click=true/reset=true/a.x=0,5/a.y=0/a.z=0/a.w=0.5");

        Assert.Equal(HandType.Right, message.Hand);
        Assert.True(message.Click);
        Assert.True(message.Reset);
        Assert.Equal((0.5f, 0f, 0f, 0.5f), (message.Attitude.x, message.Attitude.y, message.Attitude.z, message.Attitude.w));

        // The second update keeps Click, which 'maybe' does not change. It maps lowercase 'left'
        // to Unknown and, with no a.* parts, sets Attitude back to identity.
        message.Update("hand=left/click=maybe");

        Assert.Equal(HandType.Unknown, message.Hand);
        Assert.True(message.Click);
        Assert.Equal(Quaternion.identity, message.Attitude);
    }

    [Fact]
    public void UdpListenerReceivesEachDatagram()
    {
        int port;
        // Binding to port 0 lets the system pick a free loopback port, which is freed again for
        // the listener.
        using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }
        var listener = new UDPHandheldListener(port);
        Assert.False(listener.Receiving);

        using (var sender = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            send(sender, port, "hand=Right");
            // Receiving is what a caller waits on before it reads Message.
            waitFor(() => listener.Receiving);
            Assert.Equal(HandType.Right, listener.Message.Hand);

            send(sender, port, "hand=Left");
            // Waits on the hand itself, since Receiving is already true from the first datagram.
            waitFor(() => listener.Message.Hand == HandType.Left);
            Assert.Equal(HandType.Left, listener.Message.Hand);
        }
        // A listener made again on the same port, e.g. on a scene reload, binds once the old one is closed.
        listener.Close();
        new UDPHandheldListener(port).Close();
    }

    private static void send(UdpClient sender, int port, string text)
    {
        var bytes = Encoding.UTF8.GetBytes(text);
        sender.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, port));
    }

    private static void waitFor(Func<bool> condition)
    {
        // Gives up after 5 s without failing; the assertion that follows reports the timeout.
        var deadline = DateTime.Now.AddSeconds(5);
        while (!condition() && DateTime.Now < deadline)
        {
            Thread.Sleep(1);
        }
    }

    [Fact]
    public void FileWriterSavesLinesButNeverAnEmptyFile()
    {
        var file = Path.GetTempFileName();
        var writer = new CubePositionsFileWriter();
        bool saved;
        writer.addLine("a=1:2:3");
        writer.addLine("b=4:5:6");
        writer.tryFlush(file, out saved);

        Assert.True(saved);
        Assert.Equal(new[] { "a=1:2:3", "b=4:5:6" }, File.ReadAllLines(file));

        // After clear there are no lines, so the flush reports false and the earlier file contents
        // stay.
        writer.clear();
        writer.tryFlush(file, out saved);

        Assert.False(saved);
        Assert.Equal(new[] { "a=1:2:3", "b=4:5:6" }, File.ReadAllLines(file));
        File.Delete(file);
    }

    [Fact]
    public void NetworkStringToVector3NeedsThreeParts()
    {
        Assert.Equal(new Vector3(1, 2, 3), CommonUtils.networkStringToVector3("1:2:3", MessageSeparators.L3));
        Assert.ThrowsAny<Exception>(() => CommonUtils.networkStringToVector3("1:2", MessageSeparators.L3));

        var culture = CultureInfo.CurrentCulture;
        // de-DE uses ',' as its decimal mark, so reading '1.5' as 1.5 shows the parse ignores the
        // current culture; finally restores it for the other tests.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(new Vector3(1.5f, 2, 3), CommonUtils.networkStringToVector3("1.5:2:3", MessageSeparators.L3));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void DrawSurfaceDrawsTheClosedOutline()
    {
        var drawn = new StringWriter();
        var output = Console.Out;
        // Debug.DrawLine prints to Console, so its output is captured here.
        Console.SetOut(drawn);
        try
        {
            CommonUtils.drawSurface(new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0), new Color(1, 0, 0, 1));
        }
        finally
        {
            Console.SetOut(output);
        }

        // Four segments: each corner to the next, and the last corner back to the first.
        Assert.Equal(new[] {
            "DrawLine (0, 0, 0) -> (1, 0, 0) color (1, 0, 0, 1)",
            "DrawLine (1, 0, 0) -> (1, 1, 0) color (1, 0, 0, 1)",
            "DrawLine (1, 1, 0) -> (0, 1, 0) color (1, 0, 0, 1)",
            "DrawLine (0, 1, 0) -> (0, 0, 0) color (1, 0, 0, 1)" }, drawn.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}

/*
 * Tests the network library's messages and TCP link outside the game. One test writes a login
 * answer with a nested property table and non-ASCII strings, reads it back, and checks that a body
 * one byte short is refused. The other test connects a Connector to a local listener whose socket
 * sends the client's own request back, first with one byte changed and then unchanged. The changed
 * packet must be logged as a checksum error and never dispatched; the unchanged one must be
 * dispatched once, with the link still connected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PelteRa.NET.Logging;
using PelteRa.NET.Network.TCP;
using PelteRa.NET.Wave;
using PTree;
using tellalix.protocol;
using Xunit;

public class WaveTests
{
    /// <summary>
    /// Crypto key for the client's link. The peer only sends back bytes that the client wrote, so
    /// the same key reads them.
    /// </summary>
    static readonly byte[] Key = { 0x3A, 0x43, 0x03, 0x67, 0x05, 0xD6, 0x95, 0x9B };

    [Fact]
    public void LoginAnswerRoundTripsWithNestedTableAndBothStringFamilies()
    {
        var ans = new gc_as_player_login_ans();
        ans.SetResult(1);
        ans.GetAnswerInfo().SetPropTable(PropValueId.PI_LOBBY_SERVER_PORT, 15301);
        ans.GetAnswerInfo().SetPropTable(PropValueId.PI_SESSION_ID, -7);
        ans.SetLobbyIp("lobby-é.example");
        ans.SetTextTable(1, "닉네임 nick");

        var stream = new MemoryStream();
        Assert.True(ans.Serialize(stream));
        Assert.Equal(ans.Size(), (int)stream.Length);

        stream.Position = 0;
        var back = new gc_as_player_login_ans();
        Assert.True(back.Deserialize(stream));
        Assert.Equal(1, back.GetResult());
        Assert.Equal(15301, back.GetAnswerInfo().GetPropTable(PropValueId.PI_LOBBY_SERVER_PORT));
        Assert.Equal(-7, back.GetAnswerInfo().GetPropTable(PropValueId.PI_SESSION_ID));
        Assert.Equal("lobby-é.example", back.GetLobbyIp());
        Assert.Equal("닉네임 nick", back.GetTextTable(1));

        // A body cut short is refused, not read past its end.
        var cut = new MemoryStream(stream.ToArray(), 0, (int)stream.Length - 1);
        Assert.False(new gc_as_player_login_ans().Deserialize(cut));
    }

    [Fact]
    public void PacketWithWrongChecksumIsRefusedAndLinkStaysOpen()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;

        var errors = new List<string>();
        var refused = new ManualResetEventSlim();
        // Entries are added under a lock because the callback may run off the test thread, and the
        // event wakes the test on the first error. The finally block clears the callback so that
        // later tests do not write to this list.
        Log.errorCallback_ = (message, args) => { lock (errors) errors.Add(string.Format(message, args)); refused.Set(); };
        try
        {
            var connector = new Connector();
            Assert.True(connector.Connect("127.0.0.1", port, 2000));
            Socket peer = listener.AcceptSocket();
            connector.Link.SetCryptoKey(Key);

            int calls = 0;
            var dispatched = new ManualResetEventSlim();
            var id = gc_as_player_login_req.StaticTypeInfo().Id;
            connector.AddDispatcher(id, (link, stream) => { Interlocked.Increment(ref calls); dispatched.Set(); });

            // The peer takes the client's own packet and sends it back, first with one body byte
            // changed, then as it was.
            var request = new gc_as_player_login_req();
            request.SetPlayerNo(7);
            Assert.True(connector.Link.Send(request));
            byte[] packet = ReadPacket(peer);
            byte[] tampered = (byte[])packet.Clone();
            // Flipping the low bit of the last byte changes the body but leaves the 18-byte
            // header, and so the length, as it was.
            tampered[tampered.Length - 1] ^= 0x01;

            peer.Send(tampered);
            Assert.True(refused.Wait(5000));
            Assert.Equal(0, calls);
            lock (errors) Assert.Contains("checksum error", errors[0]);

            peer.Send(packet);
            Assert.True(dispatched.Wait(5000));
            Assert.Equal(1, calls);
            Assert.True(connector.Connected);
            peer.Close();
        }
        finally
        {
            Log.errorCallback_ = null;
            listener.Stop();
        }
    }

    static byte[] ReadPacket(Socket socket)
    {
        byte[] header = ReadExactly(socket, 18);
        // The header's length field, read with BitConverter at offset 10, counts the whole packet,
        // header included: a value of 40 leaves 22 bytes to read after the header.
        int length = (int)BitConverter.ToUInt32(header, 10);
        byte[] packet = new byte[length];
        Buffer.BlockCopy(header, 0, packet, 0, 18);
        Buffer.BlockCopy(ReadExactly(socket, length - 18), 0, packet, 18, length - 18);
        return packet;
    }

    static byte[] ReadExactly(Socket socket, int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        // Receive can return fewer bytes than asked for, so it is called again until count bytes
        // are in.
        while (read < count)
        {
            read += socket.Receive(buffer, read, count - read, SocketFlags.None);
        }
        return buffer;
    }
}

/*
 * Drives one chat session end to end against a raw TCP listener. The test reads the client's
 * frames straight off the socket and writes the server's frames back, including a split write.
 * Meanwhile Until pumps the engine's frame loop so ChatManager can act on what arrived. Frame and
 * ReadFrame are the two halves of the same length-prefixed encoding.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using FENVOLIA.Backend.Chat;
using FF.GameOpera.JsonObject;
using UnityEngine;
using Xunit;

// Chat through ChatManager (a MonoBehaviour on the frame loop) against a chat server on 127.0.0.1: on connect the
// client logs in, then joins; the channel opens on login-ack and join-ack (however TCP cuts the frames); a sent
// message and a received one cross the wire as 2-byte-length UTF-8 "channel/command:json" frames.
[Collection("Engine")]
public class ChatFrameTests
{
    /// <summary>
    /// Prefixes the UTF-8 bytes with their count as a ushort in the host's byte order, so a body is
    /// at most 65535 bytes; "_/login-ack" gives 11 bytes and a 13-byte frame.
    /// </summary>
    static byte[] Frame(string text)
    {
        var b = Encoding.UTF8.GetBytes(text);
        return BitConverter.GetBytes((ushort)b.Length).Concat(b).ToArray();
    }

    /// <summary>
    /// Reads exactly two prefix bytes and then exactly that many body bytes, looping because a
    /// single Read may return fewer bytes than asked.
    /// </summary>
    static string ReadFrame(NetworkStream wire)
    {
        var len = new byte[2];
        for (int got = 0; got < 2;) got += wire.Read(len, got, 2 - got);
        var body = new byte[BitConverter.ToUInt16(len, 0)];
        for (int got = 0; got < body.Length;) got += wire.Read(body, got, body.Length - got);
        return Encoding.UTF8.GetString(body);
    }

    /// <summary>
    /// Runs engine frames every 2 ms for up to 10 seconds and checks the condition once more at the
    /// end, so a condition met on the last frame still passes.
    /// </summary>
    static bool Until(Func<bool> condition)
    {
        var wall = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < wall) { HostLoop.RunFrame(); Thread.Sleep(2); }
        return condition();
    }

    [Fact]
    public void LoginJoinSendAndReceiveOnAChannel()
    {
        // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint for the
        // server entry.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var chat = new GameObject("ChatManager").AddComponent<ChatManager>();
        try
        {
            // Lets the new component go through a frame before channels are requested.
            HostLoop.RunFrame();
            var server = new ChatServer { category = ChatServer.CategoryLang, type = "ko", channelNo = 1, address = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port, enabled = true };
            chat.EnsureChannels("u1", "k1", new[] { new ChannelInfo(server, "ko") });
            var accept = listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(10000), "the client did not connect");
            using var peer = accept.Result;
            peer.ReceiveTimeout = 10000;
            var wire = peer.GetStream();

            // Login must be the first frame and must carry the session key given to
            // EnsureChannels; the join for "ko" must follow it.
            var login = ReadFrame(wire);
            Assert.StartsWith("_/login:", login);
            Assert.Equal("k1", (string)JsonNode.Parse(login.Substring("_/login:".Length))["sesKey"]);
            Assert.Equal("_/join:ko", ReadFrame(wire));

            var acks = Frame("_/login-ack").Concat(Frame("_/join-ack:ko")).ToArray();
            // the first read ends two bytes short of the first frame's end
            var cut = "_/login-ack".Length;
            // Sends the 2-byte prefix plus 9 of the 11 body bytes, so the client must keep a
            // partial frame buffered.
            wire.Write(acks, 0, cut);
            wire.Flush();
            // The pause makes the halves likely to arrive in separate reads; the second write
            // holds the last 2 login-ack bytes and the whole join-ack frame together.
            Thread.Sleep(50);
            wire.Write(acks, cut, acks.Length - cut);
            Assert.True(Until(() => chat.IsChannelOpen("ko")), "the channel did not open");

            Assert.True(chat.SendChatMessage("ko", "hi"));
            var sent = ReadFrame(wire);
            Assert.StartsWith("ko/chat:", sent);
            Assert.Equal("hi", (string)JsonNode.Parse(sent.Substring("ko/chat:".Length))["msg"]);

            // The colon inside the JSON and the multi-byte Korean text check two things: the
            // command splits at the first colon only, and the length counts bytes, not characters.
            var incoming = Frame("ko/chat:{\"msg\":\"안녕: hi\",\"userID\":\"u2\"}");
            wire.Write(incoming, 0, incoming.Length);
            FENVOLIA.Backend.Chat.TcpFormat.Message.ChatMessage got = null;
            // ??= keeps the first message returned, so later polls cannot replace it with null.
            Assert.True(Until(() => (got ??= chat.ReceiveChatMessage("ko")) != null), "no chat message arrived");
            Assert.Equal(("안녕: hi", "u2"), (got.msg, got.userID));
        }
        finally
        {
            // Destroy takes effect on the next frame, so one frame is run before the listener is
            // stopped.
            UnityEngine.Object.Destroy(chat.gameObject);
            HostLoop.RunFrame();
            listener.Stop();
        }
    }
}

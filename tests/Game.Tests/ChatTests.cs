using System.Threading;
using FENVOLIA.Backend.Chat;
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using UnityEngine;
using Xunit;

// J31 chat: received messages wait per channel, first in first out; a message said on a channel comes back from the
// chat stand-in to everyone joined there. ChatManager is a behaviour of the engine stand-in, so these run alone.
[Collection("Engine")]
public class ChatTests
{
    [Fact]
    public void QueueKeepsOrderPerChannelAndAnswersNullWhenEmpty()
    {
        var q = new ChatMessageQueue();
        q.Add("ko", new ChatMessage("a"));
        q.Add("ko", new ChatMessage("b"));
        Assert.Null(q.Take("en"));
        Assert.Equal("a", q.Take("ko").msg);
        var any = q.Take();
        Assert.Equal("ko", any.Channel);
        Assert.Equal("b", any.Message.msg);
        Assert.Null(q.Take());
    }

    // Frames run while the sockets work on other threads: a frame waits a little when the condition is not met yet.
    static bool RunUntil(System.Func<bool> condition) => HostLoop.RunUntil(() => condition() || Wait(), 500) && condition();
    static bool Wait() { Thread.Sleep(10); return false; }

    [Fact]
    public void LoginJoinAndChatComeBackThroughTheChatServer()
    {
        using var server = new GameServer.ChatServer().Start();
        // the server channel as StartContext.GetChatServerForServerChat makes it, pointed at the stand-in
        var serverChat = new FF.GameOpera.JsonObject.ChatServer { category = "server", type = "", channelNo = 7, address = "127.0.0.1", port = server.Port, enabled = true };
        var me = new GameObject("ChatManager").AddComponent<ChatManager>();
        var other = new GameObject("ChatManager2").AddComponent<ChatManager>();
        HostLoop.RunFrames(1);  // Start, before the login code sets the channels up

        me.EnsureChannels("u1", "ses1", new[] { new ChannelInfo(serverChat, serverChat.ChannelID) });
        other.EnsureChannels("u2", "ses2", new[] { new ChannelInfo(serverChat, serverChat.ChannelID) });
        Assert.True(RunUntil(() => me.IsChannelOpen("server_7") && other.IsChannelOpen("server_7")), "login-ack/join-ack did not arrive");
        Assert.Equal(new[] { "u1", "u2" }, System.Linq.Enumerable.OrderBy(server.Members("server_7"), u => u));
        Assert.Contains("_/login:{\"userId\":\"u1\",\"sesKey\":\"ses1\"}", server.Received);

        Assert.True(me.SendChatMessage("server_7", "hello"));
        ChatMsgInChannel mine = null, theirs = null;
        Assert.True(RunUntil(() => (mine ??= me.ReceiveChatMessage()) != null && (theirs ??= other.ReceiveChatMessage()) != null), "the chat message did not come back");
        Assert.Equal("server_7", mine.Channel);
        Assert.Equal("hello", mine.Message.msg);
        Assert.Equal("u1", mine.Message.userID);
        Assert.Equal(mine.Message.guid, theirs.Message.guid);
        Assert.False(string.IsNullOrEmpty(mine.Message.guid));

        Object.Destroy(me.gameObject);
        Object.Destroy(other.gameObject);
        HostLoop.RunFrames(1);  // OnDestroy stops the clients
    }
}

using FENVOLIA.Backend.Chat;
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using Xunit;

// Chat: received messages wait per channel, first in first out (the lobby's console: SocialTests).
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
}

/*
 * Event-argument types for chat events: one carries the ChatClient that raised the event, as
 * OnChatClientConnected passes it, and the other carries a received Payload.
 */
using FENVOLIA.Backend.Chat.TcpFormat;

namespace FENVOLIA.Backend.Chat
{
    public class ChatClientEventArgs : System.EventArgs
    {
        public ChatClient ChatClient { get; protected set; }

        public ChatClientEventArgs(ChatClient client) : base()
        {
            this.ChatClient = client;
        }
    }

    public class MessageReceivedEventArgs : System.EventArgs
    {
        public Payload Payload { get; protected set; }
        public string Message { get; protected set; }

        public MessageReceivedEventArgs(Payload payload) : base()
        {
            this.Payload = payload;
        }
    }
}

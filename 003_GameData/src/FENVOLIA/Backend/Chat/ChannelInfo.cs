/*
 * Pairs a chat server with a channel name; ToString gives "channel@server" using the server's own
 * ToString.
 */
using FF.GameOpera.JsonObject;

namespace FENVOLIA.Backend.Chat
{
    public class ChannelInfo
    {
        public ChatServer Server { get; protected set; }

        public string Channel { get; protected set; }

        public ChannelInfo(ChatServer server, string channel)
        {
            this.Server = server;
            this.Channel = channel;
        }

        public override string ToString()
        {
            return $"{this.Channel}@{this.Server}";
        }
    }
}

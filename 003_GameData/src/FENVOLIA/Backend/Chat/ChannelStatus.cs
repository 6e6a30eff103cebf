/*
 * Records which chat server a channel belongs to and whether it has been joined; only Joined is
 * publicly settable.
 */
using FF.GameOpera.JsonObject;

namespace FENVOLIA.Backend.Chat
{
    public class ChannelStatus
    {
        public ChatServer ServerInfo { get; protected set; }
        public bool Joined { get; set; }

        public ChannelStatus(ChatServer serverInfo)
        {
            this.ServerInfo = serverInfo;
        }
    }
}

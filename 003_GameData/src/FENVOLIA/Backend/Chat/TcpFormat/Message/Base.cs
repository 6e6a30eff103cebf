/*
 * Defines the message bodies that Payload turns into JSON with Unity's JsonUtility, which writes
 * their public fields, and a type that pairs a channel name with a chat message.
 */
using System;

namespace FENVOLIA.Backend.Chat.TcpFormat.Message
{
    public abstract class Base
    {
        protected Base()
        {
            
        }
    }
    
    public class JoinChannel : Base
    {
        public string channel;
        public string userId;
    }

    public class ChatMessage : Base
    {
        public string guid;
        public string userID;
        public string msg;
        public string date;

        [NonSerialized]
        private DateTime? _date = null;
        
        /// <summary>
        /// Parses the date string on first read and caches the result in _date, which NonSerialized
        /// keeps out of the JSON. A missing or malformed date makes DateTime.Parse throw.
        /// </summary>
        public DateTime Date => (DateTime) (_date ?? (_date = DateTime.Parse(date)));

        public ChatMessage(string msg)
        {
            this.msg = msg;
        }
    }

    public class ChatMsgInChannel : Tuple<string, ChatMessage>
    {
        public string Channel => Item1;
        public ChatMessage Message => Item2;
        
        public ChatMsgInChannel(string item1, ChatMessage item2) : base(item1, item2)
        {
        }
    }
    
    public class Login : Base
    {
        public string userId;
        public string sesKey;
        
        public Login(string userId, string sesKey)
        {
            this.userId = userId;
            this.sesKey = sesKey;
        }
    }
}

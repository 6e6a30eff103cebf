/*
 * Buffers received chat messages in one FIFO queue per channel name, creating each queue on first
 * use.
 */
using System.Collections.Generic;
using FENVOLIA.Backend.Chat.TcpFormat;
using FENVOLIA.Backend.Chat.TcpFormat.Message;

namespace FENVOLIA.Backend.Chat
{
    public class ChatMessageQueue
    {
        protected Dictionary<string, Queue<ChatMessage>> _msgQueue;

        public ChatMessageQueue()
        {
            _msgQueue = new Dictionary<string, Queue<ChatMessage>>();
        }

        /// <summary>
        /// Creates an empty queue on first access, so even a Take on an unknown channel leaves an
        /// entry behind.
        /// </summary>
        protected Queue<ChatMessage> GetQueue(string channel)
        {
            if (!_msgQueue.ContainsKey(channel))
            {
                _msgQueue[channel] = new Queue<ChatMessage>();
            }

            return _msgQueue[channel];
        }

        public void Add(string channel, ChatMessage chatMsg)
        {
            var queue = GetQueue(channel);
            queue.Enqueue(chatMsg);
        }

        public ChatMessage Take(string channel)
        {
            var queue = GetQueue(channel);
            if (queue.Count == 0)
                return null;
            
            return queue.Dequeue();
        }

        /// <summary>
        /// Dequeues one message from the first non-empty queue in dictionary enumeration order and
        /// pairs it with its channel; returns null when every queue is empty.
        /// </summary>
        public ChatMsgInChannel Take()
        {
            foreach (var kv in _msgQueue)
            {
                if (kv.Value.Count == 0)
                    continue;
                
                var msg = kv.Value.Dequeue();
                return new ChatMsgInChannel(kv.Key, msg);
            }

            return null;
        }
    }
}

/*
 * Keeps chat connections for a set of channels and turns their traffic into per-channel message
 * queues. EnsureChannels gives each server one client with login and join commands hooked onto its
 * connect event, and records a ChannelStatus per channel. Each Update then advances the clients'
 * reconnect timers and handles at most one received payload per client: it records login and join
 * acknowledgements or queues chat messages. Sending and lookups first check that the channel is
 * open. ClearChannels, also run on destroy, drops all clients and channel records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FF.GameOpera.JsonObject;
using Channel = System.String;

using FENVOLIA.Backend.Chat.TcpFormat;
using FENVOLIA.Backend.Chat.TcpFormat.Message;

namespace FENVOLIA.Backend.Chat
{
    public class ChatManager : MonoBehaviour
    {
        private ClientManager _clientManager = new ClientManager();
        private Dictionary<Channel, ChannelStatus> _channelStatus = new Dictionary<Channel, ChannelStatus>();
        protected ChatMessageQueue _chatMsgQueue = new ChatMessageQueue();
        
        protected void Start()
        {
            _clientManager = new ClientManager();
            _channelStatus = new Dictionary<Channel, ChannelStatus>();
            _chatMsgQueue = new ChatMessageQueue();
        }

        /// <summary>
        /// Channels already recorded are skipped, so calling this again with the same list only
        /// handles new ones. For a server seen for the first time, the login handler is subscribed
        /// before any of that server's join handlers. Each channel on a server adds its own join
        /// handler to the shared client.
        /// </summary>
        public void EnsureChannels(string gameUserID, string sesKey, IEnumerable<ChannelInfo> channelInfos)
        {
            foreach (var ci in channelInfos)
            {
                if (_channelStatus.ContainsKey(ci.Channel))
                    continue;

                if (!_clientManager.HasClient(ci.Server))
                {
                    _clientManager.AddClient(ci.Server)
                        .OnChatClientConnected += (sender, args) =>
                            args.ChatClient.SendMessage(Payload.NullChannel, "login",
                                new Login(gameUserID, sesKey));
                }

                var client = _clientManager.GetClient(ci.Server);
                client.OnChatClientConnected += (sender, args) =>
                    args.ChatClient.SendMessage(Payload.NullChannel, "join", ci.Channel);
                // A client that is already connected will not raise the connect event again, so
                // the join is sent straight away.
                if (client.IsChannelOpen)
                    client.SendMessage(Payload.NullChannel, "join", ci.Channel);
                client.StartClient();

                // Joined is set to true only by a matching join-ack in ProcessMessagedReceived.
                _channelStatus[ci.Channel] = new ChannelStatus(ci.Server);
            }
        }

        /// <summary>
        /// A channel counts as open only when it is recorded, its join was acknowledged, its
        /// server's login was acknowledged and the client reports open.
        /// </summary>
        public bool IsChannelOpen(string channel)
        {
            if (!_channelStatus.TryGetValue(channel, out var channelStatus))
                return false;

            if (!channelStatus.Joined)
                return false;

            var clientStatus = _clientManager.GetClientStatus(channelStatus.ServerInfo);

            return clientStatus.Client.IsChannelOpen && clientStatus.LoggedIn;
        }
        /// <summary>
        /// Returns the first open channel, in dictionary enumeration order, whose server has the
        /// given category, or null if there is none.
        /// </summary>
        public string GetOpenChannelForCategory(string category)
        {
            foreach (var kv in _channelStatus)
            {
                if (IsChannelOpen(kv.Key) &&
                    kv.Value.ServerInfo.category == category)
                    return kv.Key;
            }

            return null;
        }

        /// <summary>
        /// Matches on the server's ChannelID field, not on the dictionary key.
        /// </summary>
        public ChannelStatus GetChannelStatusForChannel(string channel)
        {
            foreach (var kv in _channelStatus)
            {
                if (kv.Value.ServerInfo.ChannelID == channel)
                    return kv.Value;
            }

            return null;
        }

        public ChannelStatus GetChannelStatusForCategory(string category)
        {
            foreach (var kv in _channelStatus)
            {
                if (kv.Value.ServerInfo.category == category)
                    return kv.Value;
            }

            return null;
        }

        /// <summary>
        /// IsChannelOpen passing means both lookups below find their entries.
        /// </summary>
        protected ChatClient GetClientForChannel(string channel)
        {
            if (!IsChannelOpen(channel))
                return null;

            var channelStatus = _channelStatus[channel];
            var clientStatus   = _clientManager.GetClientStatus(channelStatus.ServerInfo);
            return clientStatus.Client;
        }

        /// <summary>
        /// Returns false for an empty or closed channel, and otherwise whatever the client's
        /// SendMessage returns, with the text sent as a ChatMessage JSON body.
        /// </summary>
        public bool SendChatMessage(string channel, string msg)
        {
            if (string.IsNullOrEmpty(channel))
                return false;
            
            if (!IsChannelOpen(channel))
                return false;
            
            return GetClientForChannel(channel).SendMessage(channel, "chat", new ChatMessage(msg));
        }

        public ChatMessage ReceiveChatMessage(string channel)
        {
            return _chatMsgQueue.Take(channel);
        }

        public ChatMsgInChannel ReceiveChatMessage()
        {
            return _chatMsgQueue.Take();
        }

        /// <summary>
        /// Takes at most one payload per client on each call. A join-ack carries its channel name
        /// in the message body; if that channel is unknown, the loop continues to the next client.
        /// Chat bodies are parsed from JSON and queued under the payload's channel, while
        /// chat-silent and unknown commands are dropped.
        /// </summary>
        protected void ProcessMessagedReceived()
        {
            foreach (var clientStatus in _clientManager.ClientStatuses)
            {
                if (!clientStatus.Client.TryGetNextMessageReceived(out var payload))
                    continue;

                switch (payload.Command)
                {
                    case "chat-silent":
                        break;
                    case "login-ack":
                        clientStatus.LoggedIn = true;
                        break;
                    case "join-ack":
                        var channel = payload.Message;
                        if (!_channelStatus.ContainsKey(channel))
                            continue;

                        _channelStatus[channel].Joined = true;

                        break;
                    case "chat":
                        var chatMsg = payload.GetMessage<ChatMessage>();
                        _chatMsgQueue.Add(payload.Channel, chatMsg);
                        break;
                    default:
                        break;
                }
            }
        }

        protected void Update()
        {
            _clientManager.TickUpdate(Time.unscaledDeltaTime);
            ProcessMessagedReceived();
        }

        /// <summary>
        /// Queued chat messages in _chatMsgQueue are left in place.
        /// </summary>
        public void ClearChannels()
        {
            _clientManager.RemoveAllClients();
            _channelStatus.Clear();
        }

        protected void OnDestroy()
        {
            ClearChannels();
        }
    }
}

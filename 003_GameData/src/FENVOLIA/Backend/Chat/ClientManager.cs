/*
 * Owns one ChatClient per chat server, keyed by the ChatServer object, along with a LoggedIn flag
 * that the chat manager sets when a login is acknowledged. Clients are added on demand, ticked
 * together for reconnect timing and stopped as they are removed.
 */
using System.Collections.Generic;
using System.Linq;
using FF.GameOpera.JsonObject;
using FENVOLIA.Backend.Chat.TcpFormat;

namespace FENVOLIA.Backend.Chat
{
    public class ClientManager
    {
        public class ClientStatus
        {
            public ChatClient Client { get; protected set; }
            public bool LoggedIn { get; set; }

            public ClientStatus(ChatClient client)
            {
                Client = client;
            }
        }

        private readonly Dictionary<FF.GameOpera.JsonObject.ChatServer, ClientStatus> _clients;

        public IEnumerable<ClientStatus> ClientStatuses => _clients.Values;

        public ClientManager()
        {
            _clients = new Dictionary<ChatServer, ClientStatus>();
        }

        public bool HasClient(ChatServer serverInfo)
        {
            return _clients.ContainsKey(serverInfo);
        }

        /// <summary>
        /// Uses the dictionary indexer, so an unknown server throws KeyNotFoundException; check
        /// HasClient first.
        /// </summary>
        public ClientStatus GetClientStatus(ChatServer serverInfo)
        {
            return _clients[serverInfo];
        }

        public ChatClient GetClient(ChatServer serverInfo)
        {
            return _clients[serverInfo].Client;
        }

        /// <summary>
        /// A server that already has a client gets that client back instead of a second one.
        /// </summary>
        public ChatClient AddClient(ChatServer serverInfo)
        {
            if (_clients.ContainsKey(serverInfo))
                return _clients[serverInfo].Client;

            var result = new ChatClient(serverInfo);

            _clients[serverInfo] = new ClientStatus(result);
            return result;
        }

        /// <summary>
        /// Unknown servers are ignored. A known client is taken out of the map before it is
        /// stopped.
        /// </summary>
        public void RemoveClient(ChatServer serverInfo)
        {
            if (!_clients.TryGetValue(serverInfo, out var status))
                return;

            _clients.Remove(serverInfo);
            status.Client.StopClient();
        }

        // NOTE! Use Time.unscaledDeltaTime as Time.deltaTime is 0 when paused (timescale 0)!
        public void TickUpdate(double delta)
        {
            foreach (var clientStatus in _clients.Values)
            {
                clientStatus.Client.TickReconnectTime(delta);
            }
        }

        public void RemoveAllClients()
        {
            // The keys are copied to an array because RemoveClient changes the dictionary, and
            // changing it during enumeration would throw.
            foreach (var server in _clients.Keys.ToArray())
            {
                RemoveClient(server);
            }
        }
    }
}

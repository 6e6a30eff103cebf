// Stand-in for the game's chat server (not rebuilt): TCP on 127.0.0.1, in the client's frames (FENVOLIA.Backend.Chat):
// a 2-byte length in machine byte order, then UTF-8 "channel/command[:message]".
//   "_/login:{userId,sesKey}"  -> "_/login-ack"           (the connection is now that user)
//   "_/join:<channel>"         -> "_/join-ack:<channel>"  (after login; the connection is joined to the channel)
//   "<channel>/chat:{msg}"     -> "<channel>/chat:{guid,userID,msg,date}" to every connection joined to the channel,
//                                 the sender too: the client shows its own line only when it comes back.
// Say(channel, userId, msg) sends another player's message the same way.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public sealed class ChatServer : IDisposable
    {
        sealed class Conn { public TcpClient Tcp; public Stream Stream; public string UserId; public readonly HashSet<string> Channels = new HashSet<string>(); }

        readonly TcpListener _listener;
        readonly List<Conn> _conns = new List<Conn>();
        readonly object _lock = new object();

        public int Port { get; private set; }
        /// <summary>Every frame received, as text, in order.</summary>
        public ConcurrentQueue<string> Received { get; } = new ConcurrentQueue<string>();
        public Action<string> Trace = s => Console.WriteLine(s);

        public ChatServer(int port = 0)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public ChatServer Start()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "ChatServer" }.Start();
            Trace($"ChatServer: listening on 127.0.0.1:{Port}");
            return this;
        }

        /// <summary>The users joined to a channel now.</summary>
        public string[] Members(string channel)
        {
            lock (_lock) return _conns.Where(c => c.Channels.Contains(channel)).Select(c => c.UserId).ToArray();
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_lock) foreach (var c in _conns) c.Tcp.Close();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient tcp;
                try { tcp = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                var conn = new Conn { Tcp = tcp, Stream = tcp.GetStream() };
                lock (_lock) _conns.Add(conn);
                new Thread(() => Serve(conn)) { IsBackground = true, Name = "ChatServer.Conn" }.Start();
            }
        }

        void Serve(Conn conn)
        {
            var len = new byte[2];
            try
            {
                while (true)
                {
                    conn.Stream.ReadExactly(len, 0, 2);
                    var body = new byte[BitConverter.ToUInt16(len, 0)];
                    conn.Stream.ReadExactly(body, 0, body.Length);
                    Handle(conn, Encoding.UTF8.GetString(body));
                }
            }
            catch (Exception) { }
            lock (_lock) _conns.Remove(conn);
            conn.Tcp.Close();
        }

        void Handle(Conn conn, string frame)
        {
            Received.Enqueue(frame);
            Trace($"ChatServer: <- {frame}");
            var slash = frame.IndexOf('/');
            if (slash <= 0) return;
            var channel = frame.Substring(0, slash);
            var rest = frame.Substring(slash + 1);
            var colon = rest.IndexOf(':');
            var command = colon < 0 ? rest : rest.Substring(0, colon);
            var message = colon < 0 ? null : rest.Substring(colon + 1);

            switch (command)
            {
                case "login":
                    var login = JsonNode.Parse(message);
                    var userId = (string)login["userId"];
                    if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty((string)login["sesKey"])) return;
                    lock (_lock) conn.UserId = userId;
                    Send(conn, "_/login-ack");
                    break;
                case "join":
                    lock (_lock)
                    {
                        if (conn.UserId == null || string.IsNullOrEmpty(message)) return;
                        conn.Channels.Add(message);
                    }
                    Send(conn, "_/join-ack:" + message);
                    break;
                case "chat":
                    lock (_lock) if (!conn.Channels.Contains(channel)) return;
                    Relay(channel, conn.UserId, JsonNode.Parse(message).AsObject());
                    break;
            }
        }

        /// <summary>Another player's message (one not connected here): to everyone joined to the channel.</summary>
        public void Say(string channel, string userId, string msg) => Relay(channel, userId, new JsonObject { ["msg"] = msg });

        void Relay(string channel, string userId, JsonObject chat)
        {
            Conn[] to;
            lock (_lock)
            {
                chat["guid"] = Guid.NewGuid().ToString("N");
                chat["userID"] = userId;
                chat["date"] = DateTime.UtcNow.ToString("o");
                to = _conns.Where(c => c.Channels.Contains(channel)).ToArray();
            }
            var relay = channel + "/chat:" + chat.ToJsonString();
            foreach (var c in to) Send(c, relay);
        }

        void Send(Conn conn, string frame)
        {
            var body = Encoding.UTF8.GetBytes(frame);
            var bytes = new byte[2 + body.Length];
            BitConverter.GetBytes((ushort)body.Length).CopyTo(bytes, 0);
            body.CopyTo(bytes, 2);
            Trace($"ChatServer: -> {frame}");
            try { lock (conn) conn.Stream.Write(bytes, 0, bytes.Length); }
            catch (Exception) { }
        }
    }
}

/*
 * Keeps a TCP connection to a chat server and exchanges length-prefixed Payload messages over it.
 * StartClient and StopClient switch a stopped flag that gates sending and reconnection. After an
 * unrequested disconnect, TickReconnectTime counts down and then reconnects. Received bytes
 * collect in a buffer, are split into complete frames, and are queued as payloads for
 * TryGetNextMessageReceived to drain from another thread.
 */
using FENVOLIA.Backend.Chat.TcpFormat;
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace FENVOLIA.Backend.Chat
{
    public class ChatClient : NetCoreServer.TcpClient
    {
        #region Public Methods
        /// <summary>
        /// Does nothing unless the client is stopped, which the constructors guarantee at first, so
        /// repeated calls cannot open a second connection.
        /// </summary>
        internal void StartClient()
        {
            if (!this.ChatClientStopped)
            {
                return;
            }

            this.ChatClientStopped = false;
            this._disconnected = false;
            this.ConnectAsync();
            WriteDebugLog($"{this.GetType()}: starting ...");
        }

        /// <summary>
        /// Setting the stopped flag before Disconnect keeps OnDisconnected from scheduling a
        /// reconnect.
        /// </summary>
        public void StopClient()
        {
            if (this.ChatClientStopped)
            {
                return;
            }

            this.ChatClientStopped = true;
            this.Disconnect();
            WriteDebugLog($"{this.GetType()}: stopping ...");
        }

        /// <summary>
        /// Must be driven by the owner with elapsed seconds. It does nothing while stopped or
        /// connected; it counts the delay down, and once the time left is below zero each call
        /// tries ConnectAsync again. For example, after a drop with 3 s left and 1 s ticks, it
        /// connects on the fourth tick, when the value is -1.
        /// </summary>
        public void TickReconnectTime(double delta)
        {
            if(this.ChatClientStopped)
            {
                return;
            }

            if(!this._disconnected)
            {
                return;
            }

            if(this._reconnectTimeLeft >= 0)
            {
                this._reconnectTimeLeft -= delta;
            }
            else
            {
                this.ConnectAsync();
            }
        }

        protected override void OnConnected()
        {
            WriteDebugLog($"Chat TCP client connected a new session with Id {this.Id}");
            this.OnChatClientConnected?.Invoke(this, new ChatClientEventArgs(this));
        }

        /// <summary>
        /// Only an unrequested disconnect arms the reconnect countdown; StopClient has already set
        /// ChatClientStopped.
        /// </summary>
        protected override void OnDisconnected()
        {
            WriteDebugLog($"Chat TCP client disconnected a session with Id {this.Id}");

            // Wait for a while...
            if(!this.ChatClientStopped)
            {
                this._disconnected = true;
                this._reconnectTimeLeft = ReconnectTime;
            }
        }

        /// <summary>
        /// Returns false without sending when stopped or not connected; otherwise returns what
        /// SendAsync reports for the framed bytes.
        /// </summary>
        public bool SendMessage(string channel, string command, string message = null)
        {
            if (!this.IsChannelOpen)
            {
                return false;
            }

            var msg = new Payload(channel, command, message);
            WriteDebugLog($"{this.GetType()} sending: [{msg}]");
            return this.SendAsync(msg.ToBytesLengPrefixed());
        }

        public bool SendMessage<T_MSG>(string channel, string command, T_MSG message)
            where T_MSG : TcpFormat.Message.Base
        {
            if (!this.IsChannelOpen)
            {
                return false;
            }

            var msg = new Payload(channel, command, message);
            WriteDebugLog($"{this.GetType()} sending: [{msg}]");
            return this.SendAsync(msg.ToBytesLengPrefixed());
        }

        /// <summary>
        /// TCP can split or merge frames, so bytes are appended first and every complete frame now
        /// buffered is processed before returning.
        /// </summary>
        protected override void OnReceived(byte[] buffer, long offset, long size)
        {
            this._payloadBuffer.Append(buffer, offset, size);
            while (this.TryProcessPayload()) { };
        }
        
        /// <summary>
        /// Frames are a two-byte length followed by that many bytes; it returns false while a frame
        /// is incomplete so the loop in OnReceived stops.
        /// </summary>
        private bool TryProcessPayload()
        {
            if (this._payloadBuffer.Size < sizeof(ushort))
            {
                return false;
            }

            // Read with BitConverter, so the prefix uses the machine's byte order.
            var length = BitConverter.ToUInt16(this._payloadBuffer.Data, 0);
            // For example, a prefix of 10 needs 12 buffered bytes; with 11 it waits for more data.
            if(this._payloadBuffer.Size < length + 2)
            {
                return false;
            }

            // A frame the parser turns into null is still consumed below, so a bad frame does not
            // stall later ones.
            var message = Payload.FromBytesLengthPrefixed(this._payloadBuffer.Data);
            if(message != null)
            {
                this._messagesReceived.Enqueue(message);
            }
            this._payloadBuffer.Remove(0, length + 2);
            return true;
        }

        protected override void OnError(SocketError error)
        {
            WriteDebugLog($"Chat TCP client caught an error with code {error}");
        }

        public delegate void StatusHandler(object sender, ChatClientEventArgs e);

        public event StatusHandler OnChatClientConnected;
        #endregion // Public Methods

        #region Helper Methods
        private static void WriteDebugLog(string logMessage)
        {
            UnityEngine.Debug.Log(logMessage);
        }
        #endregion // Helper Methods

        #region Properties
        public bool ChatClientStopped { get; protected set; }

        public bool IsChannelOpen
        {
            get { return !this.ChatClientStopped && this.IsConnected; }
        }

        /// <summary>
        /// True when a reconnect is due: not stopped, disconnected, and the countdown has run out.
        /// </summary>
        public bool IsPendingReconnect
        {
            get
            {
                return !this.ChatClientStopped && this._disconnected && this._reconnectTimeLeft <= 0;
            }
        }

        public bool TryGetNextMessageReceived(out Payload payload)
        {
            return this._messagesReceived.TryDequeue(out payload);
        }
        #endregion //  Properties

        /// <summary>
        /// Delay in seconds between a dropped connection and the first reconnect attempt.
        /// </summary>
        public const double ReconnectTime = 3d; //sec

        private bool _disconnected;
        private double _reconnectTimeLeft;
        /// <summary>
        /// Holds received bytes not yet split into frames; complete frames are removed from its
        /// front.
        /// </summary>
        private readonly NetCoreServer.Buffer _payloadBuffer;
        private readonly ConcurrentQueue<Payload> _messagesReceived;

        /// <summary>
        /// Both constructors start stopped, so nothing connects until StartClient.
        /// </summary>
        public ChatClient(FF.GameOpera.JsonObject.ChatServer oChatServer)
             : base(oChatServer.address, oChatServer.port)
        {
            this.ChatClientStopped = true;
            this._payloadBuffer = new NetCoreServer.Buffer();
            this._messagesReceived = new ConcurrentQueue<Payload>();
        }

        public ChatClient(string address, int port) : base(address, port)
        {
            this.ChatClientStopped = true;
            this._payloadBuffer = new NetCoreServer.Buffer();
            this._messagesReceived = new ConcurrentQueue<Payload>();
        }

    }
}

// Stand-in for the NetCoreServer library (NetCoreServer.TcpClient): a TCP client on real sockets.
// ConnectAsync connects in the background and then runs a receive loop that hands each read to
// OnReceived; the callbacks (OnConnected, OnDisconnected, OnReceived, OnError) run on pool threads.
// A failed connect reports OnError and then OnDisconnected, so a subclass may try again.
using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace NetCoreServer
{
    public class TcpClient
    {
        private readonly object _lock = new object();
        private Socket _socket;
        private bool _connecting;
        private bool _connected;
        private Task _sending = Task.CompletedTask;

        /// <summary>
        /// NetCoreServer's constructor parses address with IPAddress.Parse and throws on a host
        /// name. This stub keeps the string and passes it to Socket.ConnectAsync, which also
        /// accepts a name.
        /// </summary>
        public TcpClient(string address, int port)
        {
            Id = Guid.NewGuid();
            Address = address;
            Port = port;
        }

        public Guid Id { get; }
        public string Address { get; }
        public int Port { get; }

        public bool IsConnected { get { lock (_lock) return _connected; } }

        /// <summary>Starts connecting; false when already connected or connecting.</summary>
        public virtual bool ConnectAsync()
        {
            Socket socket;
            lock (_lock)
            {
                if (_connected || _connecting)
                    return false;
                _connecting = true;
                socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                _socket = socket;
            }
            _ = Task.Run(() => ConnectAndReceive(socket));
            return true;
        }

        private async Task ConnectAndReceive(Socket socket)
        {
            try
            {
                await socket.ConnectAsync(Address, Port).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                lock (_lock)
                {
                    _connecting = false;
                    if (_socket == socket) _socket = null;
                }
                socket.Dispose();
                // This stub hands every error code to OnError, including ConnectionRefused.
                // NetCoreServer skips the disconnect errors (ConnectionAborted, ConnectionRefused,
                // ConnectionReset, OperationAborted and Shutdown) before calling OnError, so a
                // subclass here may see errors it would not see with the library.
                OnError(ErrorOf(e));
                OnDisconnected();
                return;
            }

            lock (_lock)
            {
                _connecting = false;
                if (_socket != socket)
                {
                    // Disconnect was called while connecting.
                    socket.Dispose();
                    return;
                }
                _connected = true;
                _sending = Task.CompletedTask;
            }
            OnConnected();

            var buffer = new byte[8192];
            try
            {
                while (true)
                {
                    int read = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), SocketFlags.None).ConfigureAwait(false);
                    if (read == 0)
                        break;
                    OnReceived(buffer, 0, read);
                }
            }
            catch (Exception e)
            {
                if (IsCurrent(socket))
                    OnError(ErrorOf(e));
            }
            Close(socket);
        }

        /// <summary>Queues the bytes for sending, in order; false when not connected.</summary>
        public virtual bool SendAsync(byte[] buffer)
        {
            Socket socket;
            lock (_lock)
            {
                if (!_connected)
                    return false;
                socket = _socket;
                var data = (byte[])buffer.Clone();
                _sending = _sending.ContinueWith(_ => Send(socket, data), TaskScheduler.Default);
            }
            return true;
        }

        private void Send(Socket socket, byte[] data)
        {
            try
            {
                int sent = 0;
                while (sent < data.Length)
                    sent += socket.Send(data, sent, data.Length - sent, SocketFlags.None);
            }
            catch (Exception e)
            {
                if (IsCurrent(socket))
                {
                    OnError(ErrorOf(e));
                    Close(socket);
                }
            }
        }

        /// <summary>Closes the connection (or the connect under way); false when there is none.</summary>
        public virtual bool Disconnect()
        {
            Socket socket;
            lock (_lock)
            {
                socket = _socket;
                if (socket == null)
                    return false;
                if (_connecting)
                {
                    _socket = null;
                    _connecting = false;
                    socket.Dispose();
                    return true;
                }
            }
            Close(socket);
            return true;
        }

        private bool IsCurrent(Socket socket)
        {
            lock (_lock) return _socket == socket && _connected;
        }

        // Closes the socket once and reports OnDisconnected once per connection.
        private void Close(Socket socket)
        {
            lock (_lock)
            {
                if (_socket != socket || !_connected)
                    return;
                _socket = null;
                _connected = false;
            }
            try { socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { } catch (ObjectDisposedException) { }
            socket.Dispose();
            OnDisconnected();
        }

        private static SocketError ErrorOf(Exception e)
        {
            return e is SocketException se ? se.SocketErrorCode : SocketError.SocketError;
        }

        protected virtual void OnConnected() { }
        protected virtual void OnDisconnected() { }
        protected virtual void OnReceived(byte[] buffer, long offset, long size) { }
        protected virtual void OnError(SocketError error) { }
    }
}

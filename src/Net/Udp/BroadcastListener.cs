using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Norvovex.Net.Udp
{
    /// <summary>
    /// Receives the datagrams sent to a port of this machine, broadcasts included. Several
    /// listeners may share the port. DataAvailable is raised once per datagram, on the receive
    /// thread, with the datagram in Data.
    /// </summary>
    public sealed class BroadcastListener
    {
        readonly int port;
        UdpClient socket;

        public BroadcastListener(int port)
        {
            this.port = port;
        }

        public byte[] Data { get; private set; }

        public event EventHandler<EventArgs> DataAvailable;

        public void Start()
        {
            var socket = new UdpClient(AddressFamily.InterNetwork);
            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.EnableBroadcast = true;
            socket.Client.Bind(new IPEndPoint(IPAddress.Any, this.port));
            this.socket = socket;
            new Thread(this.Receive) { IsBackground = true, Name = "BroadcastListener" }.Start(socket);
        }

        public void Stop()
        {
            if (this.socket != null)
                this.socket.Close();
            this.socket = null;
        }

        void Receive(object state)
        {
            var socket = (UdpClient)state;
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    this.Data = socket.Receive(ref from);
                }
                catch (SocketException)
                {
                    if (this.socket != socket)
                        return;
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                var handler = this.DataAvailable;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }
    }
}

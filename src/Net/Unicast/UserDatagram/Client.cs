using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Norvovex.Net.Unicast.UserDatagram
{
    /// <summary>
    /// The UDP client of a remote input. Start checks in at the server ("host:port") with the
    /// input's id and key, one line {"msg":"checkin","data":{"id":"…","key":"…"}}; each datagram
    /// the server then sends to it is one whole message.
    /// </summary>
    public sealed class Client
    {
        const string CHECKIN = "{{\"msg\":\"checkin\",\"data\":{{\"id\":\"{0}\",\"key\":\"{1}\"}}}}\n";

        readonly string server;
        readonly string inputId;
        readonly string inputKey;
        UdpClient socket;

        public Client(string server, string inputId, string inputKey)
        {
            this.server = server;
            this.inputId = inputId;
            this.inputKey = inputKey;
        }

        public event EventHandler<NetEventArgs> MsgReceived;

        /// <summary>
        /// Throws FormatException when the server is not "host:port".
        /// </summary>
        public void Start()
        {
            var ep = ParseServer(this.server);
            this.socket = new UdpClient(0, AddressFamily.InterNetwork);
            var checkin = Encoding.UTF8.GetBytes(string.Format(CultureInfo.InvariantCulture, CHECKIN, this.inputId, this.inputKey));
            this.socket.Send(checkin, checkin.Length, ep);
            new Thread(this.Receive) { IsBackground = true, Name = "UserDatagram-Client" }.Start(Tuple.Create(this.socket, ep));
        }

        public void Close()
        {
            if (this.socket != null)
                this.socket.Close();
            this.socket = null;
        }

        static IPEndPoint ParseServer(string server)
        {
            int colon = server == null ? -1 : server.LastIndexOf(':');
            int port;
            if (colon <= 0 || !int.TryParse(server.Substring(colon + 1), NumberStyles.None, CultureInfo.InvariantCulture, out port))
                throw new FormatException(string.Format("The server \"{0}\" is not host:port.", server));
            var host = server.Substring(0, colon);
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
                address = Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            return new IPEndPoint(address, port);
        }

        /// <summary>
        /// Only the server's datagrams count; the loop ends when the client is closed.
        /// </summary>
        void Receive(object state)
        {
            var socket = ((Tuple<UdpClient, IPEndPoint>)state).Item1;
            var server = ((Tuple<UdpClient, IPEndPoint>)state).Item2;
            while (true)
            {
                byte[] data;
                var from = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    data = socket.Receive(ref from);
                }
                catch (SocketException)
                {
                    if (this.socket != socket)
                        return;
                    // An ICMP "port unreachable" from an earlier send; the socket is still open.
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                var handler = this.MsgReceived;
                if (handler != null && from.Equals(server))
                    handler(this, new NetEventArgs(data, from));
            }
        }
    }
}

using System.Net;
using System.Net.Sockets;
using Norvovex.Properties;

namespace Norvovex.Net.Udp
{
    /// <summary>
    /// Broadcasts datagrams to a port on the local network. The address is the setting
    /// Net_BroadcastAddress: 255.255.255.255, or a network's own broadcast address.
    /// </summary>
    public sealed class BroadcastWriter
    {
        readonly int port;

        public BroadcastWriter(int port)
        {
            this.port = port;
        }

        public void Send(byte[] data)
        {
            var address = IPAddress.Parse(Settings.Default.Net_BroadcastAddress);
            using (var socket = new UdpClient(AddressFamily.InterNetwork) { EnableBroadcast = true })
                socket.Send(data, data.Length, new IPEndPoint(address, this.port));
        }
    }
}

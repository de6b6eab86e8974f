using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Norvovex.Net
{
    /// <summary>
    /// This machine's address and free ports, for the servers and streams it opens.
    /// </summary>
    public static class NetUtils
    {
        /// <summary>
        /// The first IPv4 address of a network interface that is up, other than loopback; the
        /// loopback address when the machine has no other.
        /// </summary>
        public static string GetLocalIPv4()
        {
            var address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(a => a.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return (address ?? IPAddress.Loopback).ToString();
        }

        /// <summary>
        /// A TCP port that is free now, for a server to listen on.
        /// </summary>
        public static int GetFreePort()
        {
            var listener = new TcpListener(IPAddress.Any, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A UDP port that is free now, and whose next port is free too (RTP takes the port, RTCP
        /// the next one).
        /// </summary>
        public static int GetFreeUdpPort()
        {
            while (true)
            {
                using (var rtp = new UdpClient(0))
                {
                    int port = ((IPEndPoint)rtp.Client.LocalEndPoint).Port;
                    if (port == IPEndPoint.MaxPort)
                        continue;
                    try
                    {
                        using (new UdpClient(port + 1))
                            return port;
                    }
                    catch (SocketException)
                    {
                    }
                }
            }
        }
    }
}

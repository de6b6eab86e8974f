using System;
using System.Net;

namespace Norvovex.Net.Unicast
{
    /// <summary>
    /// One whole message and the peer it came from, or the peer that connected or left.
    /// </summary>
    public sealed class NetEventArgs : EventArgs
    {
        public NetEventArgs(byte[] data, IPEndPoint remoteEndPoint)
        {
            this.Data = data;
            this.RemoteEndPoint = remoteEndPoint;
        }

        public byte[] Data { get; private set; }

        public IPEndPoint RemoteEndPoint { get; private set; }
    }
}

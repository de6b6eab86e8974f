using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Norvovex.Net.Unicast
{
    /// <summary>
    /// A TCP server with one connection per client. Messages go both ways one per line: UTF-8
    /// text ended by a newline, so a message holds no newline of its own.
    /// </summary>
    public sealed class UcastServer
    {
        const byte NewLine = (byte)'\n';

        readonly Dictionary<IPEndPoint, TcpClient> clients = new Dictionary<IPEndPoint, TcpClient>();
        TcpListener listener;

        public event EventHandler<NetEventArgs> ClientConnected;
        public event EventHandler<NetEventArgs> ClientDisconnected;
        public event EventHandler<NetEventArgs> MsgReceived;

        /// <summary>
        /// Listens on every address of this machine; each client is read on its own thread.
        /// </summary>
        public void StartListen(int port)
        {
            this.listener = new TcpListener(IPAddress.Any, port);
            this.listener.Start();
            new Thread(this.Accept) { IsBackground = true, Name = "UcastServer-Accept" }.Start(this.listener);
        }

        public void Close()
        {
            if (this.listener != null)
                this.listener.Stop();
            this.listener = null;

            List<TcpClient> open;
            lock (this.clients)
            {
                open = new List<TcpClient>(this.clients.Values);
                this.clients.Clear();
            }
            foreach (var client in open)
                client.Close();
        }

        /// <summary>
        /// Sends one message to a connected client; a client that has left is skipped.
        /// </summary>
        public void SendMessage(byte[] data, IPEndPoint ep)
        {
            TcpClient client;
            lock (this.clients)
            {
                if (ep == null || !this.clients.TryGetValue(ep, out client))
                    return;
            }

            try
            {
                lock (client)
                {
                    var stream = client.GetStream();
                    stream.Write(data, 0, data.Length);
                    stream.WriteByte(NewLine);
                }
            }
            catch (IOException)
            {
                client.Close();
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        void Accept(object state)
        {
            var server = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = server.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }

                var ep = (IPEndPoint)client.Client.RemoteEndPoint;
                lock (this.clients)
                    this.clients[ep] = client;
                this.Raise(this.ClientConnected, new NetEventArgs(null, ep));
                new Thread(this.Read) { IsBackground = true, Name = "UcastServer-Client" }.Start(Tuple.Create(client, ep));
            }
        }

        /// <summary>
        /// Raises MsgReceived for each line until the client leaves, then ClientDisconnected unless
        /// the server was closed first.
        /// </summary>
        void Read(object state)
        {
            var client = ((Tuple<TcpClient, IPEndPoint>)state).Item1;
            var ep = ((Tuple<TcpClient, IPEndPoint>)state).Item2;
            var line = new MemoryStream();
            var buffer = new byte[4096];
            try
            {
                var stream = client.GetStream();
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (buffer[i] != NewLine)
                        {
                            line.WriteByte(buffer[i]);
                            continue;
                        }
                        var message = line.ToArray();
                        line.SetLength(0);
                        if (message.Length > 0 && message[message.Length - 1] == (byte)'\r')
                            Array.Resize(ref message, message.Length - 1);
                        if (message.Length > 0)
                            this.Raise(this.MsgReceived, new NetEventArgs(message, ep));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                client.Close();
            }

            bool removed;
            lock (this.clients)
                removed = this.clients.Remove(ep);
            if (removed)
                this.Raise(this.ClientDisconnected, new NetEventArgs(null, ep));
        }

        /// <summary>
        /// A handler that fails does not end the connection or the server.
        /// </summary>
        void Raise(EventHandler<NetEventArgs> handler, NetEventArgs e)
        {
            if (handler == null)
                return;
            try
            {
                handler(this, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }
    }
}

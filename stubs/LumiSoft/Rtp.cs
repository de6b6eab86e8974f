// Stands in for LumiSoft.Net's RTP classes (LumiSoft.Net is not served here).
// Working replacement, kept small: sessions that send real RTP packets (RFC 3550 fixed 12-byte
// header) over UDP to every target added. No RTCP and no receiving: the program only sends.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace LumiSoft.Net.RTP
{
    /// <summary>An RTP endpoint: IP, RTP port and RTCP port. Equal when all three are equal.</summary>
    public class RTP_Address
    {
        readonly IPAddress ip;
        readonly int dataPort, controlPort;

        public RTP_Address(IPAddress ip, int dataPort, int controlPort)
        {
            this.ip = ip ?? throw new ArgumentNullException(nameof(ip));
            if (dataPort < IPEndPoint.MinPort || dataPort > IPEndPoint.MaxPort) throw new ArgumentOutOfRangeException(nameof(dataPort));
            if (controlPort < IPEndPoint.MinPort || controlPort > IPEndPoint.MaxPort) throw new ArgumentOutOfRangeException(nameof(controlPort));
            this.dataPort = dataPort;
            this.controlPort = controlPort;
            RtpEP = new IPEndPoint(ip, dataPort);
        }

        public IPEndPoint RtpEP { get; }

        public override bool Equals(object obj)
        {
            var other = obj as RTP_Address;
            return other != null && ip.Equals(other.ip) && dataPort == other.dataPort && controlPort == other.controlPort;
        }

        public override int GetHashCode()
        {
            return (ip.GetHashCode() * 397 ^ dataPort) * 397 ^ controlPort;
        }

        public override string ToString()
        {
            return ip + ":" + dataPort + "/" + controlPort;
        }
    }

    /// <summary>RTP media clock: <c>baseValue</c> plus elapsed time in <c>rate</c> units per second.</summary>
    public class RTP_Clock
    {
        readonly int baseValue, rate;
        readonly Stopwatch clock = Stopwatch.StartNew();

        public RTP_Clock(int baseValue, int rate)
        {
            if (rate < 1) throw new ArgumentOutOfRangeException(nameof(rate));
            this.baseValue = baseValue;
            this.rate = rate;
        }

        internal int Rate => rate;
        internal uint RtpTimestamp => unchecked((uint)(baseValue + (long)(clock.ElapsedTicks * (double)rate / Stopwatch.Frequency)));
    }

    public static class RTP_Utils
    {
        /// <summary>A random, unique canonical name (RFC 7022 style).</summary>
        public static string GenerateCNAME()
        {
            return Guid.NewGuid().ToString("N") + "@" + Dns.GetHostName();
        }

        internal static uint RandomUInt32()
        {
            var b = new byte[4];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(b);
            return BitConverter.ToUInt32(b, 0);
        }
    }

    /// <summary>A set of RTP sessions sharing one CNAME.</summary>
    public class RTP_MultimediaSession
    {
        readonly List<RTP_Session> sessions = new List<RTP_Session>();

        public RTP_MultimediaSession(string cname)
        {
            if (string.IsNullOrEmpty(cname)) throw new ArgumentException("CNAME is required.", nameof(cname));
            CName = cname;
        }

        internal string CName { get; }

        public RTP_Session[] Sessions { get { lock (sessions) return sessions.ToArray(); } }

        public RTP_Session CreateSession(RTP_Address localEP, RTP_Clock clock)
        {
            if (localEP == null) throw new ArgumentNullException(nameof(localEP));
            if (clock == null) throw new ArgumentNullException(nameof(clock));
            var session = new RTP_Session(this, localEP, clock);
            lock (sessions) sessions.Add(session);
            return session;
        }

        internal void Remove(RTP_Session session)
        {
            lock (sessions) sessions.Remove(session);
        }
    }

    /// <summary>One RTP session: a local UDP socket that sends to a list of targets.</summary>
    public class RTP_Session
    {
        readonly RTP_MultimediaSession owner;
        readonly RTP_Address local;
        readonly List<RTP_Address> targets = new List<RTP_Address>();
        readonly object sync = new object();
        UdpClient socket;

        internal RTP_Session(RTP_MultimediaSession owner, RTP_Address local, RTP_Clock clock)
        {
            this.owner = owner;
            this.local = local;
            Clock = clock;
        }

        internal RTP_Clock Clock { get; }

        /// <summary>RTP payload type of the packets sent (for example 8 = PCMA).</summary>
        public int Payload { get; set; }

        public bool IsDisposed { get; private set; }

        /// <summary>Binds the local RTP port; sending starts working from here.</summary>
        public void Start()
        {
            lock (sync)
            {
                if (IsDisposed) throw new ObjectDisposedException(nameof(RTP_Session));
                if (socket != null) return;
                socket = new UdpClient(local.RtpEP);
            }
        }

        public RTP_SendStream CreateSendStream()
        {
            if (IsDisposed) throw new ObjectDisposedException(nameof(RTP_Session));
            return new RTP_SendStream(this);
        }

        public void AddTarget(RTP_Address target)
        {
            if (target == null) throw new ArgumentNullException(nameof(target));
            lock (sync)
            {
                if (IsDisposed) throw new ObjectDisposedException(nameof(RTP_Session));
                if (!targets.Contains(target)) targets.Add(target);
            }
        }

        public void RemoveTarget(RTP_Address target)
        {
            if (target == null) throw new ArgumentNullException(nameof(target));
            lock (sync) targets.Remove(target);
        }

        public void RemoveTargets()
        {
            lock (sync) targets.Clear();
        }

        /// <summary>Closes the socket; the session can no longer be used.</summary>
        public void Close(string closeReason)
        {
            lock (sync)
            {
                if (IsDisposed) return;
                IsDisposed = true;
                targets.Clear();
                if (socket != null) socket.Close();
                socket = null;
            }
            owner.Remove(this);
        }

        /// <summary>Sends one packet to every target. Dropped when the session is not started.</summary>
        internal void SendPacket(byte[] packet, int length)
        {
            lock (sync)
            {
                if (socket == null) return;
                foreach (var t in targets)
                {
                    try { socket.Send(packet, length, t.RtpEP); }
                    catch (SocketException) { /* an unreachable target must not stop the others */ }
                }
            }
        }
    }

    /// <summary>One outgoing RTP source (SSRC) of a session.</summary>
    public class RTP_SendStream
    {
        readonly RTP_Session session;
        readonly uint ssrc = RTP_Utils.RandomUInt32();
        ushort sequence = (ushort)RTP_Utils.RandomUInt32();
        uint timestamp;
        bool started;

        internal RTP_SendStream(RTP_Session session)
        {
            this.session = session;
        }

        internal RTP_Session Session => session;

        /// <summary>Sends a payload that holds <paramref name="samples"/> samples at the session clock rate.</summary>
        internal void Send(byte[] payload, int count, int samples)
        {
            if (session.IsDisposed) return;
            var packet = new byte[12 + count];
            lock (this)
            {
                if (!started) timestamp = session.Clock.RtpTimestamp;
                packet[0] = 0x80;                                                  // V=2, P=0, X=0, CC=0
                packet[1] = (byte)((started ? 0 : 0x80) | (session.Payload & 0x7F)); // M on the first packet, PT
                packet[2] = (byte)(sequence >> 8); packet[3] = (byte)sequence;
                packet[4] = (byte)(timestamp >> 24); packet[5] = (byte)(timestamp >> 16);
                packet[6] = (byte)(timestamp >> 8); packet[7] = (byte)timestamp;
                packet[8] = (byte)(ssrc >> 24); packet[9] = (byte)(ssrc >> 16);
                packet[10] = (byte)(ssrc >> 8); packet[11] = (byte)ssrc;
                started = true;
                sequence++;
                timestamp += (uint)samples;
            }
            Buffer.BlockCopy(payload, 0, packet, 12, count);
            session.SendPacket(packet, packet.Length);
        }
    }
}

/*
 * Captures audio from one input device and sends it as RTP to a set of network targets. The local
 * address and port pair are fixed when the streamer is built. Start builds a fresh RTP session and
 * capture chain each time, applies the stored targets and raises Started, and Stop tears them down
 * and raises Stopped. Targets are kept in a list, so those added or removed while stopped take
 * effect on the next Start.
 */
using System;
using System.Net;
using LumiSoft.Net.Media;
using CSCore.SoundIn;
using Norvovex.Net;
using System.Collections.Generic;
using System.Linq;
using LumiSoft.Net.RTP;
using CSCore;
using CSCore.CoreAudioAPI;

namespace Norvovex.Media.Audio
{
    public class RtpStreamTx
    {
        #region Fields

        private RTP_MultimediaSession mmSession;
        private RTP_Session session;
        private AudioIn_RTPNew device;
        private bool running;

        private readonly List<RTP_Address> destinations;
        private RTP_Address localAddr;
        private readonly string deviceId;
        #endregion

        #region Properties

        public Language Language { get; set; }
        public IPEndPoint LocalEndPoint => localAddr.RtpEP;
        public string DeviceId => deviceId;
        public bool Running => running;
        #endregion

        #region Events

        public event EventHandler<EventArgs> Started;
        public event EventHandler<EventArgs> Stopped;
        #endregion

        internal RtpStreamTx(string deviceId)
        {
            this.deviceId = deviceId;
            destinations = new List<RTP_Address>();
            string ip = NetUtils.GetLocalIPv4();
            int port = NetUtils.GetFreeUdpPort();
            // RTCP goes on the port after the free one found, for example 5004 for RTP and 5005
            // for RTCP.
            localAddr = new RTP_Address(IPAddress.Parse(ip), port, port + 1);
        }

        #region Private Methods

        private void Init()
        {
            mmSession = new RTP_MultimediaSession(RTP_Utils.GenerateCNAME());

            // The RTP clock runs at 8000 Hz, matching the 8 kHz capture format set in Start.
            RTP_Clock clock = new RTP_Clock(0, 8000);
            mmSession.CreateSession(localAddr, clock);
            session = mmSession.Sessions.First();
        }
        #endregion

        #region Public Methods

        public void Start()
        {
            if (running) return;
            Init();
            session.Payload = 8;
            session.Start();

            RTP_SendStream sendStream = session.CreateSendStream();
            MMDevice mdev = AudioManager.Instance.GetDevice(deviceId);
            // Capture is 8 kHz, 16-bit mono in 20 ms buffers, so each buffer holds 8000 × 2 × 0.02
            // = 320 bytes.
            WaveInEvent src = new WaveInEvent {
                BufferSizeMs = 20,
                WaveFormat = new WaveFormat(8000, 16, 1),
                Device = MMCustomInterops.GetDeviceNumber(mdev, true)
            };

            device = new AudioIn_RTPNew(src, 100, LumiSoft.Net.Utils.Codecs, sendStream);
            device.Start();

            // Targets collected while stopped are attached only after capture has begun.
            foreach (RTP_Address address in destinations)
                session.AddTarget(address);

            running = true;
            OnStarted();
        }

        public void Stop()
        {
            if (!running) return;

            // The device is dropped after disposal and the session is only closed; a later Start
            // replaces both through Init.
            if (!device.IsDisposed)
            {
                device.Stop();
                device.Dispose();
                device = null;
            }

            if (!session.IsDisposed)
                session.Close("Stopped");

            running = false;
            OnStopped();
        }

        public void Reset()
        {
            // Clears the stored targets and, if a live session exists, detaches them from it as
            // well.
            destinations.Clear();
            if (session != null && !session.IsDisposed)
                session.RemoveTargets();
        }

        /// <summary>
        /// Each target gets RTCP on the port after its RTP port; it is stored for later starts and,
        /// when a session is open, added at once.
        /// </summary>
        public void AddTarget(IPEndPoint ep)
        {
            RTP_Address address = new RTP_Address(ep.Address, ep.Port, ep.Port + 1);
            destinations.Add(address);
            if (session == null || session.IsDisposed) return;
            session.AddTarget(address);
        }

        public void RemoveTarget(IPEndPoint ep)
        {
            RTP_Address address = new RTP_Address(ep.Address, ep.Port, ep.Port + 1);
            if (!destinations.Contains(address)) return;
            destinations.Remove(address);
            if (session == null || session.IsDisposed) return;
            session.RemoveTarget(address);
        }
        #endregion

        #region Events

        private void OnStarted()
        {
            Started?.Invoke(this, EventArgs.Empty);
        }

        private void OnStopped()
        {
            Stopped?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}

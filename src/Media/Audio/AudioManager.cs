/*
 * Serves the Windows audio endpoints for the whole process: it lists active capture and render
 * devices, resolves device ids, hands out file players for output devices and RTP streamers for
 * input devices, and turns endpoint state notifications into plugged and unplugged events.
 * Streamers report their own start and stop back here, which is how the manager keeps the list of
 * running streamers that it searches and stops on dispose. The single instance is created eagerly
 * through a nested holder.
 */
using System;
using CSCore.CoreAudioAPI;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Norvovex.Media.Audio
{
    public sealed class AudioManager : Manager
    {
        /// <summary>
        /// Owns the one manager instance, so disposing the holder disposes the manager.
        /// </summary>
        private class Holder : IDisposable
        {
            private readonly AudioManager manager;

            public AudioManager Manager => manager;

            public Holder()
            {
                manager = new AudioManager();
            }

            public void Dispose()
            {
                manager.Dispose();
            }
        }

        private static readonly Holder holder = new Holder();
        public static AudioManager Instance => holder.Manager;

        #region Fields

        private readonly MMDeviceEnumerator enumerator;
        private readonly MMNotificationClient notifyer;
        /// <summary>
        /// Holds only streamers whose Start has run; entries are added by Streamer_Started and
        /// removed by Streamer_Stopped.
        /// </summary>
        private readonly List<RtpStreamTx> streamers;
        #endregion

        #region Properties

        protected override string Name => "norvovex.media.audio.manager";
        /// <summary>
        /// Each read enumerates the endpoints again and copies them into a new read-only list, so
        /// the result is a snapshot that does not follow later plugging.
        /// </summary>
        public ReadOnlyCollection<MMDevice> CaptureDevices => new List<MMDevice>(enumerator.EnumAudioEndpoints(DataFlow.Capture, DeviceState.Active)).AsReadOnly();
        public ReadOnlyCollection<MMDevice> RenderDevices => new List<MMDevice>(enumerator.EnumAudioEndpoints(DataFlow.Render, DeviceState.Active)).AsReadOnly();
        #endregion

        #region Events

        public event EventHandler<AudioDeviceEventArgs> DevicePlugged;
        public event EventHandler<AudioDeviceEventArgs> DeviceUnplugged;
        #endregion

        #region Constructor

        private AudioManager()
        {
            enumerator = new MMDeviceEnumerator();
            notifyer = new MMNotificationClient(enumerator);
            streamers = new List<RtpStreamTx>();
        }
        #endregion

        protected override void OnReadSettings()
        { }

        protected override void OnWriteSettings()
        { }

        protected override void OnLoad()
        {
            notifyer.DeviceStateChanged += DeviceStateChanged;
            notifyer.DeviceAdded += DeviceAdded;
            notifyer.DeviceRemoved += DeviceRemoved;
            notifyer.DevicePropertyChanged += DevicePropertyChanged;
        }

        protected override void OnDispose(bool disposing)
        {
            StopStreamers();
            notifyer.DeviceStateChanged -= DeviceStateChanged;
            notifyer.DeviceAdded -= DeviceAdded;
            notifyer.DeviceRemoved -= DeviceRemoved;
            notifyer.DevicePropertyChanged -= DevicePropertyChanged;
            notifyer.Dispose();
            enumerator.Dispose();
        }

        public RtpStreamTx GetStreamer()
        {
            return streamers.FirstOrDefault();
        }

        public RtpStreamTx GetStreamer(Language language)
        {
            return streamers.FirstOrDefault(s => s.Language.Equals(language));
        }

        /// <summary>
        /// Only capture device ids are accepted; render ids throw InvalidOperationException and
        /// unknown ids throw from GetDataFlow. A running streamer for the device is reused,
        /// otherwise a new one is wired to this manager's handlers but is not listed until it
        /// starts, so two calls before Start give two separate streamers.
        /// </summary>
        public RtpStreamTx GetStreamer(string id)
        {
            if (GetDataFlow(id) != DataFlow.Capture)
                throw new InvalidOperationException();

            var streamer = streamers.FirstOrDefault(s => s.DeviceId.Equals(id));
            if (streamer != null)
                return streamer;

            streamer = new RtpStreamTx(id);
            streamer.Started += Streamer_Started;
            streamer.Stopped += Streamer_Stopped;
            return streamer;
        }

        public AudioFilePlayer GetPlayer(string id)
        {
            if (GetDataFlow(id) != DataFlow.Render)
                throw new InvalidOperationException();

            return new AudioFilePlayer(id);
        }

        /// <summary>
        /// Uses the first active render endpoint the enumerator reports, or returns null when there
        /// is none.
        /// </summary>
        public AudioFilePlayer GetPlayer()
        {
            var device = enumerator.EnumAudioEndpoints(DataFlow.Render, DeviceState.Active).FirstOrDefault();
            if (device == null)
                return null;
            return GetPlayer(device.DeviceID);
        }

        private void StopStreamers()
        {
            // A copy is iterated because each Stop raises Stopped, whose handler removes the
            // streamer from the list being walked.
            foreach (var streamer in streamers.ToList())
                streamer.Stop();
        }

        /// <summary>
        /// Capture endpoints are searched before render endpoints, in any state, so disabled or
        /// unplugged devices still resolve; an id found in neither throws ArgumentException.
        /// </summary>
        private DataFlow GetDataFlow(string id)
        {
            var flow = DataFlow.Capture;
            if (enumerator.EnumAudioEndpoints(flow, DeviceState.All).Any(d => d.DeviceID.Equals(id)))
                return flow;
            flow = DataFlow.Render;
            if (enumerator.EnumAudioEndpoints(flow, DeviceState.All).Any(d => d.DeviceID.Equals(id)))
                return flow;
            throw new ArgumentException("Invalid identifyer", "id");
        }

        /// <summary>
        /// Returns null instead of throwing when the enumerator cannot resolve the id.
        /// </summary>
        public MMDevice GetDevice(string id)
        {
            MMDevice device = null;
            try
            {
                device = enumerator.GetDevice(id);
            }
            catch (Exception)
            { }
            return device;
        }

        #region NotificationClient

        private void DeviceStateChanged(object s, DeviceStateChangedEventArgs e)
        {
            string id = e.DeviceID;
            var newState = e.DeviceState;
            var dataFlow = GetDataFlow(id);
            AudioDeviceEventArgs args = new AudioDeviceEventArgs(id, dataFlow, newState);
            // Only the Active state counts as plugged; disabled, not-present and unplugged states
            // all raise DeviceUnplugged.
            if (newState == DeviceState.Active)
                DevicePlugged?.Invoke(this, args);
            else
                DeviceUnplugged?.Invoke(this, args);
        }

        private void DeviceAdded(object s, DeviceNotificationEventArgs e)
        { }

        private void DeviceRemoved(object s, DeviceNotificationEventArgs e)
        { }

        private void DefaultDeviceChanged(object s, DefaultDeviceChangedEventArgs e)
        { }

        private void DevicePropertyChanged(object s, DevicePropertyChangedEventArgs e)
        { }
        #endregion

        #region Streamers

        private void Streamer_Started(object s, EventArgs e)
        {
            if (!(s is RtpStreamTx streamer)) return;
            streamers.Add(streamer);
        }

        private void Streamer_Stopped(object s, EventArgs e)
        {
            if (!(s is RtpStreamTx streamer)) return;
            streamers.Remove(streamer);
        }
        #endregion
    }
}

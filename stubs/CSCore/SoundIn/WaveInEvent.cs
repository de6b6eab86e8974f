// Stands in for CSCore.SoundIn.WaveInEvent, the waveIn capture that RtpStreamTx hands to
// AudioIn_RTPNew (CSCore is not served here; no sound card here).
// Device stand-in: captures silence in WaveFormat, one BufferSizeMs buffer at a time, at the real
// byte rate, until Stop.
using System;

namespace CSCore.SoundIn
{
    public class WaveInEvent : ISoundIn
    {
        readonly SilenceSource silence;
        bool disposed;

        public event EventHandler<DataAvailableEventArgs> DataAvailable;
        public event EventHandler<RecordingStoppedEventArgs> Stopped;

        public WaveInEvent()
        {
            silence = new SilenceSource(
                (buffer, count) => DataAvailable?.Invoke(this, new DataAvailableEventArgs(buffer, 0, count, WaveFormat)),
                () => Stopped?.Invoke(this, new RecordingStoppedEventArgs()));
        }

        /// <summary>Length of one delivered buffer, in milliseconds.</summary>
        public int BufferSizeMs { get; set; } = 100;

        /// <summary>The capture format.</summary>
        public WaveFormat WaveFormat { get; set; } = new WaveFormat(8000, 16, 1, AudioEncoding.Pcm);

        /// <summary>waveIn device number (see MMCustomInterops.GetDeviceNumber). The stand-in has device 0.</summary>
        public int Device { get; set; }

        public void Initialize()
        {
            if (disposed) throw new ObjectDisposedException(nameof(WaveInEvent));
            if (Device != 0 && Device != -1) throw new ArgumentException("No waveIn device " + Device);
            if (WaveFormat == null) throw new InvalidOperationException("WaveFormat is not set.");
        }

        public void Start()
        {
            Initialize();
            silence.Start(WaveFormat, BufferSizeMs);
        }

        public void Stop()
        {
            silence.Stop();
        }

        public void Dispose()
        {
            if (disposed) return;
            silence.Stop();
            disposed = true;
        }
    }
}

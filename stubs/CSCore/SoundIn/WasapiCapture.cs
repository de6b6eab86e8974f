// Stands in for CSCore.SoundIn.WasapiCapture (CSCore is not served here; no sound card here).
// Device stand-in: captures silence in the requested format, at its real byte rate, until Stop.
using System;
using CSCore.CoreAudioAPI;

namespace CSCore.SoundIn
{
    public class WasapiCapture : ISoundIn
    {
        readonly WaveFormat requestedFormat;
        readonly int latency;
        readonly SilenceSource silence;
        WaveFormat format;
        bool disposed;

        public event EventHandler<DataAvailableEventArgs> DataAvailable;
        public event EventHandler<RecordingStoppedEventArgs> Stopped;

        public WasapiCapture(bool eventSync, AudioClientShareMode shareMode, int latency, WaveFormat defaultFormat)
        {
            if (latency <= 0) throw new ArgumentOutOfRangeException(nameof(latency));
            this.latency = latency;
            requestedFormat = defaultFormat;
            silence = new SilenceSource(
                (buffer, count) => DataAvailable?.Invoke(this, new DataAvailableEventArgs(buffer, 0, count, format)),
                () => Stopped?.Invoke(this, new RecordingStoppedEventArgs()));
        }

        /// <summary>The capture endpoint; null means the default capture device.</summary>
        public MMDevice Device { get; set; }

        /// <summary>The capture format, known after Initialize.</summary>
        public WaveFormat WaveFormat => format;

        public void Initialize()
        {
            if (disposed) throw new ObjectDisposedException(nameof(WasapiCapture));
            if (silence.Running) throw new InvalidOperationException("Capture is running.");
            var device = Device ?? MMDevice.DefaultCapture;
            if (device.DataFlow != DataFlow.Capture) throw new ArgumentException("Not a capture device: " + device.DeviceID);
            Device = device;
            // The stand-in accepts any PCM or float format; without one it uses 48 kHz 16-bit stereo.
            format = requestedFormat ?? new WaveFormat(48000, 16, 2, AudioEncoding.Pcm);
        }

        public void Start()
        {
            if (disposed) throw new ObjectDisposedException(nameof(WasapiCapture));
            if (format == null) throw new InvalidOperationException("Initialize first.");
            // One buffer per half latency, as a shared-mode client polls.
            silence.Start(format, Math.Max(10, latency / 2));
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

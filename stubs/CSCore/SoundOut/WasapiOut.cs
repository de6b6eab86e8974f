// Stands in for CSCore.SoundOut.WasapiOut (CSCore is not served here; no sound card here).
// Device stand-in: consumes the IWaveSource it was initialised with at the source's real byte rate
// on a background thread (small chunks, sleeping per chunk), makes no sound, and raises Stopped when
// the source ends or Stop is called.
using System;
using System.Diagnostics;
using System.Threading;
using CSCore.CoreAudioAPI;

namespace CSCore.SoundOut
{
    public class PlaybackStoppedEventArgs : EventArgs
    {
        public PlaybackStoppedEventArgs()
        {
        }
    }

    public class WasapiOut : IDisposable
    {
        const int ChunkMs = 10;

        readonly object sync = new object();
        readonly ManualResetEventSlim running = new ManualResetEventSlim(true);
        IWaveSource source;
        Thread thread;
        volatile bool stopRequested;
        volatile bool paused;
        float volume = 1f;
        bool disposed;

        public event EventHandler<PlaybackStoppedEventArgs> Stopped;

        /// <summary>The render endpoint; null means the default render device.</summary>
        public MMDevice Device { get; set; }

        /// <summary>0 to 1. Kept, not applied: the stand-in makes no sound.</summary>
        public float Volume
        {
            get => volume;
            set
            {
                if (value < 0f || value > 1f) throw new ArgumentOutOfRangeException(nameof(value));
                volume = value;
            }
        }

        public void Initialize(IWaveSource source)
        {
            if (disposed) throw new ObjectDisposedException(nameof(WasapiOut));
            if (source == null) throw new ArgumentNullException(nameof(source));
            var device = Device ?? MMDevice.DefaultRender;
            if (device.DataFlow != DataFlow.Render) throw new ArgumentException("Not a render device: " + device.DeviceID);
            lock (sync)
            {
                if (thread != null) throw new InvalidOperationException("Stop playback first.");
                Device = device;
                this.source = source;
            }
        }

        /// <summary>Starts consuming the source (from its current position); resumes when paused.</summary>
        public void Play()
        {
            if (disposed) throw new ObjectDisposedException(nameof(WasapiOut));
            lock (sync)
            {
                if (source == null) throw new InvalidOperationException("Initialize first.");
                if (thread != null)
                {
                    ResumeCore();
                    return;
                }
                stopRequested = false;
                paused = false;
                running.Set();
                thread = new Thread(Run) { IsBackground = true, Name = "WasapiOut stand-in" };
                thread.Start();
            }
        }

        public void Pause()
        {
            lock (sync)
            {
                if (thread == null) return;
                paused = true;
                running.Reset();
            }
        }

        public void Resume()
        {
            lock (sync) ResumeCore();
        }

        void ResumeCore()
        {
            if (thread == null || !paused) return;
            paused = false;
            running.Set();
        }

        /// <summary>Stops playback; Stopped is raised before this returns (unless called from a Stopped handler).</summary>
        public void Stop()
        {
            Thread t;
            lock (sync)
            {
                t = thread;
                if (t == null) return;
                stopRequested = true;
                running.Set();
            }
            if (Thread.CurrentThread != t) t.Join();
        }

        public void Dispose()
        {
            if (disposed) return;
            Stop();
            disposed = true;
            source = null;
        }

        void Run()
        {
            try
            {
                var format = source.WaveFormat;
                int chunk = Math.Max(format.BlockAlign, format.BytesPerSecond * ChunkMs / 1000 / format.BlockAlign * format.BlockAlign);
                var buffer = new byte[chunk];
                double bytesPerMs = format.BytesPerSecond / 1000.0;
                var clock = Stopwatch.StartNew();
                long consumed = 0;
                while (!stopRequested)
                {
                    if (paused)
                    {
                        clock.Stop();
                        running.Wait();
                        clock.Start();
                        continue;
                    }
                    int n = source.Read(buffer, 0, chunk);
                    if (n <= 0) break; // end of the source
                    consumed += n;
                    // Sleep until the bytes read so far would have been played.
                    int waitMs = (int)(consumed / bytesPerMs - clock.Elapsed.TotalMilliseconds);
                    if (waitMs > 0) Thread.Sleep(waitMs);
                }
            }
            catch (Exception)
            {
                // A source that fails (or is disposed under us) ends playback, as with a device.
            }
            finally
            {
                lock (sync) thread = null;
                Stopped?.Invoke(this, new PlaybackStoppedEventArgs());
            }
        }
    }
}

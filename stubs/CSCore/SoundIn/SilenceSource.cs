// Device stand-in helper for the capture stand-ins (WasapiCapture, WaveInEvent): a background
// thread that hands out silent buffers at the format's real byte rate, one fixed-size buffer per period,
// until stopped. Internal.
using System;
using System.Diagnostics;
using System.Threading;

namespace CSCore.SoundIn
{
    internal sealed class SilenceSource
    {
        readonly object sync = new object();
        readonly Action<byte[], int> deliver;
        readonly Action stopped;
        Thread thread;
        volatile bool stopRequested;
        readonly ManualResetEventSlim wake = new ManualResetEventSlim(false);

        /// <param name="deliver">Called on the capture thread with a buffer and its byte count.</param>
        /// <param name="stopped">Called once per run after the thread ended.</param>
        public SilenceSource(Action<byte[], int> deliver, Action stopped)
        {
            this.deliver = deliver;
            this.stopped = stopped;
        }

        public bool Running { get { lock (sync) return thread != null; } }

        public void Start(WaveFormat format, int periodMs)
        {
            lock (sync)
            {
                if (thread != null) return;
                stopRequested = false;
                wake.Reset();
                var t = new Thread(() => Run(format, Math.Max(1, periodMs))) { IsBackground = true, Name = "capture stand-in" };
                thread = t;
                t.Start();
            }
        }

        /// <summary>Ends the run and waits for it; the stopped callback runs before this returns.</summary>
        public void Stop()
        {
            Thread t;
            lock (sync) t = thread;
            if (t == null) return;
            stopRequested = true;
            wake.Set();
            if (Thread.CurrentThread != t) t.Join();
        }

        void Run(WaveFormat format, int periodMs)
        {
            try
            {
                // Silence: zero bytes, except 8-bit PCM whose midpoint is 128.
                byte fill = (byte)(format.BitsPerSample == 8 && format.WaveFormatTag == AudioEncoding.Pcm ? 128 : 0);
                // Fixed-size buffers of one period each, as a device hands them out.
                int bufferBytes = (int)((long)format.BytesPerSecond * periodMs / 1000);
                bufferBytes = Math.Max(format.BlockAlign, bufferBytes - bufferBytes % format.BlockAlign);
                double bufferMs = bufferBytes * 1000.0 / format.BytesPerSecond;
                var clock = Stopwatch.StartNew();
                long buffersOut = 0;
                while (!stopRequested)
                {
                    // Wait until the next buffer has "arrived".
                    int waitMs = (int)Math.Ceiling((buffersOut + 1) * bufferMs - clock.Elapsed.TotalMilliseconds);
                    if (waitMs > 0 && wake.Wait(waitMs)) break;
                    var buffer = new byte[bufferBytes];
                    if (fill != 0) for (int i = 0; i < bufferBytes; i++) buffer[i] = fill;
                    buffersOut++;
                    deliver(buffer, bufferBytes);
                }
            }
            catch (Exception)
            {
                // A failing handler ends the capture, as a device error would.
            }
            finally
            {
                lock (sync) thread = null;
                stopped();
            }
        }
    }
}

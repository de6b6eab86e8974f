// Stands in for CSCore.Streams.SoundInSource (CSCore is not served here).
// Working replacement: buffers the bytes an ISoundIn hands out through DataAvailable and lets them
// be read as an IWaveSource. Read never blocks: it returns what has arrived (whole frames only).
using System;
using CSCore.SoundIn;

namespace CSCore.Streams
{
    public class SoundInSource : IWaveSource
    {
        readonly ISoundIn soundIn;
        readonly object sync = new object();
        readonly byte[] ring;
        int head, count;
        long position;
        bool disposed;

        public SoundInSource(ISoundIn soundIn)
        {
            this.soundIn = soundIn ?? throw new ArgumentNullException(nameof(soundIn));
            WaveFormat = soundIn.WaveFormat ?? throw new ArgumentException("Initialize the sound-in first.", nameof(soundIn));
            // Keeps up to five seconds; older bytes are dropped when nobody reads.
            int size = WaveFormat.BytesPerSecond * 5;
            ring = new byte[size - size % WaveFormat.BlockAlign];
            soundIn.DataAvailable += OnDataAvailable;
        }

        public WaveFormat WaveFormat { get; }

        /// <summary>Bytes read so far. A live stream cannot seek.</summary>
        public long Position
        {
            get { lock (sync) return position; }
            set { throw new NotSupportedException("A live capture cannot seek."); }
        }

        /// <summary>A live stream has no known length: 0.</summary>
        public long Length => 0;

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (sync)
            {
                int n = Math.Min(count, this.count);
                n -= n % WaveFormat.BlockAlign;
                int first = Math.Min(n, ring.Length - head);
                Buffer.BlockCopy(ring, head, buffer, offset, first);
                Buffer.BlockCopy(ring, 0, buffer, offset + first, n - first);
                head = (head + n) % ring.Length;
                this.count -= n;
                position += n;
                return n;
            }
        }

        void OnDataAvailable(object sender, DataAvailableEventArgs e)
        {
            lock (sync)
            {
                int n = e.ByteCount, src = e.Offset;
                if (n > ring.Length) { src += n - ring.Length; n = ring.Length; }
                int overflow = this.count + n - ring.Length;
                if (overflow > 0)
                {
                    head = (head + overflow) % ring.Length;
                    this.count -= overflow;
                }
                int tail = (head + this.count) % ring.Length;
                int first = Math.Min(n, ring.Length - tail);
                Buffer.BlockCopy(e.Data, src, ring, tail, first);
                Buffer.BlockCopy(e.Data, src + first, ring, 0, n - first);
                this.count += n;
            }
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            soundIn.DataAvailable -= OnDataAvailable;
        }
    }
}

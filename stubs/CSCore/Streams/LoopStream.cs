// Stands in for CSCore.Streams.LoopStream (CSCore is not served here).
// Working replacement: when EnableLoop is set, reading past the end starts the source again.
using System;

namespace CSCore.Streams
{
    public class LoopStream : IWaveSource
    {
        readonly IWaveSource source;

        public LoopStream(IWaveSource source)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
        }

        public bool EnableLoop { get; set; } = true;

        public WaveFormat WaveFormat => source.WaveFormat;
        public long Position { get => source.Position; set => source.Position = value; }
        public long Length => source.Length;

        public int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;
            bool rewound = false;
            while (total < count)
            {
                int n = source.Read(buffer, offset + total, count - total);
                if (n > 0)
                {
                    total += n;
                    rewound = false;
                    continue;
                }
                // End of the source: start again, unless looping is off or the source is empty.
                if (!EnableLoop || rewound || source.Length == 0) break;
                source.Position = 0;
                rewound = true;
            }
            return total;
        }

        public void Dispose() { source.Dispose(); }
    }
}

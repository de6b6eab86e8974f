// Stands in for CSCore's WaveFormat and AudioEncoding (CSCore is not served here).
// Working replacement: a plain description of a PCM or IEEE float stream.
using System;

namespace CSCore
{
    /// <summary>Sample encoding of a stream. Only PCM and 32-bit float are used.</summary>
    public enum AudioEncoding
    {
        Pcm = 1,
        IeeeFloat = 3
    }

    /// <summary>Sample rate, sample size, channel count and encoding of a stream.</summary>
    public class WaveFormat
    {
        public int SampleRate { get; }
        public int BitsPerSample { get; }
        public int Channels { get; }
        public AudioEncoding WaveFormatTag { get; }

        /// <summary>Bytes of one frame (one sample of every channel).</summary>
        public int BlockAlign => Channels * (BitsPerSample / 8);
        public int BytesPerSecond => SampleRate * BlockAlign;

        public WaveFormat(int sampleRate, int bits, int channels)
            : this(sampleRate, bits, channels, AudioEncoding.Pcm)
        {
        }

        public WaveFormat(int sampleRate, int bits, int channels, AudioEncoding encoding)
        {
            if (sampleRate < 1) throw new ArgumentOutOfRangeException(nameof(sampleRate));
            if (channels < 1) throw new ArgumentOutOfRangeException(nameof(channels));
            if (bits < 8 || bits % 8 != 0) throw new ArgumentOutOfRangeException(nameof(bits));
            if (encoding == AudioEncoding.IeeeFloat && bits != 32) throw new ArgumentException("Float samples are 32-bit.", nameof(bits));
            SampleRate = sampleRate;
            BitsPerSample = bits;
            Channels = channels;
            WaveFormatTag = encoding;
        }

        public override string ToString()
        {
            return string.Format("{0} Hz, {1}-bit {2}, {3} ch", SampleRate, BitsPerSample, WaveFormatTag, Channels);
        }
    }
}

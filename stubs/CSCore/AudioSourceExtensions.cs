// Stands in for CSCore's fluent extension methods (CSCore is not served here).
// Working replacement: each method really converts, through the streams in SampleConversion.cs.
using System;

namespace CSCore
{
    public static class AudioSourceExtensions
    {
        /// <summary>Decodes the bytes as float samples.</summary>
        public static ISampleSource ToSampleSource(this IWaveSource waveSource)
        {
            if (waveSource == null) throw new ArgumentNullException(nameof(waveSource));
            return new WaveToSampleSource(waveSource);
        }

        /// <summary>Encodes the samples at 8, 16 or 24-bit PCM, or 32-bit float.</summary>
        public static IWaveSource ToWaveSource(this ISampleSource sampleSource, int bits)
        {
            if (sampleSource == null) throw new ArgumentNullException(nameof(sampleSource));
            return new SampleToWaveSource(sampleSource, bits);
        }

        /// <summary>Down-mixes to one channel (average of all channels); same bit depth.</summary>
        public static IWaveSource ToMono(this IWaveSource input)
        {
            return ToChannels(input, 1);
        }

        /// <summary>Makes two channels (mono is copied to both); same bit depth.</summary>
        public static IWaveSource ToStereo(this IWaveSource input)
        {
            return ToChannels(input, 2);
        }

        /// <summary>Resamples to the given rate.</summary>
        public static ISampleSource ChangeSampleRate(this ISampleSource input, int destinationSampleRate)
        {
            if (input == null) throw new ArgumentNullException(nameof(input));
            if (input.WaveFormat.SampleRate == destinationSampleRate) return input;
            return new ResampleSource(input, destinationSampleRate);
        }

        /// <summary>Duration of the whole stream.</summary>
        public static TimeSpan GetLength(this IWaveSource source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            return TimeSpan.FromMilliseconds(source.Length * 1000.0 / source.WaveFormat.BytesPerSecond);
        }

        static IWaveSource ToChannels(IWaveSource input, int channels)
        {
            if (input == null) throw new ArgumentNullException(nameof(input));
            if (input.WaveFormat.Channels == channels) return input;
            return new ChannelMapSource(input.ToSampleSource(), channels).ToWaveSource(input.WaveFormat.BitsPerSample);
        }
    }
}

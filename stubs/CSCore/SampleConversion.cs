// Stands in for the conversion streams behind CSCore's fluent extension methods (CSCore is not served here).
// Working replacement: byte <-> float conversion, channel mapping, and resampling through
// NAudio.Core's WdlResamplingSampleProvider. Internal: the program reaches them only through
// AudioSourceExtensions.
using System;

namespace CSCore
{
    /// <summary>Decodes PCM (8/16/24/32-bit) or 32-bit float bytes into float samples.</summary>
    internal sealed class WaveToSampleSource : ISampleSource
    {
        readonly IWaveSource source;
        readonly int bytesPerSample;
        byte[] bytes = new byte[0];

        public WaveToSampleSource(IWaveSource source)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
            var wf = source.WaveFormat;
            bytesPerSample = wf.BitsPerSample / 8;
            if (wf.WaveFormatTag == AudioEncoding.IeeeFloat ? wf.BitsPerSample != 32 : (bytesPerSample < 1 || bytesPerSample > 4))
                throw new NotSupportedException("Unsupported format: " + wf);
            WaveFormat = new WaveFormat(wf.SampleRate, 32, wf.Channels, AudioEncoding.IeeeFloat);
        }

        public WaveFormat WaveFormat { get; }
        public long Position { get => source.Position / bytesPerSample; set => source.Position = value * bytesPerSample; }
        public long Length => source.Length / bytesPerSample;

        public int Read(float[] buffer, int offset, int count)
        {
            count -= count % WaveFormat.Channels;
            int need = count * bytesPerSample;
            if (bytes.Length < need) bytes = new byte[need];
            int got = 0;
            while (got < need)
            {
                int n = source.Read(bytes, got, need - got);
                if (n <= 0) break;
                got += n;
            }
            int samples = got / bytesPerSample;
            samples -= samples % WaveFormat.Channels;
            SampleCodec.Decode(bytes, source.WaveFormat, buffer, offset, samples);
            return samples;
        }

        public void Dispose() { source.Dispose(); }
    }

    /// <summary>Encodes float samples as 8/16/24-bit PCM, or 32-bit float.</summary>
    internal sealed class SampleToWaveSource : IWaveSource
    {
        readonly ISampleSource source;
        readonly int bytesPerSample;
        float[] samples = new float[0];

        public SampleToWaveSource(ISampleSource source, int bits)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
            if (bits != 8 && bits != 16 && bits != 24 && bits != 32)
                throw new ArgumentOutOfRangeException(nameof(bits));
            var sf = source.WaveFormat;
            WaveFormat = new WaveFormat(sf.SampleRate, bits, sf.Channels, bits == 32 ? AudioEncoding.IeeeFloat : AudioEncoding.Pcm);
            bytesPerSample = bits / 8;
        }

        public WaveFormat WaveFormat { get; }
        public long Position { get => source.Position * bytesPerSample; set => source.Position = value / bytesPerSample; }
        public long Length => source.Length * bytesPerSample;

        public int Read(byte[] buffer, int offset, int count)
        {
            count -= count % WaveFormat.BlockAlign;
            int need = count / bytesPerSample;
            if (samples.Length < need) samples = new float[need];
            int got = 0;
            while (got < need)
            {
                int n = source.Read(samples, got, need - got);
                if (n <= 0) break;
                got += n;
            }
            got -= got % WaveFormat.Channels;
            SampleCodec.Encode(samples, got, WaveFormat, buffer, offset);
            return got * bytesPerSample;
        }

        public void Dispose() { source.Dispose(); }
    }

    /// <summary>Maps N channels to 1 (average) or 1 to 2 (copy) or N to 2 (first two).</summary>
    internal sealed class ChannelMapSource : ISampleSource
    {
        readonly ISampleSource source;
        readonly int inCh, outCh;
        float[] inBuf = new float[0];

        public ChannelMapSource(ISampleSource source, int channels)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
            inCh = source.WaveFormat.Channels;
            outCh = channels;
            WaveFormat = new WaveFormat(source.WaveFormat.SampleRate, 32, outCh, AudioEncoding.IeeeFloat);
        }

        public WaveFormat WaveFormat { get; }
        public long Position { get => source.Position / inCh * outCh; set => source.Position = value / outCh * inCh; }
        public long Length => source.Length / inCh * outCh;

        public int Read(float[] buffer, int offset, int count)
        {
            int frames = count / outCh;
            int need = frames * inCh;
            if (inBuf.Length < need) inBuf = new float[need];
            int got = 0;
            while (got < need)
            {
                int n = source.Read(inBuf, got, need - got);
                if (n <= 0) break;
                got += n;
            }
            frames = got / inCh;
            for (int f = 0; f < frames; f++)
            {
                int i = f * inCh, o = offset + f * outCh;
                if (outCh == 1)
                {
                    float sum = 0;
                    for (int c = 0; c < inCh; c++) sum += inBuf[i + c];
                    buffer[o] = sum / inCh;
                }
                else
                {
                    for (int c = 0; c < outCh; c++)
                        buffer[o + c] = inBuf[i + (inCh == 1 ? 0 : Math.Min(c, inCh - 1))];
                }
            }
            return frames * outCh;
        }

        public void Dispose() { source.Dispose(); }
    }

    /// <summary>Changes the sample rate with NAudio.Core's WDL resampler.</summary>
    internal sealed class ResampleSource : ISampleSource
    {
        readonly ISampleSource source;
        readonly double ratio;
        NAudio.Wave.SampleProviders.WdlResamplingSampleProvider resampler;

        public ResampleSource(ISampleSource source, int sampleRate)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
            if (sampleRate < 1) throw new ArgumentOutOfRangeException(nameof(sampleRate));
            var sf = source.WaveFormat;
            WaveFormat = new WaveFormat(sampleRate, 32, sf.Channels, AudioEncoding.IeeeFloat);
            ratio = (double)sampleRate / sf.SampleRate;
            CreateResampler();
        }

        void CreateResampler()
        {
            resampler = new NAudio.Wave.SampleProviders.WdlResamplingSampleProvider(new NAudioSampleProvider(source), WaveFormat.SampleRate);
        }

        long Align(double samples)
        {
            long v = (long)samples;
            return v - v % WaveFormat.Channels;
        }

        public WaveFormat WaveFormat { get; }
        public long Position
        {
            get => Align(source.Position * ratio);
            set
            {
                long src = (long)(value / ratio);
                source.Position = src - src % source.WaveFormat.Channels;
                CreateResampler();
            }
        }
        public long Length => Align(source.Length * ratio);

        public int Read(float[] buffer, int offset, int count)
        {
            count -= count % WaveFormat.Channels;
            return resampler.Read(buffer, offset, count);
        }

        public void Dispose() { source.Dispose(); }

        /// <summary>Shows an ISampleSource to NAudio as an ISampleProvider.</summary>
        sealed class NAudioSampleProvider : NAudio.Wave.ISampleProvider
        {
            readonly ISampleSource source;
            public NAudioSampleProvider(ISampleSource source)
            {
                this.source = source;
                WaveFormat = NAudio.Wave.WaveFormat.CreateIeeeFloatWaveFormat(source.WaveFormat.SampleRate, source.WaveFormat.Channels);
            }
            public NAudio.Wave.WaveFormat WaveFormat { get; }
            public int Read(float[] buffer, int offset, int count) { return source.Read(buffer, offset, count); }
        }
    }

    /// <summary>Raw sample (de)coding between bytes and floats.</summary>
    internal static class SampleCodec
    {
        public static void Decode(byte[] src, WaveFormat format, float[] dst, int offset, int samples)
        {
            int bits = format.BitsPerSample;
            if (format.WaveFormatTag == AudioEncoding.IeeeFloat)
            {
                Buffer.BlockCopy(src, 0, dst, offset * 4, samples * 4);
                return;
            }
            for (int i = 0, p = 0; i < samples; i++)
            {
                float v;
                switch (bits)
                {
                    case 8: v = (src[p] - 128) / 128f; p += 1; break;
                    case 16: v = (short)(src[p] | src[p + 1] << 8) / 32768f; p += 2; break;
                    case 24: v = ((src[p] << 8 | src[p + 1] << 16 | src[p + 2] << 24) >> 8) / 8388608f; p += 3; break;
                    default: v = (src[p] | src[p + 1] << 8 | src[p + 2] << 16 | src[p + 3] << 24) / 2147483648f; p += 4; break;
                }
                dst[offset + i] = v;
            }
        }

        public static void Encode(float[] src, int samples, WaveFormat format, byte[] dst, int offset)
        {
            if (format.WaveFormatTag == AudioEncoding.IeeeFloat)
            {
                Buffer.BlockCopy(src, 0, dst, offset, samples * 4);
                return;
            }
            int p = offset;
            for (int i = 0; i < samples; i++)
            {
                float s = src[i];
                if (s > 1f) s = 1f; else if (s < -1f) s = -1f;
                switch (format.BitsPerSample)
                {
                    case 8:
                        dst[p++] = (byte)(128 + (int)Math.Round(s * 127f));
                        break;
                    case 16:
                        {
                            int v = (int)Math.Round(s * 32767f);
                            dst[p++] = (byte)v; dst[p++] = (byte)(v >> 8);
                            break;
                        }
                    case 24:
                        {
                            int v = (int)Math.Round(s * 8388607.0);
                            dst[p++] = (byte)v; dst[p++] = (byte)(v >> 8); dst[p++] = (byte)(v >> 16);
                            break;
                        }
                    default:
                        {
                            int v = (int)Math.Round(s * 2147483647.0);
                            dst[p++] = (byte)v; dst[p++] = (byte)(v >> 8); dst[p++] = (byte)(v >> 16); dst[p++] = (byte)(v >> 24);
                            break;
                        }
                }
            }
        }
    }
}

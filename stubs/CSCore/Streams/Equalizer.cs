// Stands in for CSCore.Streams.Equalizer (CSCore is not served here).
// Working replacement: a 10-band peaking equalizer (31 Hz to 16 kHz, one octave apart) built from
// NAudio.Core's BiQuadFilter, one filter per band and channel. Bands at 0 dB are left out.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NAudio.Dsp;

namespace CSCore.Streams
{
    /// <summary>One band of an <see cref="Equalizer"/>.</summary>
    public class EqualizerFilter
    {
        internal EqualizerFilter(float frequency, float bandwidth)
        {
            Frequency = frequency;
            Bandwidth = bandwidth;
        }

        internal float Frequency { get; }
        internal float Bandwidth { get; }

        // float writes are atomic; the reading thread picks a new value up on its next Read.
        volatile float gain;

        /// <summary>Gain of the band in dB (0 = flat).</summary>
        public float AverageGainDB
        {
            get => gain;
            set => gain = value;
        }
    }

    public class Equalizer : ISampleSource
    {
        static readonly float[] BandFrequencies = { 31, 62, 125, 250, 500, 1000, 2000, 4000, 8000, 16000 };
        // Q of a one-octave-wide peak.
        const float OctaveQ = 1.41f;

        readonly ISampleSource source;
        readonly BiQuadFilter[,] filters;
        readonly float[] appliedGain;

        public static Equalizer Create10BandEqualizer(IWaveSource source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            var list = new List<EqualizerFilter>();
            foreach (var f in BandFrequencies)
                list.Add(new EqualizerFilter(f, OctaveQ));
            return new Equalizer(source.ToSampleSource(), list);
        }

        Equalizer(ISampleSource source, IList<EqualizerFilter> bands)
        {
            this.source = source;
            SampleFilters = new ReadOnlyCollection<EqualizerFilter>(bands);
            filters = new BiQuadFilter[bands.Count, source.WaveFormat.Channels];
            appliedGain = new float[bands.Count];
        }

        public IList<EqualizerFilter> SampleFilters { get; }

        public WaveFormat WaveFormat => source.WaveFormat;
        public long Position { get => source.Position; set => source.Position = value; }
        public long Length => source.Length;

        public int Read(float[] buffer, int offset, int count)
        {
            int n = source.Read(buffer, offset, count);
            int channels = WaveFormat.Channels;
            float rate = WaveFormat.SampleRate;
            for (int b = 0; b < SampleFilters.Count; b++)
            {
                var band = SampleFilters[b];
                float gain = band.AverageGainDB;
                // A band at or above Nyquist cannot be shaped.
                if (band.Frequency >= rate * 0.45f) continue;
                if (gain != appliedGain[b] || (gain != 0 && filters[b, 0] == null))
                {
                    for (int c = 0; c < channels; c++)
                    {
                        if (gain == 0) filters[b, c] = null;
                        else if (filters[b, c] == null) filters[b, c] = BiQuadFilter.PeakingEQ(rate, band.Frequency, band.Bandwidth, gain);
                        else filters[b, c].SetPeakingEq(rate, band.Frequency, band.Bandwidth, gain);
                    }
                    appliedGain[b] = gain;
                }
                if (filters[b, 0] == null) continue;
                for (int c = 0; c < channels; c++)
                {
                    var filter = filters[b, c];
                    for (int i = offset + c; i < offset + n; i += channels)
                        buffer[i] = filter.Transform(buffer[i]);
                }
            }
            return n;
        }

        public void Dispose() { source.Dispose(); }
    }
}

// Stands in for CSCore.Codecs.WAV.WaveWriter (CSCore is not served here).
// Working replacement: writes a real WAV file through NAudio.Core's WaveFileWriter.
using System;

namespace CSCore.Codecs.WAV
{
    public class WaveWriter : IDisposable
    {
        readonly NAudio.Wave.WaveFileWriter writer;
        bool disposed;

        /// <summary>Creates (or overwrites) the file; the header is completed on Dispose.</summary>
        public WaveWriter(string fileName, WaveFormat waveFormat)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            if (waveFormat == null) throw new ArgumentNullException(nameof(waveFormat));
            var wf = waveFormat.WaveFormatTag == AudioEncoding.IeeeFloat
                ? NAudio.Wave.WaveFormat.CreateIeeeFloatWaveFormat(waveFormat.SampleRate, waveFormat.Channels)
                : new NAudio.Wave.WaveFormat(waveFormat.SampleRate, waveFormat.BitsPerSample, waveFormat.Channels);
            writer = new NAudio.Wave.WaveFileWriter(fileName, wf);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (disposed) throw new ObjectDisposedException(nameof(WaveWriter));
            writer.Write(buffer, offset, count);
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            writer.Dispose();
        }
    }
}

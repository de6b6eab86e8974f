// Stands in for CSCore's IWaveSource and ISampleSource (CSCore is not served here).
// Working replacement: the two stream interfaces the program reads through.
using System;

namespace CSCore
{
    /// <summary>A readable stream of raw bytes in <see cref="WaveFormat"/>. Position and Length are in bytes.</summary>
    public interface IWaveSource : IDisposable
    {
        WaveFormat WaveFormat { get; }
        long Position { get; set; }
        long Length { get; }
        int Read(byte[] buffer, int offset, int count);
    }

    /// <summary>A readable stream of float samples (interleaved). Position and Length are in samples.</summary>
    public interface ISampleSource : IDisposable
    {
        WaveFormat WaveFormat { get; }
        long Position { get; set; }
        long Length { get; }
        int Read(float[] buffer, int offset, int count);
    }
}

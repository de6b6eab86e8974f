// Stands in for CSCore.SoundIn's capture interface and event args (CSCore is not served here).
// Device stand-in support: ISoundIn is what SoundInSource reads; the event args carry the bytes.
using System;

namespace CSCore.SoundIn
{
    /// <summary>A capture device that hands out bytes through DataAvailable.</summary>
    public interface ISoundIn : IDisposable
    {
        WaveFormat WaveFormat { get; }
        event EventHandler<DataAvailableEventArgs> DataAvailable;
        event EventHandler<RecordingStoppedEventArgs> Stopped;
        void Initialize();
        void Start();
        void Stop();
    }

    public class DataAvailableEventArgs : EventArgs
    {
        public DataAvailableEventArgs(byte[] data, int offset, int byteCount, WaveFormat format)
        {
            Data = data;
            Offset = offset;
            ByteCount = byteCount;
            Format = format;
        }

        public byte[] Data { get; }
        public int Offset { get; }
        public int ByteCount { get; }
        public WaveFormat Format { get; }
    }

    public class RecordingStoppedEventArgs : EventArgs
    {
        public RecordingStoppedEventArgs()
        {
        }
    }
}

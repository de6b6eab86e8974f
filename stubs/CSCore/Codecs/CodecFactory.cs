// Stands in for CSCore.Codecs.CodecFactory (CSCore is not served here).
// Working replacement: opens WAV files through NAudio.Core's WaveFileReader and MP3 files through
// NLayer's MpegFile, each as an IWaveSource.
using System;
using System.IO;

namespace CSCore.Codecs
{
    public sealed class CodecFactory
    {
        static readonly CodecFactory instance = new CodecFactory();

        public static CodecFactory Instance => instance;

        CodecFactory()
        {
        }

        /// <summary>Opens a decoder for the file. WAV and MP3 are known; the header decides, then the extension.</summary>
        public IWaveSource GetCodec(string filename)
        {
            if (filename == null) throw new ArgumentNullException(nameof(filename));
            if (!File.Exists(filename)) throw new FileNotFoundException("File not found.", filename);

            if (StartsWith(filename, "RIFF"))
                return new WavFileSource(filename);

            string ext = Path.GetExtension(filename).ToLowerInvariant();
            if (ext == ".wav" || ext == ".wave")
                return new WavFileSource(filename);
            if (ext == ".mp3" || ext == ".mp2" || ext == ".mpga" || StartsWith(filename, "ID3"))
                return new Mp3FileSource(filename);

            throw new NotSupportedException("No decoder for " + filename);
        }

        static bool StartsWith(string file, string magic)
        {
            var head = new byte[magic.Length];
            using (var fs = File.OpenRead(file))
            {
                if (fs.Read(head, 0, head.Length) != head.Length) return false;
            }
            for (int i = 0; i < magic.Length; i++)
                if (head[i] != magic[i]) return false;
            return true;
        }
    }

    /// <summary>A WAV file (PCM or 32-bit float) read by NAudio.Core.</summary>
    internal sealed class WavFileSource : IWaveSource
    {
        readonly NAudio.Wave.WaveFileReader reader;

        public WavFileSource(string filename)
        {
            reader = new NAudio.Wave.WaveFileReader(filename);
            try
            {
                var wf = reader.WaveFormat;
                var enc = wf.Encoding;
                if (enc == NAudio.Wave.WaveFormatEncoding.Extensible)
                {
                    var sub = ((NAudio.Wave.WaveFormatExtensible)wf).SubFormat;
                    if (sub == NAudio.Dmo.AudioMediaSubtypes.MEDIASUBTYPE_PCM) enc = NAudio.Wave.WaveFormatEncoding.Pcm;
                    else if (sub == NAudio.Dmo.AudioMediaSubtypes.MEDIASUBTYPE_IEEE_FLOAT) enc = NAudio.Wave.WaveFormatEncoding.IeeeFloat;
                }
                if (enc == NAudio.Wave.WaveFormatEncoding.Pcm)
                    WaveFormat = new WaveFormat(wf.SampleRate, wf.BitsPerSample, wf.Channels, AudioEncoding.Pcm);
                else if (enc == NAudio.Wave.WaveFormatEncoding.IeeeFloat && wf.BitsPerSample == 32)
                    WaveFormat = new WaveFormat(wf.SampleRate, 32, wf.Channels, AudioEncoding.IeeeFloat);
                else
                    throw new NotSupportedException("WAV encoding not supported: " + wf.Encoding);
            }
            catch
            {
                reader.Dispose();
                throw;
            }
        }

        public WaveFormat WaveFormat { get; }
        public long Position
        {
            get => reader.Position;
            set => reader.Position = Math.Max(0, Math.Min(Length, value - value % WaveFormat.BlockAlign));
        }
        public long Length => reader.Length;

        public int Read(byte[] buffer, int offset, int count)
        {
            count -= count % WaveFormat.BlockAlign;
            return reader.Read(buffer, offset, count);
        }

        public void Dispose() { reader.Dispose(); }
    }

    /// <summary>An MP3 file decoded by NLayer into 32-bit float samples.</summary>
    internal sealed class Mp3FileSource : IWaveSource
    {
        readonly NLayer.MpegFile mpeg;

        public Mp3FileSource(string filename)
        {
            mpeg = new NLayer.MpegFile(filename);
            try
            {
                WaveFormat = new WaveFormat(mpeg.SampleRate, 32, mpeg.Channels, AudioEncoding.IeeeFloat);
            }
            catch
            {
                mpeg.Dispose();
                throw;
            }
        }

        public WaveFormat WaveFormat { get; }
        public long Position
        {
            get => mpeg.Position;
            set
            {
                long target = Math.Max(0, Math.Min(Length, value - value % WaveFormat.BlockAlign));
                // NLayer lands on a frame start; decode and drop the rest up to the target.
                mpeg.Position = target;
                var skip = new byte[4096];
                for (long left = target - mpeg.Position; left > 0;)
                {
                    int n = mpeg.ReadSamples(skip, 0, (int)Math.Min(skip.Length, left));
                    if (n <= 0) break;
                    left -= n;
                }
            }
        }
        public long Length => mpeg.Length;

        public int Read(byte[] buffer, int offset, int count)
        {
            count -= count % WaveFormat.BlockAlign;
            int got = 0;
            while (got < count)
            {
                int n = mpeg.ReadSamples(buffer, offset + got, count - got);
                if (n <= 0) break;
                got += n;
            }
            return got;
        }

        public void Dispose() { mpeg.Dispose(); }
    }
}

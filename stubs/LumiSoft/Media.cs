// Stands in for LumiSoft.Net's audio codec table and AudioIn_RTP sender (LumiSoft.Net is not
// served here). Working replacement: a G.711 A-law encoder (written from the G.711 segment rules),
// and a sender that takes a WaveInEvent's 16-bit PCM, encodes it with the session payload's codec
// and sends it on an RTP_SendStream. The capture itself is CSCore's WaveInEvent (a device stand-in).
using System;
using System.Collections.Generic;
using CSCore;
using CSCore.SoundIn;
using LumiSoft.Net.RTP;

namespace LumiSoft.Net.Media
{
    /// <summary>An RTP audio codec: turns 16-bit little-endian PCM into payload bytes.</summary>
    public abstract class AudioCodec
    {
        internal AudioCodec()
        {
        }

        /// <summary>Encodes <paramref name="count"/> bytes of 16-bit PCM; returns the payload.</summary>
        public abstract byte[] Encode(byte[] buffer, int offset, int count);
    }

    /// <summary>G.711 A-law (RTP payload type 8, PCMA).</summary>
    internal sealed class PcmaCodec : AudioCodec
    {
        public override byte[] Encode(byte[] buffer, int offset, int count)
        {
            var result = new byte[count / 2];
            for (int i = 0; i < result.Length; i++)
            {
                int p = offset + 2 * i;
                result[i] = ALaw((short)(buffer[p] | buffer[p + 1] << 8));
            }
            return result;
        }

        /// <summary>One 16-bit sample to one A-law byte.</summary>
        internal static byte ALaw(short sample)
        {
            // 13-bit magnitude; negative values are folded so that -1 maps next to 0.
            int v = sample >> 3;
            int sign = 0x80;
            if (v < 0) { sign = 0; v = -v - 1; }
            // Segment = position of the highest bit above bit 4 (segment 0 and 1 both step by 2).
            int seg = 0;
            for (int limit = 32; seg < 8 && v >= limit; limit <<= 1) seg++;
            int code;
            if (seg >= 8) code = 0x7F;                              // clip at the top code
            else code = seg << 4 | ((seg < 2 ? v >> 1 : v >> seg) & 0x0F);
            // Even bits are inverted on the line (XOR 0x55).
            return (byte)((sign | code) ^ 0x55);
        }
    }

    /// <summary>
    /// Captures from a WaveInEvent, encodes each buffer with the codec of the send stream's payload
    /// type and sends it as RTP packets of at most <c>audioFrameSize</c> milliseconds.
    /// </summary>
    public class AudioIn_RTPNew : IDisposable
    {
        readonly WaveInEvent audioIn;
        readonly int frameMs;
        readonly Dictionary<int, AudioCodec> codecs;
        readonly RTP_SendStream stream;
        bool running;

        public AudioIn_RTPNew(WaveInEvent audioInDevice, int audioFrameSize, Dictionary<int, AudioCodec> codecs, RTP_SendStream stream)
        {
            audioIn = audioInDevice ?? throw new ArgumentNullException(nameof(audioInDevice));
            if (audioFrameSize < 1) throw new ArgumentOutOfRangeException(nameof(audioFrameSize));
            this.codecs = codecs ?? throw new ArgumentNullException(nameof(codecs));
            this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
            frameMs = audioFrameSize;
        }

        public bool IsDisposed { get; private set; }

        public void Start()
        {
            if (IsDisposed) throw new ObjectDisposedException(nameof(AudioIn_RTPNew));
            if (running) return;
            var wf = audioIn.WaveFormat;
            if (wf == null || wf.WaveFormatTag != AudioEncoding.Pcm || wf.BitsPerSample != 16 || wf.Channels != 1)
                throw new NotSupportedException("The capture must be 16-bit PCM mono.");
            audioIn.DataAvailable += OnDataAvailable;
            audioIn.Start();
            running = true;
        }

        public void Stop()
        {
            if (!running) return;
            running = false;
            audioIn.Stop();
            audioIn.DataAvailable -= OnDataAvailable;
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            Stop();
            audioIn.Dispose();
            IsDisposed = true;
        }

        void OnDataAvailable(object sender, DataAvailableEventArgs e)
        {
            AudioCodec codec;
            if (!codecs.TryGetValue(stream.Session.Payload, out codec)) return;
            int maxBytes = Math.Max(2, e.Format.SampleRate * frameMs / 1000 * 2);
            for (int done = 0; done + 1 < e.ByteCount; done += maxBytes)
            {
                int n = Math.Min(maxBytes, e.ByteCount - done) & ~1;
                var payload = codec.Encode(e.Data, e.Offset + done, n);
                stream.Send(payload, payload.Length, n / 2);
            }
        }
    }
}

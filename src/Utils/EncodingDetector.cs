using System;
using System.IO;
using System.Text;

namespace Norvovex.Utils
{
    /// <summary>
    /// Finds the encoding of a text file: its byte order mark, else UTF-8 if every byte sequence
    /// is valid UTF-8, else the system's default code page.
    /// </summary>
    sealed class EncodingDetector
    {
        private readonly string filename;

        public EncodingDetector(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");
            this.filename = filename;
        }

        public Encoding Detect()
        {
            var bytes = File.ReadAllBytes(this.filename);

            // UTF-32 LE is tested before UTF-16 LE, whose mark it begins with.
            if (StartsWith(bytes, 0xFF, 0xFE, 0x00, 0x00))
                return new UTF32Encoding(false, true);
            if (StartsWith(bytes, 0x00, 0x00, 0xFE, 0xFF))
                return new UTF32Encoding(true, true);
            if (StartsWith(bytes, 0xEF, 0xBB, 0xBF))
                return new UTF8Encoding(true);
            if (StartsWith(bytes, 0xFF, 0xFE))
                return new UnicodeEncoding(false, true);
            if (StartsWith(bytes, 0xFE, 0xFF))
                return new UnicodeEncoding(true, true);

            try
            {
                new UTF8Encoding(false, true).GetString(bytes);
                return new UTF8Encoding(false);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.Default;
            }
        }

        private static bool StartsWith(byte[] bytes, params byte[] mark)
        {
            if (bytes.Length < mark.Length)
                return false;
            for (var i = 0; i < mark.Length; i++)
                if (bytes[i] != mark[i])
                    return false;
            return true;
        }
    }
}

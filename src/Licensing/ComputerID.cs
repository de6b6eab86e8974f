using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace Norvovex.Licensing
{
    /// <summary>
    /// Provides functionality for retrieving the PC ID.
    /// </summary>
    internal static class ComputerID
    {
        /// <summary>
        /// Cached computer ID.
        /// </summary>
        static string m_key;

        /// <summary>
        /// Returns the computer ID.
        /// </summary>
        public static string GetKey()
        {
            if (m_key == null)
            {
                // -- this is the first time we get called, create hash value for PC identification
                m_key = ComputeKey();
            }

            return m_key;
        }

        /// <summary>
        /// Computes a computer ID based on the UUID of the computer.
        /// </summary>
        private static string ComputeKey()
        {
            Process process = new Process();
            ProcessStartInfo info = new ProcessStartInfo();
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.FileName = "cmd.exe";
            info.Arguments = "/C wmic csproduct get UUID";
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            process.StartInfo = info;
            process.Start();
            process.WaitForExit();
            //Read and use output
            var hash = Hash(process.StandardOutput.ReadToEnd() + 1148);

            int pc1 = Math.Abs(hash.Substring(0, 16).GetHashCode());
            int pc2 = Math.Abs(hash.Substring(16).GetHashCode());
            long computerIdent = (long)pc1 * pc2;
            string pcIdentEnc = string.Format("{0}", computerIdent);
            string pcIdentPrint1 = pcIdentEnc.Substring(0, 3);
            string pcIdentPrint2 = pcIdentEnc.Substring(3, 9);

            string pcIdentPrint = pcIdentPrint1 + "-" + pcIdentPrint2;

            return pcIdentPrint;
        }

        private static string Hash(string s)
        {
            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                byte[] bytes = new ASCIIEncoding().GetBytes(s);
                return GetHexString(md5.ComputeHash(bytes));
            }
        }

        /// <summary>
        /// Returns the hex string represenation of the argument byte stream.
        /// </summary>
        /// <param name="bytes">Source byte stream to convert to a string.</param>
        /// <returns>Argument bytes converted to a string.</returns>
        private static string GetHexString(IEnumerable<byte> bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                int k = (b & 0xF);
                int i = ((b >> 4) & 0xF);

                if (i > 9)
                {
                    sb.Append((char)((i - 10) + 0x41));
                }
                else
                {
                    sb.Append(i);
                }

                if (k > 9)
                {
                    sb.Append((char)((k - 10) + 0x41));
                }
                else
                {
                    sb.Append(k);
                }
            }

            return sb.ToString();
        }
    }
}

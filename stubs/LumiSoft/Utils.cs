// Stands in for LumiSoft.Net's codec table (LumiSoft.Net is not served here).
// Working replacement: payload type 8 = G.711 A-law, the only codec the program uses.
using System.Collections.Generic;
using LumiSoft.Net.Media;

namespace LumiSoft.Net
{
    public static class Utils
    {
        /// <summary>Audio codecs by RTP payload type.</summary>
        public static readonly Dictionary<int, AudioCodec> Codecs = new Dictionary<int, AudioCodec>
        {
            { 8, new PcmaCodec() }
        };
    }
}

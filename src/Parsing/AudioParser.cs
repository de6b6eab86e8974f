/*
 * Turns one "#audio" line into a single audio cue. The trimmed text goes into the cue's content.
 * Start and end times, when present, are converted to milliseconds. The regex is built once in a
 * static holder and passed to the base parser, and OnParse reads its named groups through Values.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Norvovex.Parsing
{
    public sealed class AudioParser : CueParser
    {
        /// <summary>
        /// Static, so every AudioParser shares one compiled regex built when the type is first
        /// used.
        /// </summary>
        private static readonly RegexHolder holder = new RegexHolder();

        #region Nested type: RegexHolder

        private class RegexHolder
        {
            private readonly Regex regex;

            public Regex Regex
            {
                get
                {
                    return this.regex;
                }
            }

            /// <summary>
            /// Matches "#audio", then an optional "#s"/"#start" time with an optional "#e"/"#end"
            /// time in hh:mm:ss form, then non-empty text.
            /// </summary>
            public RegexHolder()
            {
                const string prefixPattern = @"#audio";
                // The TIME group is optional as a whole, but END can only follow START, so an end
                // time on its own does not match.
                const string timePattern =
                    @"(?<TIME>(?<START>#s(?:tart)?\s*\d{2}:\d{2}:\d{2})\s*(?<END>#e(?:nd)?\s*\d{2}:\d{2}:\d{2})?)?";
                const string textPattern = @"(?<TEXT>.+)";
                // Anchored at both ends, so the whole line must match. For example, "#audio #s
                // 00:00:05 door" gives START "#s 00:00:05" and TEXT "door".
                var pattern = string.Format(@"^{0}\s*{1}\s*{2}$",
                    prefixPattern,
                    timePattern,
                    textPattern);
                // ExplicitCapture makes unnamed groups non-capturing, so only the named groups are
                // captured.
                this.regex = new Regex(pattern, RegexOptions.ExplicitCapture);
            }
        }

        #endregion

        public override string CueType
        {
            get
            {
                return "Audio";
            }
        }

        internal AudioParser() : base(holder.Regex)
        {
        }

        protected override IList<Cue> OnParse()
        {
            var cues = new List<Cue>();
            // The cast assumes Cue.Create("Audio") yields an AudioCue, and ParseText likewise
            // casts its content to AudioContent.
            var cue = (AudioCue)Cue.Create("Audio");
            cues.Add(cue);
            this.ParseText(cue);
            this.ParseTimestamp(cue);
            return cues;
        }
        private void ParseTimestamp(Cue cue)
        {
            //#start 00:00:12
            //#end 00:00:21
            var s = this.Values["START"];
            if (string.IsNullOrEmpty(s)) return;
            // Stripping "#s" and then "tart" turns both "#s 00:00:12" and "#start 00:00:12" into a
            // plain time.
            s = s.Replace("#s", string.Empty);
            s = s.Replace("tart", string.Empty);
            TimeSpan t1;
            if (!TimeSpan.TryParse(s, out t1))
                return;
            // For example, "00:00:12" parses to a TimeSpan whose TotalMilliseconds is 12000.
            cue.Start = (long)t1.TotalMilliseconds;
            //#s 00:00:12
            //#e 00:00:21
            s = this.Values["END"];
            // An end time is only read after a start time has parsed successfully.
            if (string.IsNullOrEmpty(s)) return;
            s = s.Replace("#e", string.Empty);
            s = s.Replace("nd", string.Empty);
            TimeSpan t2;
            if (!TimeSpan.TryParse(s, out t2))
                return;
            cue.End = (long)t2.TotalMilliseconds;
        }

        private void ParseText(Cue cue)
        {
            var s = this.Values["TEXT"];
            ((AudioContent)cue.DefaultContent).Text = s.Trim();
        }
    }
}

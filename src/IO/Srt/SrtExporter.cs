/*
 * Export opens the target file and writes in one call the whole text that WriteEvents builds.
 * WriteEvents walks the project track in order, skips cues that are not text cues, and for each
 * text cue adds a number, a time line from GetTimeStr and the text lines from GetText. GetTimeStr
 * turns a millisecond count into an SRT time.
 */
namespace Norvovex.IO.Srt
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Writes the selected language's text cues as numbered SRT blocks.
    /// </summary>
    internal class SrtExporter : Exporter
    {
        #region Construction

        public SrtExporter(Project project, string filename)
            : base(project, filename)
        {
        }

        #endregion

        #region Exporter

        public override void Export(Language language)
        {
            // Passing false overwrites any existing file rather than appending to it.
            using (StreamWriter writer = new StreamWriter(Filename, false, Encoding.UTF8))
            {
                string events = WriteEvents(language);
                // WriteLine adds one more line break after the last block's empty separator line.
                writer.WriteLine(events);
            }
        }

        #endregion

        #region Private methods

        private string WriteEvents(Language language)
        {
            string s = string.Empty;
            StringBuilder builder = new StringBuilder();

            int index = 1;
            foreach (Cue cue in Project.Track)
            {
                TextCue textCue = cue as TextCue;
                if (textCue != null)
                {
                    // Numbering starts at 1 and counts only text cues.
                    builder.AppendLine(Convert.ToString(index++, CultureInfo.InvariantCulture));

                    string start = GetTimeStr(textCue.Start);
                    string end = GetTimeStr(textCue.End);
                    builder.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} --> {1}", start, end));

                    TextContent content = (TextContent)textCue.GetContent(language);
                    // GetText ends every line with a newline, and AppendLine adds one more, so
                    // that empty line separates blocks.
                    builder.AppendLine(GetText(content));
                }
            }

            return builder.ToString();
        }

        private static string GetTimeStr(long timestamp)
        {
            long h, m, s, c;
            // Timestamps are milliseconds; 3723450 gives 1:02:03,450. Hours are not zero-padded.
            Math.DivRem(Math.DivRem(Math.DivRem(Math.DivRem(timestamp, 1000, out c), 60, out s), 60, out m), 60, out h);

            // D2 pads minutes and seconds to two digits and D3 pads milliseconds to three, so 5 ms
            // prints as 005.
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1:D2}:{2:D2},{3:D3}", h, m, s, c);
        }

        /// <summary>
        /// A cue with no lines gives an empty string, so its block is just the number, the time
        /// line and one empty line.
        /// </summary>
        private static string GetText(IEnumerable<LineContent> lines)
        {
            StringBuilder builder = new StringBuilder();
            foreach (LineContent li in lines)
            {
                builder.AppendLine(li.Text);
            }

            return builder.ToString();
        }

        #endregion
    }
}

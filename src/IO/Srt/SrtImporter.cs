/*
 * Loads a SubRip subtitle file into a project. Import first adds one language, one region, one
 * style and one speaker. It then reads the whole file as UTF-8 and turns each subtitle block into
 * a text cue appended to Project.Track. Compact rebuilds each block as a single "start;end;text"
 * string, with every text line followed by a \N marker. ReadFile splits that string back into
 * millisecond times and line contents, and gives every line the project's default speaker.
 */
namespace Norvovex.IO.Srt
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    internal class SrtImporter : Importer
    {
        #region Construction

        public SrtImporter(Project project, string filename)
            : base(project, filename)
        {
        }

        #endregion

        #region Importer

        public override void Import()
        {
            InitProject();
            ReadFile();
        }

        #endregion

        #region Private methods

        private void InitProject()
        {
            Language language = Language.Create();
            Project.Languages.Add(language);

            Region region = Region.Create();
            Project.Regions.Add(region);

            Style style = Style.Create();
            Project.Styles.Add(style);

            Speaker speaker = Speaker.Create();
            Project.Speakers.Add(speaker);
        }

        private void ReadFile()
        {
            string text;
            using (StreamReader reader = new StreamReader(Filename, Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }

            // CRLF and LF line breaks are split; blank lines vanish, so blocks are found by their
            // time lines, not by separators.
            foreach (string st in Compact(text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)))
            {
                // Start-End time and content; the text keeps any ';' of its own.
                string[] events = st.Split(new[] { ";" }, 3, StringSplitOptions.None);

                // Each compacted entry is "start;end;text"; a cue without text lines gets none.
                long start = GetTimestamp(events[0]);
                long end = GetTimestamp(events[1]);
                // The trailing \N leaves an empty last piece, which GetLines drops, so
                // "Hi\NThere\N" gives the two lines Hi and There.
                IList<LineContent> content = GetLines(events[2]);

                // Cue.Create is asked for a "Text" cue and the result is cast to TextCue; its
                // first content receives the lines read above.
                TextCue cue = (TextCue)Cue.Create("Text", false);
                cue.Start = start;
                cue.End = end;
                TextContent textContent = (TextContent)cue.Contents.First();
                for (int i = 0; i < content.Count; i++)
                {
                    // Each Line is added before its text is set at the same index i.
                    cue.Add(new Line { Speaker = Project.Speakers.Default });
                    textContent[i] = content[i];
                }

                Project.Track.Add(cue);
            }
        }

        private static IEnumerable<string> Compact(IEnumerable<string> lines)
        {
            List<string> result = new List<string>();

            StringBuilder builder = new StringBuilder();
            string str;
            // Each entry grows until the next time line arrives; every text line is appended
            // followed by a \N marker.
            foreach (string line in lines)
            {
                // Lines that parse as a whole number are taken as block index lines and dropped.
                if (NumericLine(line))
                {
                    continue;
                }
                else if (TimesLine(line))
                {
                    // Save previous line
                    str = builder.ToString();
                    // A time line closes the block being built; the first time line finds an empty
                    // builder and adds nothing.
                    if (!string.IsNullOrEmpty(str))
                    {
                        result.Add(str);
                    }

                    // Clear content
                    builder.Clear();

                    // Split events
                    string[] events = line.Split(new[] { "-->" }, StringSplitOptions.RemoveEmptyEntries);

                    // Start-End time ;
                    string start = events[0].Trim();
                    string end = events[1].Trim();
                    // Example: "00:00:01,000 --> 00:00:02,500" starts the entry
                    // "00:00:01,000;00:00:02,500;".
                    builder.AppendFormat("{0};{1};", start, end);
                }
                else
                {
                    // Content \N
                    builder.Append(line + @"\N");
                }
            }

            // The last block has no following time line to close it, so it is added here.
            str = builder.ToString();
            if (!string.IsNullOrEmpty(str))
            {
                result.Add(str);
            }

            return result;
        }

        private static bool NumericLine(string line)
        {
            long number;
            return long.TryParse(line, out number);
        }

        private static bool TimesLine(string line)
        {
            // Any line containing the arrow counts as a time line, wherever the arrow appears.
            return line.Contains("-->");
        }

        private static long GetTimestamp(string timestring)
        {
            // Split milliseconds
            string[] split = timestring.Trim().Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            // h:m:s
            string[] hhmmss = split[0].Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            long h = long.Parse(hhmmss[0], CultureInfo.InvariantCulture);
            long m = long.Parse(hhmmss[1], CultureInfo.InvariantCulture);
            long s = long.Parse(hhmmss[2], CultureInfo.InvariantCulture);

            // ms
            long ms = long.Parse(split[1], CultureInfo.InvariantCulture);
            // Example: "00:01:02,500" gives h 0, m 1, s 2 and ms 500, so 500 + (2 + (1 + 0 * 60) *
            // 60) * 1000 = 62500 milliseconds.
            return ms + (s + ((m + (h * 60)) * 60)) * 1000;
        }

        private static IList<LineContent> GetLines(string text)
        {
            // RemoveEmptyEntries also drops empty pieces between two markers, so no blank
            // LineContent is created from them.
            return text.Split(new[] { @"\N" }, StringSplitOptions.RemoveEmptyEntries)
                .Select<string, LineContent>(t => new LineContent { Text = t })
                .ToList();
        }

        #endregion
    }
}

/*
 * Builds a project from an Advanced SubStation Alpha script. Import first adds one new language
 * and one new region to the project, then reads the whole file as UTF-8 and hands the [Script
 * Info], [V4+ Styles] and [Events] sections, in that order, to their processors. Each style
 * becomes both a project style and a speaker of the same name, and the field defStyle, set to the
 * first parsed style, is shared as every speaker's side style. Dialogue events become text cues on
 * the track, and their lines are tied to speakers found by style name, so styles must be read
 * before events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Norvovex.IO.Ass
{
    /// <summary>
    /// Импорт из вариантного формата файлов SubStation Alpha, Added SSA v4+ Features.
    /// </summary>
    internal class AssImporter : Importer
    {
        /// <summary>
        /// First style that parsed successfully; it stays null until then and is never replaced
        /// afterwards, so the first speaker's side style is its own main style.
        /// </summary>
        private Style defStyle;

        public AssImporter(Project project, string filename) : base(project, filename) { }

        public override void Import()
        {
            InitProject();
            ReadFile();
        }

        private void InitProject()
        {
            Language lang = Language.Create();
            Project.Languages.Add(lang);
            Region reg = Region.Create();
            Project.Regions.Add(reg);
        }

        private void ReadFile()
        {
            string srcText;
            // The file is read whole with UTF-8 decoding, and section boundaries are then found in
            // the complete text.
            using (StreamReader reader = new StreamReader(Filename, Encoding.UTF8))
            {
                srcText = reader.ReadToEnd();
            }

            // GetRegion throws an IOException when a section is missing, so a script lacking a
            // later section aborts the import after the earlier sections have already changed the
            // project.
            IEnumerable<string> scriptInfo = GetRegion(srcText, "[Script Info]");
            ProcessScriptInfo(scriptInfo);
            IEnumerable<string> styles = GetRegion(srcText, "[V4+ Styles]");
            ProcessStyles(styles);
            // Events are fetched only after styles are processed because ParseDialogue looks up
            // the speakers that ProcessStyles adds.
            IEnumerable<string> events = GetRegion(srcText, "[Events]");
            ProcessEvents(events);
        }

        /// <summary>
        /// Returns the lines from the header matching region up to the next bracketed header, or to
        /// the end of the text. The header line itself is included but is skipped by callers
        /// because it starts with none of their prefixes. Headers are found only at the start of a
        /// line ended by CRLF or LF. Returns null when the text has no headers at all, and throws
        /// when the requested one is absent.
        /// </summary>
        private static IEnumerable<string> GetRegion(string text, string region)
        {
            // A header counts only if its line starts with a bracket, ends with a bracket and is
            // followed by a line break, so a header on the last line with no trailing newline is
            // not found.
            Regex r = new Regex(@"^\[.*\]\r?\n", RegexOptions.Multiline);
            MatchCollection mc = r.Matches(text);
            if (mc.Count == 0)
            {
                return null;
            }

            for (int i = 0; i < mc.Count; i++)
            {
                Match m = mc[i];
                // TrimEnd drops the matched line break before an exact, case-sensitive comparison
                // with the header name.
                if (m.Value.TrimEnd().Equals(region))
                {
                    int len;
                    // The last header's region runs to the end of the text; any other region ends
                    // where the next header starts.
                    if (i == mc.Count - 1)
                    {
                        len = text.Length - m.Index;
                    }
                    else
                    {
                        Match next = mc[i + 1];
                        len = next.Index - m.Index;
                    }
                    string res = text.Substring(m.Index, len);
                    // Blank lines vanish through RemoveEmptyEntries, while whitespace-only lines
                    // are kept and simply match none of the callers' prefixes.
                    return res.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                }
            }

            throw new IOException("Region");
        }

        private void ProcessScriptInfo(IEnumerable<string> lines)
        {
            foreach (string s in lines)
            {
                if (s.StartsWith("Title:", StringComparison.Ordinal))
                {
                    // Splitting into at most two parts keeps colons inside the value, so "Title:
                    // Part 1: Intro" gives "Part 1: Intro".
                    string name = s.Split(new[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
                    Project.Info.Id = name;
                }
                else if (s.StartsWith("Original Script:", StringComparison.Ordinal))
                {
                    string orig = s.Split(new[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
                    Project.Info.Author = orig;
                }
            }
        }

        private void ProcessStyles(IEnumerable<string> lines)
        {
            // Format stays empty until a Format line is seen, and ParseStyle returns null for an
            // empty format, so Style lines before the first Format line are skipped; a later
            // Format line replaces the column list for the lines after it.
            string[] format = new string[0];
            foreach (string s in lines)
            {
                if (s.StartsWith("Format:", StringComparison.Ordinal))
                {
                    // For example "Format: Name, Fontname, Fontsize" gives ["Name", " Fontname", "
                    // Fontsize"]; the leading spaces are removed later when ParseStyle trims each
                    // column name.
                    format = s.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries)[1].Trim()
                              .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else if (s.StartsWith("Style:", StringComparison.Ordinal))
                {
                    // This split has no part limit, so the value taken is the text between the
                    // first and second colon.
                    string line = s.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
                    Style style = ParseStyle(line, format);
                    // A style whose field count differs from the format is dropped and gets no
                    // speaker.
                    if (style == null)
                    {
                        continue;
                    }
                    if (defStyle == null)
                    {
                        defStyle = style;
                    }
                    Project.Styles.Add(style);
                    // Создаём фиктивных дикторов, соотвествующих стилям.
                    Speaker sp = new Speaker { Id = style.Id, MainStyle = style, SideStyle = defStyle };
                    Project.Speakers.Add(sp);
                }
            }
        }

        private void ProcessEvents(IEnumerable<string> lines)
        {
            string[] format = new string[0];
            foreach (string s in lines)
            {
                if (s.StartsWith("Format:", StringComparison.Ordinal))
                {
                    format = s.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries)[1].Trim()
                              .Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
                }
                else if (s.StartsWith("Dialogue:", StringComparison.Ordinal))
                {
                    // The two-part split keeps the colons of the timestamps: "Dialogue:
                    // 0,0:00:01.50,..." yields "0,0:00:01.50,...".
                    string line = s.Split(new[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
                    Cue cue = ParseDialogue(line, format);
                    if (cue != null)
                    {
                        Project.Track.Add(cue);
                    }
                }
            }
        }

        private Cue ParseDialogue(string line, string[] format)
        {
            // At most ten pieces are split off, so commas in the last column (the text in the
            // usual ten-column event format) stay inside it; the format must have exactly as many
            // columns as pieces, otherwise no cue is made.
            string[] words = line.Split(new[] { ',' }, 10, StringSplitOptions.None);
            if (format.Length == 0 || format.Length != words.Length)
            {
                return null;
            }

            TextCue cue = TextCue.Create(false);
            // При импорте создаём один канал текста, далее пользователь при необходимости может добавить свои.
            TextContent text = (TextContent)cue.Contents.First();

            // Speaker is set only when the Style column comes before the Text column in the
            // format, because lines take whatever speaker is set when Text is reached; the lookup
            // key is the raw Style field, the same untrimmed form ParseStyle stores as the style
            // Id.
            Speaker speaker = null;
            for (int i = 0; i < format.Length; i++)
            {
                switch (format[i].Trim().ToLowerInvariant())
                {
                    case "style":
                        // Имя используемого стиля.
                        speaker = Project.Speakers.Find(words[i]);
                        break;
                    case "start":
                        cue.Start = GetTimestamp(words[i]);
                        break;
                    case "end":
                        cue.End = GetTimestamp(words[i]);
                        break;
                    case "text":
                        // For text "Hello\NWorld" two lines are added to the cue, and positions 0
                        // and 1 of the first text channel receive "Hello" and "World".
                        IList<LineContent> lines = GetLines(words[i]);
                        for (int j = 0; j < lines.Count; j++)
                        {
                            // Новую строке создаём в любом случае.
                            cue.Add(new Line { Speaker = speaker });
                            text[j] = lines[j];
                        }
                        break;
                    // Columns such as Layer, Name, the margins and Effect are not used.
                    default:
                        continue;
                }
            }

            return cue;
        }

        /// <summary>
        /// Expects H:MM:SS.CC and reads the fraction as a whole number of hundredths.
        /// </summary>
        private static long GetTimestamp(string timestring)
        {
            string[] tss = timestring.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
            string[] sc = tss[2].Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries);
            long h = long.Parse(tss[0], CultureInfo.InvariantCulture);
            long m = long.Parse(tss[1], CultureInfo.InvariantCulture);
            long s = long.Parse(sc[0], CultureInfo.InvariantCulture);
            long c = long.Parse(sc[1], CultureInfo.InvariantCulture);
            // For "0:01:02.50": h=0, m=1, s=2, c=50, so (50 + 100 * (2 + 60 * (1 + 60 * 0))) * 10
            // = 62500 milliseconds.
            long ms = (c + 100 * (s + 60 * (m + 60 * h))) * 10;
            return ms;
        }

        private static IList<LineContent> GetLines(string text)
        {
            // Splits on the literal two characters backslash and N, the script's hard line break;
            // empty pieces are dropped, so "A\N\NB" gives two lines and empty text gives none,
            // leaving the cue without lines.
            return text.Split(new[] { @"\N" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(t => new LineContent { Text = t }).ToList();
        }

        private static Style ParseStyle(string line, string[] format)
        {
            // Unlike dialogue, style lines are split with no limit, so the field count must equal
            // the column count exactly.
            string[] words = line.Split(new[] { ',' }, StringSplitOptions.None);
            if (format.Length == 0 || format.Length != words.Length)
            {
                return null;
            }

            // Defaults used when the format lacks the matching columns: an empty family name, size
            // 12, and no bold, italic or underline.
            string family = string.Empty;
            float size = 12;
            FontStyle fontStyle = FontStyle.Regular;
            Style style = new Style();

            for (int i = 0; i < format.Length; i++)
            {
                switch (format[i].Trim().ToLowerInvariant())
                {
                    case "name":
                        // Имя стиля.
                        style.Id = words[i];
                        break;
                    case "primarycolour":
                        // The colour text is trimmed before conversion, unlike the name and font
                        // fields.
                        style.Color = ColorConverter.String2Color(words[i].Trim());
                        break;
                    case "fontname":
                        family = words[i];
                        break;
                    case "fontsize":
                        // Parsed with the invariant culture so a fractional size such as "20.5"
                        // reads the same under any locale.
                        size = (float)Convert.ToDouble(words[i], CultureInfo.InvariantCulture);
                        break;
                    case "bold":
                        // True is -1 in the format, and some scripts write 1; any other value leaves
                        // the style unchanged.
                        if (words[i] == "-1" || words[i] == "1")
                        {
                            fontStyle |= FontStyle.Bold;
                        }
                        break;
                    case "italic":
                        if (words[i] == "-1" || words[i] == "1")
                        {
                            fontStyle |= FontStyle.Italic;
                        }
                        break;
                    case "underline":
                        if (words[i] == "-1" || words[i] == "1")
                        {
                            fontStyle |= FontStyle.Underline;
                        }
                        break;
                    default:
                        continue;
                }
            }

            // The fontStyle is built after all columns are read, because the family, size and flags may
            // arrive in any column order.
            style.Font = new Font(family, size, fontStyle);
            return style;
        }
    }
}

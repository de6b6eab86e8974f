/*
 * Writes the project as an Advanced SubStation Alpha script. Export overwrites the target file in
 * UTF-8 and writes three sections in order: script info, styles and events, each built as a string
 * by its own method. Styles come from Project.Styles, one Style line each. Events come from the
 * text cues of Project.Track in the chosen language, one Dialogue line each. A dialogue line names
 * the Id of the main style of its cue's first speaker, so it matches a Style line only when that
 * style is also in Project.Styles.
 */
namespace Norvovex.IO.Ass
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    internal class AssExporter : Exporter
    {
        #region Construction

        public AssExporter(Project project, string filename)
            : base(project, filename)
        {
        }

        #endregion

        #region Exporter

        public override void Export(Language language)
        {
            // The false argument overwrites any existing file rather than appending to it.
            using (StreamWriter writer = new StreamWriter(Filename, false, Encoding.UTF8))
            {
                string scriptInfo = WriteScriptInfo();
                // Each section string already ends with a line break from AppendLine, so WriteLine
                // leaves an empty line between sections.
                writer.WriteLine(scriptInfo);

                string styles = WriteStyles();
                writer.WriteLine(styles);

                string events = WriteEvents(language);
                writer.WriteLine(events);
            }
        }

        #endregion

        #region Private methods

        private string WriteScriptInfo()
        {
            string s = string.Empty;
            StringBuilder builder = new StringBuilder();

            s = "[Script Info]";
            builder.AppendLine(s);

            // The project Id is written as the title and Author as the original script field, both
            // formatted with the invariant culture.
            s = string.Format(CultureInfo.InvariantCulture, "Title: {0}", Project.Info.Id);
            builder.AppendLine(s);

            s = string.Format(CultureInfo.InvariantCulture, "Original Script: {0}", Project.Info.Author);
            builder.AppendLine(s);

            s = "Script Type: V4.00+";
            builder.AppendLine(s);

            s = "Collisions: Normal";
            builder.AppendLine(s);

            s = "Timer: 100,0000";
            builder.AppendLine(s);

            // The description is written only when present, on a line starting with ';', which
            // makes it a comment line in the script.
            if (!string.IsNullOrEmpty(Project.Info.Description))
            {
                s = string.Format(CultureInfo.InvariantCulture, "; Description: {0}", Project.Info.Description);
                builder.AppendLine(s);
            }

            return builder.ToString();
        }

        private string WriteStyles()
        {
            string s = string.Empty;
            StringBuilder builder = new StringBuilder();

            s = "[V4+ Styles]";
            builder.AppendLine(s);

            s = "Format: Name, Fontname, Fontsize, PrimaryColour, SecondaryColour, OutlineColour, BackColour, Bold, Italic, Underline, StrikeOut, ScaleX, ScaleY, Spacing, Angle, BorderStyle, Outline, Shadow, Alignment, MarginL, MarginR, MarginV, Encoding";
            builder.AppendLine(s);

            // One Style line is written per project style, in collection order; an empty
            // collection leaves just the header and the Format line.
            foreach (Style style in Project.Styles)
            {
                s = string.Format(CultureInfo.InvariantCulture, "Style: {0}", GetStyleStr(style));
                builder.AppendLine(s);
            }

            return builder.ToString();
        }

        private string WriteEvents(Language language)
        {
            string s = string.Empty;
            StringBuilder builder = new StringBuilder();

            s = "[Events]";
            builder.AppendLine(s);

            s = "Format: Layer, Start, End, Style, Name, MarginL, MarginR, MarginV, Effect, Text";
            builder.AppendLine(s);

            // Cues that are not a TextCue are skipped; each text cue gives one Dialogue line in
            // the given language.
            foreach (Cue cue in Project.Track)
            {
                TextCue textCue = cue as TextCue;
                if (textCue != null)
                {
                    TextContent content = (TextContent)textCue.GetContent(language);

                    s = string.Format(CultureInfo.InvariantCulture, "Dialogue: {0}", GetDialogueStr(content));
                    builder.AppendLine(s);
                }
            }

            return builder.ToString();
        }

        private static string GetStyleStr(Style style)
        {
            // Values follow the Format line order, 23 in all: name, font family, size, then the
            // style colour as primary colour with three fixed colours, then bold, italic and
            // underline as 1 or 0, then fixed values for the rest: strike-out 0, scale 100 and
            // 100, spacing 0, angle 0, border style 1, outline 2, shadow 2, alignment 2, three
            // zero margins and encoding 0.
            string Style = string.Empty;
            Style += string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},", style.Id, style.Font.FontFamily.Name, style.Font.Size);
            Style += string.Format(CultureInfo.InvariantCulture, "{0},&H000000FF,&H00000000,&H00000000,", ColorConverter.Color2String(style.Color));
            Style += string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},", style.Font.Bold ? 1 : 0, style.Font.Italic ? 1 : 0, style.Font.Underline ? 1 : 0);
            Style += "0,100,100,0,0,";
            Style += "1,2,2,2,0,0,0,0";

            return Style;
        }

        private static string GetDialogueStr(TextContent content)
        {
            // Fields follow the events Format line: layer 0, start, end, style, an empty name,
            // three zero margins, an empty effect, then the text, which comes last so commas
            // inside it do not shift other fields.
            string Dialogue = string.Empty;
            Dialogue += "0,";
            TextCue parent = content.Owner;
            // Start, end and style are all taken from the owning cue, not from the content itself.
            Dialogue += string.Format(CultureInfo.InvariantCulture, "{0},", GetTimeStr(parent.Start));
            Dialogue += string.Format(CultureInfo.InvariantCulture, "{0},", GetTimeStr(parent.End));
            Dialogue += string.Format(CultureInfo.InvariantCulture, "{0},", parent.First.Speaker.MainStyle.Id);
            Dialogue += ",0,0,0,,";
            Dialogue += GetText(content);

            return Dialogue;
        }

        private static string GetTimeStr(long timestamp)
        {
            long h, m, s, c;
            // Example: 3723450 becomes 372345 after dividing by 10, then gives centiseconds 45,
            // seconds 3, minutes 2 and hours 1, written as 1:02:03.45 with the hour unpadded.
            Math.DivRem(Math.DivRem(Math.DivRem(Math.DivRem(timestamp / 10, 100, out c), 60, out s), 60, out m), 60, out h);

            return string.Format(CultureInfo.InvariantCulture, "{0}:{1:D2}:{2:D2}.{3:D2}", h, m, s, c);
        }

        private static string GetText(IEnumerable<LineContent> lines)
        {
            StringBuilder sb = new StringBuilder();
            // Lines are joined with the \N hard line break, with none before the first line or
            // after the last; no lines give an empty text.
            foreach (LineContent li in lines)
            {
                if (sb.Length > 0)
                {
                    sb.Append(@"\N");
                }

                sb.Append(li.Text);
            }

            return sb.ToString();
        }

        #endregion
    }
}

/*
 * Loads a surtitle file into a project. Import adds one region, then ParseFile reads the file line
 * by line as UTF-8 and reacts to two markers. After a header marker line come four style lines,
 * which add one style and one speaker, then four skipped lines, then language names up to a line
 * holding 0, each non-empty name adding a language. Each block between --bos and --eos becomes a
 * text cue in which every language has the same number of lines, shorter ones padded with empty
 * lines, all with the project's default speaker. Lines outside these parts are ignored.
 */
namespace Norvovex.IO.Vicom
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Region = Norvovex.Region;
    using System.IO;
    using System.Linq;
    using System.Text;

    internal sealed class VicomImporter : Importer
    {
        #region Construction

        public VicomImporter(Project project, string filename)
            : base(project, filename)
        {
        }

        #endregion

        #region Importer

        public override void Import()
        {
            InitProject();
            ParseFile();
        }

        #endregion

        #region Private methods

        private void InitProject()
        {
            Region region = Region.Create();
            Project.Regions.Add(region);
        }

        private void ParseFile()
        {
            using (StreamReader reader = new StreamReader(Filename, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // The header marker must match exactly, including case.
                    if (line.Equals("VICOM SURTITLE 4 FILE"))
                    {
                        // Read style text
                        // 0: Version
                        // 1: Font name
                        // 2: Font size
                        // 3: Font color
                        StringBuilder styleBuilder = new StringBuilder();

                        // The four style lines are kept in file order: version, font name, font
                        // size and colour.
                        for (int i = 0; i < 4; i++)
                        {
                            line = reader.ReadLine();
                            styleBuilder.AppendLine(line);
                        }

                        ParseStyle(styleBuilder.ToString());

                        // Skip the next four header lines
                        for (int i = 0; i < 4; i++)
                        {
                            line = reader.ReadLine();
                        }

                        // Read language names
                        StringBuilder langBuilder = new StringBuilder();
                        // Reading stops at a line holding only 0 or at end of file; the stopping
                        // line is not kept.
                        while ((line = reader.ReadLine()) != null && line != "0")
                        {
                            langBuilder.AppendLine(line);
                        }

                        ParseLanguages(langBuilder.ToString());
                    }
                    else if (line.Equals("--bos"))
                    {
                        StringBuilder cueBuilder = new StringBuilder();
                        // A block that reaches end of file before --eos is never parsed, so no cue
                        // is added for it.
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (line.Equals("--eos"))
                            {
                                ParseTextCue(cueBuilder.ToString());
                                break;
                            }

                            cueBuilder.AppendLine(line);
                        }
                    }
                }
            }
        }

        private void ParseStyle(string text)
        {
            // AppendLine used Environment.NewLine, so splitting on it gives back the lines; empty
            // lines are dropped, so an empty header line moves the later fields up one index.
            string[] st = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            string version = st[0];
            string fontname = st[1];
            // long.Parse here uses the current culture; the size is then passed to the Font
            // constructor as a float.
            long size = long.Parse(st[2]);
            // The first two characters of the colour line are cut off, and the rest is looked up
            // as a colour name.
            string color = st[3].Substring(2);

            Style style = Style.Create();            
            
            style.Color = Color.FromName(color);
            style.Font = new Font(fontname, size);

            Project.Styles.Add(style);

            Speaker speaker = Speaker.Create();
            Project.Speakers.Add(speaker);
        }

        private void ParseLanguages(string text)
        {
            string[] st = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string language in st)
            {
                Language lang = Language.Create();
                // Each language takes the line exactly as written as its Id.
                lang.Id = language;

                Project.Languages.Add(lang);
            }
        }

        private void ParseTextCue(string text)
        {
            TextCue cue = TextCue.Create(false);

            // No entries are removed, so positions stay fixed: language k's text is at index 2k
            // and the comment at index 2 * count.
            string[] st = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            List<List<LineContent>> languageTexts = new List<List<LineContent>>();

            // Get max number of lines
            int maxLines = 0;
            // The number of contents of the new cue decides how many languages are read from the
            // block.
            int count = cue.Contents.Count;
            for (int languageIndex = 0; languageIndex < count; languageIndex++)
            {
                int lineBreaksIndex = 2 * languageIndex;
                // Lines are split on a literal backslash followed by n, not on a line break, and
                // empty pieces are dropped.
                var lines = st[lineBreaksIndex].Split(new[] { @"\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select<string, LineContent>(t => new LineContent { Text = t })
                    .ToList();
                
                languageTexts.Add(lines);

                if (maxLines < lines.Count)
                {
                    maxLines = lines.Count;
                }
            }

            // Create "empty" lines
            for (int i = 0; i < maxLines; i++)
            {
                // Example: language texts "Hello\nWorld" and "Bonjour" give maxLines 2, so two
                // Lines are added and the second language is padded with one empty LineContent at
                // index 1.
                cue.Add(new Line { Speaker = Project.Speakers.Default });
            }

            // Set text lines
            for (int languageIndex = 0; languageIndex < count; languageIndex++)
            {
                List<LineContent> texts = languageTexts[languageIndex];
                TextContent textContent = (TextContent)cue.Contents[languageIndex];
                int i = 0;
                for (; i < texts.Count; i++)
                {
                    textContent[i] = texts[i];
                }

                // Fill gaps with empty lines
                for (; i < maxLines; i++)
                {
                    textContent[i] = new LineContent();
                }
            }

            // Comment
            int commentIndex = 2 * count;
            // The odd-index lines between the language texts are not read; only the line after the
            // last text becomes the comment.
            cue.Comment = st[commentIndex];

            Project.Track.Add(cue);
        }

        #endregion
    }
}

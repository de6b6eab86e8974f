using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class TextCueXmlReader : CueReader
    {
        private readonly TextCue cue;

        public TextCueXmlReader(TextCue cue, Project project)
            : base(cue, project)
        {
            this.cue = cue;
        }

        protected override void OnRead(XElement xe)
        {
            ReadAttributes(xe);
            ReadLines(xe);
        }

        protected override Content OnReadContent(XElement xc, Language language)
        {
            var content = new TextContent(language);
            var reader = new ContentReader(content);
            reader.Read(xc);
            return content;
        }

        private void ReadAttributes(XElement xe)
        {
            var a = xe.Attribute("region");
            cue.Region = Project.Regions.Find(a.Value);
        }

        private void ReadLines(XContainer xe)
        {
            var xc = xe.Element("Lines");
            foreach (var xline in xc.Elements("Line"))
            {
                var line = new Line();
                var reader = new LineReader(line, Project);
                reader.Read(xline);

                cue.Add(line);
            }
        }

        private class LineReader : IXmlReader
        {
            private readonly Project project;
            private readonly Line item;

            public LineReader(Line item, Project project)
            {
                this.project = project;
                this.item = item;
            }

            public void Read(XElement xe)
            {
                if (xe == null)
                {
                    throw new ArgumentNullException("xe");
                }

                var a = xe.Attribute("speaker");
                item.Speaker = project.Speakers.Find(a.Value);

                a = xe.Attribute("off");
                item.Off = bool.Parse(a.Value);

                a = xe.Attribute("linetype");
                item.LineType = (LineType) int.Parse(a.Value);
            }
        }

        private class ContentReader : IXmlReader
        {
            private readonly TextContent content;

            public ContentReader(TextContent content)
            {
                this.content = content;
            }

            public void Read(XElement xe)
            {
                if (xe == null)
                {
                    throw new ArgumentNullException("xe");
                }

                var xc = xe.Element("Lines");
                foreach (var xline in xc.Elements("Line"))
                {
                    var lc = new LineContent();
                    var a = xline.Attribute("intonation");
                    lc.Intonation = a.Value;

                    a = xline.Attribute("text");
                    lc.Text = a.Value;

                    content.Add(lc);
                }
            }
        }
    }
}

using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class TextCueWriter : CueWriter
    {
        private readonly TextCue item;

        public TextCueWriter(TextCue item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement("Text");
        }

        protected override void OnWrite()
        {
            WriteAttributes();
            WriteLines();
        }

        protected override void OnWriteContents(XElement xc)
        {
            // Content.
            var content = from c in item.Contents
                          select new ContentWriter(c as TextContent) into w
                          select w.Write();

            xc.Add(content);
        }

        private void WriteAttributes()
        {
            Node.SetAttributeValue("region", item.Region.Id);
        }

        private void WriteLines()
        {
            var lines = new XElement("Lines");
            Node.Add(lines);

            var xes = from line in item
                      select new LineWriter(line) into w
                      select w.Write();
            lines.Add(xes);
        }

        private class LineWriter : IXmlWriter
        {
            private readonly Line item;
            private XElement xe;

            public LineWriter(Line line)
            {
                item = line;
            }

            public XElement Write()
            {
                xe = new XElement("Line");

                WriteAttributes();

                return xe;
            }

            private void WriteAttributes()
            {
                xe.SetAttributeValue("speaker", item.Speaker.Id);
                xe.SetAttributeValue("off", item.Off);
                xe.SetAttributeValue("linetype", (int) item.LineType);
            }
        }

        private class ContentWriter : IXmlWriter
        {
            private readonly TextContent content;
            private XElement xc;

            public ContentWriter(TextContent content)
            {
                this.content = content;
            }

            public XElement Write()
            {
                xc = new XElement("Content");

                WriteAttributes();
                WriteLines();

                return xc;
            }

            private void WriteAttributes()
            {
                xc.SetAttributeValue("language", content.Language.Id);
            }

            private void WriteLines()
            {
                var lines = new XElement("Lines");
                xc.Add(lines);

                foreach (var lc in content)
                {
                    var xe = new XElement("Line");
                    xe.SetAttributeValue("intonation", lc.Intonation);
                    xe.SetAttributeValue("text", lc.Text);
                    lines.Add(xe);
                }
            }
        }
    }
}

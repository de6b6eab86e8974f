using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class LocInputCueWriter : InputCueWriter
    {
        private readonly LocInputCue cue;

        public LocInputCueWriter(LocInputCue cue)
            : base(cue)
        {
            this.cue = cue;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement("Capture");
        }

        protected override void OnWrite()
        {
            base.OnWrite();

            var location = (cue.Location != null) ? cue.Location.ToString() : string.Empty;
            Node.SetAttributeValue("location", location);
        }

        protected override void OnWriteContents(XElement xc)
        {
            var xes = from c in cue.Contents
                      select new ContentWriter(c as LocInputContent) into w
                      select w.Write();

            xc.Add(xes);
        }

        private class ContentWriter : IXmlWriter
        {
            private readonly LocInputContent content;
            private XElement xc;

            public ContentWriter(LocInputContent content)
            {
                this.content = content;
            }

            public XElement Write()
            {
                xc = new XElement("Content");

                WriteAttributes();

                return xc;
            }

            private void WriteAttributes()
            {
                xc.SetAttributeValue("language", content.Language.Id);
                xc.SetAttributeValue("enabled", content.Enabled);
            }
        }
    }
}

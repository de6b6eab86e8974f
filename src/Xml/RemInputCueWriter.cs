using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class RemInputCueWriter : InputCueWriter
    {
        private readonly RemInputCue cue;

        public RemInputCueWriter(RemInputCue cue)
            : base(cue)
        {
            this.cue = cue;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement("Remote");
        }

        protected override void OnWriteContents(XElement xc)
        {
            var xes = from c in cue.Contents
                      select new ContentWriter(c as RemInputContent) into w
                      select w.Write();

            xc.Add(xes);
        }

        private class ContentWriter : IXmlWriter
        {
            private readonly RemInputContent content;
            private XElement xc;

            public ContentWriter(RemInputContent content)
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

using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class VideoContentWriter : IXmlWriter
    {
        private readonly VideoContent content;
        private XElement xc;

        public VideoContentWriter(VideoContent content)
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
            xc.SetAttributeValue("location", content.Location);
        }
    }
}

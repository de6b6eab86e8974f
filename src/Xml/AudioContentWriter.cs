using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class AudioContentWriter : IXmlWriter
    {
        private readonly AudioContent content;
        private XElement xc;

        public AudioContentWriter(AudioContent content)
        {
            this.content = content;
        }

        public XElement Write()
        {
            xc = new XElement("Content");
            WriteAttributes();
            WriteText();

            return xc;
        }

        private void WriteAttributes()
        {
            xc.SetAttributeValue("language", content.Language.Id);

            var location = (content.Location != null) ? content.Location.OriginalString : string.Empty;
            xc.SetAttributeValue("location", location);
        }

        private void WriteText()
        {
            var text = new XElement("text");
            xc.Add(text);
            text.Value = content.Text;
        }
    }
}

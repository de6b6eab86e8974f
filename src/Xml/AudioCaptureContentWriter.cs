using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class AudioCaptureContentWriter : IXmlWriter
    {
        private readonly AudioCaptureContent content;

        public AudioCaptureContentWriter(AudioCaptureContent content)
        {
            this.content = content;
        }

        public XElement Write()
        {
            var xc = new XElement("Content");
            xc.SetAttributeValue("language", content.Language.Id);
            xc.SetAttributeValue(AudioCaptureContent.TagLocation, content.Location != null ? content.Location.OriginalString : string.Empty);
            return xc;
        }
    }
}

using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class AudioCaptureContentReader : IXmlReader
    {
        private readonly AudioCaptureContent content;

        public AudioCaptureContentReader(AudioCaptureContent content)
        {
            this.content = content;
        }

        public void Read(XElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            var location = (string)xe.Attribute(AudioCaptureContent.TagLocation);
            content.Location = string.IsNullOrEmpty(location) ? null : new Uri(location, UriKind.RelativeOrAbsolute);
        }
    }
}

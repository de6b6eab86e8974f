using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class AudioContentReader : IXmlReader
    {
        private readonly AudioContent content;

        public AudioContentReader(AudioContent content)
        {
            this.content = content;
        }

        public void Read(XElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            var location = xe.Attribute(AudioContent.TagLocation).Value;
            content.Location = string.IsNullOrEmpty(location) ? null : new Uri(location, UriKind.RelativeOrAbsolute);
            content.Text = xe.Element(AudioContent.TagText).Value;
        }
    }
}

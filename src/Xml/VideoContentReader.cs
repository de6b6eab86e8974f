using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class VideoContentReader : IXmlReader
    {
        private readonly VideoContent content;

        public VideoContentReader(VideoContent content)
        {
            this.content = content;
        }

        public void Read(XElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            ReadAttributes(xe);
        }

        private void ReadAttributes(XElement xe)
        {
            var a = (string)xe.Attribute("location");
            content.Location = string.IsNullOrEmpty(a) ? null : new Uri(a);
        }
    }
}

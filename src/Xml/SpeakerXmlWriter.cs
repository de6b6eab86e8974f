using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class SpeakerXmlWriter : GroupableXmlWriter
    {
        private readonly Speaker item;

        public SpeakerXmlWriter(Speaker item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement(Speaker.TagXml);
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue(Speaker.TagMainstyle, item.MainStyle == null ? string.Empty : item.MainStyle.Id);
            Node.SetAttributeValue(Speaker.TagSidestyle, item.SideStyle == null ? string.Empty : item.SideStyle.Id);
            Node.SetAttributeValue(Speaker.TagMode, (int)item.Mode);
            Node.SetAttributeValue(Speaker.TagShort, item.Short ?? string.Empty);
        }
    }
}

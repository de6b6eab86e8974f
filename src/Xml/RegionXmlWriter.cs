using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class RegionXmlWriter : GroupableXmlWriter
    {
        private readonly Region item;

        public RegionXmlWriter(Region item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement(Region.TagXml);
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue(Region.TagAlignment, (int)item.Alignment);
            Node.SetAttributeValue(Region.TagHeight, item.Height);
            Node.SetAttributeValue(Region.TagLeft, item.Left);
            Node.SetAttributeValue(Region.TagMaxlength, item.MaxLength);
            Node.SetAttributeValue(Region.TagTop, item.Top);
            Node.SetAttributeValue(Region.TagUseadjust, item.UseAdjust);
            Node.SetAttributeValue(Region.TagWidth, item.Width);
        }
    }
}

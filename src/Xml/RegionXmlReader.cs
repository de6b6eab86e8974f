using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class RegionXmlReader : GroupableXmlReader
    {
        private readonly Region item;

        public RegionXmlReader(Region item, Project project)
            : base(item, project)
        {
            this.item = item;
        }

        protected override void OnRead(XElement xe)
        {
            item.SetProperty(Region.TagAlignment, (TextAlignment)int.Parse(xe.Attribute(Region.TagAlignment).Value));
            foreach (var tag in new[] { Region.TagHeight, Region.TagLeft, Region.TagMaxlength, Region.TagTop, Region.TagUseadjust, Region.TagWidth })
            {
                item.SetProperty(tag, xe.Attribute(tag).Value);
            }
        }
    }
}

using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class PropertyCollectionXmlReader : GroupableXmlReader
    {
        private readonly PropertyCollection item;

        public PropertyCollectionXmlReader(PropertyCollection item, Project project)
            : base(item, project)
        {
            this.item = item;
        }

        protected override void OnRead(XElement xe)
        {
            item.Key = xe.Attribute(PropertyCollection.TagKey).Value;
            foreach (var x in xe.Element(PropertyCollection.TagEntries).Elements(PropertyCollection.TagEntry))
            {
                item.SetString(x.Attribute(PropertyCollection.TagEntrykey).Value, x.Attribute(PropertyCollection.TagEntryvalue).Value);
            }
        }
    }
}

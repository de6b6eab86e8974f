using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class PropertyCollectionXmlWriter : GroupableXmlWriter
    {
        private readonly PropertyCollection item;

        public PropertyCollectionXmlWriter(PropertyCollection item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement(PropertyCollection.TagXml);
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue(PropertyCollection.TagKey, item.Key);
            Node.Add(new XElement(PropertyCollection.TagEntries, item.Keys.Select(k => new XElement(PropertyCollection.TagEntry,
                new XAttribute(PropertyCollection.TagEntrykey, k),
                new XAttribute(PropertyCollection.TagEntryvalue, item.GetString(k))))));
        }
    }
}

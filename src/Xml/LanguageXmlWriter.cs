using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class LanguageXmlWriter : GroupableXmlWriter
    {
        private readonly Language item;

        public LanguageXmlWriter(Language item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement("Language");
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue("culture", item.Culture.LCID);
            Node.SetAttributeValue("enabled", item.Enabled);
        }
    }
}

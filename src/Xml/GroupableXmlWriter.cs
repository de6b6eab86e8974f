using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal abstract class GroupableXmlWriter : IXmlWriter
    {
        private readonly Groupable item;
        protected XElement Node;

        protected GroupableXmlWriter(Groupable item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            this.item = item;

            Node = null;
        }

        public XElement Write()
        {
            OnCreateNode();
            WriteAttributes();
            WriteDescription();
            OnWrite();

            return Node;
        }

        private void WriteAttributes()
        {
            Node.SetAttributeValue("id", item.Id);
        }

        private void WriteDescription()
        {
            var xc = new XElement("description");
            Node.Add(xc);
            xc.Value = item.Description;
        }

        protected abstract void OnCreateNode();
        protected abstract void OnWrite();
    }
}

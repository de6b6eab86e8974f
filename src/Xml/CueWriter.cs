using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal abstract class CueWriter : IXmlWriter
    {
        private readonly Cue item;
        protected XElement Node;

        protected CueWriter(Cue item)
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
            WriteComment();
            OnWrite();
            WriteContents();

            return Node;
        }

        private void WriteAttributes()
        {
            Node.SetAttributeValue("start", item.Start);
            Node.SetAttributeValue("end", item.End);
            Node.SetAttributeValue("marker", item.Marker);
            Node.SetAttributeValue("mute", item.Mute);
        }

        private void WriteComment()
        {
            var comment = new XElement("comment");
            Node.Add(comment);
            comment.Value = item.Comment;
        }

        private void WriteContents()
        {
            var xe = new XElement("Contents");
            Node.Add(xe);
            OnWriteContents(xe);
        }

        protected abstract void OnCreateNode();
        protected abstract void OnWrite();
        protected abstract void OnWriteContents(XElement xc);
    }
}

using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class VideoCueWriter : CueWriter
    {
        private readonly VideoCue item;

        public VideoCueWriter(VideoCue item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement("Video");
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue("width", item.Width);
            Node.SetAttributeValue("height", item.Height);
        }

        protected override void OnWriteContents(XElement xc)
        {
            var xes = from c in item.Contents
                      select new VideoContentWriter(c as VideoContent) into w
                      select w.Write();

            xc.Add(xes);
        }
    }
}

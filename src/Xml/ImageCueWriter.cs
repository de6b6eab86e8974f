using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal class ImageCueWriter : CueWriter
    {
        private readonly ImageCue item;

        public ImageCueWriter(ImageCue item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement("Image");
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue("region", item.Region.Id);
        }

        protected override void OnWriteContents(XElement xc)
        {
            var contents = item.Contents.Select(c => new ImageContentWriter(c as ImageContent)).Select(w => w.Write());
            xc.Add(contents);
        }
    }
}

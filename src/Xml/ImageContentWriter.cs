using System.Xml.Linq;

using Norvovex.IO;

namespace Norvovex.Xml
{
    internal sealed class ImageContentWriter : IXmlWriter
    {
        private readonly ImageContent content;
        private XElement xc;

        public ImageContentWriter(ImageContent content)
        {
            this.content = content;
        }

        #region IXmlWriter Members

        public XElement Write()
        {
            xc = new XElement("Content");

            WriteAttributes();
            WriteText();

            return xc;
        }

        #endregion

        private void WriteAttributes()
        {
            xc.SetAttributeValue("language", content.Language.Id);

            var location = (content.Location != null) ? FilePathUtils.GetRelativePath(ProjectManager.CurrentlySavingFile, content.Location.OriginalString) : string.Empty;
            xc.SetAttributeValue(ImageContent.TagLocation, location);
        }

        private void WriteText()
        {
            XElement e = new XElement(ImageContent.TagText);
            xc.Add(e);
            e.Value = content.Text;
        }
    }
}

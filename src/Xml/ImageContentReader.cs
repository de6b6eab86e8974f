using System;
using System.Xml.Linq;

using Norvovex.IO;

namespace Norvovex.Xml
{
    internal class ImageContentReader : IXmlReader
    {
        private readonly ImageContent content;

        public ImageContentReader(ImageContent content)
        {
            this.content = content;
        }

        #region IXmlReader Members

        public void Read(XElement xe)
        {
            ReadAttributes(xe);
            ReadText(xe);
        }

        #endregion

        private void ReadAttributes(XElement xe)
        {
            XAttribute location = xe.Attribute(ImageContent.TagLocation);
            content.Location = string.IsNullOrEmpty(location.Value) ? null : new Uri(FilePathUtils.GetFolderPath(ProjectManager.CurrentlyLoadingFile) + location.Value);
        }

        private void ReadText(XContainer xe)
        {
            XElement e = xe.Element(ImageContent.TagText);
            content.Text = e.Value.Trim();
        }
    }
}

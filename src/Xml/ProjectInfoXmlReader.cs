using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class ProjectInfoXmlReader : IXmlReader
    {
        private readonly ProjectInfo item;

        public ProjectInfoXmlReader(ProjectInfo item)
        {
            this.item = item;
        }

        public void Read(XElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            item.Id = xe.Attribute(ProjectInfo.TagId).Value;
            item.Author = xe.Attribute(ProjectInfo.TagAuthor).Value;
            item.Reviewer = xe.Attribute(ProjectInfo.TagReviewer).Value;
            item.Version = (int)xe.Attribute(ProjectInfo.TagVersion);
            item.CreationTime = (DateTime)xe.Attribute(ProjectInfo.TagCreationTime);
            item.LastSaveTime = (DateTime)xe.Attribute(ProjectInfo.TagLastSaveTime);
            item.Description = xe.Element(ProjectInfo.TagDescription).Value.Trim();
        }
    }
}

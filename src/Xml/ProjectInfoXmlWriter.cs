using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class ProjectInfoXmlWriter : IXmlWriter
    {
        internal const string TagXml = "Info";

        private readonly ProjectInfo item;

        public ProjectInfoXmlWriter(ProjectInfo item)
        {
            this.item = item;
        }

        public XElement Write()
        {
            return new XElement(TagXml,
                new XAttribute(ProjectInfo.TagId, item.Id ?? string.Empty),
                new XAttribute(ProjectInfo.TagAuthor, item.Author ?? string.Empty),
                new XAttribute(ProjectInfo.TagReviewer, item.Reviewer ?? string.Empty),
                new XAttribute(ProjectInfo.TagVersion, item.Version),
                new XAttribute(ProjectInfo.TagCreationTime, item.CreationTime),
                new XAttribute(ProjectInfo.TagLastSaveTime, item.LastSaveTime),
                new XElement(ProjectInfo.TagDescription, item.Description ?? string.Empty));
        }
    }
}

using System;
using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class ProjectXmlWriter : IXmlWriter
    {
        private readonly Project project;

        public ProjectXmlWriter(Project project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            this.project = project;
        }

        public XElement Write()
        {
            return new XElement(Project.TagXml,
                new ProjectInfoXmlWriter(project.Info).Write(),
                new XElement(LanguageGroup.TagXml, project.Languages.Select(i => new LanguageXmlWriter(i).Write())),
                new XElement(StyleGroup.TagXml, project.Styles.Select(i => new StyleXmlWriter(i).Write())),
                new XElement(RegionGroup.TagXml, project.Regions.Select(i => new RegionXmlWriter(i).Write())),
                new XElement(SpeakerGroup.TagXml, project.Speakers.Select(i => new SpeakerXmlWriter(i).Write())),
                new XElement(PropertyCollectionGroup.TagXml, project.Properties.Select(i => new PropertyCollectionXmlWriter(i).Write())),
                new TrackWriter(project.Track).Write());
        }
    }
}

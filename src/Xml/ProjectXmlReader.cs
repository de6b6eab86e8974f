using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    /// <summary>
    /// Reads a project in the order its parts refer to each other: info, languages, styles,
    /// regions, speakers, properties, then the track.
    /// </summary>
    internal sealed class ProjectXmlReader : IXmlReader
    {
        private readonly Project project;

        public ProjectXmlReader(Project project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            this.project = project;
        }

        public void Read(XElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            new ProjectInfoXmlReader(project.Info).Read(xe.Element(ProjectInfoXmlWriter.TagXml));

            foreach (var x in xe.Element(LanguageGroup.TagXml).Elements())
            {
                var item = new Language();
                new LanguageXmlReader(item, project).Read(x);
                project.Languages.Add(item);
            }
            foreach (var x in xe.Element(StyleGroup.TagXml).Elements())
            {
                var item = new Style();
                new StyleXmlReader(item, project).Read(x);
                project.Styles.Add(item);
            }
            foreach (var x in xe.Element(RegionGroup.TagXml).Elements())
            {
                var item = new Region();
                new RegionXmlReader(item, project).Read(x);
                project.Regions.Add(item);
            }
            foreach (var x in xe.Element(SpeakerGroup.TagXml).Elements())
            {
                var item = new Speaker();
                new SpeakerXmlReader(item, project).Read(x);
                project.Speakers.Add(item);
            }
            foreach (var x in xe.Element(PropertyCollectionGroup.TagXml).Elements())
            {
                var item = PropertyCollection.Create();
                new PropertyCollectionXmlReader(item, project).Read(x);
                project.Properties.Add(item);
            }

            new TrackReader(project).Read(xe.Element(Track.XML));
        }
    }
}

using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class SpeakerXmlReader : GroupableXmlReader
    {
        private readonly Speaker item;

        public SpeakerXmlReader(Speaker item, Project project)
            : base(item, project)
        {
            this.item = item;
        }

        protected override void OnRead(XElement xe)
        {
            item.MainStyle = Project.Styles.Find(xe.Attribute(Speaker.TagMainstyle).Value);
            item.SideStyle = Project.Styles.Find(xe.Attribute(Speaker.TagSidestyle).Value);
            item.Mode = (SpeakingMode)int.Parse(xe.Attribute(Speaker.TagMode).Value);
            item.Short = xe.Attribute(Speaker.TagShort).Value;
        }
    }
}

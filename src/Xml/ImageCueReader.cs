using System.Xml.Linq;


namespace Norvovex.Xml
{
    internal class ImageCueReader : CueReader
    {
        private readonly ImageCue cue;

        public ImageCueReader(ImageCue cue, Project project)
            : base(cue, project)
        {
            this.cue = cue;
        }

        protected override void OnRead(XElement xe)
        {
            XAttribute regionAttribute = xe.Attribute("region");
            cue.Region = Project.Regions.Find(regionAttribute.Value);
        }

        protected override Content OnReadContent(XElement xc, Language language)
        {
            ImageContent content = new ImageContent(language);
            ImageContentReader reader = new ImageContentReader(content);
            reader.Read(xc);
            return content;
        }
    }
}

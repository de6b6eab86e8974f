using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class VideoCueReader : CueReader
    {
        private readonly VideoCue cue;

        public VideoCueReader(VideoCue cue, Project project)
            : base(cue, project)
        {
            this.cue = cue;
        }

        protected override void OnRead(XElement xe)
        {
            var a = xe.Attribute("width");
            cue.SetProperty("width", a.Value);

            a = xe.Attribute("height");
            cue.SetProperty("height", a.Value);
        }

        protected override Content OnReadContent(XElement xc, Language language)
        {
            var content = new VideoContent(language);
            var reader = new VideoContentReader(content);
            reader.Read(xc);
            return content;
        }
    }
}

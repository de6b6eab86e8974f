using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class AudioCaptureCueReader : CueReader
    {
        private readonly AudioCaptureCue cue;

        public AudioCaptureCueReader(AudioCaptureCue cue, Project project)
            : base(cue, project)
        {
            this.cue = cue;
        }

        protected override void OnRead(XElement xe)
        {
            var a = xe.Attribute("codec");
            cue.Codec = a.Value;
        }

        protected override Content OnReadContent(XElement xc, Language language)
        {
            var content = new AudioCaptureContent(language);
            var reader = new AudioCaptureContentReader(content);
            reader.Read(xc);
            return content;
        }
    }
}

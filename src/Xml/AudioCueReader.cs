using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class AudioCueReader : CueReader
    {
        private readonly AudioCue cue;

        public AudioCueReader(AudioCue cue, Project project)
            : base(cue, project)
        {
            this.cue = cue;
        }

        protected override void OnRead(XElement xe)
        {
            cue.SetProperty(AudioCue.TagLevel, xe.Attribute(AudioCue.TagLevel).Value);
            cue.SetProperty(AudioCue.TagSpeed, xe.Attribute(AudioCue.TagSpeed).Value);
            cue.SetProperty(AudioCue.TagLoop, xe.Attribute(AudioCue.TagLoop).Value);
        }

        protected override Content OnReadContent(XElement xc, Language language)
        {
            var content = new AudioContent(language);
            new AudioContentReader(content).Read(xc);
            return content;
        }
    }
}

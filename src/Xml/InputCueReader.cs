using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal abstract class InputCueReader : CueReader
    {
        private readonly InputCue cue;

        protected InputCueReader(InputCue cue, Project project)
            : base(cue, project)
        {
            this.cue = cue;
        }

        protected override void OnRead(XElement xe)
        {
            var a = xe.Attribute("id");
            cue.SetProperty("id", a.Value);

            a = xe.Attribute("key");
            cue.SetProperty("key", a.Value);

            a = xe.Attribute("dorecording");
            cue.SetProperty("dorecording", a.Value);
        }
    }
}

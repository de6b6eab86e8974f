using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class LocInputCueReader : InputCueReader
    {
        private readonly LocInputCue cue;

        public LocInputCueReader(LocInputCue cue, Project project)
            : base(cue, project)
        {
            this.cue = cue;
        }

        protected override void OnRead(XElement xe)
        {
            base.OnRead(xe);

            var a = xe.Attribute("location");
            var location = (!string.IsNullOrEmpty(a.Value)) ? new Uri(a.Value) : null;
            cue.SetProperty("location", location);
        }

        protected override Content OnReadContent(XElement xc, Language language)
        {
            var content = new LocInputContent(language);
            var reader = new ContentReader(content);
            reader.Read(xc);
            return content;
        }

        private class ContentReader : IXmlReader
        {
            private readonly LocInputContent content;

            public ContentReader(LocInputContent content)
            {
                this.content = content;
            }

            public void Read(XElement xe)
            {
                if (xe == null)
                {
                    throw new ArgumentNullException("xe");
                }

                var a = xe.Attribute("enabled");
                content.SetProperty("enabled", a.Value);
            }
        }
    }
}

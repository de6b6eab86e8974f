using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal abstract class CueReader : IXmlReader
    {
        private readonly Cue cue;
        protected readonly Project Project;

        protected CueReader(Cue cue, Project project)
        {
            if (cue == null)
            {
                throw new ArgumentNullException("cue");
            }
            this.cue = cue;

            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            Project = project;

            this.cue.Contents.Clear();
        }

        public void Read(XElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            ReadAttributes(xe);
            ReadComment(xe);
            OnRead(xe);
            ReadContents(xe);
        }

        protected abstract void OnRead(XElement xe);
        protected abstract Content OnReadContent(XElement xc, Language language);

        private void ReadAttributes(XElement xe)
        {
            var a = xe.Attribute("start");
            cue.Start = long.Parse(a.Value);

            a = xe.Attribute("end");
            cue.End = long.Parse(a.Value);

            a = xe.Attribute("marker");
            cue.Marker = bool.Parse(a.Value);

            a = xe.Attribute("mute");
            cue.Mute = bool.Parse(a.Value);
        }

        private void ReadComment(XContainer xe)
        {
            var xc = xe.Element("comment");
            cue.Comment = xc.Value.Trim();
        }

        private void ReadContents(XContainer xe)
        {
            var xc = xe.Element("Contents");
            var languages = Project.Languages;
            var xcs = xc.Elements("Content");
            foreach (var xcontent in xcs)
            {
                var a = xcontent.Attribute("language");
                var language = languages.Find(a.Value);

                var content = OnReadContent(xcontent, language);
                cue.AddContent(content);
            }
        }
    }
}

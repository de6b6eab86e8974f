using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class AudioCueWriter : CueWriter
    {
        private readonly AudioCue item;

        public AudioCueWriter(AudioCue item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement("Audio");
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue("level", item.Level);
            Node.SetAttributeValue("speed", item.Speed);
            Node.SetAttributeValue("loop", item.Loop);
        }

        protected override void OnWriteContents(XElement xc)
        {
            var contents = from c in item.Contents
                           select new AudioContentWriter(c as AudioContent) into w
                           select w.Write();

            xc.Add(contents);
        }
    }
}

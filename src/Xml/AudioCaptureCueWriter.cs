using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class AudioCaptureCueWriter : CueWriter
    {
        private readonly AudioCaptureCue item;

        public AudioCaptureCueWriter(AudioCaptureCue item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement("Capture");
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue("codec", item.Codec);
        }

        protected override void OnWriteContents(XElement xc)
        {
            var xes = from c in item.Contents
                      select new AudioCaptureContentWriter(c as AudioCaptureContent) into w
                      select w.Write();

            xc.Add(xes);
        }
    }
}

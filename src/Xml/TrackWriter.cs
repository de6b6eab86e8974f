using System;
using System.Linq;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class TrackWriter : IXmlWriter
    {
        private readonly Track track;
        private XElement xe;

        public TrackWriter(Track track)
        {
            if (track == null)
            {
                throw new ArgumentNullException("track");
            }
            this.track = track;

            xe = null;
        }

        public XElement Write()
        {
            xe = new XElement("Track");

            var cwriters = track.Select(GetCueWriter);
            var cxes = from w in cwriters
                       select w.Write();
            xe.Add(cxes);

            return xe;
        }

        private static IXmlWriter GetCueWriter(Cue cue)
        {
            if (cue is AudioCue)
            {
                return new AudioCueWriter(cue as AudioCue);
            }

            if (cue is AudioCaptureCue)
            {
                return new AudioCaptureCueWriter(cue as AudioCaptureCue);
            }

            if (cue is TextCue)
            {
                return new TextCueWriter(cue as TextCue);
            }

            if (cue is VideoCue)
            {
                return new VideoCueWriter(cue as VideoCue);
            }

            if (cue is ImageCue)
            {
                return new ImageCueWriter(cue as ImageCue);
            }

            if (cue is LocInputCue)
            {
                return new LocInputCueWriter(cue as LocInputCue);
            }

            if (cue is RemInputCue)
            {
                return new RemInputCueWriter(cue as RemInputCue);
            }

            // Never reach.
            throw new InvalidOperationException();
        }
    }
}

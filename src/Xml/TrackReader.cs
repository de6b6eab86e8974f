using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    /// <summary>
    /// Reads each cue element by its name. Audio capture and local input cues share "Capture":
    /// only the audio capture cue has a codec.
    /// </summary>
    internal sealed class TrackReader : IXmlReader
    {
        private readonly Project project;

        public TrackReader(Project project)
        {
            this.project = project;
        }

        public void Read(XElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            foreach (var xcue in xe.Elements())
            {
                Cue cue;
                IXmlReader reader;
                switch (xcue.Name.LocalName)
                {
                    case TextCue.TagName:
                        var text = TextCue.Create(false);
                        cue = text; reader = new TextCueXmlReader(text, project);
                        break;
                    case AudioCue.TagName:
                        var audio = AudioCue.Create(false);
                        cue = audio; reader = new AudioCueReader(audio, project);
                        break;
                    case VideoCue.TagName:
                        var video = VideoCue.Create(false);
                        cue = video; reader = new VideoCueReader(video, project);
                        break;
                    case ImageCue.TagName:
                        var image = ImageCue.Create(false);
                        cue = image; reader = new ImageCueReader(image, project);
                        break;
                    case AudioCaptureCue.TagName:
                        if (xcue.Attribute(AudioCaptureCue.TagCodec) != null)
                        {
                            var capture = AudioCaptureCue.Create(false);
                            cue = capture; reader = new AudioCaptureCueReader(capture, project);
                        }
                        else
                        {
                            var input = LocInputCue.Create(false);
                            cue = input; reader = new LocInputCueReader(input, project);
                        }
                        break;
                    case RemInputCue.TagName:
                        var remote = RemInputCue.Create(false);
                        cue = remote; reader = new RemInputCueReader(remote, project);
                        break;
                    default:
                        throw new InvalidOperationException(xcue.Name.LocalName);
                }
                reader.Read(xcue);
                project.Track.Add(cue);
            }
        }
    }
}

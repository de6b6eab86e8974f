/*
 * Serializes a video cue as JSON, with its width and height properties and a uri field.
 */
using Norvovex.Components.Playing.Lan.Json;
using System;

namespace Norvovex.Json
{
    sealed class VideoCueSerializer : CueSerializer
    {
        public VideoCueSerializer(Cue cue) : base(cue) { }

        protected override void OnInitProps()
        {
            Props.Add("width", this.Cue.GetProperty("width"));
            Props.Add("height", this.Cue.GetProperty("height"));
        }

        protected override string OnSerializeContent(Content content)
        {
            var videoContent = (VideoContent)content;
            Uri uri = new Uri(videoContent.Location.OriginalString);
            // File locations send only the escaped path, with no scheme or host. Other locations
            // send the full absolute URI, inserted without JSON escaping.
            string url = (uri.IsFile ? uri.AbsolutePath : uri.AbsoluteUri);
            return string.Format("{{\"uri\":\"{0}\"}}", url);
        }
    }
}

using Norvovex.Components.Playing.Lan.Json;
using Norvovex.Playback;
using Norvovex.Media;
using System;
using System.IO;

namespace Norvovex.Json
{
    /// <summary>
    /// Builds the JSON payload for audio cues, adding loop, level and speed as extra properties.
    /// </summary>
    sealed class AudioCueSerializer : CueSerializer
    {
        public AudioCueSerializer(Cue cue) : base(cue)
        {
        }

        protected override void OnInitProps()
        {
            Props.Add("loop", this.Cue.GetProperty("loop"));
            Props.Add("level", this.Cue.GetProperty("level"));
            Props.Add("speed", this.Cue.GetProperty("speed"));
        }

        protected override string OnSerializeContent(Content content)
        {
            var audioContent = (AudioContent)content;

            string url = string.Empty;
            if (audioContent.Location != null)
            {
                // A local file is served as HTTP base/language/file name, so only its file name is
                // kept and the file must sit under its language folder on the server.
                Uri uri = new Uri(audioContent.Location.OriginalString);
                if (uri.IsFile)
                {
                    string protocol = MediaManager.Instance.HttpUrl;
                    string language = audioContent.Language.Culture.TwoLetterISOLanguageName;
                    string file = Path.GetFileName(uri.LocalPath);
                    url = string.Format("{0}/{1}/{2}", protocol, language, file);
                }
                else { url = uri.AbsoluteUri; }
            }
            // Caption text is sent only on Play. Other actions keep the URI but send empty text.
            string text = (Action == PlaybackAction.Play ? audioContent.Text : string.Empty);
            // The URL goes into the JSON unescaped; the text is a JSON string of its own.
            return string.Format("{{\"uri\":\"{0}\",\"text\":{1}}}", url, Newtonsoft.Json.JsonConvert.ToString(text));
        }

    }
}

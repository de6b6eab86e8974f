/*
 * Writes a capture cue's "codec" property and, for each content, a uri object holding its
 * location, or an empty string when there is none.
 */
using System.Globalization;
using Norvovex.Playback;

namespace Norvovex.Components.Playing.Lan.Json
{
    internal sealed class AudioCaptureCueSerializer : CueSerializer
    {
        /// <summary>
        /// Doubled braces are literal braces in the format string, so a location of L yields
        /// {"uri":"L"}.
        /// </summary>
        const string FMT = "{{\"uri\":\"{0}\"}}";

        public AudioCaptureCueSerializer(Cue cue)
            : base(cue)
        {
        }

        protected override void OnInitProps()
        {
            Props.Add("codec", Cue.GetProperty("codec"));
        }

        protected override string OnSerializeContent(Content content)
        {
            var cont = (AudioCaptureContent)content;
            string location = cont.Location != null ? cont.Location.OriginalString : string.Empty;
            return string.Format(CultureInfo.InvariantCulture, FMT, location);
        }
    }
}

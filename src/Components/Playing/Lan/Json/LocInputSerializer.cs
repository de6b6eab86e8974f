/*
 * For a local input cue, Play adds four audio format props when the cue's proxy yields a local
 * input that has a format. Each content's uri is the cue's media id when that content is enabled,
 * and an empty string otherwise.
 */
using Norvovex.Components.Devices.Local;
using Norvovex.Playback;

namespace Norvovex.Components.Playing.Lan.Json
{
    internal sealed class LocInputSerializer : CueSerializer
    {
        readonly LocInputCue cue;

        public LocInputSerializer(LocInputCue cue)
            : base(cue)
        {
            // Keeps the typed cue, since the proxy and MediaId are members of LocInputCue, not of
            // the base Cue.
            this.cue = cue;
        }

        protected override void OnInitProps()
        {
            LocInputProxy proxy = cue.GetLocInputProxy();
            // A missing proxy, input or format leaves Props empty, so the message carries
            // "props":{}.
            if (proxy == null)
                return;

            LocInput local = proxy.GetLocalInput();
            if (local == null)
                return;

            var af = local.AudioFormat;
            if (af != null)
            {
                Props.Add("audio-encoding", af.Encoding);
                Props.Add("audio-samplerate", af.SampleRate);
                Props.Add("audio-bits", af.BitsPerSample);
                Props.Add("audio-channels", af.Channels);
            }
        }

        protected override string OnSerializeContent(Content content)
        {
            // A disabled content is still listed under its language, with an empty uri.
            string uri = ((LocInputContent)content).Enabled ? cue.MediaId : string.Empty;
            return string.Format("{{\"uri\":\"{0}\"}}", uri);
        }
    }
}

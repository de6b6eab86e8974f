/*
 * Plays file audio cues and live capture cues through the per-language AudioOutputs, tracking one
 * file player or one RTP streamer per output in two dictionaries. A file cue takes a player from
 * AudioManager for each output's render device, sets its loop and volume, hooks its events,
 * records it and starts it. A capture cue starts a streamer per capture device and writes the
 * streamer's endpoint into the cue's content. Pause, resume, replay and position act only on the
 * file cue last played. Stopping clears the matching dictionary, sends an "off.mp3" request for
 * each project language and raises the stop callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Norvovex.Playback;
using Norvovex.Media.Audio;
using System.Net;

namespace Norvovex.Components.Playing.Audio
{
    public sealed class AudioPlayer : Player
    {
        readonly AudioPlayerProxy proxy;
        /// <summary>
        /// The last cue of each kind that was played; other methods compare incoming cues to these
        /// by reference, and they stay null until a cue of that kind plays.
        /// </summary>
        AudioCue audioCue;
        AudioCaptureCue captureCue;
        private string audioName;
        /// <summary>
        /// One entry per output, filled by PlayAudioCue and emptied by OnStop, by PlayerStopped
        /// after a natural end, or one entry at a time by PlayerError.
        /// </summary>
        readonly IDictionary<AudioOutput, AudioFilePlayer> audioPlayers;
        readonly IDictionary<AudioOutput, RtpStreamTx> audioStreamers;

        /// <summary>
        /// Raised with each language's content as its file starts playing, and once on every stop.
        /// </summary>
        public static Action<AudioContent> onAudioPlayCallback;
        public static Action onAudioStopCallback;

        protected override ComponentProxy Proxy
        {
            get { return proxy; }
        }

        public override bool HasView
        {
            get { return false; }
        }

        public override bool IsNotifyer
        {
            get { return true; }
        }

        public override bool ReportsPosition
        {
            get { return true; }
        }

        internal AudioPlayer(AudioPlayerProxy proxy)
        {
            this.proxy = proxy;
            this.audioPlayers = new Dictionary<AudioOutput, AudioFilePlayer>();
            this.audioStreamers = new Dictionary<AudioOutput, RtpStreamTx>();
        }

        protected override void OnDispose()
        {
            // Only values that are AudioOutput are disposed here; the dictionaries are then
            // emptied without stopping their players or streamers.
            foreach (var output in Outputs)
            {
                var audioOutput = output.Value as AudioOutput;
                if (audioOutput != null)
                    audioOutput.Dispose();
            }

            Outputs.Clear();
            audioPlayers.Clear();
            audioStreamers.Clear();
        }

        /// <summary>
        /// Maps a cue to the held cue of the same kind, whatever the given instance is; the result
        /// is null if no cue of that kind has played yet.
        /// </summary>
        public override Cue CueToStop(Cue cue)
        {
            if (cue is AudioCue)
                return audioCue;

            if (cue is AudioCaptureCue)
                return captureCue;
            
            throw new ArgumentException("Invalid cue type", "cue");
        }

        protected override Output OnAddOutput(Language language)
        {
            return new AudioOutput(language, Project);
        }

        protected override void OnRemoveOutput(Output output)
        {
            output.Dispose();
        }

        protected override void OnShowViews()
        {
            // HasView is false, so showing views is rejected outright.
            throw new InvalidOperationException();
        }

        public override bool IsSupported(Cue cue)
        {
            return cue is AudioCue || cue is AudioCaptureCue;
        }

        protected override bool IsPlayable(Cue item)
        {
            // A file cue counts as playable when at least one output has a render device and a
            // non-empty content location for its language.
            if (item is AudioCue)
            {
                foreach (AudioOutput output in Outputs.Values)
                {
                    if (String.IsNullOrEmpty(output.RenderDevice))
                        continue;
                    var cont = (AudioContent)item.GetContent(output.Language);
                    string loc = cont.Location != null ? cont.Location.OriginalString : string.Empty;
                    if (String.IsNullOrEmpty(loc))
                        continue;

                    return true;
                }

                return false;
            }

            if (item is AudioCaptureCue)
            {
                // A capture cue only needs one output with a capture device; its content is not
                // checked, because PlayCaptureCue fills the location itself.
                return Outputs.Values.Cast<AudioOutput>().Any(o => !String.IsNullOrEmpty(o.CaptureDevice));
            }

            throw new ArgumentException("Invalid cue type", "item");
        }

        protected override int OnGetPosition(Cue cue)
        {
            if (cue != audioCue)
                return 0;

            // The longest player is taken as the reference, e.g. files of 30 s and 45 s report the
            // 45 s player's position; once that player is inactive the result is 0.
            var player = audioPlayers.Values.OrderByDescending(p => p.Duration).FirstOrDefault();
            if (player != null && player.Active)
                return player.Position;

            return 0;
        }

        protected override void OnPlay(Cue cue)
        {
            var captCue = cue as AudioCaptureCue;
            if (captCue != null)
                PlayCaptureCue(captCue);
            else
                PlayAudioCue(cue as AudioCue);
        }

        protected override void OnPause(Cue cue)
        {
            if (cue != audioCue)
                return;

            foreach (AudioFilePlayer audioPlayer in audioPlayers.Values)
            {
                audioPlayer.Pause();
            }
        }

        protected override void OnResume(Cue cue)
        {
            if (cue != audioCue)
                return;

            foreach (AudioFilePlayer audioPlayer in audioPlayers.Values)
            {
                audioPlayer.Resume();
            }
        }

        protected override void OnStop(Cue cue)
        {
            // Reference comparison: a cue that is neither held cue still reaches the web requests
            // and the stop callback below.
            if (cue == captureCue)
            {
                foreach (RtpStreamTx streamer in audioStreamers.Values)
                {
                    streamer.Stop();
                }

                audioStreamers.Clear();
                // Clears the Ready signal that PlayCaptureCue set once its streamers had started.
                captureCue.Ready.Reset();
            }
            else if (cue == audioCue)
            {
                foreach (AudioFilePlayer audioPlayer in audioPlayers.Values)
                {
                    audioPlayer.Stop();
                }

                audioPlayers.Clear();
            }

            //Tarea (Peticion al Servidor WEB)
            for (int x = 0; x < ProjectManager.Instance.Project.Languages.Count; x++)
            {
                // One request per project language carries its audio session and visor values with
                // the name "off.mp3"; this runs on every stop, whatever the cue.
                var clientWS = new POST();
                var formWeb = new Envio_post(ProjectManager.Instance.Project.Languages[x].GetAudioSession(),ProjectManager.Instance.Project.Languages[x].GetAudioVisor(),"off.mp3");
                clientWS.Send<Envio_post>("http://audio-relay.example/webservices/mercurio/startit.php", formWeb, "POST");
            }

            // The stop callback runs last, after the players or streamers have been stopped and
            // the requests sent.
            if (onAudioStopCallback != null)
                onAudioStopCallback();
        }

        protected override void OnReplay(Cue cue)
        {
            if (cue == audioCue)
            {
                foreach (AudioFilePlayer audioPlayer in audioPlayers.Values)
                {
                    audioPlayer.Replay();
                }
            }
        }

        void PlayAudioCue(AudioCue cue)
        {
            this.audioCue = cue;

            // Level is offset by 100 and clamped to 0..100, then scaled to 0..1: level -20 gives
            // 80 and volume 0.8, level 5 gives 105, clamped to 100 and volume 1.0, and level -150
            // gives 0.
            int lvl = cue.Level + 100;
            if (lvl > 100)
                lvl = 100;
            else if (lvl < 0)
                lvl = 0;

            float level = lvl / 100F;
            foreach (var kvp in Outputs)
            {
                var output = (AudioOutput)kvp.Value;
                if (String.IsNullOrEmpty(output.RenderDevice))
                    continue;

                // An output whose device yields no player is skipped silently, and no request is
                // sent for it.
                AudioFilePlayer player = AudioManager.Instance.GetPlayer(output.RenderDevice);
                if (player == null)
                    continue;

                var cont = (AudioContent)cue.GetContent(output.Language);
                string loc = cont.Location != null ? cont.Location.OriginalString : string.Empty;
                // The last four characters are replaced with ".mp3", e.g. "intro.wav" becomes
                // "intro.mp3"; a name of four characters or fewer is kept as it is.
                audioName = Path.GetFileName(loc);
                if (audioName.Length > 4)
                {
                    audioName = audioName.Substring(0, audioName.Length - 4);
                    audioName += ".mp3";
                }

                //Tarea (Peticion al Servidor WEB)
                if (cont.Language.GetSendAudioMercurio() && !string.IsNullOrEmpty(audioName))
                {
                    // The request goes out only when the language has sending enabled and a name
                    // exists. It is sent before the player is set up, so it is still sent if Play
                    // then raises Error.
                    var clientWS = new POST();
                    var formWeb = new Envio_post(cont.Language.GetAudioSession(), cont.Language.GetAudioVisor(), audioName);
                    clientWS.Send<Envio_post>("http://audio-relay.example/webservices/mercurio/startit.php", formWeb, "POST");
                }

                if (string.IsNullOrEmpty(loc))
                    continue;

                // The play callback receives each content that has a location, before its file
                // starts.
                if (onAudioPlayCallback != null)
                    onAudioPlayCallback(cont);

                player.Loop = cue.Loop;
                player.Volume = level;
                player.Playing += PlayerPlaying;
                player.Stopped += PlayerStopped;
                player.Error += PlayerError;
                // Added before Play, which raises Error at once when the file can't be played.
                // Adding throws if this output already holds a player, which happens when a file
                // cue plays again before being stopped.
                audioPlayers.Add(output, player);
                player.Play(loc);
            }
        }

        void PlayCaptureCue(AudioCaptureCue cue)
        {
            this.captureCue = cue;

            foreach (KeyValuePair<Language, Output> kvp in Outputs)
            {
                var output = (AudioOutput)kvp.Value;
                if (String.IsNullOrEmpty(output.CaptureDevice))
                    continue;

                RtpStreamTx streamer = AudioManager.Instance.GetStreamer(output.CaptureDevice);
                if (streamer == null)
                    continue;

                var content = (AudioCaptureContent)cue.GetContent(output.Language);
                IPEndPoint ep = streamer.LocalEndPoint;
                content.Location = new Uri(string.Format("rtp://{0}:{1}", ep.Address, ep.Port));
                streamer.Language = output.Language;
                streamer.Start();
                // Adding throws if this output still holds a streamer, i.e. when a capture cue
                // plays again without being stopped.
                audioStreamers.Add(output, streamer);
            }

            // Ready is set after the loop, even when no output had a usable capture device.
            captureCue.Ready.Set();
        }

        void PlayerPlaying(object s, EventArgs e)
        {
        }

        void PlayerStopped(object s, EventArgs e)
        {
            var player = s as AudioFilePlayer;
            if (player == null)
                return;

            //Wait for every player to finish
            var anyActive = audioPlayers.Values.Any(p => p.Active);
            // Each player raises Stopped, but only the last one to finish gets past this check.
            if (anyActive)
                return;

            //Release players
            foreach (var p in audioPlayers.Values)
            {
                // Every player is released once all of them are inactive, whether the stop was
                // manual or natural.
                p.Release();
            }

            // When the player was stopped manually, the cue is not reported as stopped and the
            // dictionary is left for OnStop to clear.
            if (player.ManualStop)
                return;

            // On a natural end the cue is reported stopped before the dictionary is emptied.
            OnStopped(audioCue);
            audioPlayers.Clear();
        }

        /// <summary>
        /// Drops the failed player, stops the others and reports the failure as a warning.
        /// </summary>
        void PlayerError(object s, ErrorEventArgs e)
        {
            var pl = s as AudioFilePlayer;
            if (pl == null)
                return;

            // The output is found by searching the dictionary for the failed player as a value.
            AudioOutput ao = audioPlayers.FirstOrDefault(kvp => kvp.Value.Equals(pl)).Key;
            pl.Release();
            audioPlayers.Remove(ao);
            // Stopping the whole cue stops and clears the remaining players, sends the stop
            // requests and raises the stop callback before the warning is reported.
            OnStop(audioCue);
            OnWarning(e.Error);
        }
    }
}

/*
 * Builds the JSON message for one cue and playback action. Create picks a subclass from the cue's
 * type, and Serialize lowercases the action and media type, lets the subclass fill Props only for
 * Play, then joins the props and the per-language contents into one object. The subclasses supply
 * only the props and the text for each content.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Norvovex.Playback;

namespace Norvovex.Components.Playing.Lan.Json
{
    internal abstract class CueSerializer
    {
        /// <summary>
        /// For Play on an audio cue with one English content, this yields
        /// {"action":"play","type":"audio","props":{...},"contents":{"en":{...}}}.
        /// </summary>
        const string FORMAT = "{{\"action\":\"{0}\",\"type\":\"{1}\",\"props\":{{{2}}},\"contents\":{{{3}}}}}";

        PlaybackAction action;

        readonly Cue cue;
        readonly Dictionary<string, object> props;

        protected PlaybackAction Action
        {
            get { return action; }
            private set { action = value; }
        }

        protected Cue Cue
        {
            get { return cue; }
        }

        protected Dictionary<string, object> Props
        {
            get { return props; }
        }

        protected CueSerializer(Cue cue)
        {
            if (cue == null)
                throw new ArgumentNullException("cue");

            this.cue = cue;
            this.props = new Dictionary<string, object>();
        }

        /// <summary>
        /// The first matching type wins, so the order of checks matters for related cue types; any
        /// other cue throws InvalidOperationException.
        /// </summary>
        public static CueSerializer Create(Cue cue)
        {
            if (cue is AudioCue)
                return new Norvovex.Json.AudioCueSerializer(cue);

            if (cue is TextCue)
                return new Norvovex.Json.TextCueSerializer(cue);

            if (cue is VideoCue)
                return new Norvovex.Json.VideoCueSerializer(cue);

            if (cue is AudioCaptureCue)
                return new Json.AudioCaptureCueSerializer(cue);

            if (cue is LocInputCue)
                return new Json.LocInputSerializer((cue as LocInputCue));

            throw new InvalidOperationException();
        }

        public string Serialize(PlaybackAction act)
        {
            Action = act;

            // Props are filled only for PlaybackAction.Play. Props.Add throws on a duplicate key,
            // so serializing Play twice on one instance fails.
            if (Action == PlaybackAction.Play)
                OnInitProps();

            // The action name is lowercased, e.g. Play becomes "play"; the media type is treated
            // the same way.
            string action = Action.ToString().ToLowerInvariant();
            string type = Cue.MediaType.ToString().ToLowerInvariant();
            string props = SerializeProps();
            string cont = SerializeContents();

            return string.Format(CultureInfo.InvariantCulture, FORMAT, action, type, props, cont);
        }

        protected abstract void OnInitProps();
        protected abstract string OnSerializeContent(Content content);

        string SerializeProps()
        {
            // No props give an empty string, which the format renders as "props":{}.
            if (Props.Count == 0)
                return string.Empty;

            var sb = new StringBuilder();

            var keys = new string[Props.Count];
            Props.Keys.CopyTo(keys, 0);

            string key = keys[0];
            object val = Props[key];
            // Every value is written quoted through its string form, so a sample rate of 44100
            // becomes "44100".
            sb.AppendFormat("\"{0}\":\"{1}\"", key, val);

            for (int i = 1; i < keys.Length; i++)
            {
                key = keys[i];
                val = Props[key];
                sb.AppendFormat(",\"{0}\":\"{1}\"", key, val);
            }

            return sb.ToString();
        }

        string SerializeContents()
        {
            IList<Content> contents = cue.Contents;
            var sb = new StringBuilder();

            // At least one content is needed, because the first one is read without a check to
            // avoid a leading comma.
            Content cont = contents[0];
            // Contents are keyed by the language's two-letter culture code, e.g. "en" or "es".
            string lang = cont.Language.Culture.TwoLetterISOLanguageName;
            string serialized = OnSerializeContent(cont);
            sb.AppendFormat("\"{0}\":{1}", lang, serialized);

            for (int i = 1; i < contents.Count; i++)
            {
                cont = contents[i];
                lang = cont.Language.Culture.TwoLetterISOLanguageName;
                serialized = OnSerializeContent(cont);
                sb.AppendFormat(",\"{0}\":{1}", lang, serialized);
            }

            return sb.ToString();
        }
    }
}

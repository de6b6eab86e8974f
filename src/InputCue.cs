/*
 * Serves as the abstract base for cues fed by an input device, storing the device Id and Key and a
 * DoRecording flag. Subclasses supply the InputProxy that serves the cue, and MediaType is taken
 * from that proxy. Subclasses call the protected ReadState and WriteState from their own state
 * methods, so these three fields are copied along with the Cue base fields.
 */
using System;

using Norvovex.Components.Devices;

namespace Norvovex
{
    public abstract class InputCue : Cue
    {
        public const string ID = "id";

        public const string TagKey = "key";

        public const string TagDoRecording = "dorecording";

        private string id;

        private string key;

        private bool doRecording;

        public abstract InputProxy GetProxy();

        public override bool IsDynamic
        {
            get { return false; }
        }

        public override MediaType MediaType
        {
            get
            {
                // GetProxy runs on every read, so the reported type follows whichever device is
                // currently found and falls back to Unknown when none is.
                InputProxy proxy = GetProxy();

                if (proxy != null)
                    return proxy.MediaType;

                return MediaType.Unknown;
            }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public bool DoRecording
        {
            get { return doRecording; }
            set { doRecording = value; }
        }

        protected InputCue(bool isNew)
            : base(isNew, new InputCueValidator())
        {
            // Id and Key start as empty strings rather than null until they are set.
            id = string.Empty;
            key = string.Empty;
            doRecording = false;
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // Names are lowercased first, so "Key" and "KEY" both reach the key case.
            switch (name.ToLowerInvariant())
            {
                case ID:
                    Id = value.ToString();
                    break;
                case TagKey:
                    Key = value.ToString();
                    break;
                case TagDoRecording:
                    // bool.Parse accepts "true" or "false" in any letter case; any other text
                    // throws FormatException.
                    DoRecording = bool.Parse(value.ToString());
                    break;
                default:
                    base.SetProperty(name, value);
                    break;
            }
        }

        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            switch (name.ToLowerInvariant())
            {
                case ID:
                    return Id;
                case TagKey:
                    return Key;
                case TagDoRecording:
                    return DoRecording;
                default:
                    return base.GetProperty(name);
            }
        }

        /// <summary>
        /// Subclass state methods reach this through base.ReadState, which copies the three fields
        /// and then continues to the Cue base.
        /// </summary>
        protected void ReadState(InputCue state)
        {
            id = state.id;
            key = state.key;
            doRecording = state.doRecording;

            base.ReadState(state);
        }

        protected InputCue WriteState(InputCue state)
        {
            // Null when the base hands back an object that is not an InputCue; in that case none
            // of the three fields is copied.
            state = base.WriteState(state) as InputCue;

            if (state == null)
                return null;

            state.id = id;
            state.key = key;
            state.doRecording = doRecording;

            return state;
        }

        protected class InputCueValidator : CueValidator
        {
        }
    }
}

/*
 * Holds the per-language part of a local input cue, an enabled flag and a Location, and exposes it
 * as an IStream. Info reads the owning cue's Id and Key, so its text follows the cue's current
 * device. Property names are matched exactly here, whereas the cue classes lowercase them first.
 * State copies go through WriteState and ReadState, which also carry the base Content fields.
 */
using System;

namespace Norvovex
{
    public sealed class LocInputContent : Content, IStream
    {
        public const string TagLocation = "location";

        public const string TagEnabled = "enabled";

        private bool enabled;

        private Uri location;

        public override string Info
        {
            get
            {
                string id = Owner.Id;
                string key = Owner.Key;
                // Example: Id "mic1", Key "L" and enabled gives "mic1-L: Activo"; when disabled it
                // gives "mic1-L: Inactivo".
                string status = (enabled ? "Activo" : "Inactivo");
                return string.Format("{0}-{1}: {2}", id, key, status);
            }
        }

        public override Content State
        {
            get
            {
                var retVal = new LocInputContent(Language);

                return WriteState(retVal);
            }
            set
            {
                var source = value as LocInputContent;

                if (source == null)
                    throw new InvalidCastException();

                ReadState(source);
            }
        }

        public Uri Location
        {
            get { return location; }
            set { location = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Info depends on this cast, so reading Info on content owned by another cue type throws
        /// InvalidCastException.
        /// </summary>
        private LocInputCue Owner
        {
            get { return (LocInputCue)base.Owner; }
        }

        internal LocInputContent(Language language)
            : base(language, new ValidatorImpl())
        {
            location = null;
            enabled = false;
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // The match is exact and case-sensitive, so "Location" with a capital L falls through
            // to the base.
            switch (name)
            {
                case TagLocation:
                    // A value that is not a Uri clears Location.
                    Location = value as Uri;
                    break;
                case TagEnabled:
                    // The text must be "true" or "false" in any letter case; anything else throws
                    // FormatException.
                    Enabled = bool.Parse(value.ToString());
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

            switch (name)
            {
                case TagLocation:
                    return Location;
                case TagEnabled:
                    return Enabled;
                default:
                    return base.GetProperty(name);
            }
        }

        private void ReadState(LocInputContent state)
        {
            location = state.location;
            enabled = state.enabled;

            base.ReadState(state);
        }

        private LocInputContent WriteState(LocInputContent state)
        {
            state = base.WriteState(state) as LocInputContent;

            // Null when the base returns another type; neither field is copied then.
            if (state == null)
                return null;

            state.location = location;
            state.enabled = enabled;

            return state;
        }

        private class ValidatorImpl : Validator
        {
            protected override void OnValidate()
            {
                // Nothing to validate
            }
        }
    }
}

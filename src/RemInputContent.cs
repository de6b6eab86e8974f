/*
 * Holds the per-language part of a remote input cue: only an enabled flag, plus the base Content
 * fields. Info reads Id and Key from the owning RemInputCue, and State copies the flag through
 * WriteState and ReadState, which chain to the base.
 */
using System;

namespace Norvovex
{
    public sealed class RemInputContent : Content
    {
        public const string TagEnabled = "enabled";

        private bool enabled;

        public override string Info
        {
            get
            {
                string id = Owner.Id;
                string key = Owner.Key;
                string status = (enabled ? "Activo" : "Inactivo");
                // Example: Id "r2", Key "7" and enabled gives "r2-7: Activo".
                return string.Format("{0}-{1}: {2}", id, key, status);
            }
        }

        public override Content State
        {
            get
            {
                var retVal = new RemInputContent(Language);

                return WriteState(retVal);
            }
            set
            {
                var source = value as RemInputContent;

                if (source == null)
                    throw new InvalidCastException();

                ReadState(source);
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        private RemInputCue Owner
        {
            // Info depends on this cast, so reading Info on content owned by another cue type
            // throws InvalidCastException.
            get { return (RemInputCue)base.Owner; }
        }

        internal RemInputContent(Language language)
            : base(language, new ValidatorImpl())
        {
            enabled = false;
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // Null is rejected before the name is examined, so a null value fails even for names
            // the base would handle.
            if (value == null)
                throw new ArgumentNullException("value");

            // The name match is exact and case-sensitive; the value must read "true" or "false" in
            // any letter case or bool.Parse throws FormatException.
            if (name == TagEnabled)
                { Enabled = bool.Parse(value.ToString()); return; }

            base.SetProperty(name, value);
        }

        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            if (name == TagEnabled)
                return Enabled;

            return base.GetProperty(name);
        }

        private void ReadState(RemInputContent state)
        {
            enabled = state.enabled;

            base.ReadState(state);
        }

        private RemInputContent WriteState(RemInputContent state)
        {
            state = base.WriteState(state) as RemInputContent;

            // Null when the base returns another type; the flag is not copied then.
            if (state == null)
                return null;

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

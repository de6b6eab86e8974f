/*
 * Holds the per-language part of an audio capture cue: a Location Uri plus whatever the Content
 * base keeps. Snapshots go through State. The getter copies into a fresh instance via WriteState,
 * and the setter copies back via ReadState. Both chain to the base, so the base fields travel
 * together with Location.
 */
using System;

namespace Norvovex
{
    public sealed class AudioCaptureContent : Content
    {
        public const string TagLocation = "location";

        public override string Info
        {
            // Info shows the owning cue's Comment, so every content of that cue reports the same
            // text.
            get { return Owner.Comment; }
        }

        public override Content State
        {
            get
            {
                var retVal = new AudioCaptureContent(Language);

                return WriteState(retVal);
            }
            set
            {
                var source = value as AudioCaptureContent;

                if (source == null)
                    throw new InvalidCastException();

                ReadState(source);
            }
        }

        public Uri Location { get; set; }

        /// <summary>
        /// Casts the base owner; reading Info on content attached to any other cue type throws
        /// InvalidCastException here.
        /// </summary>
        private AudioCaptureCue Owner
        {
            get { return (AudioCaptureCue)base.Owner; }
        }

        internal AudioCaptureContent(Language language)
            : base(language, new ValidatorImpl())
        {
            Location = null;
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            if (name == TagLocation)
                { Location = (value as Uri); return; }

            base.SetProperty(name, value);
        }

        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            if (name == TagLocation)
                return Location;

            return base.GetProperty(name);
        }

        private void ReadState(AudioCaptureContent state)
        {
            Location = state.Location;

            base.ReadState(state);
        }

        private AudioCaptureContent WriteState(AudioCaptureContent state)
        {
            state = base.WriteState(state) as AudioCaptureContent;

            // Null when the base returns an object of another type, so Location is only copied
            // onto a real AudioCaptureContent.
            if (state == null)
                return null;

            state.Location = Location;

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

/*
 * Represents a cue that records audio, carrying a codec name and a ManualResetEvent and owning one
 * AudioCaptureContent per project language. Properties are read and written by lowercased name:
 * "codec" is handled here and every other name is passed to the Cue base. State builds a copy
 * through WriteState and restores through ReadState, each chaining to the base. OnCreateContent
 * and OnAddContent keep the content list limited to AudioCaptureContent.
 */
using System;
using System.Globalization;
using System.Threading;

using Norvovex.Licensing;

namespace Norvovex
{
    public sealed class AudioCaptureCue : Cue
    {
        public const string TagName = "Capture";

        public const string TagCodec = "codec";

        private string codec;

        /// <summary>
        /// Created unsignaled in the constructor and not copied by State, so a snapshot starts with
        /// its own unsignaled event.
        /// </summary>
        private readonly ManualResetEvent ready;
        
        public override string Name
        {
            get { return TagName; }
        }

        public override Cue State
        {
            get
            {
                var retVal = new AudioCaptureCue(IsNew);

                return WriteState(retVal);
            }
            set
            {
                var source = value as AudioCaptureCue;

                if (source == null)
                    throw new InvalidCastException();

                ReadState(source);
            }
        }

        public override bool IsDynamic
        {
            get { return false; }
        }

        public override MediaType MediaType
        {
            get { return MediaType.AudioCapture; }
        }

        protected override LicenseSkill RequiredSkill
        {
            get { return LicenseSkill.Capture; }
        }


        public string Codec
        {
            get { return codec; }
            set { codec = value; }
        }

        public ManualResetEvent Ready
        {
            get { return ready; }
        }

        private AudioCaptureCue(bool isNew)
            : base(isNew, new CueValidator())
        {
            // This default codec stays in place until SetProperty or Codec changes it.
            codec = "pcma";
            ready = new ManualResetEvent(false);
        }

        internal static AudioCaptureCue Create(bool isNew)
        {
            // The project is read without a null check; one content is made per language it lists,
            // so a project with no languages yields a cue with no contents.
            var project = ProjectManager.Instance.Project;

            var retVal = new AudioCaptureCue(isNew);

            foreach (Language language in project.Languages)
                retVal.CreateContent(language);

            return retVal;
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // Null is rejected for every name, including names forwarded to the base.
            if (value == null)
                throw new ArgumentNullException("value");

            switch (name.ToLowerInvariant())
            {
                case TagCodec:
                    // Uses Convert.ToString with the invariant culture, so a number such as 8000
                    // becomes "8000" whatever the user's culture.
                    Codec = Convert.ToString(value, CultureInfo.InvariantCulture);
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
                case TagCodec:
                    return Codec;
                default:
                    return base.GetProperty(name);
            }
        }

        protected override Content OnCreateContent(Language language)
        {
            return new AudioCaptureContent(language);
        }

        protected override bool OnAddContent(Content content)
        {
            // Returns false for any other content type, so only AudioCaptureContent is accepted
            // into this cue.
            return content is AudioCaptureContent;
        }

        private void ReadState(AudioCaptureCue state)
        {
            codec = state.codec;

            base.ReadState(state);
        }

        private AudioCaptureCue WriteState(AudioCaptureCue state)
        {
            state = base.WriteState(state) as AudioCaptureCue;

            if (state == null)
                return null;

            state.codec = codec;

            return state;
        }
    }
}

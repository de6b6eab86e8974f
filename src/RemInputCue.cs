/*
 * Represents an input cue served by a remote device, found through RemInputManager by Id and Key.
 * It keeps no fields of its own, so State relies on the InputCue ReadState and WriteState. It owns
 * one RemInputContent per project language.
 */
using System;

namespace Norvovex
{
    public sealed class RemInputCue : InputCue
    {
        public const string TagName = "Remote";

        public override string Name
        {
            get { return TagName; }
        }

        public override Cue State
        {
            get
            {
                var retVal = new RemInputCue(IsNew);

                // Resolves to InputCue.WriteState, which copies Id, Key and DoRecording together
                // with the Cue base fields.
                return WriteState(retVal);
            }
            set
            {
                var source = value as RemInputCue;

                if (source == null)
                    throw new InvalidCastException();

                ReadState(source);
            }
        }

        protected override Licensing.LicenseSkill RequiredSkill
        {
            get { return Licensing.LicenseSkill.Remote; }
        }

        private RemInputCue(bool isNew)
            : base(isNew)
        {
        }

        internal static RemInputCue Create(bool isNew)
        {
            var project = ProjectManager.Instance.Project;

            // Creation requires an open project and throws without one.
            if (project == null)
                throw new NullReferenceException();

            var retVal = new RemInputCue(isNew);

            foreach (Language language in project.Languages)
                retVal.CreateContent(language);

            return retVal;
        }

        protected override Content OnCreateContent(Language language)
        {
            return new RemInputContent(language);
        }

        protected override bool OnAddContent(Content content)
        {
            return content is RemInputContent;
        }

        public override Components.Devices.InputProxy GetProxy()
        {
            return GetRemInputProxy();
        }

        private Components.Devices.Remote.RemInputProxy GetRemInputProxy()
        {
            // Looked up on every call, so MediaType follows the current Id and Key.
            return Components.Devices.Remote.RemInputManager.Instance.GetProxy(Id, Key);
        }
    }
}

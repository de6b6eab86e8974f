/*
 * Binds an input cue to a local capture device, found through LocInputManager by Id and Key. It
 * adds a Location to the InputCue fields and owns one LocInputContent per project language,
 * exposed as IStream streams. RecordingCue asks the device for its recording cue and aligns that
 * cue's Start and End with this one. State copies run from this class through InputCue to Cue via
 * the chained ReadState and WriteState.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Norvovex.Components.Devices;
using Norvovex.Components.Devices.Local;
using Norvovex.Licensing;

namespace Norvovex
{
    public sealed class LocInputCue : InputCue, IStreamer
    {
        public const string TagName = "Capture";

        public const string TagLocation = "location";

        private Uri location;

        public IEnumerable<IStream> Streams
        {
            // The cast holds because OnAddContent admits only LocInputContent, which implements
            // IStream.
            get { return Contents.Cast<IStream>(); }
        }

        public override string Name
        {
            get { return TagName; }
        }

        public override Cue State
        {
            get
            {
                var retVal = new LocInputCue(IsNew);

                return WriteState(retVal);
            }
            set
            {
                var source = value as LocInputCue;

                if (source == null)
                    throw new InvalidCastException();

                ReadState(source);
            }
        }

        protected override LicenseSkill RequiredSkill
        {
            get { return LicenseSkill.Capture; }
        }

        public Cue RecordingCue
        {
            get
            {
                // Each step can end in null: no recording was requested, no proxy matches this Id
                // and Key, or no local input stands behind the proxy.
                if (!DoRecording)
                    return null;

                LocInputProxy proxy = GetLocInputProxy();

                if (proxy == null)
                    return null;

                LocInput source = proxy.GetLocalInput();

                if (source == null)
                    return null;

                var retVal = source.RecordingCue;

                // The device's cue takes this cue's Start and End before it is returned, so the
                // recording spans the same time range.
                retVal.Start = Start;
                retVal.End = End;

                return retVal;
            }
        }

        public Uri Location
        {
            get { return location; }
            set { location = value; }
        }

        public string MediaId
        {
            // Example: a proxy of type Video with Key "cam1" gives "#Video-cam1"; without a proxy
            // the type part reads "Unknown".
            get { return string.Format("#{0}-{1}", MediaType, Key); }
        }

        private LocInputCue(bool isNew)
            : base(isNew)
        {
            location = null;
        }

        internal static LocInputCue Create(bool isNew)
        {
            var project = ProjectManager.Instance.Project;

            // Creation requires an open project and throws without one instead of building a cue
            // with no contents.
            if (project == null)
                throw new NullReferenceException();

            var retVal = new LocInputCue(isNew);

            foreach (Language language in project.Languages)
                retVal.CreateContent(language);

            return retVal;
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            switch (name.ToLowerInvariant())
            {
                case TagLocation:
                    // A value that is not a Uri clears Location.
                    Location = value as Uri;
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
                case TagLocation:
                    return Location;
                default:
                    return base.GetProperty(name);
            }
        }

        protected override Content OnCreateContent(Language language)
        {
            return new LocInputContent(language);
        }

        protected override bool OnAddContent(Content content)
        {
            return content is LocInputContent;
        }

        public override InputProxy GetProxy()
        {
            return GetLocInputProxy();
        }

        public LocInputProxy GetLocInputProxy()
        {
            // Performs a fresh lookup on every call, so a change to Id or Key takes effect on the
            // next read of MediaType or RecordingCue.
            return LocInputManager.Instance.GetProxy(Id, Key);
        }

        private void ReadState(LocInputCue state)
        {
            location = state.location;

            // Calls InputCue.ReadState, which copies Id, Key and DoRecording and then the Cue base
            // fields.
            base.ReadState(state);
        }

        private LocInputCue WriteState(LocInputCue state)
        {
            state = base.WriteState(state) as LocInputCue;

            if (state == null)
                return null;

            state.location = location;

            return state;
        }
    }
}

/*
 * Represents a cue that plays video at a given width and height, owning one VideoContent per
 * project language and exposing them as IStream streams. SetProperty sets Width and Height by
 * lowercased name, parsing the value as an integer and leaving the size unchanged for zero or
 * negative numbers. State snapshots copy the size through WriteState and ReadState, which chain to
 * the Cue base.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvovex
{
    public sealed class VideoCue : Cue, IStreamer
    {
        public const string TagName = "Video";

        public const string TagWidth = "width";
        public const string TagHeight = "height";

        private int width;
        private int height;

        public IEnumerable<IStream> Streams
        {
            // The cast holds because OnAddContent admits only VideoContent, which implements
            // IStream.
            get { return Contents.Cast<IStream>();  }
        }

        public override string Name
        {
            get { return TagName; }
        }

        public override Cue State
        {
            get
            {
                var retVal = new VideoCue(IsNew);

                return WriteState(retVal);
            }
            set
            {
                var source = value as VideoCue;

                if (source == null)
                    throw new InvalidCastException();

                ReadState(source);
            }
        }

        public override bool IsDynamic
        {
            // Returns true, unlike the capture and input cues, which return false.
            get { return true; }
        }

        public override MediaType MediaType
        {
            get { return MediaType.Video; }
        }

        protected override Licensing.LicenseSkill RequiredSkill
        {
            get { return Licensing.LicenseSkill.Video; }
        }

        public int Width
        {
            get { return width; }
            set
            {
                // Non-positive sizes are dropped without an error and the field keeps its previous
                // value, so the width stays at least 1.
                if (value <= 0)
                    return;

                width = value;
            }
        }

        public int Height
        {
            get { return height; }
            set
            {
                if (value <= 0)
                    return;

                height = value;
            }
        }

        private VideoCue(bool isNew)
            : base(isNew, new CueValidator())
        {
            // The size defaults to 320 by 240 until it is set.
            width = 320;
            height = 240;
        }

        internal static VideoCue Create(bool isNew)
        {
            // The project is read without a null check; one content is made per language it lists.
            var project = ProjectManager.Instance.Project;

            var retVal = new VideoCue(isNew);

            foreach (Language language in project.Languages)
                retVal.CreateContent(language);

            return retVal;
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // Null is rejected for every name, including names passed on to the base.
            if (value == null)
                throw new ArgumentNullException("value");

            switch (name.ToLowerInvariant())
            {
                case TagWidth:
                    // Example: SetProperty("Width", "640") lowercases the name to "width" and sets
                    // 640; "-5" parses but is ignored, keeping 320; "abc" throws FormatException.
                    Width = int.Parse(value.ToString());
                    break;
                case TagHeight:
                    Height = int.Parse(value.ToString());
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
                case TagWidth:
                    return Width;
                case TagHeight:
                    return Height;
                default:
                    return base.GetProperty(name);
            }
        }

        protected override Content OnCreateContent(Language language)
        {
            return new VideoContent(language);
        }

        protected override bool OnAddContent(Content content)
        {
            return content is VideoContent;
        }

        private void ReadState(VideoCue state)
        {
            width = state.width;
            height = state.height;

            base.ReadState(state);
        }

        private VideoCue WriteState(VideoCue state)
        {
            state = base.WriteState(state) as VideoCue;

            if (state == null)
                return null;

            // Writes the fields directly, so the snapshot receives the exact size without passing
            // through the positive-value check.
            state.width = width;
            state.height = height;

            return state;
        }
    }
}

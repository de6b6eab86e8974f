/*
 * Describes a speaker as a short text, a speaking mode and two Style references, one used in
 * Normal mode and the other otherwise. Create takes the id from the project's speaker group and
 * gives both styles the project's default style, failing if there is none. State snapshots copy
 * the Style references themselves, so a snapshot and the live speaker share the same Style
 * objects. Setting MainStyle or SideStyle through their properties raises a change event, while
 * Create, ReadState and WriteState assign the fields directly and raise none.
 */
namespace Norvovex
{
    using System;

    public sealed class Speaker : Groupable
    {
        internal const string TagXml = "Speaker";
        public const string TagMainstyle = "mainstyle";
        public const string TagSidestyle = "sidestyle";
        public const string TagMode = "mode";
        public const string TagShort = "short";

        private Style mainStyle;
        private string shortt;
        private Style sideStyle;
        private SpeakingMode mode;

        internal Speaker()
            : base(new GroupableValidator())
        {
            // Both styles start null; only Create supplies a default, so a Speaker built through
            // this constructor has no Style until one is assigned.
            this.mainStyle = null;
            this.mode = SpeakingMode.Normal;
            this.shortt = string.Empty;
            this.sideStyle = null;
        }

        public override Groupable State
        {
            get
            {
                Speaker target = new Speaker();
                return this.WriteState(target);
            }
            set
            {
                Speaker target = value as Speaker;
                if (target == null)
                {
                    throw new InvalidCastException();
                }
                this.ReadState(target);
            }
        }

        public Style Style
        {
            get
            {
                // Normal mode gives MainStyle and any other SpeakingMode gives SideStyle, either
                // of which may be null.
                return ((this.Mode == SpeakingMode.Normal) ? this.MainStyle : this.SideStyle);
            }
        }

        public Style MainStyle
        {
            get
            {
                return this.mainStyle;
            }
            set
            {
                this.mainStyle = value;
                // The event fires on every assignment, including null and an unchanged value.
                this.OnMainStyleChanged();
            }
        }

        public string Short
        {
            get
            {
                return this.shortt;
            }
            set
            {
                this.shortt = value;
            }
        }

        public Style SideStyle
        {
            get
            {
                return this.sideStyle;
            }
            set
            {
                this.sideStyle = value;
                this.OnSideStyleChanged();
            }
        }

        public SpeakingMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }

        public event EventHandler<EventArgs> MainStyleChanged;
        public event EventHandler<EventArgs> SideStyleChanged;

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            switch (name.ToLowerInvariant())
            {
                case "mainstyle":
                    // Values that are not a Style become null here, and the change event still
                    // fires.
                    this.MainStyle = value as Style;
                    return;

                case "mode":
                    // An unboxing cast: the value must be a SpeakingMode, and null or any other
                    // type throws.
                    this.Mode = (SpeakingMode)value;
                    return;

                case "short":
                    // Non-string values become null, although the constructor starts this field at
                    // an empty string.
                    this.Short = value as string;
                    return;

                case "sidestyle":
                    this.SideStyle = value as Style;
                    return;
            }
            base.SetProperty(name, value);
        }

        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            switch (name.ToLowerInvariant())
            {
                case "mainstyle":
                    return this.MainStyle;

                case "mode":
                    return this.Mode;

                case "short":
                    return this.Short;

                case "sidestyle":
                    return this.SideStyle;
            }
            return base.GetProperty(name);
        }

        public override string ToString()
        {
            return base.Id;
        }

        public static Speaker Create()
        {
            string newId = Norvovex.Properties.Resources.Speaker_Id_Default;
            Project project = ProjectManager.Instance.Project;
            SpeakerGroup speakers = project.Speakers;
            Style defaultStyle = project.Styles.Default;
            if (defaultStyle == null)
            {
                throw new NullReferenceException();
            }
            if (speakers.Count > 0)
            {
                newId = speakers.GetNewId(Norvovex.Properties.Resources.Speaker_Id_Format);
            }
            // The object initializer sets the private fields rather than the properties, so no
            // change events fire on the new speaker.
            return new Speaker { Id = newId, mainStyle = defaultStyle,  sideStyle = defaultStyle };
        }

        private void ReadState(Speaker state)
        {
            this.mainStyle = state.mainStyle;
            this.shortt = state.shortt;
            this.sideStyle = state.sideStyle;
            this.mode = state.mode;
            base.ReadState(state);
        }

        private Speaker WriteState(Speaker state)
        {
            state = base.WriteState(state) as Speaker;
            if (state == null)
            {
                return null;
            }
            state.mainStyle = this.mainStyle;
            state.shortt = this.shortt;
            state.sideStyle = this.sideStyle;
            state.mode = this.mode;
            return state;
        }

        private void OnMainStyleChanged()
        {
            if (this.MainStyleChanged != null)
            {
                this.MainStyleChanged(this, EventArgs.Empty);
            }
        }

        private void OnSideStyleChanged()
        {
            if (this.SideStyleChanged != null)
            {
                this.SideStyleChanged(this, EventArgs.Empty);
            }
        }
    }
}

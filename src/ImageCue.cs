using System;
using System.ComponentModel;

using Norvovex.Licensing;


namespace Norvovex
{
    /// <summary>
    /// A cue that holds an image and its text for each language of the project.
    /// </summary>
    public sealed class ImageCue : Cue
    {
        /// <summary>
        /// The name of the image cue.
        /// </summary>
        public const string TagName = "Image";
        public const string TagRegion = "region";

        private Region region;

        /// <summary>
        /// Returns whether this cue can be deleted or not.
        /// </summary>
        [Browsable(false)]
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the name of the cue.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get
            {
                return TagName;
            }
        }
        /// <summary>
        /// Gets or sets the state of this cue. A state is a deep copy of the cue without event handlers.
        /// </summary>
        [Browsable(false)]
        public override Cue State
        {
            get
            {
                ImageCue state = new ImageCue(IsNew) { region = region };
                return WriteState(state);
            }
            set
            {
                ImageCue state = value as ImageCue;
                if (state == null)
                {
                    throw new InvalidCastException();
                }

                region = state.region;
                ReadState(state);
            }
        }
        /// <summary>
        /// Gets a value indicating whether the cue is dynamic (use combination of copies for playback) or not (use original for playback).
        /// </summary>
        [Browsable(false)]
        public override bool IsDynamic
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Gets the type of media this cue.
        /// </summary>
        [Browsable(false)]
        public override MediaType MediaType
        {
            get
            {
                return MediaType.Image;
            }
        }
        /// <summary>
        /// Gets the license skill that controls the visibility / usability of this cue.
        /// </summary>
        [Browsable(false)]
        protected override LicenseSkill RequiredSkill
        {
            get
            {
                return LicenseSkill.Text;
            }
        }
        /// <summary>
        /// Gets or sets the region that is bound to this cue.
        /// </summary>
        [Browsable(false)]
        public Region Region
        {
            get
            {
                return region;
            }
            set
            {
                region = value;
                OnRegionChanged();
            }
        }

        /// <summary>
        /// Occurs when the region property has changed.
        /// </summary>
        public event EventHandler<EventArgs> RegionChanged;

        private ImageCue(bool isNew)
            : base(isNew, new CueValidator())
        {
            region = null;
        }

        public void Clear()
        {
            Contents.Clear();
        }

        #region methods

        /// <summary>
        /// Sets the value of the specified property.
        /// </summary>
        /// <param name="name">The name of the property to set.</param>
        /// <param name="value">The value to set.</param>
        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            switch (name.ToLowerInvariant())
            {
                case TagRegion:
                    Region = value as Region;
                    break;

                default:
                    base.SetProperty(name, value);
                    break;
            }
        }

        /// <summary>
        /// Returns the value of the specified property.
        /// </summary>
        /// <param name="name">The name of the property to return.</param>
        /// <returns>The specified property value.</returns>
        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            switch (name.ToLowerInvariant())
            {
                case TagRegion:
                    return Region;

                default:
                    return base.GetProperty(name);
            }
        }

        /// <summary>
        /// Called by the base class to create a new content.
        /// </summary>
        protected override Content OnCreateContent(Language language)
        {
            return new ImageContent(language);
        }

        /// <summary>
        /// Called by the base class to add a content to this cue.
        /// </summary>
        protected override bool OnAddContent(Content content)
        {
            return content is ImageContent;
        }

        internal static ImageCue Create(bool isNew)
        {
            Project project = ProjectManager.Instance.Project;

            ImageCue cue = new ImageCue(isNew)
            {
                region = project.Regions.Default
            };

            foreach (Language language in project.Languages)
            {
                cue.CreateContent(language);
            }

            return cue;
        }

        /// <summary>
        /// Fires RegionChanged event.
        /// </summary>
        private void OnRegionChanged()
        {
            if (RegionChanged == null)
            {
                return;
            }

            RegionChanged(this, EventArgs.Empty);
        }
        #endregion
    }
}

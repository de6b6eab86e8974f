using System;
using System.ComponentModel;
using System.IO;

using Norvovex.Licensing;
using Norvovex.Properties;
namespace Norvovex
{
    /// <summary>
    /// This class is the holder of the image component of a cue.
    /// </summary>
    public sealed class ImageContent : Content
    {
        #region xml tags

        public const string TagLocation = "location";
        public const string TagText = "text";

        #endregion

        #region validator class for this component

        private class ValidatorImpl : Validator
        {
            protected override void OnValidate()
            {
                if (!ValidateLocation())
                    return;

                if (!ValidateText())
                    return;

                Result = ValidationResult.Ok;
                Message = string.Empty;
            }

            private bool ValidateLocation()
            {
                // -- check if the file exists
                Uri uri = ((ImageContent)Target).Location;

                if (uri == null)
                {
                    Result = ValidationResult.Warning;
                    Message = Resources.Filepath_Empty;
                    return false;
                }

                if (uri.IsFile && !File.Exists(uri.LocalPath))
                {
                    Result = ValidationResult.Error;
                    Message = Resources.Filepath_NotFound;
                    return false;
                }

                return true;
            }

            private bool ValidateText()
            {
                if (!string.IsNullOrEmpty(((ImageContent)Target).Text))
                {
                    return true;
                }

                Result = ValidationResult.Warning;
                Message = Resources.Audio_Text_Empty;
                return false;
            }
        }
        #endregion

        private string text;

        /// <summary>
        /// Gets or sets the location of the image file contained inside this cue.
        /// </summary>
        public Uri Location { get; set; }
        /// <summary>
        /// Gets or sets the text representation of the file this cue contains.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                text = value.Trim();
            }
        }

        /// <summary>
        /// Instances of this class must be created by the cue.
        /// Use the CreateContent method of the cue.
        /// </summary>
        internal ImageContent(Language language)
            : base(language, new ValidatorImpl())
        {
            Location = null;
            text = string.Empty;
        }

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
                case TagLocation:
                    Location = value as Uri;
                    break;

                case TagText:
                    Text = value as string;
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
                case TagLocation:
                    return Location;

                case TagText:
                    return Text;

                default:
                    return base.GetProperty(name);
            }
        }

        /// <summary>
        /// Reads the contents of the argument into this instance.
        /// </summary>
        /// <param name="state">The instance to read the state from.</param>
        private void ReadState(ImageContent state)
        {
            Location = state.Location;
            text = state.text;

            base.ReadState(state);
        }

        /// <summary>
        /// Copies the contents of this instance to the argument.
        /// </summary>
        /// <param name="state">The instance to write the state to.</param>
        /// <returns>State argument</returns>
        private ImageContent WriteState(ImageContent state)
        {
            state = base.WriteState(state) as ImageContent;
            if (state == null)
            {
                return null;
            }

            state.Location = Location;
            state.text = text;

            return state;
        }

        #region properties

        [Browsable(false)]
        public override Content State
        {
            get
            {
                ImageContent state = new ImageContent(Language);
                return WriteState(state);
            }
            set
            {
                ImageContent state = value as ImageContent;
                if (state == null)
                {
                    throw new InvalidCastException();
                }

                ReadState(state);
            }
        }
        [Browsable(false)]
        public override string Info
        {
            get
            {
                return "IMG";
            }
        }
        [Browsable(false)]
        public new ImageCue Owner
        {
            get
            {
                return base.Owner as ImageCue;
            }
            internal set
            {
                base.Owner = value;
            }
        }

        #endregion
    }
}

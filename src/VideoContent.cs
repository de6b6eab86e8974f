/*
 * Holds the per-language part of a video cue, a Location Uri shown as Info and exposed as an
 * IStream. Its validator checks three things in order and stops at the first failure: that a
 * location is set, that a file location exists on disk, and that Info is not empty. State copies
 * build new Uri objects in both directions, alongside the base Content fields.
 */
using System;
using System.IO;

using Norvovex.Properties;

namespace Norvovex
{
    public sealed class VideoContent : Content, IStream
    {
        public const string TagLocation = "location";

        private Uri location;

        public override string Info
        {
            get
            {
                // Info is the full Uri text, or empty when no location is set; the validator
                // treats it as the content's text.
                if (location != null)
                    return location.ToString();

                return string.Empty;
            }
        }

        public override Content State
        {
            get
            {
                var retVal = new VideoContent(Language);

                return WriteState(retVal);
            }
            set
            {
                var source = value as VideoContent;

                if (source == null)
                    throw new InvalidCastException();

                ReadState(source);
            }
        }

        /// <summary>
        /// Hides the base Owner with a typed view that returns null, rather than throwing, when the
        /// owner is not a VideoCue; only this assembly can set it.
        /// </summary>
        public new VideoCue Owner
        {
            get { return base.Owner as VideoCue; }
            internal set { base.Owner = value; }
        }

        public Uri Location
        {
            get { return location; }
            set { location = value; }
        }

        internal VideoContent(Language language)
            : base(language, new ValidatorImpl())
        {
            location = null;
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // Set matches the name exactly, while GetProperty lowercases it first, so "Location"
            // is found on get but goes to the base on set.
            if (name == TagLocation)
                { Location = value as Uri; return; }

            base.SetProperty(name, value);
        }

        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            string key = name.ToLowerInvariant();

            if (key == TagLocation)
                return Location;

            return base.GetProperty(name);
        }

        private void ReadState(VideoContent state)
        {
            // The location is rebuilt from the string it was given, so a snapshot and the live
            // content never share one Uri.
            location = state.location != null ? new Uri(state.location.OriginalString, UriKind.RelativeOrAbsolute) : null;

            base.ReadState(state);
        }

        private VideoContent WriteState(VideoContent state)
        {
            state = base.WriteState(state) as VideoContent;

            if (state == null)
                return null;

            // Rebuilds the Uri the same way as ReadState; UriKind.RelativeOrAbsolute lets a
            // relative location such as "clips/intro.mp4" be copied as well as an absolute one.
            state.location = location != null ? new Uri(location.OriginalString, UriKind.RelativeOrAbsolute) : null;

            return state;
        }

        private class ValidatorImpl : Validator
        {
            protected override void OnValidate()
            {
                // A failed check has already set Result and Message, so returning early keeps that
                // outcome.
                if (!ValidateLocation())
                    return;

                if (!ValidateText())
                    return;

                // Correct
                Result = ValidationResult.Ok;
                Message = string.Empty;
            }

            private bool ValidateLocation()
            {
                // Target is cast to VideoContent, so this validator applies only to video content.
                Uri location = ((VideoContent)Target).location;

                if (location == null)
                {
                    // A missing location is reported as a warning, while a file location that does
                    // not exist on disk is reported as an error.
                    Result = ValidationResult.Warning;
                    Message = Resources.Filepath_Empty;
                    return false;
                }

                // Only file URIs are checked on disk, at their full path; other schemes pass.
                if (location.IsFile && !File.Exists(location.LocalPath))
                {
                    Result = ValidationResult.Error;
                    Message = Resources.Filepath_NotFound;
                    return false;
                }

                return true;
            }

            private bool ValidateText()
            {
                // Video content has no caption text of its own: its text is its Info.
                if (!string.IsNullOrEmpty(((VideoContent)Target).Info))
                    return true;

                // Warning
                Result = ValidationResult.Warning;
                Message = Resources.Audio_Text_Empty;

                return false;
            }
        }
    }
}

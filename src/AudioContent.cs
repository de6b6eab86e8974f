/*
 * Holds one language's content for an audio cue: an optional location URI and a trimmed text. Both
 * can be read and written by string key and copied through State snapshots. The nested validator
 * checks the location first and then the text. It stops at the first problem, and that check's
 * Result and Message are the ones left in place.
 */
using System;
using System.IO;

using Norvovex.Properties;

namespace Norvovex
{
	public sealed class AudioContent : Content, IStream
	{
		#region Fields
		/// <summary>
		/// Both tags are matched against the lower-cased name in SetProperty and GetProperty, so
		/// they must stay lower case to match.
		/// </summary>
		public const string TagLocation = "location";
		public const string TagText = "text";

		string text;
		#endregion

		#region Members
		internal AudioContent(Language language) :
			base(language, new ValidatorImpl())
		{
			this.Location = null;
			this.text = string.Empty;
		}
		#endregion

		#region Properties
		public override Content State
		{
			get
			{
				// The snapshot is a new instance for the same language, filled by WriteState. It
				// is null if the base copy is not an AudioContent.
				var state = new AudioContent(this.Language);
				return WriteState(state);
			}
			set
			{
				var state = value as AudioContent;

				if (state == null)
				{
					throw new InvalidCastException();
				}

				ReadState(state);
			}
		}
		public override string Info
		{
			get { return text; }
		}
		public new AudioCue Owner
		{
			get
			{
				return base.Owner as AudioCue;
			}
			internal set
			{
				base.Owner = value;
			}
		}
		public Uri Location
		{
			get;
			set;
		}
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				// Stores the trimmed value, so "  hello " is kept as "hello".
				text = value.Trim();
			}
		}
		#endregion

		#region Methods
		public override void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagLocation:
					Location = value as Uri;
					break;
				case TagText:
					// A non-string value becomes null here, so the Text setter throws
					// ArgumentNullException. Location, by contrast, silently accepts null for a
					// non-Uri value.
					Text = value as string;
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
					return this.Location;
				case TagText:
					return this.Text;
				default:
					return base.GetProperty(name);
			}
		}

		#region State
		void ReadState(AudioContent state)
		{
			this.Location = state.Location;
			// Assigns the field directly, so the snapshot's text is taken as is, without the
			// setter's null check or trimming.
			this.text = state.text;

			base.ReadState(state);
		}
		AudioContent WriteState(AudioContent state)
		{
			// The base copies its shared state first, and only then are this type's fields added.
			state = base.WriteState(state) as AudioContent;
			if (state == null) return null;

			state.Location = this.Location;
			state.text = this.text;

			return state;
		}
		#endregion
		#endregion

		class ValidatorImpl : Validator
		{
			protected override void OnValidate()
			{
				// A missing location ends validation with a Warning, and the text is not checked
				// at all.
				if (!ValidateLocation()) return;
				if (!ValidateText()) return;

				this.Result = ValidationResult.Ok;
				this.Message = string.Empty;
			}
			bool ValidateLocation()
			{
				var target = (AudioContent)this.Target;
				var location = target.Location;

				if (location == null)
				{
					this.Result = ValidationResult.Warning;
					this.Message = Properties.Resources.Filepath_Empty;
					return false;
				}

				// Only file URIs are checked on disk; other schemes pass without a check.
				if (location.IsFile)
				{
					// Checks the local path of the URI, whether it was given as a path or a file URI.
					if (!File.Exists(location.LocalPath))
					{
						this.Result = ValidationResult.Error;
						this.Message = Properties.Resources.Filepath_NotFound;
						return false;
					}
				}

				return true;
			}
			bool ValidateText()
			{
				var target = (AudioContent)this.Target;
				var text = target.Text;

				// The setter trims the text, so whitespace-only text arrives here empty and gives
				// a Warning.
				if (!string.IsNullOrEmpty(text))
				{
					return true;
				}

				this.Result = ValidationResult.Warning;
				this.Message = Resources.Audio_Text_Empty;
				return false;
			}
		}
	}
}

/*
 * An audio cue that holds one AudioContent per project language and playback settings (level,
 * speed, loop). Level and speed are clamped by their setters. The settings can be read and written
 * by string key and copied through State snapshots. Create calls CreateContent for every project
 * language, and the OnCreateContent and OnAddContent overrides supply and accept only
 * AudioContent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Norvovex
{
	public sealed class AudioCue : Cue, IStreamer
	{
		#region Fields
		public const string TagName = "Audio";
		public const string TagLevel = "level";
		public const string TagLoop = "loop";
		public const string TagSpeed = "speed";

		int level;
		double speed;
		#endregion

		public IEnumerable<IStream> Streams
		{
			get
			{
				// Cast throws InvalidCastException during enumeration if any content is not an
				// IStream.
				return this.Contents.Cast<IStream>();
			}
		}

		#region Members
		AudioCue(bool isNew) :
			base(isNew, new CueValidator())
		{
			this.Loop = false;
			// Defaults are normal speed 1, level 0 and no looping.
			this.speed = 1;
			this.level = 0;
		}
		#endregion

		#region Properties
		public override string Name
		{
			get { return AudioCue.TagName; }
		}
		public Int32 Level
		{
			get
			{
				return level;
			}
			set
			{
				// Level is clamped to -100..100, so 150 is stored as 100 and -120 as -100.
				if (value < -100)
				{
					level = -100;
					return;
				}
				if (value > 100)
				{
					level = 100;
					return;
				}
				level = value;
			}
		}
		public Boolean Loop { get; set; }
		public Double Speed
		{
			get
			{
				return speed;
			}
			set
			{
				// Speed is clamped to 0.5..2, so 3 is stored as 2 and 0.25 as 0.5.
				if (value < 0.5)
				{
					speed = 0.5;
					return;
				}
				if (value > 2)
				{
					speed = 2;
					return;
				}
				speed = value;
			}
		}
		#endregion
		
		#region Methods
		public override Cue State
		{
			get
			{
				// The snapshot keeps this cue's IsNew flag.
				var state = new AudioCue(IsNew);
				return WriteState(state);
			}
			set
			{
				var state = value as AudioCue;

				if (state == null)
				{
					throw new InvalidCastException();
				}

				ReadState(state);
			}
		}

		public override bool IsDynamic
		{
			get { return true; }
		}

		public override MediaType MediaType
		{
			get
			{
				return MediaType.Audio;
			}
		}

		protected override Licensing.LicenseSkill RequiredSkill
		{
			get { return Licensing.LicenseSkill.Audio; }
		}
		#endregion

		#region Factory
		internal static AudioCue Create(bool isNew)
		{
			var project = ProjectManager.Instance.Project;

			var cue = new AudioCue(isNew);

			foreach (var language in project.Languages)
			{
				cue.CreateContent(language);
			}

			return cue;
		}
		#endregion

		public override void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			// A null value is rejected for every key, including keys passed on to the base class.
			if (value == null)
				throw new ArgumentNullException("value");

			switch (name.ToLowerInvariant())
			{
				case TagLevel:
					// The value's text is parsed as an integer and then clamped, so "150" becomes
					// 100. Text that is not an integer, such as "1.5", throws FormatException.
					this.Level = Int32.Parse(value.ToString(), CultureInfo.InvariantCulture);
					break;
				case TagLoop:
					// Accepts "true" or "false" in any letter case; any other text throws
					// FormatException.
					this.Loop = Boolean.Parse(value.ToString());
					break;
				case TagSpeed:
					// String values are read with invariant-culture number rules, whatever the
					// machine culture, and then clamped, so "3.0" becomes 2.
					this.Speed = Convert.ToDouble(value, CultureInfo.InvariantCulture);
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
				case TagLevel:
					return this.Level;
				case TagLoop:
					return this.Loop;
				case TagSpeed:
					return this.Speed;
				default:
					return base.GetProperty(name);
			}
		}

		protected override Content OnCreateContent(Language language)
		{
			return new AudioContent(language);
		}
		protected override bool OnAddContent(Content content)
		{
			return content is AudioContent;
		}
		#region State
		void ReadState(AudioCue state)
		{
			this.Loop = state.Loop;
			// Copies the fields directly; the snapshot's values were already clamped when they
			// were set.
			this.speed = state.speed;
			this.level = state.level;

			base.ReadState(state);
		}
		AudioCue WriteState(AudioCue state)
		{
			// The base copies its shared state first; a result that is not an AudioCue gives null.
			state = base.WriteState(state) as AudioCue;
			if (state == null) return null;

			state.Loop = Loop;
			state.speed = speed;
			state.level = level;

			return state;
		}
		#endregion
	}
}

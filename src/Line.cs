using System;
using System.Linq;

namespace Norvovex
{
	/// <summary>
	/// A line of a text cue: who says it and how. Its text in each language is a LineContent.
	/// </summary>
	public sealed class Line : IStateable<Line>
	{
		#region Fields
		public const string TagSpeaker = "speaker";
		public const string TagOff = "off";
		public const string TagLineType = "linetype";
		#endregion

		#region Properties
		public TextCue Cue { get; internal set; }
		public Speaker Speaker { get; set; }
		public bool Off { get; set; }
		public LineType LineType { get; set; }

		public Line State
		{
			get { return new Line { Speaker = this.Speaker, Off = this.Off, LineType = this.LineType }; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				this.Speaker = value.Speaker;
				this.Off = value.Off;
				this.LineType = value.LineType;
				if (this.StateChanged != null)
					this.StateChanged(this, new StateEventArgs(this, (object)value));
			}
		}
		/// <summary>
		/// The speaker label goes on the first line of a cue and where the speaker changes.
		/// </summary>
		public bool NeedShortSpeakerId
		{
			get
			{
				var previous = this.Previous;
				return previous == null || previous.Speaker != this.Speaker;
			}
		}
		/// <summary>
		/// The long id goes with the label the first time a speaker is heard in the track.
		/// </summary>
		public bool NeedLongSpeakerId
		{
			get
			{
				if (!this.NeedShortSpeakerId || this.Cue == null)
					return false;
				if (this.Cue.TakeWhile(l => l != this).Any(l => l.Speaker == this.Speaker))
					return false;
				var track = this.Cue.Track;
				if (track == null)
					return true;
				return !track.Take(this.Cue.Index).OfType<TextCue>().Any(c => c.Any(l => l.Speaker == this.Speaker));
			}
		}
		/// <summary>
		/// A dash marks each change of speaker in a cue where more than one speaks.
		/// </summary>
		public bool NeedDash
		{
			get
			{
				return this.NeedShortSpeakerId && this.Cue != null &&
					this.Cue.Select(l => l.Speaker).Distinct().Count() > 1;
			}
		}
		/// <summary>
		/// The closing music mark ends the last music line of a run.
		/// </summary>
		public bool NeedClosingPad
		{
			get
			{
				var next = this.Next;
				return next == null || next.LineType != LineType.Music;
			}
		}
		Line Previous
		{
			get
			{
				var index = this.Cue == null ? -1 : this.Cue.IndexOf(this);
				return index > 0 ? this.Cue[index - 1] : null;
			}
		}
		Line Next
		{
			get
			{
				var index = this.Cue == null ? -1 : this.Cue.IndexOf(this);
				return index >= 0 && index < this.Cue.Count - 1 ? this.Cue[index + 1] : null;
			}
		}
		#endregion

		#region Events
		public event EventHandler<StateEventArgs> StateChanged;
		#endregion

		#region Methods
		/// <summary>
		/// The new line takes the project's default speaker.
		/// </summary>
		public static Line Create()
		{
			var project = ProjectManager.Instance.Project;
			return new Line { Speaker = project == null ? null : project.Speakers.Default };
		}
		public void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagSpeaker: this.Speaker = value as Speaker; break;
				case TagOff: this.Off = Convert.ToBoolean(value); break;
				case TagLineType: this.LineType = (LineType)Convert.ToInt32(value); break;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		public object GetProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagSpeaker: return this.Speaker;
				case TagOff: return this.Off;
				case TagLineType: return this.LineType;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		#endregion
	}
}

/*
 * A text cue that owns an ordered list of Line objects and, for each project language, a
 * TextContent whose LineContent list mirrors it index for index. Add, Insert and RemoveAt update
 * the lines and every content together, and they set or clear each Line's Cue back-reference.
 * OnCreateContent pads a new content to the current line count. Create assigns the project's
 * default region without raising RegionChanged, while setting Region through the property raises
 * it. State snapshots copy the region and each line's State, repointing the copied lines at the
 * cue that holds them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace Norvovex
{
	public sealed class TextCue : Cue, IList<Line>
	{
		#region Fields
		internal const string TagLines = "Lines";
		public const string TagName = "Text";
		/// <summary>
		/// Matched against the lower-cased name, so the tag must stay lower case.
		/// </summary>
		public const string TagRegion = "region";
		readonly List<Line> lines;
		Region region;
		#endregion

		#region Members
		TextCue(bool isNew) :
			base(isNew, new CueValidator())
		{
			this.lines = new List<Line>();
			this.region = null;
		}
		#endregion

		#region Properties
		public Line this[int index]
		{
			get { return lines[index]; }
			// The setter replaces the line without setting its Cue or touching the contents.
			set { lines[index] = value; }
		}

		public int Count
		{
			get { return lines.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public override string Name
		{
			get { return TextCue.TagName; }
		}

		public override Cue State
		{
			get
			{
				// The snapshot keeps this cue's IsNew flag.
				var state = new TextCue(this.IsNew);
				return WriteState(state);
			}
			set
			{
				var state = value as TextCue;

				if (state == null)
				{
					throw new InvalidCastException();
				}

				ReadState(state);
			}
		}

		public override bool IsDynamic
		{
			get { return false; }
		}

		public override MediaType MediaType
		{
			get
			{
				return MediaType.Text;
			}
		}

		protected override Licensing.LicenseSkill RequiredSkill
		{
			get { return Licensing.LicenseSkill.Text; }
		}
		public Line First
		{
			get
			{
				return lines.FirstOrDefault();
			}
		}

		public Line Last
		{
			get
			{
				return lines.LastOrDefault();
			}
		}
		/// <summary>
		/// Marks a cue the immediate window plays word by word.
		/// </summary>
		public bool isRollonCue { get; set; }
		#endregion

		#region Interface
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return lines.GetEnumerator();
		}
		public IEnumerator<Line> GetEnumerator()
		{
			return lines.GetEnumerator();
		}
		public void Add(Line line)
		{
			if (line == null)
				throw new ArgumentNullException("line");

			this.lines.Add(line);

			line.Cue = this;

			// Appends an empty LineContent to every TextContent, so each stays aligned with the
			// new last line.
			foreach (var Content in this.Contents)
			{
				var textContent = Content as TextContent;

				if (textContent != null)
				{
					textContent.Add(new LineContent());
				}
			}
		}
		public bool Contains(Line line)
		{
			return this.lines.Contains(line);
		}
		public bool Remove(Line line)
		{
			// Removes by index so that every content loses the entry at the same position. A line
			// that is not present returns false and changes nothing.
			var index = IndexOf(line);

			if (index < 0)
				return false;

			RemoveAt(index);
			return true;
		}
		public void Clear()
		{
			// Detaches every line and then empties Contents itself, so no language content remains
			// afterwards.
			foreach (var line in this.lines)
			{
				line.Cue = null;
			}

			this.lines.Clear();
			this.Contents.Clear();
		}
		public void CopyTo(Line[] array, int arrayIndex)
		{
			this.lines.CopyTo(array, arrayIndex);
		}
		public bool ContainsSpeaker(Speaker speaker)
		{
			// Speakers are compared with ==.
			return this.lines.Any(l => l.Speaker == speaker);
		}
		public int IndexOf(Line line)
		{
			return this.lines.IndexOf(line);
		}
		public void Insert(int index, Line line)
		{
			if (line == null)
				throw new ArgumentNullException("line");

			this.lines.Insert(index, line);

			line.Cue = this;

			// Inserts an empty LineContent at the same index in every content, keeping them
			// aligned.
			foreach (var Content in this.Contents)
			{
				((TextContent)Content).Insert(index, new LineContent());
			}
		}
		/// <summary>
		/// Removes the line at index and the entry at index of every content.
		/// </summary>
		public void RemoveAt(int index)
		{
			// The line is fetched before removal so its Cue can be cleared once every content has
			// dropped the same index.
			var line = lines[index];
			this.lines.RemoveAt(index);

			foreach (TextContent content in Contents)
			{
				content.RemoveAt(index);
			}

			line.Cue = null;
		}
		#endregion

		#region Methods
		public override void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagRegion:
					// A value that is not a Region sets null, and RegionChanged is still raised
					// through the property.
					this.Region = value as Region;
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
				case TagRegion:
					return this.Region;
				default:
					return base.GetProperty(name);
			}
		}

		protected override Content OnCreateContent(Language language)
		{
			var textContent = new TextContent(language);

			// A cue with 3 lines gives the new content 3 empty LineContent entries.
			while (textContent.Count < this.Count)
			{
				textContent.Add(new LineContent());
			}

			return textContent;
		}
		protected override bool OnAddContent(Content content)
		{
			return content is TextContent;
		}
		#endregion

		#region Factory

		internal static TextCue Create(bool isNew)
		{
			var project = ProjectManager.Instance.Project;
			// The object initializer sets the field directly, so RegionChanged is not raised
			// during creation.
			var cue = new TextCue(isNew) { region = project.Regions.Default };

			foreach (var language in project.Languages)
			{
				cue.CreateContent(language);
			}

			return cue;
		}

		public Line CreateLine()
		{
			var line = Line.Create();

			// A new line inherits speaker, Off and line type from the current last line. In an
			// empty cue it keeps Line.Create's values.
			if (Last != null)
			{
			    line.Speaker = Last.Speaker;
                line.Off = Last.Off;
                line.LineType = Last.LineType;
            }

            Add(line);
			return line;
		}
		public Line CreateLine(int index)
		{
			var line = Line.Create();

			// Copies from the line that will precede the new one; index 0 has no predecessor and
			// keeps the defaults.
			if (index > 0)
			{
				var tempLastLine = this[index - 1];
				line.Speaker = tempLastLine.Speaker;
				line.Off = tempLastLine.Off;
                line.LineType = tempLastLine.LineType;
            }

			Insert(index, line);
			return line;
		}
		#endregion

		#region Events
		public event EventHandler<EventArgs> RegionChanged;
		public Region Region
		{
			get { return this.region; }
			set
			{
				this.region = value;
				this.OnRegionChanged();
			}
		}
		#endregion

		#region State
		void ReadState(TextCue state)
		{
			// Assigns the field, so reading a state does not raise RegionChanged.
			this.region = state.region;
			this.lines.Clear();

			foreach (var line in state.lines)
			{
				var tempLine = line.State;
				this.lines.Add(tempLine);
				// Each copied line is pointed at this cue.
				tempLine.Cue = this;
			}

			base.ReadState(state);
		}
		TextCue WriteState(TextCue state)
		{
			state = base.WriteState(state) as TextCue;

			// Unlike the content classes, a base result that is not a TextCue throws instead of
			// returning null.
			if (state == null)
				throw new System.InvalidCastException();

			state.region = this.region;
			state.lines.Clear();

			foreach (var line in this.lines)
			{
				var tempLine = line.State;
				state.lines.Add(tempLine);
				tempLine.Cue = state;
			}

			return state;
		}

		void OnRegionChanged()
		{
			// Does nothing when there are no subscribers.
			if (this.RegionChanged == null) return;
			this.RegionChanged.Invoke(this, EventArgs.Empty);
		}
		#endregion
	}
}

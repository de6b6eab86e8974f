using System;

namespace Norvovex
{
	/// <summary>
	/// The text of one line in one language, with its intonation kept without brackets.
	/// </summary>
	public sealed class LineContent : IStateable<LineContent>
	{
		#region Fields
		public const string TagText = "text";
		public const string TagIntonation = "intonation";
		public const string TagFullLength = "fulllength";

		string text;
		string intonation;
		#endregion

		#region Members
		public LineContent()
		{
			this.text = string.Empty;
			this.intonation = string.Empty;
		}
		#endregion

		#region Properties
		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; }
		}
		public string Intonation
		{
			get { return this.intonation; }
			set { this.intonation = value ?? string.Empty; }
		}
		/// <summary>
		/// The text as shown, with its intonation in brackets in front.
		/// </summary>
		public string FullText
		{
			get
			{
				return string.IsNullOrEmpty(this.intonation) ?
					this.text : string.Format("[{0}] {1}", this.intonation, this.text);
			}
		}
		public int FullLength
		{
			get { return this.FullText.Length; }
		}
		public LineContent State
		{
			get { return new LineContent { text = this.text, intonation = this.intonation }; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				this.text = value.text;
				this.intonation = value.intonation;
				if (this.StateChanged != null)
					this.StateChanged(this, new StateEventArgs(this, (object)value));
			}
		}
		#endregion

		#region Events
		public event EventHandler<StateEventArgs> StateChanged;
		#endregion

		#region Methods
		/// <summary>
		/// Appends a word, with a space only when the text is not empty.
		/// </summary>
		public void AddAfter(string word)
		{
			if (string.IsNullOrEmpty(word)) return;
			this.text = this.text.Length == 0 ? word : this.text + " " + word;
		}
		public void AddBefore(string word)
		{
			if (string.IsNullOrEmpty(word)) return;
			this.text = this.text.Length == 0 ? word : word + " " + this.text;
		}
		/// <summary>
		/// Removes and returns the first word, or an empty string.
		/// </summary>
		public string PickFirstWord()
		{
			var trimmed = this.text.Trim();
			var space = trimmed.IndexOf(' ');
			this.text = space < 0 ? string.Empty : trimmed.Substring(space + 1).TrimStart();
			return space < 0 ? trimmed : trimmed.Substring(0, space);
		}
		public string PickLastWord()
		{
			var trimmed = this.text.Trim();
			var space = trimmed.LastIndexOf(' ');
			this.text = space < 0 ? string.Empty : trimmed.Substring(0, space).TrimEnd();
			return space < 0 ? trimmed : trimmed.Substring(space + 1);
		}
		public void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagText: this.Text = value as string; break;
				case TagIntonation: this.Intonation = value as string; break;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		public object GetProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagText: return this.Text;
				case TagIntonation: return this.Intonation;
				case TagFullLength: return this.FullLength;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace Norvovex
{
	/// <summary>
	/// Base of every cue of a track: its times, flags and one content per project language.
	/// </summary>
	public abstract class Cue : IStateable<Cue>
	{
		#region Fields
		public const string TagStart = "start";
		public const string TagEnd = "end";
		public const string TagMarker = "marker";
		public const string TagMute = "mute";
		public const string TagComment = "comment";
		public const string TagEnabled = "enabled";

		readonly List<Content> contents;
		readonly CueValidator validator;
		readonly bool isNew;
		string comment;
		#endregion

		#region Members
		protected Cue(bool isNew, CueValidator validator)
		{
			if (validator == null)
				throw new ArgumentNullException("validator");

			this.isNew = isNew;
			this.validator = validator;
			this.validator.Target = this;
			this.contents = new List<Content>();
			this.comment = string.Empty;
		}
		#endregion

		#region Properties
		public abstract string Name { get; }
		public abstract Cue State { get; set; }
		public abstract bool IsDynamic { get; }
		public abstract MediaType MediaType { get; }
		protected abstract Licensing.LicenseSkill RequiredSkill { get; }

		public bool IsNew { get { return this.isNew; } }
		public long Start { get; set; }
		public long End { get; set; }
		public long Duration { get { return this.End - this.Start; } }
		public bool Marker { get; set; }
		public bool Mute { get; set; }
		public string Comment
		{
			get { return this.comment; }
			set { this.comment = value ?? string.Empty; }
		}
		/// <summary>
		/// A cue whose skill is not licensed stays in the project but can't be edited or played.
		/// </summary>
		public bool Enabled
		{
			get { return Licensing.LicenseManager.Instance.IsEnabled(this.RequiredSkill); }
		}
		public int Index
		{
			get { return this.Track == null ? -1 : this.Track.IndexOf(this); }
		}
		public Track Track { get; internal set; }
		public IList<Content> Contents { get { return this.contents; } }
		/// <summary>
		/// The content of the project's default language, or the first content.
		/// </summary>
		public Content DefaultContent
		{
			get
			{
				var project = ProjectManager.Instance.Project;
				var language = project == null ? null : project.Languages.Default;
				return this.GetContent(language) ?? this.contents.FirstOrDefault();
			}
		}
		public Validator Validator { get { return this.validator; } }
		#endregion

		#region Events
		public event EventHandler<StateEventArgs> StateChanged;
		#endregion

		#region Factory
		/// <summary>
		/// Creates a cue of the type whose Name is given, with one content per project language.
		/// </summary>
		public static Cue Create(string name, bool isNew = true)
		{
			switch (name)
			{
				case TextCue.TagName: return TextCue.Create(isNew);
				case AudioCue.TagName: return AudioCue.Create(isNew);
				case VideoCue.TagName: return VideoCue.Create(isNew);
				case ImageCue.TagName: return ImageCue.Create(isNew);
				case AudioCaptureCue.TagName: return AudioCaptureCue.Create(isNew);
				case RemInputCue.TagName: return RemInputCue.Create(isNew);
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		#endregion

		#region Methods
		public virtual void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagStart: this.Start = Convert.ToInt64(value); break;
				case TagEnd: this.End = Convert.ToInt64(value); break;
				case TagMarker: this.Marker = Convert.ToBoolean(value); break;
				case TagMute: this.Mute = Convert.ToBoolean(value); break;
				case TagComment: this.Comment = value as string; break;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		public virtual object GetProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagStart: return this.Start;
				case TagEnd: return this.End;
				case TagMarker: return this.Marker;
				case TagMute: return this.Mute;
				case TagComment: return this.Comment;
				case TagEnabled: return this.Enabled;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}

		public Content GetContent(Language language)
		{
			return this.contents.FirstOrDefault(c => c.Language == language);
		}
		/// <summary>
		/// Creates the content of a language only when the cue has none for it.
		/// </summary>
		public Content CreateContent(Language language)
		{
			if (language == null)
				throw new ArgumentNullException("language");

			var content = this.GetContent(language);
			if (content != null)
				return content;

			content = this.OnCreateContent(language);
			this.AddContent(content);
			return content;
		}
		public bool AddContent(Content content)
		{
			if (content == null || !this.OnAddContent(content))
				return false;

			this.RemoveContent(content.Language);
			content.Owner = this;
			this.contents.Add(content);
			return true;
		}
		public bool RemoveContent(Language language)
		{
			var content = this.GetContent(language);
			if (content == null)
				return false;

			content.Owner = null;
			return this.contents.Remove(content);
		}

		public bool Match(Regex regex)
		{
			return regex.IsMatch(this.Comment) || this.contents.Any(c => regex.IsMatch(c.Info ?? string.Empty));
		}
		public bool Match(Regex regex, Language language)
		{
			var content = this.GetContent(language);
			return content != null && regex.IsMatch(content.Info ?? string.Empty);
		}

		public void Prepare()
		{
			foreach (var content in this.contents)
				content.Prepare();
		}
		public void RefreshPreviews()
		{
			foreach (var content in this.contents)
				content.RefreshPreview();
		}
		public Image GetPreview(Language language)
		{
			var content = this.GetContent(language);
			return content == null ? null : content.Preview;
		}
		public string GetInfo(Language language)
		{
			var content = this.GetContent(language);
			return content == null ? string.Empty : content.Info;
		}
		/// <summary>
		/// Clears the timing.
		/// </summary>
		public void Reset()
		{
			this.Start = 0;
			this.End = 0;
		}
		/// <summary>
		/// A detached deep copy, ready to be inserted into a track.
		/// </summary>
		public Cue Clone()
		{
			return this.State;
		}

		protected abstract Content OnCreateContent(Language language);
		protected abstract bool OnAddContent(Content content);
		#endregion

		#region State
		/// <summary>
		/// Takes the base fields and copies of the contents of a state, then raises StateChanged.
		/// </summary>
		protected void ReadState(Cue state)
		{
			this.Start = state.Start;
			this.End = state.End;
			this.Marker = state.Marker;
			this.Mute = state.Mute;
			this.Comment = state.Comment;
			// Contents of the same language take the state's values in place, so whatever holds
			// them (editors, commands) keeps holding the cue's contents.
			foreach (var content in this.contents.Where(c => state.GetContent(c.Language) == null).ToList())
				this.RemoveContent(content.Language);
			foreach (var source in state.contents)
			{
				var content = this.GetContent(source.Language);
				if (content != null && content.GetType() == source.GetType())
				{
					content.State = source;
					continue;
				}
				this.RemoveContent(source.Language);
				var copy = source.State;
				copy.Owner = this;
				this.contents.Add(copy);
			}
			this.OnStateChanged();
		}
		protected Cue WriteState(Cue state)
		{
			state.Start = this.Start;
			state.End = this.End;
			state.Marker = this.Marker;
			state.Mute = this.Mute;
			state.Comment = this.Comment;
			state.contents.Clear();
			foreach (var content in this.contents)
			{
				var copy = content.State;
				copy.Owner = state;
				state.contents.Add(copy);
			}
			return state;
		}
		void OnStateChanged()
		{
			if (this.StateChanged == null) return;
			this.StateChanged(this, new StateEventArgs(this, (object)this));
		}
		#endregion
	}
}

using System;
using System.Drawing;

namespace Norvovex
{
	/// <summary>
	/// What a cue holds for one language.
	/// </summary>
	public abstract class Content : IStateable<Content>
	{
		#region Fields
		readonly Language language;
		readonly Validator validator;
		Bitmap preview;
		#endregion

		#region Members
		protected Content(Language language, Validator validator)
		{
			if (validator == null)
				throw new ArgumentNullException("validator");

			this.language = language;
			this.validator = validator;
			this.validator.Target = this;
		}
		#endregion

		#region Properties
		public abstract string Info { get; }
		public abstract Content State { get; set; }
		public Language Language { get { return this.language; } }
		public Cue Owner { get; internal set; }
		public Validator Validator { get { return this.validator; } }
		/// <summary>
		/// Built on first use and kept until RefreshPreview.
		/// </summary>
		public Bitmap Preview
		{
			get
			{
				if (this.preview == null)
					this.preview = this.BuildPreview();
				return this.preview;
			}
		}
		#endregion

		#region Events
		public event EventHandler<StateEventArgs> StateChanged;
		#endregion

		#region Methods
		/// <summary>
		/// Names that a subclass matches only in lower case are tried again lowered.
		/// </summary>
		public virtual void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			var lower = name.ToLowerInvariant();
			if (lower == name)
				throw new ArgumentOutOfRangeException("name", name, null);

			this.SetProperty(lower, value);
		}
		public virtual object GetProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			var lower = name.ToLowerInvariant();
			if (lower == name)
				throw new ArgumentOutOfRangeException("name", name, null);

			return this.GetProperty(lower);
		}
		public virtual void Prepare()
		{
		}
		protected virtual Bitmap BuildPreview()
		{
			return null;
		}
		public void RefreshPreview()
		{
			if (this.preview != null)
				this.preview.Dispose();
			this.preview = null;
		}
		#endregion

		#region State
		protected void ReadState(Content state)
		{
			this.RefreshPreview();
			if (this.StateChanged == null) return;
			this.StateChanged(this, new StateEventArgs(this, (object)state));
		}
		protected Content WriteState(Content state)
		{
			return state;
		}
		#endregion
	}
}

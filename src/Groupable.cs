using System;

namespace Norvovex
{
	/// <summary>
	/// An item of a project group: a language, region, speaker, style or property set.
	/// </summary>
	public abstract class Groupable : IStateable<Groupable>
	{
		#region Fields
		public const string TagId = "id";
		public const string TagDescription = "description";

		readonly GroupableValidator validator;
		string id;
		string description;
		#endregion

		#region Members
		protected Groupable(GroupableValidator validator)
		{
			if (validator == null)
				throw new ArgumentNullException("validator");

			this.validator = validator;
			this.validator.Target = this;
			this.id = string.Empty;
			this.description = string.Empty;
		}
		#endregion

		#region Properties
		public abstract Groupable State { get; set; }
		public string Id
		{
			get { return this.id; }
			set { this.id = value ?? string.Empty; }
		}
		public string Description
		{
			get { return this.description; }
			set { this.description = value ?? string.Empty; }
		}
		/// <summary>
		/// The group that holds the item; a state copy keeps its original's group without being in it.
		/// </summary>
		public IGroup Group { get; internal set; }
		/// <summary>
		/// The item a state copy was taken from, so the copy is not counted as its duplicate.
		/// </summary>
		internal Groupable Source { get; private set; }
		public Validator Validator { get { return this.validator; } }
		#endregion

		#region Events
		public event EventHandler<StateEventArgs> StateChanged;
		#endregion

		#region Methods
		public virtual void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagId: this.Id = value as string; break;
				case TagDescription: this.Description = value as string; break;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		public virtual object GetProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagId: return this.Id;
				case TagDescription: return this.Description;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		#endregion

		#region State
		protected void ReadState(Groupable state)
		{
			this.id = state.id;
			this.description = state.description;
			if (this.StateChanged == null) return;
			this.StateChanged(this, new StateEventArgs(this, (object)state));
		}
		protected Groupable WriteState(Groupable state)
		{
			state.id = this.id;
			state.description = this.description;
			state.Group = this.Group;
			state.Source = this.Source ?? this;
			return state;
		}
		#endregion
	}
}

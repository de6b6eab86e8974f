using System;
using Norvovex.Properties;

namespace Norvovex
{
	/// <summary>
	/// The project's name, people, description, version and times.
	/// </summary>
	public sealed class ProjectInfo : IStateable<ProjectInfo>
	{
		#region Fields
		public const string TagId = "id";
		public const string TagAuthor = "author";
		public const string TagReviewer = "reviewer";
		public const string TagDescription = "description";
		public const string TagVersion = "version";
		public const string TagCreationTime = "creationtime";
		public const string TagLastSaveTime = "lastsavetime";

		readonly Validator validator;
		#endregion

		#region Members
		public ProjectInfo()
		{
			this.validator = new ValidatorImpl { Target = this };
			this.Id = Resources.Project_Id;
			this.Author = Resources.Project_Author;
			this.Reviewer = Resources.Project_Reviewer;
			this.Description = Resources.Project_Description;
			this.Version = 1;
			this.CreationTime = DateTime.Now;
			this.LastSaveTime = this.CreationTime;
		}
		#endregion

		#region Properties
		public string Id { get; set; }
		public string Author { get; set; }
		public string Reviewer { get; set; }
		public string Description { get; set; }
		public int Version { get; set; }
		public DateTime CreationTime { get; set; }
		public DateTime LastSaveTime { get; set; }
		public Validator Validator { get { return this.validator; } }

		/// <summary>
		/// A copy with its own validator, aimed at the copy, so that an editor checks what it edits.
		/// </summary>
		public ProjectInfo State
		{
			get { return new ProjectInfo { State = this }; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				this.Id = value.Id;
				this.Author = value.Author;
				this.Reviewer = value.Reviewer;
				this.Description = value.Description;
				this.Version = value.Version;
				this.CreationTime = value.CreationTime;
				this.LastSaveTime = value.LastSaveTime;
			}
		}
		#endregion

		#region Methods
		public void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagId: this.Id = value as string; break;
				case TagAuthor: this.Author = value as string; break;
				case TagReviewer: this.Reviewer = value as string; break;
				case TagDescription: this.Description = value as string; break;
				case TagVersion: this.Version = Convert.ToInt32(value); break;
				case TagCreationTime: this.CreationTime = Convert.ToDateTime(value); break;
				case TagLastSaveTime: this.LastSaveTime = Convert.ToDateTime(value); break;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		public object GetProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			switch (name.ToLowerInvariant())
			{
				case TagId: return this.Id;
				case TagAuthor: return this.Author;
				case TagReviewer: return this.Reviewer;
				case TagDescription: return this.Description;
				case TagVersion: return this.Version;
				case TagCreationTime: return this.CreationTime;
				case TagLastSaveTime: return this.LastSaveTime;
				default: throw new ArgumentOutOfRangeException("name", name, null);
			}
		}
		#endregion

		#region Nested types
		/// <summary>
		/// An empty id is an error; an empty author only a warning.
		/// </summary>
		class ValidatorImpl : Validator
		{
			protected override void OnValidate()
			{
				var target = (ProjectInfo)this.Target;

				if (string.IsNullOrWhiteSpace(target.Id))
				{
					this.Result = ValidationResult.Error;
					this.Message = Resources.Project_Id_Empty;
				}
				else if (string.IsNullOrWhiteSpace(target.Author))
				{
					this.Result = ValidationResult.Warning;
					this.Message = Resources.Project_Author_Empty;
				}
			}
		}
		#endregion
	}
}

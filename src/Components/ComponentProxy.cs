using System;
using System.Linq;

namespace Norvovex.Components
{
	/// <summary>
	/// Stands for a component: keeps its properties in the project and creates, starts and stops
	/// it. A proxy made to start with the project starts when the project loads; the others start
	/// on demand.
	/// </summary>
	public abstract class ComponentProxy
	{
		readonly bool startWithProject;
		string key;

		protected ComponentProxy(bool startWithProject, PropertyCollection properties)
		{
			if (properties == null)
				throw new ArgumentNullException("properties");

			this.startWithProject = startWithProject;
			this.Properties = properties;
			this.Status = ComponentStatus.Empty;
		}

		public abstract string Id { get; }

		/// <summary>
		/// Tells instances of one proxy type apart; the Id unless set.
		/// </summary>
		public string Key
		{
			get { return this.key ?? this.Id; }
			internal set { this.key = value; }
		}

		public PropertyCollection Properties { get; private set; }

		public Component Component { get; private set; }

		public ComponentStatus Status { get; private set; }

		public Project Project { get; private set; }

		public bool External { get; internal set; }

		public event EventHandler<EventArgs> StatusChanged;

		public abstract PropertyCollectionEditor GetPropertyCollectionEditor();

		protected abstract Component Create();

		/// <summary>
		/// Takes the project's copy of the properties, or puts these into the project, then starts
		/// the component if it starts with the project.
		/// </summary>
		public void LoadProject(Project project)
		{
			if (project == null)
				throw new ArgumentNullException("project");

			this.Project = project;
			var lookup = project.Properties.FirstOrDefault(p => p.Id == this.Properties.Id && p.Key == this.Properties.Key);
			if (lookup == null)
			{
				project.Properties.Add(this.Properties);
			}
			else if (lookup != this.Properties)
			{
				foreach (var k in this.Properties.Keys.Where(k => !lookup.Keys.Contains(k)).ToList())
					lookup.SetString(k, this.Properties.GetString(k));
				this.Properties = lookup;
			}

			if (this.startWithProject)
				this.Start();
		}

		public void DisposeProject()
		{
			try
			{
				this.Stop();
			}
			finally
			{
				this.Project = null;
			}
		}

		/// <summary>
		/// Creates and runs the component; a failure leaves the proxy in Error and is thrown.
		/// </summary>
		public void Start()
		{
			if (this.Project == null || this.Component != null)
				return;

			this.SetStatus(ComponentStatus.Starting);
			try
			{
				this.Component = this.Create();
				this.Component.Init();
				this.Component.Run();
				this.Component.OnPostCreate();
				this.SetStatus(ComponentStatus.Running);
			}
			catch (Exception)
			{
				this.Component = null;
				this.SetStatus(ComponentStatus.Error);
				throw;
			}
		}

		public void Stop()
		{
			if (this.Component == null)
				return;

			this.SetStatus(ComponentStatus.Stopping);
			var component = this.Component;
			try
			{
				component.Dispose();
			}
			finally
			{
				this.Component = null;
				this.SetStatus(ComponentStatus.Stopped);
			}
		}

		void SetStatus(ComponentStatus status)
		{
			this.Status = status;
			if (this.StatusChanged != null)
				this.StatusChanged(this, EventArgs.Empty);
		}
	}
}

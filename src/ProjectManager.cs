/*
 * Owns the application's single open project through one shared manager held by a static holder.
 * Create, load and import need no project to be open, while save, export and region import need
 * one. Each of the five file operations switches the thread culture to invariant while the project
 * reads or writes, puts it back even on failure, reports exceptions through OnError and returns
 * whether it worked. The load, save and dispose notifications clear Modified. The clipboard
 * belongs to this manager and is emptied on dispose and import.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Norvovex
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class ProjectManager: Manager	
	{
		#region Fields
		
		private readonly Clipboard clipboard;
		
		private Project project;
		private string filename;
		private bool modified;
		#endregion

        #region Reference

        /// <summary>
        /// Holder's constructor builds the manager, so Instance returns the same object on every
        /// call. Holder.Dispose forwards to the manager's Dispose.
        /// </summary>
        private static readonly Holder holder = new Holder();

        private sealed class Holder : System.IDisposable
        {
            private readonly ProjectManager manager;
            public ProjectManager Manager { get { return this.manager; } }

            public Holder() { this.manager = new ProjectManager(); }

            public void Dispose() { this.manager.Dispose(); }
        }

        public static ProjectManager Instance { get { return holder.Manager; } }
        #endregion

		#region Properties
		protected override string Name { get { return "norvovex.projects.manager"; } }
		
		public Clipboard Clipboard { get { return this.clipboard; } }
		
		public Project Project { get { return this.project; } private set { this.project = value; } }
		
		/// <summary>
		/// Reads as empty while no project is open, whatever the field holds.
		/// </summary>
		public string FileName 
		{ 
			get 
			{ 
				if (this.Project == null) { return string.Empty; }
				return this.filename;
			} 
			private set { this.filename = value; } 
		}
		
		/// <summary>
		/// The file being read or written, so paths inside the project can be kept relative to it.
		/// </summary>
		internal static string CurrentlyLoadingFile { get; private set; }

		/// <summary>
		/// Set by SaveProject before writing and never cleared here. CurrentlyLoadingFile behaves
		/// the same way.
		/// </summary>
		internal static string CurrentlySavingFile { get; private set; }

		/// <summary>
		/// Only setting true raises ProjectModified. Setting false, as the load, save and dispose
		/// notifications do, is silent.
		/// </summary>
		public bool Modified 
		{ 
			get { return this.modified; } 
			internal set 
			{ 
				this.modified = value; 
				if (this.modified) { this.OnProjectModified(); }
			} 
		}
		#endregion

		#region Events
		public event EventHandler<EventArgs> ProjectLoaded;
		
		public event EventHandler<EventArgs> ViewProjectLoaded;
		
		public event EventHandler<EventArgs> ProjectModified;
		
		public event EventHandler<EventArgs> ProjectSaved;
		
		public event EventHandler<EventArgs> ProjectDiposed;

		/// <summary>
		/// Called whenever a project is disposed, after ProjectDiposed.
		/// </summary>
		public static Action onProjectDisposedCallback;
		#endregion

		#region Construction
		private ProjectManager()
		{
			this.clipboard = new Clipboard(this);
			this.filename = string.Empty;
		}
		#endregion

		#region Overrides
		protected override void OnReadSettings() {}
		
		protected override void OnWriteSettings() {}
		
		protected override void OnLoad() {}
		
		protected override void OnDispose(bool disposing) {}
		#endregion

		#region Methods
		/// <summary>
		/// Does nothing without a project. Otherwise the clipboard and file name are emptied before
		/// the disposed notifications, so handlers already see no project.
		/// </summary>
		public void DisposeProject()
		{
			if (this.Project == null) { return; }
			this.Clipboard.Clear();
			this.FileName = string.Empty;
			this.Project = null;
			this.OnProjectDisposed();
		}

		/// <summary>
		/// Ignored while a project is open. With notifyView false only ProjectLoaded is raised, and
		/// ViewProjectLoaded is left to NotifyViewProjectLoaded.
		/// </summary>
		public void CreateProject(bool notifyView = true)
		{
			if (this.Project != null) { return; }
			this.Project = Project.Create();
			this.Project.Init();
			this.OnProjectLoaded();
			if (notifyView) { this.OnViewProjectLoaded(); }
		}
		
		/// <summary>
		/// Returns false and changes nothing if a project is already open. No loaded event is
		/// raised here; callers use NotifyProjectLoaded. On failure Project goes back to null, and
		/// the file name is stored only on success.
		/// </summary>
		public bool LoadProject(string fname)
		{			
			if (this.Project != null) { return false; }
			bool done = false;
			Culture culture = new Culture();

			try
			{
				culture.Save();
				this.Project = Project.Create();
				CurrentlyLoadingFile = fname;
				this.Project.Read(fname);
				culture.Restore();
				done = true;
			}
			catch(Exception ex)
			{
				this.Project = null;
				this.OnError(ex);
				culture.Restore();
			}
			if (done) { this.filename = fname; }

			return done;
		}

		public bool SaveProject(string fname, bool increment)
		{
			if (this.Project == null) { return false; }
			bool done = false;
			Culture culture = new Culture();			

			// The old save time and version are kept so a failed write can put them back. Version
			// 4 becomes 5 with increment and 1 without.
			DateTime datetime = this.Project.Info.LastSaveTime;
			int version = this.Project.Info.Version;
			this.Project.Info.LastSaveTime = DateTime.Now;
			if (increment) { this.Project.Info.Version++; }
			else { this.Project.Info.Version = 1; }

			try
			{
				culture.Save();
				CurrentlySavingFile = fname;
				this.Project.Write(fname);
				culture.Restore();
				done = true;
			}
			catch(Exception ex)
			{
				culture.Restore();
				this.Project.Info.LastSaveTime = datetime;
				this.Project.Info.Version = version;
				this.OnError(ex);
			}
			// ProjectSaved is not raised and Modified is unchanged; NotifyProjectSaved does both.
			if (done) { this.filename = fname; }
			
			return done;
		}
		
		public bool ExportProject(string fname, Language language)
		{
			if (this.Project == null) { return false; }
			bool done = false;
			Culture culture = new Culture();	

			try
			{
				culture.Save();
				this.Project.Export(fname, language);
				culture.Restore();
				done = true;
			}
			catch(Exception ex)
			{
				culture.Restore();
				this.OnError(ex);
			}

			return done;
		}
		
		/// <summary>
		/// The clipboard and file name are cleared first, so after a successful import FileName
		/// stays empty until the project is saved.
		/// </summary>
		public bool ImportProject(string fname)
		{
			if (this.Project != null) { return false; }
			bool done = false;
			Culture culture = new Culture();

			try
			{
				this.clipboard.Clear(); this.filename = string.Empty;
				culture.Save();

				this.Project = Project.Create();
				this.Project.Import(fname);
				culture.Restore();
				done = true;
			}
			catch(Exception ex)
			{
				this.Project = null;
				this.OnError(ex);
				culture.Restore();
			}

			return done;
		}

		/// <summary>
		/// Works on the open project and records fname as CurrentlyLoadingFile, as LoadProject
		/// does.
		/// </summary>
		public bool ImportRegionsAndStyles(string fname)
		{
			if (this.Project == null) { return false; }
			bool done = false;
			Culture culture = new Culture();

			try
			{
				culture.Save();
				CurrentlyLoadingFile = fname;
				this.Project.ImportRegionsAndStyles(fname);
				culture.Restore(); done = true;
			}
			catch(Exception ex)
			{
				culture.Restore();
				this.OnError(ex);
			}

			return done;
		}
		
		public void NotifyProjectLoaded() { this.OnProjectLoaded(); }
		
		public void NotifyViewProjectLoaded() { this.OnViewProjectLoaded(); }
		
		public void NotifyProjectSaved() { this.OnProjectSaved(); }
		#endregion

		#region Events
		private void OnProjectLoaded()
		{
			this.Modified = false;
			if (this.ProjectLoaded == null) { return; }
			this.ProjectLoaded(this, EventArgs.Empty);
		}
		
		private void OnViewProjectLoaded()
		{
			if (this.ViewProjectLoaded == null) { return; }
			this.ViewProjectLoaded(this, EventArgs.Empty);
		}
		
		private void OnProjectModified()
		{
			if (this.ProjectModified == null) { return; }
			this.ProjectModified(this, EventArgs.Empty);
		}

		private void OnProjectSaved()
		{
			this.Modified = false;
			if (this.ProjectSaved == null) { return; }
			this.ProjectSaved(this, EventArgs.Empty);
		}
		
		private void OnProjectDisposed()
		{
			this.Modified = false;
			if (this.ProjectDiposed != null) { this.ProjectDiposed(this, EventArgs.Empty); }
			if (onProjectDisposedCallback != null) { onProjectDisposedCallback(); }
		}
		#endregion

		#region Utility
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Lock")]
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", MessageId="Norvovex.Manager.Culture")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private sealed class Culture
        {
            static private readonly object locker = new object();
            private CultureInfo instance;

            public void Save()
            {
                lock (locker)
                {
                    instance = Thread.CurrentThread.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                }
            }

            public void Restore()
            {
                lock (locker)
                {
                    if (instance == null) { return; }
                    Thread.CurrentThread.CurrentCulture = instance;
                    instance = null;
                }
            }
        }
		#endregion
	}
}

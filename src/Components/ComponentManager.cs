using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Norvovex.Components
{
	/// <summary>
	/// Finds the proxy types it supports in the program and in the assemblies of the component
	/// folder, keeps their proxies, and hands each project to them as it is loaded and disposed.
	/// </summary>
	public abstract class ComponentManager<T> : Manager where T : ComponentProxy
	{
		readonly Type owner;
		readonly List<T> proxies;
		readonly List<Stub> stubs;

		protected ComponentManager(Type owner)
		{
			if (owner == null)
				throw new ArgumentNullException("owner");

			this.owner = owner;
			this.proxies = new List<T>();
			this.stubs = new List<Stub>();
		}

		public IList<T> Proxies { get { return this.proxies; } }

		protected IEnumerable<Stub> Stubs { get { return this.stubs; } }

		protected Project Project { get; private set; }

		public T GetProxy(string id, string key)
		{
			return this.proxies.FirstOrDefault(p => p.Id == id && p.Key == key);
		}

		public abstract Control GetSettingsEditor();

		protected abstract bool IsSupported(Type type);

		protected abstract void OnLoadProject();

		protected abstract void OnDisposeProject();

		protected T CreateProxy(Stub stub)
		{
			var proxy = (T)Activator.CreateInstance(stub.Type, true);
			proxy.External = stub.External;
			this.proxies.Add(proxy);
			return proxy;
		}

		protected override void OnReadSettings()
		{
		}

		protected override void OnWriteSettings()
		{
		}

		/// <summary>
		/// Subscribing here rather than in the constructor keeps a manager that is built but never
		/// loaded out of the project's events.
		/// </summary>
		protected override void OnLoad()
		{
			this.stubs.Clear();
			this.AddStubs(this.owner.Assembly, false);

			var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Properties.Settings.Default.Component_Folderpath);
			if (Directory.Exists(folder))
			{
				foreach (var file in Directory.GetFiles(folder, "*.dll"))
				{
					try
					{
						this.AddStubs(Assembly.LoadFrom(file), true);
					}
					catch (Exception e)
					{
						this.OnError(e);
					}
				}
			}

			var prjmgr = ProjectManager.Instance;
			prjmgr.ProjectLoaded += this.ProjectManager_ProjectLoaded;
			prjmgr.ProjectDiposed += this.ProjectManager_ProjectDisposed;
		}

		protected override void OnDispose(bool disposing)
		{
			var prjmgr = ProjectManager.Instance;
			prjmgr.ProjectLoaded -= this.ProjectManager_ProjectLoaded;
			prjmgr.ProjectDiposed -= this.ProjectManager_ProjectDisposed;
			this.ProjectManager_ProjectDisposed(this, EventArgs.Empty);
		}

		void AddStubs(Assembly assembly, bool external)
		{
			foreach (var type in assembly.GetTypes())
			{
				if (!type.IsAbstract && this.IsSupported(type))
					this.stubs.Add(new Stub(type, external));
			}
		}

		void ProjectManager_ProjectLoaded(object s, EventArgs e)
		{
			this.ProjectManager_ProjectDisposed(s, e);
			this.Project = ProjectManager.Instance.Project;
			if (this.Project == null)
				return;

			try
			{
				this.OnLoadProject();
			}
			catch (Exception ex)
			{
				this.OnError(ex);
			}
		}

		void ProjectManager_ProjectDisposed(object s, EventArgs e)
		{
			if (this.Project == null)
				return;

			try
			{
				this.OnDisposeProject();
			}
			catch (Exception ex)
			{
				this.OnError(ex);
			}
			finally
			{
				this.Project = null;
			}
		}
	}
}

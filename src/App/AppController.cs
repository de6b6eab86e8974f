using System;
using System.ComponentModel;
using System.Drawing;
using Norvovex.Components;
using Norvovex.Components.Devices.Local;
using Norvovex.Components.Devices.Remote;
using Norvovex.Components.Playing;
using Norvovex.Media;
using Norvovex.Media.Audio;
using Norvovex.Playback;
using Norvovex.Properties;
using Norvovex.Utils;
using Norvovex.View;

namespace Norvovex.App
{
	/// <summary>
	/// Loads the program's managers behind the splash, and disposes them at the end. A manager
	/// that fails is written to the incident log and the program goes on without it.
	/// </summary>
	internal sealed class AppController
	{
		readonly AppInfo info;
		readonly Image image;
		readonly Image name;

		public AppController(AppInfo info, Image image, Image name)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			this.info = info;
			this.image = image;
			this.name = name;
		}

		/// <summary>
		/// In the order they load; they are disposed in the other order.
		/// </summary>
		static Manager[] Managers
		{
			get
			{
				return new Manager[] { ProjectManager.Instance, AudioManager.Instance, MediaManager.Instance,
					PlayerManager.Instance, LocInputManager.Instance, RemInputManager.Instance, PlaybackManager.Instance };
			}
		}

		/// <summary>
		/// Returns once every manager is loaded.
		/// </summary>
		public void LoadAsync()
		{
			if (Settings.Default.App_FirstTime)
			{
				using (var form = new FirstTimeForm())
					form.ShowDialog();
				Utils.Culture.Change();
				Culture.Set(Settings.Default.UI_Culture);
			}

			var worker = new BackgroundWorker { WorkerReportsProgress = true };
			worker.DoWork += this.Worker_DoWork;
			using (var splash = new StartupForm(worker, this.info) { Icon = this.image, Product = this.name })
				splash.ShowDialog();

			// Both need the UI thread.
			PreviewController.Init();
			if (Settings.Default.Autosave_Enabled)
				AutosaveController.Enable();
		}

		public void DisposeAsync()
		{
			AutosaveController.Disable();
			var managers = Managers;
			for (int i = managers.Length - 1; i >= 0; i--)
				Run(managers[i], Resources.AppController_Disposing, managers[i].Dispose);
		}

		void Worker_DoWork(object s, DoWorkEventArgs e)
		{
			Utils.Culture.Change();
			var worker = (BackgroundWorker)s;
			var managers = Managers;
			for (int i = 0; i < managers.Length; i++)
			{
				var manager = managers[i];
				worker.ReportProgress(i * 100 / managers.Length, Resources.AppController_Loading);
				manager.Error += Manager_Error;
				Run(manager, Resources.AppController_Loading, manager.Load);
			}
			worker.ReportProgress(100, Resources.AppController_Success);
		}

		static void Run(Manager manager, string stage, Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				IncidentManager.Instance.Register(new Incident(manager, IncidentLevel.Error, stage + " " + manager + ": " + e.Message));
			}
		}

		/// <summary>
		/// What a manager reports while the program runs is logged and shown.
		/// </summary>
		static void Manager_Error(object s, ErrorEventArgs e)
		{
			var message = e.Error == null ? string.Empty : e.Error.Message;
			IncidentManager.Instance.Register(new Incident(s, IncidentLevel.Error, message));
			UserMessage.ShowError(s.ToString(), message);
		}
	}
}

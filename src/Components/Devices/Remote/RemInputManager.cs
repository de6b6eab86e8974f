using System;
using System.Windows.Forms;
using Norvovex.Components.Playing.View;

namespace Norvovex.Components.Devices.Remote
{
	/// <summary>
	/// Keeps the proxies of the remote inputs.
	/// </summary>
	public sealed class RemInputManager : ComponentManager<RemInputProxy>
	{
		static readonly RemInputManager instance = new RemInputManager();

		RemInputManager()
			: base(typeof(RemInputManager))
		{
		}

		public static RemInputManager Instance { get { return instance; } }

		protected override string Name { get { return "norvovex.devices.remote.manager"; } }

		public override Control GetSettingsEditor()
		{
			return new EmptyControl();
		}

		protected override void OnLoad()
		{
			base.OnLoad();
			foreach (Stub stub in Stubs)
				this.CreateProxy(stub);
		}

		protected override bool IsSupported(Type type)
		{
			return type != null && type.IsSubclassOf(typeof(RemInputProxy));
		}

		protected override void OnLoadProject()
		{
			foreach (var proxy in Proxies)
				proxy.LoadProject(Project);
		}

		protected override void OnDisposeProject()
		{
			foreach (var proxy in Proxies)
				proxy.DisposeProject();
		}
	}
}

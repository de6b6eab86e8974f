using System;
using System.Windows.Forms;
using Norvovex.Components.Playing.View;

namespace Norvovex.Components.Devices.Local
{
	/// <summary>
	/// Keeps the proxies of this machine's inputs.
	/// </summary>
	public sealed class LocInputManager : ComponentManager<LocInputProxy>
	{
		static readonly LocInputManager instance = new LocInputManager();

		LocInputManager()
			: base(typeof(LocInputManager))
		{
		}

		public static LocInputManager Instance { get { return instance; } }

		protected override string Name { get { return "norvovex.devices.local.manager"; } }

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
			return type != null && type.IsSubclassOf(typeof(LocInputProxy));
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

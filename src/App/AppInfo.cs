using System;
using System.Reflection;

namespace Norvovex.App
{
	/// <summary>
	/// The version and copyright of an assembly, as the splash shows them.
	/// </summary>
	internal sealed class AppInfo
	{
		public AppInfo(Assembly assembly)
		{
			if (assembly == null)
				throw new ArgumentNullException("assembly");

			// Always four parts, which the splash splits.
			this.Version = assembly.GetName().Version.ToString(4);
			var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
			this.Copyright = copyright == null ? string.Empty : copyright.Copyright;
		}

		public string Version { get; private set; }

		public string Copyright { get; private set; }
	}
}

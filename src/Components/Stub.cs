using System;

namespace Norvovex.Components
{
	/// <summary>
	/// A proxy type found by a component manager, and whether it came from an outside assembly.
	/// </summary>
	public sealed class Stub
	{
		public Stub(Type type, bool external)
		{
			this.Type = type;
			this.External = external;
		}

		public Type Type { get; private set; }

		public bool External { get; private set; }
	}
}

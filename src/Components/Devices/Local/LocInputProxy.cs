namespace Norvovex.Components.Devices.Local
{
	public abstract class LocInputProxy : InputProxy
	{
		protected LocInputProxy(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// The running input, or null.
		/// </summary>
		public LocInput GetLocalInput()
		{
			return this.Component as LocInput;
		}
	}
}

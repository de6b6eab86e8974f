namespace Norvovex.Components.Devices
{
	/// <summary>
	/// Stands for an input; inputs start on demand, not with the project.
	/// </summary>
	public abstract class InputProxy : ComponentProxy
	{
		protected InputProxy(PropertyCollection properties)
			: base(false, properties)
		{
		}

		public abstract MediaType MediaType { get; }
	}
}

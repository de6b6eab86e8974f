namespace Norvovex.Components
{
	/// <summary>
	/// Where a component is in its life.
	/// </summary>
	public enum ComponentStatus
	{
		Empty,
		Starting,
		Running,
		Stopping,
		Stopped,
		Error,
		Disposed
	}
}

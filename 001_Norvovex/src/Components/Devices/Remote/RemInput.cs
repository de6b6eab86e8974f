namespace Norvovex.Components.Devices.Remote
{
	/// <summary>
	/// An input that receives from the network and plays what it receives as cues.
	/// </summary>
	public abstract class RemInput : Input
	{
		protected abstract void OnEnable();

		protected abstract void OnDisable();

		protected abstract bool IsSupported(AudioFormat format);
	}
}

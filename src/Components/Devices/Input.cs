namespace Norvovex.Components.Devices
{
	/// <summary>
	/// A component that turns what it receives into cues, for the input cue that uses it.
	/// </summary>
	public abstract class Input : Component
	{
		public InputCue InputCue { get; internal set; }
	}
}

namespace Norvovex.Components.Devices.Local
{
	/// <summary>
	/// Takes the audio a local input captures.
	/// </summary>
	public interface IAudioHandler
	{
		void Handle(AudioUnit audio);
	}
}

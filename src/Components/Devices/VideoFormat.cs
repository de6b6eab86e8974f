namespace Norvovex.Components.Devices
{
	/// <summary>
	/// The format of an input's video; no input of the program has one.
	/// </summary>
	public class VideoFormat
	{
	}
}

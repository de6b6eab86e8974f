namespace Norvovex
{
	/// <summary>
	/// The kind of media a cue carries. The lower-cased names go on the wire.
	/// </summary>
	public enum MediaType
	{
		Unknown,
		Text,
		Audio,
		Video,
		Image,
		AudioCapture,
		VideoCapture
	}
}

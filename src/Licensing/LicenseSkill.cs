namespace Norvovex.Licensing
{
	/// <summary>
	/// What a licence can enable.
	/// </summary>
	public enum LicenseSkill
	{
		Text,
		Audio,
		Video,
		Capture,
		Remote,
		Export
	}
}

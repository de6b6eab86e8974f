namespace Norvovex
{
	/// <summary>
	/// How a speaker's lines are marked. Main is the name some code uses for Normal.
	/// </summary>
	public enum SpeakingMode
	{
		Normal = 0,
		Short = 1,
		Label = 2,
		Dash = 3,
		Main = Normal
	}
}

namespace Norvovex
{
	/// <summary>
	/// Stored as its number, and shown in this order. Standard is another name for Speech.
	/// </summary>
	public enum LineType
	{
		Speech = 0,
		Music = 1,
		Sound = 2,
		Standard = Speech
	}
}

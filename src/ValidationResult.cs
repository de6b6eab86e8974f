namespace Norvovex
{
	/// <summary>
	/// Ordered by severity. Invalid and Unstable are the names some views use for Error and Warning.
	/// </summary>
	public enum ValidationResult
	{
		Ok = 0,
		Warning = 1,
		Error = 2,
		Unstable = Warning,
		Invalid = Error
	}
}

namespace Norvovex
{
	/// <summary>
	/// An object whose values can be read and written by name.
	/// </summary>
	public interface IStateable
	{
		void SetProperty(string name, object value);
		object GetProperty(string name);
	}

	/// <summary>
	/// An object whose State is a detached copy; setting it takes the copy's values.
	/// </summary>
	public interface IStateable<T> : IStateable
	{
		T State { get; set; }
	}
}

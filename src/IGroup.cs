using System.Collections;

namespace Norvovex
{
	/// <summary>
	/// A group of groupables, whatever their type.
	/// </summary>
	public interface IGroup : IEnumerable
	{
	}
}

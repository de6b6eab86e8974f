using System;

namespace Norvovex
{
	/// <summary>
	/// A content that plays from a location.
	/// </summary>
	public interface IStream
	{
		Language Language { get; }
		Uri Location { get; set; }
	}
}

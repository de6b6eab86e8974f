using System.Collections.Generic;

namespace Norvovex
{
	/// <summary>
	/// A cue whose contents are streams.
	/// </summary>
	public interface IStreamer
	{
		IEnumerable<IStream> Streams { get; }
	}
}

namespace Norvovex.Components.Devices.Local
{
	/// <summary>
	/// A piece of captured audio.
	/// </summary>
	public sealed class AudioUnit
	{
		public AudioUnit(byte[] data, int offset, int count)
		{
			this.Data = data;
			this.Offset = offset;
			this.Count = count;
		}

		public byte[] Data { get; private set; }

		public int Offset { get; private set; }

		public int Count { get; private set; }
	}
}

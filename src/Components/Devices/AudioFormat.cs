namespace Norvovex.Components.Devices
{
	/// <summary>
	/// The format of an input's audio, as it is announced to clients.
	/// </summary>
	public sealed class AudioFormat
	{
		public AudioFormat(CSCore.WaveFormat format)
		{
			if (format == null) return;
			this.Encoding = format.WaveFormatTag;
			this.SampleRate = format.SampleRate;
			this.BitsPerSample = format.BitsPerSample;
			this.Channels = format.Channels;
		}

		public CSCore.AudioEncoding Encoding { get; private set; }

		public int SampleRate { get; private set; }

		public int BitsPerSample { get; private set; }

		public int Channels { get; private set; }
	}
}

using System.Collections.Generic;
using System.Linq;
using CSCore.CoreAudioAPI;
using Norvovex.Media.Audio;

namespace Norvovex.Components.Devices.Local
{
	/// <summary>
	/// The capture devices a local input can take.
	/// </summary>
	internal static class AudioDevice
	{
		public static IEnumerable<MMDevice> ActiveInputs
		{
			get { return AudioManager.Instance.CaptureDevices; }
		}

		/// <summary>
		/// The active input stored under this name in the settings, which is its endpoint id, as
		/// the audio outputs store theirs; null when no active input has it.
		/// </summary>
		public static MMDevice GetByName(string name)
		{
			return ActiveInputs.FirstOrDefault(d => d.DeviceID == name);
		}
	}
}

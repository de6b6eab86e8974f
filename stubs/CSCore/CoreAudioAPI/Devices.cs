// Stands in for CSCore.CoreAudioAPI's device list (CSCore is not served here; there is no sound card
// host here either). Device stand-in: one fixed capture device and one fixed render device, always
// active, that never change.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CSCore.CoreAudioAPI
{
    public enum DataFlow
    {
        Render = 0,
        Capture = 1
    }

    [Flags]
    public enum DeviceState
    {
        Active = 0x1,
        All = 0xF
    }

    public enum AudioClientShareMode
    {
        Shared = 0
    }

    /// <summary>One audio endpoint of the stand-in host.</summary>
    public class MMDevice
    {
        internal MMDevice(string id, string name, DataFlow flow)
        {
            DeviceID = id;
            FriendlyName = name;
            DataFlow = flow;
        }

        public string DeviceID { get; }
        public string FriendlyName { get; }
        internal DataFlow DataFlow { get; }
        internal DeviceState DeviceState => DeviceState.Active;

        public override string ToString() { return FriendlyName; }

        internal static readonly MMDevice DefaultCapture =
            new MMDevice("{0.0.1.00000000}.{stand-in-capture-0}", "Stand-in Microphone", DataFlow.Capture);
        internal static readonly MMDevice DefaultRender =
            new MMDevice("{0.0.0.00000000}.{stand-in-render-0}", "Stand-in Speakers", DataFlow.Render);
        internal static readonly MMDevice[] All = { DefaultRender, DefaultCapture };
    }

    public class MMDeviceEnumerator : IDisposable
    {
        /// <summary>Devices of the given flow whose state is one of the given states.</summary>
        public IEnumerable<MMDevice> EnumAudioEndpoints(DataFlow dataFlow, DeviceState stateMask)
        {
            return MMDevice.All.Where(d => d.DataFlow == dataFlow && (d.DeviceState & stateMask) != 0).ToList();
        }

        /// <summary>The device with this id; ArgumentException when there is none.</summary>
        public MMDevice GetDevice(string id)
        {
            var device = MMDevice.All.FirstOrDefault(d => d.DeviceID == id);
            if (device == null) throw new ArgumentException("No audio endpoint with id " + id, nameof(id));
            return device;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Maps an endpoint to its waveIn/waveOut number. The stand-in has one of each: number 0.</summary>
    public static class MMCustomInterops
    {
        public static int GetDeviceNumber(MMDevice device, bool capture)
        {
            if (device == null) throw new ArgumentNullException(nameof(device));
            if ((device.DataFlow == DataFlow.Capture) != capture)
                throw new ArgumentException("The device is not a " + (capture ? "capture" : "render") + " device.", nameof(device));
            return 0;
        }
    }
}

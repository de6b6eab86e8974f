// Stands in for CSCore.CoreAudioAPI's device notifications (CSCore is not served here).
// Device stand-in: the stand-in devices never change, so no event is ever raised.
using System;

namespace CSCore.CoreAudioAPI
{
    public class DeviceNotificationEventArgs : EventArgs
    {
        internal DeviceNotificationEventArgs(string deviceId) { DeviceID = deviceId; }
        public string DeviceID { get; }
    }

    public class DeviceStateChangedEventArgs : DeviceNotificationEventArgs
    {
        internal DeviceStateChangedEventArgs(string deviceId, DeviceState state) : base(deviceId) { DeviceState = state; }
        public DeviceState DeviceState { get; }
    }

    public class DevicePropertyChangedEventArgs : DeviceNotificationEventArgs
    {
        internal DevicePropertyChangedEventArgs(string deviceId) : base(deviceId) { }
    }

    public class DefaultDeviceChangedEventArgs : DeviceNotificationEventArgs
    {
        internal DefaultDeviceChangedEventArgs(string deviceId) : base(deviceId) { }
    }

    public class MMNotificationClient : IDisposable
    {
#pragma warning disable CS0067 // never raised: the stand-in devices do not change
        public event EventHandler<DeviceStateChangedEventArgs> DeviceStateChanged;
        public event EventHandler<DeviceNotificationEventArgs> DeviceAdded;
        public event EventHandler<DeviceNotificationEventArgs> DeviceRemoved;
        public event EventHandler<DevicePropertyChangedEventArgs> DevicePropertyChanged;
#pragma warning restore CS0067

        public MMNotificationClient(MMDeviceEnumerator enumerator)
        {
            if (enumerator == null) throw new ArgumentNullException(nameof(enumerator));
        }

        public void Dispose()
        {
        }
    }
}

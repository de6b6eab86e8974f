/*
 * Event data naming an audio device by identifier, with its data-flow direction and its state.
 */
using System;
using CSCore.CoreAudioAPI;

namespace Norvovex.Media.Audio
{
    public class AudioDeviceEventArgs : EventArgs
    {
        public string DeviceId
        {
            get;
            private set;
        }
        public DataFlow Dataflow
        {
            get;
            private set;
        }
        public DeviceState DeviceState
        {
            get;
            private set;
        }

        /// <summary>
        /// Internal, so only this assembly creates these; private setters keep the values fixed
        /// afterwards.
        /// </summary>
        internal AudioDeviceEventArgs(string deviceId, DataFlow dataFlow, DeviceState deviceState)
        {
            this.DeviceId = deviceId;
            this.Dataflow = dataFlow;
            this.DeviceState = deviceState;
        }
    }
}

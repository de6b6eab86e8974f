using System.Collections.Generic;

namespace Norvovex.Components.Devices.Local
{
	/// <summary>
	/// An input of this machine: it hands what it captures to its audio handlers and can record it.
	/// </summary>
	public abstract class LocInput : Input
	{
		readonly List<IAudioHandler> handlers = new List<IAudioHandler>();

		public abstract Cue RecordingCue { get; }

		public abstract AudioFormat AudioFormat { get; }

		public abstract VideoFormat VideoFormat { get; }

		public void AddAudioHandler(IAudioHandler handler)
		{
			lock (this.handlers)
				this.handlers.Add(handler);
		}

		public void RemoveAudioHandler(IAudioHandler handler)
		{
			lock (this.handlers)
				this.handlers.Remove(handler);
		}

		protected void DispatchAudio(AudioUnit unit)
		{
			IAudioHandler[] current;
			lock (this.handlers)
				current = this.handlers.ToArray();
			foreach (var handler in current)
				handler.Handle(unit);
		}

		/// <summary>
		/// Records what the input captures to the cue's location, until StopRecording.
		/// </summary>
		public void StartRecording(LocInputCue cue)
		{
			this.InputCue = cue;
			this.OnStartRecording();
		}

		public void StopRecording()
		{
			this.OnStopRecording();
		}

		protected abstract void OnStartRecording();

		protected abstract void OnStopRecording();
	}
}

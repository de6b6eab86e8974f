using Norvovex.Net.Unicast.UserDatagram;
using Norvovex.Playback;

namespace Norvovex.Components.Devices.Remote
{
	/// <summary>
	/// An input that receives from the network and plays what it receives as cues.
	/// </summary>
	public abstract class RemInput : Input
	{
		Client client;

		/// <summary>
		/// Made on first use from the settings server, inputId and inputKey, since the derived
		/// constructors subscribe to it before the proxy is set here.
		/// </summary>
		protected Client Client
		{
			get
			{
				return this.client ?? (this.client = new Client(
					this.Properties.GetString(RemInputProxy.SERVER),
					this.Properties.GetString(RemInputProxy.INPUT_ID),
					this.Properties.GetString(RemInputProxy.INPUT_KEY)));
			}
		}

		/// <summary>
		/// Hands what arrives to the input cue's languages until Disable.
		/// </summary>
		public void Enable(InputCue cue)
		{
			this.InputCue = cue;
			this.OnEnable();
		}

		public void Disable()
		{
			this.OnDisable();
		}

		protected override void OnRun()
		{
			this.Client.Start();
		}

		protected override void OnDispose()
		{
			this.Client.Close();
		}

		protected void PlayCue(Cue cue)
		{
			PlaybackManager.Instance.PlayCue(cue);
		}

		protected abstract void OnEnable();

		protected abstract void OnDisable();

		protected abstract bool IsSupported(AudioFormat format);
	}
}

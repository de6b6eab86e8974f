/*
 * Turns UTF-8 text messages from the client into text cues. The Rx task subscribes to the client's
 * MsgReceived in its constructor and queues each payload. Its OnDoWork splits the payload into
 * lines and plays them as one cue. OnEnable and OnDisable toggle the task, and OnDispose cancels
 * it before the base cleanup.
 */
using System;
using System.Text;

using Norvovex.Net.Unicast;
using Norvovex.Net.Unicast.UserDatagram;

namespace Norvovex.Components.Devices.Remote {

	public sealed class TextRemInput : RemInput {

		private readonly InputProxy proxy;
		private readonly Rx rx;

		protected override ComponentProxy Proxy {
			get {
				return proxy;
			}
		}

		internal TextRemInput(InputProxy proxy)
		{
			this.proxy = proxy;
			rx = new Rx(this);
		}

		protected override void OnRun()
		{
			base.OnRun();
			rx.Run(false);
		}

		protected override void OnDispose()
		{
			rx.Cancel();
			base.OnDispose();
		}

		protected override void OnEnable()
		{
			rx.Enabled = true;
		}

		protected override void OnDisable()
		{
			rx.Enabled = false;
		}

		protected override bool IsSupported(AudioFormat format)
		{
			return format != null;
		}

		private class Rx : Task<Byte[]> {

			private readonly TextRemInput owner;

			public Rx(TextRemInput owner)
			{
				if (owner == null) {
					throw new ArgumentNullException("owner");
				}
				this.owner = owner;
				this.owner.Client.MsgReceived += Client_OnMessageReceived;
			}

			protected override void OnDoWork(byte[] item)
			{
				// Each CRLF-separated piece becomes one trimmed cue line, so "Hi\r\n there " gives
				// "Hi" and "there"; an empty payload yields a single empty line.
				var txt = Encoding.UTF8.GetString(item).Split(new[] { "\r\n" }, StringSplitOptions.None);
				var cue = TextCue.Create(true);
				var cnt = (TextContent)cue.DefaultContent;
				for (var i = 0; i < txt.Length; i++) {
					cue.CreateLine();
					cnt[i].Text = txt[i].Trim();
				}

				owner.PlayCue(cue);
			}

			void Client_OnMessageReceived(object s, NetEventArgs e)
			{
				Input.Enqueue(e.Data);
			}
		}
	}
}

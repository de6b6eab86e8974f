/*
 * Plays a remote video whose location arrives as a UTF-8 URI message. The Rx task queues each
 * client payload and stores the first one as the URI, dropping any later ones. On enable, a video
 * cue is built with that URI for every enabled input language, then played.
 */
using System;
using System.Text;

using Norvovex.Net.Unicast;
using Norvovex.Net.Unicast.UserDatagram;

namespace Norvovex.Components.Devices.Remote {

	public sealed class VideoRemInput : RemInput {

		private readonly InputProxy proxy;
		/// <summary>
		/// Guards uri, which OnDoWork writes and OnEnable reads.
		/// </summary>
		private readonly Object locker;
		private readonly Rx rx;

		private Uri uri;

		protected override ComponentProxy Proxy {
			get {
				return proxy;
			}
		}

		private Uri Uri {
			get {
				lock (locker) {
					return uri;
				}
			}
			set {
				lock (locker) {
					uri = value;
				}
			}
		}

		internal VideoRemInput(InputProxy proxy)
		{
			this.proxy = proxy;
			locker = new Object();
			rx = new Rx(this);
		}

		protected override void OnRun()
		{
			base.OnRun();
			rx.Run(true);
		}

		protected override void OnDispose()
		{
			rx.Cancel();
			base.OnDispose();
		}

		protected override void OnEnable()
		{
			var cue = VideoCue.Create(true);

			foreach (RemInputContent cnt in InputCue.Contents) {
				var lng = cnt.Language;
				var vid = (VideoContent)cue.GetContent(lng);
				if (cnt.Enabled) {
					// Uri is still null here if no message has been handled yet.
					vid.Location = Uri;
				}
			}

			PlayCue(cue);
		}

		protected override void OnDisable()
		{
		}

		protected override bool IsSupported(AudioFormat format)
		{
			return format != null;
		}

		private class Rx : Task<Byte[]> {

			private readonly VideoRemInput owner;

			public Rx(VideoRemInput owner)
			{
				if (owner == null) {
					throw new ArgumentNullException("owner");
				}
				this.owner = owner;
				this.owner.Client.MsgReceived += Client_OnMessageReceived;
			}

			protected override void OnDoWork(byte[] item)
			{
				var txt = Encoding.UTF8.GetString(item);
				// Once a URI is stored it is kept for good; for text that is not a valid URI, the
				// Uri constructor below throws UriFormatException.
				if (owner.Uri != null) {
					return;
				}

				owner.Uri = new Uri(txt);
			}

			void Client_OnMessageReceived(object s, NetEventArgs e)
			{
				Input.Enqueue(e.Data);
			}
		}
	}
}

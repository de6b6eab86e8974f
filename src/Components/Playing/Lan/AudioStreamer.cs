/*
 * Advertises this machine on the local network as an audio-capture source and forwards RTP audio
 * to the clients that ask for it. The constructor picks the local IPv4 address and a free unicast
 * port, and builds an announcement that carries both, so clients that discover this host know
 * where to connect. Start brings up three parts: the broadcast responder, the unicast server that
 * accepts "join" requests, and the RTP forwarder with an initial local target. Stop takes the same
 * parts down in reverse order.
 */
namespace Norvovex.Components.Playing.Lan {

	// Broadcast i/o

	using Norvovex.Net;
	using Norvovex.Net.Udp;
	using Norvovex.Net.Unicast;
    using CSCore.RtpProtocol.Media;
	using System;
	using System.Net;

    public class AudioStreamer {

        private const int BROADCAST_TX = 62319;
        private const int BROADCAST_RX = 62318;
        private readonly Audio_RTPForwarder rtp;
        private readonly BroadcastRx broadcastRx;
        private readonly UcastServer server;
        private readonly string localIp;
        private readonly int ucastPort;
        /// <summary>
        /// Starts false and is changed only by Switch, so it records how many times Switch has been
        /// called (odd or even), not any state read back from the forwarder.
        /// </summary>
        private bool master;

        public bool Master
        {
            get { return master; }
        }

        public AudioStreamer() {
            localIp = NetUtils.GetLocalIPv4();
            ucastPort = NetUtils.GetFreePort();
			server = new UcastServer();

            // The announcement is built from the same localIp and ucastPort that the unicast
            // server listens on, so a lookup reply points clients at this server.
            Announcement announcement = new Announcement(localIp, ucastPort);
            announcement.Services.Add(new Service(new Language(), MediaType.AudioCapture));
            broadcastRx = new BroadcastRx(announcement);

            rtp = new Audio_RTPForwarder(localIp, 50000);
        }

        public void Start() {
            broadcastRx.Run(true);

			server.StartListen(ucastPort);
			server.ClientConnected += ClientConnected;
			server.ClientDisconnected += ClientDisconnected;
			server.MsgReceived += MsgReceived;

            rtp.Start();
            rtp.AddTarget(new IPEndPoint(IPAddress.Parse(localIp), 25000));
        }

        public void Stop() {
            rtp.Stop();

			// The handlers attached in Start are detached before Close, one for one.
			server.MsgReceived -= MsgReceived;
			server.ClientConnected -= ClientConnected;
			server.ClientDisconnected -= ClientDisconnected;
			server.Close();
            
            broadcastRx.Cancel();
        }

        public void Switch() {
            rtp.NextInput();
            // Each call moves the forwarder to its next input and flips the flag, so two calls
            // return the flag to its previous value.
            master = !Master;
        }

		private void ClientConnected(object s, NetEventArgs e) {
		}

		private void ClientDisconnected(object s, NetEventArgs e) {
		}

		private void MsgReceived(object s, NetEventArgs e) {
			ClientMessage m = ClientMessage.Deserialize(e.Data);
			if (m == null)
				return;

			string msg = m.Msg;

			if (msg == "join") {
				string ip = m.GetString("ip");
				string port = m.GetString("port");
				IPAddress address = IPAddress.Parse(ip);
				if (e.RemoteEndPoint == null || !address.Equals(e.RemoteEndPoint.Address))
					return;
				IPEndPoint ep = new IPEndPoint(address, Convert.ToInt32(port));
               rtp.AddTarget(ep);
			}
		}

		/// <summary>
		/// Answers discovery requests on a queued task. DataAvailable pushes each raw datagram
		/// received on BROADCAST_RX into Input, and OnDoWork handles the datagrams one at a time.
		/// It replies on BROADCAST_TX only to "lookup" messages, and anything it cannot deserialize
		/// is dropped.
		/// </summary>
		private class BroadcastRx : Task<byte[]> {
			private readonly BroadcastListener rx;
			private readonly BroadcastWriter tx;
			private readonly Announcement announcement;

			public BroadcastRx(Announcement announcement) {
				tx = new BroadcastWriter(BROADCAST_TX);
				rx = new BroadcastListener(BROADCAST_RX);
				rx.DataAvailable += DataAvailable;
				this.announcement = announcement;
			}

			protected override void OnPreWork() {
				base.OnPreWork();
				// The listener is started here and stopped in OnPostWork, so the socket is open
				// only while the task runs.
				rx.Start();
			}

			protected override void OnDoWork(byte[] item) {
				ClientMessage message = ClientMessage.Deserialize(item);
				if (message == null)
					return;
				if (message.Msg != "lookup")
					return;

				// The announcement JSON is rebuilt on every lookup, so later changes to its fields
				// appear in later replies.
				ServerMessage response = new ServerMessage("announcement", announcement.ToJson());
				tx.Send(response.Serialize());
			}

			protected override void OnPostWork() {
				base.OnPostWork();
				rx.Stop();
			}

			private void DataAvailable(object s, EventArgs e) {
				byte[] data = rx.Data;
				Input.Enqueue(data);
			}
		}
	}
}

/*
 * Forwards playback of text, audio, video and audio-capture cues to clients on the local network.
 * On run it builds an announcement from the client controller's local endpoint, starts the
 * controller, and starts a background task that listens for broadcasts on BROADCAST_RX. Each
 * "lookup" message refreshes the announcement and broadcasts it back on BROADCAST_TX. Play, pause,
 * resume, stop and replay each become an Action sent through the controller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Norvovex.IO;
using Norvovex.Media;
using Norvovex.Net.Udp;
using Norvovex.Playback;
using Norvovex.Properties;

namespace Norvovex.Components.Playing.Lan {
    public sealed class LanPlayer : Player {

        /// <summary>
        /// Replies are broadcast to this port, while lookups are received on BROADCAST_RX.
        /// </summary>
        private const int BROADCAST_TX = 62319;
        private const int BROADCAST_RX = 62318;

        readonly LanPlayerProxy proxy;
        readonly ClientController controller;
        readonly BroadcastRx broadcastRx;

        Announcement announcement;

        //Proxy

        protected override ComponentProxy Proxy { get { return proxy; } }

        //Overrides

        public override bool HasView { get { return false; } }
        public override bool IsNotifyer { get { return false; } }
        public override bool ReportsPosition { get { return false; } }

        /// <summary>
        /// The controller and broadcast task are only created here; neither starts until OnRun.
        /// </summary>
        internal LanPlayer(LanPlayerProxy proxy) {
            this.proxy = proxy;
            controller = new ClientController();
            broadcastRx = new BroadcastRx(this);
        }

        protected override void OnRun() {

            base.OnRun();

            // InitAnnouncement throws when the controller's endpoint is loopback, which happens
            // before the controller or listener starts.
            InitAnnouncement();
            InitAudioList();

            controller.NewMessage += OnNewMessage;
            controller.Run();

            // Started last, so a lookup can only arrive once the announcement exists.
            broadcastRx.Run(true);
        }

        protected override void OnDispose() {

            // The broadcast task reads the announcement, so it is cancelled before
            // DisposeAnnouncement sets the announcement to null.
            broadcastRx.Cancel();
            controller.Cancel();

            // Removing a new delegate instance works because delegate removal matches on target
            // and method.
            controller.NewMessage -= new EventHandler<ClientMessageEventArgs>(OnNewMessage);

            DisposeAnnouncement();
        }

        public override Cue CueToStop(Cue cue) {
            return null;
        }

        protected override Output OnAddOutput(Language language) {
            return new LanOutput(language, this.Project);
        }

        protected override void OnRemoveOutput(Output output) {
            output.Dispose();
        }

        public override bool IsSupported(Cue cue) {

            if (cue == null) {
                throw new ArgumentNullException("cue");
            }

            // RemInputCue instances are rejected even when their media type is one of the four
            // accepted below.
            if (cue is RemInputCue) {
                return false;
            }

            return cue.MediaType == MediaType.Text || cue.MediaType == MediaType.Audio || 
                   cue.MediaType == MediaType.Video || cue.MediaType == MediaType.AudioCapture;
        }

        protected override void OnShowViews() {
            throw new InvalidOperationException();
        }

        protected override int OnGetPosition(Cue cue) {
            throw new InvalidOperationException();
        }

        protected override void OnPlay(Cue cue) {

            var capCue = cue as AudioCaptureCue;
            if (capCue != null) {
                // Waits up to 5000 ms for the capture cue to signal readiness; on timeout the play
                // request is dropped without sending anything.
                if (!capCue.Ready.WaitOne(5000)) {
                    return;
                }
            }

            Action action = new Action(cue, PlaybackAction.Play);
            controller.Send(action);
        }

        protected override void OnPause(Cue cue) {
            Action action = new Action(cue, PlaybackAction.Pause);
            controller.Send(action);
        }

        protected override void OnResume(Cue cue) {
            Action action = new Action(cue, PlaybackAction.Resume);
            controller.Send(action);
        }

        protected override void OnStop(Cue cue) {
            Action action = new Action(cue, PlaybackAction.Stop);
            controller.Send(action);
        }

        protected override void OnReplay(Cue cue) {
            Action action = new Action(cue, PlaybackAction.Replay);
            controller.Send(action);
        }

        public void InitAnnouncement() {
            
            IPEndPoint ep = controller.LocalEndPoint;
            if (object.Equals(ep.Address, IPAddress.Loopback)) {
                throw new InvalidOperationException(Resources.LanPlayer_ConnectionErrorMessage);
            }

            announcement = new Announcement(ep.Address.ToString(), ep.Port);
            RefreshAnnouncement();
        }

        void DisposeAnnouncement() {
            announcement = null;
        }

        public void RefreshAnnouncement() {
            
            // Runs on every lookup, so the id, description and services reflect the project and
            // outputs at that moment.
            announcement.Id = Project.Info.Id;
            announcement.Description = Project.Info.Description;

            // Cleared first so services from an earlier refresh are not announced twice.
            announcement.Services.Clear();

            // OnAddOutput only creates LanOutput instances; any other output type in Outputs would
            // make this cast throw InvalidCastException.
            foreach (LanOutput output in Outputs.Values) {                
                announcement.Services.AddRange(output.Services);
            }
        }

        void InitAudioList() {
        }

        void OnNewMessage(object s, ClientMessageEventArgs e) {
        }
        
        /// <summary>
        /// The listener's DataAvailable handler queues each received datagram into Input, and
        /// OnDoWork then processes the queued items; rx is started in OnPreWork and stopped in
        /// OnPostWork.
        /// </summary>
        class BroadcastRx : Task<byte[]> {

            readonly BroadcastListener rx;
            readonly BroadcastWriter tx;
            readonly LanPlayer player;

            public BroadcastRx(LanPlayer player) {

                this.player = player;

                tx = new BroadcastWriter(BROADCAST_TX);
                rx = new BroadcastListener(BROADCAST_RX);
                rx.DataAvailable += new EventHandler<EventArgs>(DataAvailable);
            }

            protected override void OnPreWork() {
                base.OnPreWork();
                rx.Start();
            }

            protected override void OnDoWork(byte[] item) {

                ClientMessage msg = ClientMessage.Deserialize(item);
                if (msg == null) {
                    return;
                }

                // Unparseable datagrams and every message kind other than lookup are dropped
                // without a reply.
                if (!msg.Msg.Equals(ClientMessage.MSG_LOOKUP)) {
                    return;
                }

                player.RefreshAnnouncement();
                Announcement ann = player.announcement;

                // The reply carries the announcement JSON as raw data inside the server message
                // envelope.
                ServerMessage reply = new ServerMessage(ServerMessage.MSG_ANNOUNCEMNET, ann.ToJson());
                tx.Send(reply.Serialize());
            }

            protected override void OnPostWork() {
                base.OnPostWork();
                rx.Stop();
            }

            void DataAvailable(object s, EventArgs e) {
                byte[] data = rx.Data;
                Input.Enqueue(data);
            }
        }
    }
}

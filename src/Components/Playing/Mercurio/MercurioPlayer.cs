/*
 * Plays text cues on a set of per-language MercurioOutputs and keeps at most one current cue per
 * region in the currents map. Playing a cue clears whatever that region was showing and then adds
 * the new cue's content to every output. Stopping a cue clears the region only if that cue is
 * still the current one. OnRun builds a LAN announcement from the controller's local endpoint,
 * then starts the controller and a broadcast task. The task answers each "lookup" datagram by
 * refreshing the announcement and broadcasting it. OnInit hooks the project's region events, and
 * OnDispose stops the task and controller before detaching handlers and dropping the announcement.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvovex.Components.Playing.Mercurio
{
    public sealed class MercurioPlayer : Player
    {
        /// <summary>
        /// Port used by the broadcast writer for replies; the listener uses BROADCAST_RX.
        /// </summary>
        private const int BROADCAST_TX = 62319;
        private const int BROADCAST_RX = 62318;

        private readonly MercurioPlayerProxy proxy;

        /// <summary>
        /// Maps each region to the cue it currently shows; OnPlay removes any old entry before
        /// adding, so each region has at most one entry.
        /// </summary>
        private readonly IDictionary<Region, TextCue> currents;

        private readonly Lan.ClientController controller;
        /// <summary>
        /// Null until InitAnnouncement runs and again after DisposeAnnouncement.
        /// </summary>
        private Lan.Announcement announcement;

        private readonly BroadcastRx broadcastRx;

        protected override ComponentProxy Proxy
        {
            get { return this.proxy; }
        }

        public override bool HasView
        {
            get { return true; }
        }

        public override bool IsNotifyer
        {
            get { return true; }
        }

        public override bool ReportsPosition
        {
            get { return false; }
        }

        internal MercurioPlayer(MercurioPlayerProxy proxy)
        {
            this.proxy = proxy;
            this.controller = new Lan.ClientController();
            this.broadcastRx = new BroadcastRx(this);
            this.currents = new Dictionary<Region, TextCue>();
        }

        protected override void OnInit()
        {
            base.OnInit();
            this.Project.Regions.ItemAdded += this.Regions_ItemAdded;
            this.Project.Regions.ItemRemoved += this.Regions_ItemRemoved;
        }

        protected override void OnRun()
        {
            base.OnRun();
            // The announcement is built before the broadcast task starts, so a lookup reply always
            // has an announcement to refresh. If the endpoint is loopback, the exception is thrown
            // here, before the controller or listener runs.
            this.InitAnnouncement();
            this.InitAudioList();
            this.controller.NewMessage += this.OnNewMessage;
            this.controller.Run();
            this.broadcastRx.Run(true);
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for any output that is not a MercurioOutput,
        /// and CreateView throws if an output is not Initialized.
        /// </summary>
        internal override void OnPostCreate()
        {
            foreach (KeyValuePair<Language, Output> kvp in this.Outputs)
            {
                MercurioOutput output = (MercurioOutput)kvp.Value;
                output.CreateView();
            }
        }

        internal override void OnPreDispose()
        {
            foreach (KeyValuePair<Language, Output> kvp in this.Outputs)
            {
                MercurioOutput output = kvp.Value as MercurioOutput;
                if (output != null)
                {
                    output.Dispose();
                }
            }
            // Clearing after disposal keeps later loops over Outputs, such as OnShowViews and
            // RefreshAnnouncement, from reaching disposed outputs.
            this.Outputs.Clear();
        }

        protected override void OnDispose()
        {
            // The broadcast task and controller are cancelled first because a lookup reply reads
            // the announcement that DisposeAnnouncement sets to null.
            this.broadcastRx.Cancel();
            this.controller.Cancel();
            this.controller.NewMessage -= this.OnNewMessage;
            this.DisposeAnnouncement();
            this.Project.Regions.ItemAdded -= this.Regions_ItemAdded;
            this.Project.Regions.ItemRemoved -= this.Regions_ItemRemoved;
        }

        /// <summary>
        /// Returns the cue currently shown in the given cue's region, or null if that region is
        /// empty. For example, if cue A holds region R and cue B targets R, the result is A.
        /// </summary>
        public override Cue CueToStop(Cue cue)
        {
            Region region = ((TextCue)cue).Region;
            if (!this.currents.ContainsKey(region))
            {
                return null;
            }
            return this.currents[region];
        }

        protected override Output OnAddOutput(Language language)
        {
            return new MercurioOutput(language, this.Project);
        }

        protected override void OnRemoveOutput(Output output)
        {
            output.Dispose();
        }

        protected override void OnCreateView(Output output)
        {
            MercurioOutput mercOutput = (MercurioOutput)output;
            mercOutput.CreateView();
        }

        protected override void OnShowViews()
        {
            foreach (KeyValuePair<Language, Output> output in this.Outputs)
            {
                MercurioOutput mercOutput = (MercurioOutput)output.Value;
                mercOutput.ShowView();
            }
        }

        public override bool IsSupported(Cue cue)
        {
            return cue is TextCue;
        }

        protected override int OnGetPosition(Cue cue)
        {
            return 0;
        }

        /// <summary>
        /// Replaces the region's content rather than stacking it. If A is current in R and B is
        /// played, every output's content for R is removed, A's entry is dropped, and B's
        /// per-language content is added.
        /// </summary>
        protected override void OnPlay(Cue cue)
        {
            TextCue textCue = (TextCue)cue;
            Region region = textCue.Region;

            if (this.currents.ContainsKey(region))
            {
                this.Outputs.Values
                    .Cast<MercurioOutput>()
                    .ToList()
                    .ForEach(t => t.RemoveContent(region));
                this.currents.Remove(region);
            }

            this.currents.Add(region, textCue);

            foreach (KeyValuePair<Language, Output> item in this.Outputs)
            {
                MercurioOutput output = (MercurioOutput)item.Value;
                // Each output receives the cue's content for its own language key, cast to
                // TextContent.
                TextContent content = (TextContent)textCue.GetContent(item.Key);
                output.AddContent(region, content);
            }
        }

        protected override void OnPause(Cue cue)
        {
        }

        protected override void OnResume(Cue cue)
        {
        }

        protected override void OnStop(Cue cue)
        {
            TextCue textCue = (TextCue)cue;
            Region region = textCue.Region;

            if (!this.currents.ContainsKey(region))
            {
                return;
            }

            TextCue cur = this.currents[region];
            // Compares by reference, so stopping A after B has replaced it in the same region
            // leaves B shown.
            if (cue != cur)
            {
                return;
            }

            this.Outputs.Values
                .Cast<MercurioOutput>()
                .ToList()
                .ForEach(t => t.RemoveContent(region));
            this.currents.Remove(region);
        }

        protected override void OnReplay(Cue cue)
        {
        }

        /// <summary>
        /// Uses the controller's local endpoint as the address clients are told to connect to. A
        /// loopback address is rejected with a resource message, since it would not be reachable
        /// from other machines.
        /// </summary>
        private void InitAnnouncement()
        {
            var ep = this.controller.LocalEndPoint;
            if (Equals(ep.Address, System.Net.IPAddress.Loopback))
            {
                throw new InvalidOperationException(Norvovex.Properties.Resources.MercurioPlayer_ConnectionErrorMessage);
            }

            this.announcement = new Lan.Announcement(ep.Address.ToString(), ep.Port);
            this.RefreshAnnouncement();
        }

        private void DisposeAnnouncement()
        {
            this.announcement = null;
        }

        /// <summary>
        /// Rebuilds the service list from scratch on each call, so the announcement always reflects
        /// the current project info and output flags. The foreach casts every output to
        /// MercurioOutput.
        /// </summary>
        public void RefreshAnnouncement()
        {
            this.announcement.Id = this.Project.Info.Id;
            this.announcement.Description = this.Project.Info.Description;
            this.announcement.Services.Clear();
            foreach (MercurioOutput output in this.Outputs.Values)
            {
                this.announcement.Services.AddRange(output.Services);
            }
        }

        private void InitAudioList()
        {
        }

        /// <summary>
        /// Items that are not a Region are ignored; otherwise the region is added to every output.
        /// </summary>
        private void Regions_ItemAdded(object s, StateEventArgs e)
        {
            Region region = e.Item as Region;
            if (region == null)
            {
                return;
            }

            foreach (KeyValuePair<Language, Output> kvp in this.Outputs)
            {
                MercurioOutput output = (MercurioOutput)kvp.Value;
                output.AddRegion(region);
            }
        }

        /// <summary>
        /// Mirrors Regions_ItemAdded by removing the region from every output.
        /// </summary>
        private void Regions_ItemRemoved(object s, StateEventArgs e)
        {
            Region region = e.Item as Region;
            if (region == null)
            {
                return;
            }

            foreach (KeyValuePair<Language, Output> kvp in this.Outputs)
            {
                MercurioOutput output = (MercurioOutput)kvp.Value;
                output.RemoveRegion(region);
            }
        }

        public void ShowBorder(bool @checked)
        {
        }

        public void ShowRegions(bool @checked)
        {
        }

        private void OnNewMessage(object s, Lan.ClientMessageEventArgs e)
        {
        }

        /// <summary>
        /// Queued task that turns datagrams from the listener into work items. DataAvailable
        /// enqueues each payload, and OnDoWork handles it. The listener starts in OnPreWork and
        /// stops in OnPostWork.
        /// </summary>
        private class BroadcastRx : Task<byte[]>
        {
            private readonly Net.Udp.BroadcastListener rx;
            private readonly Net.Udp.BroadcastWriter tx;
            private readonly MercurioPlayer player;

            public BroadcastRx(MercurioPlayer player)
            {
                this.player = player;
                this.tx = new Net.Udp.BroadcastWriter(BROADCAST_TX);
                this.rx = new Net.Udp.BroadcastListener(BROADCAST_RX);
                this.rx.DataAvailable += this.DataAvailable;
            }

            protected override void OnPreWork()
            {
                base.OnPreWork();
                this.rx.Start();
            }

            protected override void OnDoWork(byte[] item)
            {
                // Payloads that cannot be deserialized come back as null and are dropped, and only
                // messages whose Msg is "lookup" are answered.
                var msg = Lan.ClientMessage.Deserialize(item);
                if (msg == null)
                {
                    return;
                }
                if (msg.Msg != "lookup")
                {
                    return;
                }

                this.player.RefreshAnnouncement();
                Lan.Announcement ann = this.player.announcement;

                // Replies with an "announcement" message carrying the refreshed announcement as
                // JSON, broadcast on the writer's port.
                Lan.ServerMessage res = new Lan.ServerMessage(
                    "announcement", ann.ToJson());

                this.tx.Send(res.Serialize());
            }

            protected override void OnPostWork()
            {
                base.OnPostWork();
                this.rx.Stop();
            }

            private void DataAvailable(object s, EventArgs e)
            {
                // Reads the listener's current payload and queues it, so decoding and replying
                // happen in OnDoWork rather than in the event handler.
                byte[] data = this.rx.Data;
                this.Input.Enqueue(data);
            }
        }
    }
}

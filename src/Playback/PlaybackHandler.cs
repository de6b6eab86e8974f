/*
 * Drives one cue across a set of players: each action is sent to every player on a separate
 * thread, with no waiting and no order between players. The first non-external player flagged as
 * notifier supplies the Playing, Stopped and Error events that become this handler's Playing and
 * Stopped events. The first player that reports position answers Position. Without a notifier, or
 * when the cue is not enabled, Play, Pause, Resume, Replay and Stop do nothing. Play and Stop also
 * start and stop recording on a local input cue that asks for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Norvovex.Components.Devices.Local;
using Norvovex.Components.Playing;

namespace Norvovex.Playback
{
    public sealed class PlaybackHandler
    {
        private readonly Cue cue;
        /// <summary>
        /// Fixed at construction from the cue's own Enabled, and only when a notifier exists; later
        /// changes to the cue's flag are not seen.
        /// </summary>
        private readonly bool enabled;
        /// <summary>
        /// Set once the notifier reports this cue stopped, or on any error; Position then returns
        /// -1.
        /// </summary>
        private bool stopped;
        private readonly IEnumerable<Player> players;
        private readonly Player notyfier;
        private readonly Player reporter;
        public Cue Cue
        {
            get
            {
                return this.cue;
            }
        }
        public bool Enabled
        {
            get
            {
                return enabled;
            }
        }
        public bool ReportsPosition
        {
            get
            {
                return this.reporter != null && this.reporter.ReportsPosition;
            }
        }
        public int Position
        {
            get
            {
                if (this.stopped)
                    return -1;
                if (!this.ReportsPosition)
                    return 0;
                return this.reporter.GetPosition(this.cue);
            }
        }

        public event EventHandler<EventArgs> Playing;
        public event EventHandler<EventArgs> Stopped;

        public PlaybackHandler(Cue cue, IEnumerable<Player> players)
        {
            if (cue == null)
                throw new ArgumentNullException("cue");

            this.cue = cue;
            this.stopped = false;
            this.enabled = false;

            // ToList takes a snapshot, so later changes to the passed sequence do not reach this
            // handler; a null sequence throws here.
            this.players = players.ToList();
            this.notyfier = this.players.FirstOrDefault(p => !p.External && p.IsNotifyer);
            // Returning early leaves the handler unsubscribed, without a reporter, and disabled.
            if (this.notyfier == null)
                return;
            this.Subscribe();
            this.reporter = this.players.FirstOrDefault(p => p.ReportsPosition);
            this.enabled = this.cue.Enabled;
        }

        public void Play()
        {
            if (!Enabled) return;

            // Recording is started before any player thread is launched.
            this.StartRecording();
            foreach (var runner in players.Select(p => new Runner(this.cue, p, PlaybackAction.Play)))
                runner.Run();
        }

        public void Resume()
        {
            if (!Enabled) return;

            // Resume, Pause and Replay apply only to dynamic cues; on others they do nothing.
            if (!this.Cue.IsDynamic)
                return;

            foreach (var runner in players.Select(p => new Runner(this.cue, p, PlaybackAction.Resume)))
                runner.Run();
        }

        public void Pause()
        {
            if (!Enabled) return;

            if (!this.Cue.IsDynamic)
                return;
            foreach (var runner in players.Select(p => new Runner(this.cue, p, PlaybackAction.Pause)))
                runner.Run();
        }

        public void Stop()
        {
            if (!Enabled) return;

            this.StopRecording();
            foreach (var runner in players.Select(p => new Runner(this.cue, p, PlaybackAction.Stop)))
                runner.Run();
        }

        public Cue MustStop(Cue item)
        {
            // Asks each player which cue, if any, must stop for item to play, and returns the
            // first answer, or null when none names one. This works even when the handler is
            // disabled.
            return players.Select(p => p.CueToStop(item)).FirstOrDefault(c => c != null);
        }

        public void Replay()
        {
            if (!Enabled) return;

            if (!this.Cue.IsDynamic)
                return;
            foreach (var runner in players.Select(p => new Runner(this.cue, p, PlaybackAction.Replay)))
                runner.Run();
        }

        #region Nested type: Runner

        /// <summary>
        /// Carries one action for one player so it can run on its own thread.
        /// </summary>
        private class Runner
        {
            private readonly PlaybackAction action;
            private readonly Cue cue;
            private readonly Player player;

            public Runner(Cue cue, Player player, PlaybackAction action)
            {
                this.cue = cue;
                this.player = player;
                this.action = action;
            }

            public void Run()
            {
                // Run returns at once and the thread is not joined, so a slow player never blocks
                // the caller or the other players.
                var thread = new Thread(this.ThreadRun) { Name = "Handler-Thread" };
                thread.Start();
            }

            private void ThreadRun()
            {
                switch (this.action)
                {
                    case PlaybackAction.Play:
                        this.player.Play(this.cue);
                        break;
                    case PlaybackAction.Stop:
                        this.player.Stop(this.cue);
                        break;
                    case PlaybackAction.Pause:
                        this.player.Pause(this.cue);
                        break;
                    case PlaybackAction.Resume:
                        this.player.Resume(this.cue);
                        break;
                    case PlaybackAction.Replay:
                        this.player.Replay(this.cue);
                        break;
                    // PlaybackAction values not listed here do nothing.
                    default:
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// An input cue that records starts its input on demand, which records until the cue stops.
        /// </summary>
        private void StartRecording()
        {
            var input = this.cue as LocInputCue;
            if (input == null || !input.DoRecording)
                return;
            // The proxy is started before its local input is fetched; without a proxy nothing
            // records.
            var proxy = input.GetLocInputProxy();
            if (proxy == null)
                return;
            proxy.Start();
            proxy.GetLocalInput().StartRecording(input);
        }

        private void StopRecording()
        {
            var input = this.cue as LocInputCue;
            if (input == null || !input.DoRecording)
                return;
            var proxy = input.GetLocInputProxy();
            // There is nothing to stop when there is no proxy or its local input is missing.
            if (proxy == null || proxy.GetLocalInput() == null)
                return;
            proxy.GetLocalInput().StopRecording();
        }

        private void Subscribe()
        {
            // Only the notifier is subscribed, so events from the other players are never seen.
            this.notyfier.Playing += this.Notyfier_Playing;
            this.notyfier.Stopped += this.Notyfier_Stopped;
            this.notyfier.Error += this.Notyfier_Error;
        }

        private void UnSubscribe()
        {
            this.notyfier.Playing -= this.Notyfier_Playing;
            this.notyfier.Stopped -= this.Notyfier_Stopped;
            this.notyfier.Error -= this.Notyfier_Error;
        }

        private void Notyfier_Playing(object s, EventArgs e)
        {
            var cue = s as Cue;
            // Events for other cues sharing the notifier are ignored.
            if (cue != this.cue)
                return;
            if (this.Playing == null)
                return;
            this.Playing(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only events for this handler's own cue count. The handler unsubscribes once its cue
        /// stops, whether or not someone listens to Stopped.
        /// </summary>
        private void Notyfier_Stopped(object s, EventArgs e)
        {
            var cue = s as Cue;
            if (cue != this.cue)
                return;
            this.stopped = true;
            this.UnSubscribe();
            if (this.Stopped == null)
                return;
            this.Stopped(this, EventArgs.Empty);
        }

        private void Notyfier_Error(object s, ErrorEventArgs e)
        {
            // Unlike Playing and Stopped, an error is not checked against this handler's cue: any
            // error whose sender is a player ends the handler and raises Stopped.
            var player = s as Player;
            if (player == null)
                return;
            this.stopped = true;
            this.UnSubscribe();
            if (this.Stopped == null)
                return;
            this.Stopped(this, EventArgs.Empty);
        }
    }
}

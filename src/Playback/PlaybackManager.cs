/*
 * Runs playback of the current project's track through one shared instance: an index points at a
 * cue of the track, a clock keeps track time, and a dispatcher is started by Play and stopped by
 * Stop. PlayCue turns a cue into a PlaybackHandler from the player manager. It keeps the handler
 * in Handlers only between its Playing and Stopped events, which also raise HandlerAdded and
 * HandlerRemoved. In Recording status the clock runs without the dispatcher, and each cue played
 * is stamped with clock times. MoveTo, MoveToNext and MoveToPrevious do nothing while Playing, and
 * each change through the Index setter seeks the clock to the new cue's start.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Norvovex.Components.Playing;

namespace Norvovex.Playback
{
    public sealed class PlaybackManager : Manager
    {
        private readonly Clock clock;
        private readonly Dispatcher dispatcher;
        /// <summary>
        /// Filled by Handler_Playing, trimmed by Handler_Stopped and cleared by Reset.
        /// </summary>
        private readonly List<PlaybackHandler> handlers;
        private int index;
        /// <summary>
        /// The track's last playable position, taken on each Play; -1 until then and after Reset.
        /// </summary>
        private int lastPlayable;
        private PlaybackStatus playbackStatus;
        public static PlaybackManager Instance
        {
            get
            {
                return holder.Manager;
            }
        }

        protected override string Name
        {
            get
            {
                return "norvovex.playback.manager";
            }
        }
        public int Count
        {
            get
            {
                var pManager = ProjectManager.Instance;
                var project = pManager.Project;
                if (project != null)
                    return project.Track.Count;
                return 0;
            }
        }
        public int Index
        {
            get
            {
                return this.index;
            }
            private set
            {
                // Out-of-range values are ignored silently, so moving past either end of the track
                // leaves the index where it is, and no event fires.
                if (value < 0)
                    return;
                if (value >= this.Count)
                    return;
                this.index = value;
                this.OnIndexChanged();
            }
        }
        public int LastPlayable
        {
            get
            {
                return lastPlayable;
            }
        }
        public PlaybackStatus PlaybackStatus
        {
            get
            {
                return this.playbackStatus;
            }
            private set
            {
                this.playbackStatus = value;
                OnPlaybackStatusChanged();
            }
        }
        public ReadOnlyCollection<PlaybackHandler> Handlers
        {
            get
            {
                return this.handlers.AsReadOnly();
            }
        }

        public event EventHandler<EventArgs> HandlerAdded;
        public event EventHandler<EventArgs> HandlerRemoved;
        public event EventHandler<EventArgs> IndexChanged;
        public event EventHandler<EventArgs> PlaybackStatusChanged;

        /// <summary>
        /// Guards the index moves and PlayCue; the other members do not take it.
        /// </summary>
        private readonly object locker = new object();
        private PlaybackManager() : base()
        {
            clock = Clock.Instance;
            dispatcher = Dispatcher.Instance;
            handlers = new List<PlaybackHandler>();
            playbackStatus = PlaybackStatus.Stopped;
        }

        protected override void OnReadSettings()
        {
        }

        protected override void OnWriteSettings()
        {
        }

        protected override void OnLoad()
        {
            Reset();
            this.lastPlayable = -1;
        }

        /// <summary>
        /// Disposal only disposes the dispatcher; the clock and the handlers are left as they are.
        /// </summary>
        protected override void OnDispose(bool disposing)
        {
            dispatcher.Dispose();
        }

        public void Reset()
        {
            // Handlers are stopped before the list is cleared, so their later Stopped events find
            // nothing to remove and raise no HandlerRemoved.
            StopHandlers();
            this.handlers.Clear();
            this.clock.Stop();
            this.dispatcher.Stop();
            this.ResetIndex();
            this.clock.Reset();
            this.PlaybackStatus = PlaybackStatus.Stopped;
            this.lastPlayable = -1;
        }
        public void MoveToPrevious()
        {
            if (PlaybackStatus == PlaybackStatus.Playing)
                return;
            lock (locker)
            {
                this.Index--;
            }
        }
        public void MoveTo(int idx)
        {
            if (PlaybackStatus == PlaybackStatus.Playing)
                return;
            lock (locker)
            {
                this.Index = idx;
            }
        }
        public void MoveToNext()
        {
            if (PlaybackStatus == PlaybackStatus.Playing)
                return;
            lock (locker)
            {
                this.Index++;
            }
        }

        public void PlayCurrentCue()
        {
            if (PlaybackStatus == PlaybackStatus.Playing)
                return;
            var pManager = ProjectManager.Instance;
            var project = pManager.Project;
            if (this.Index >= project.Track.Count)
                return;
            var cue = project.Track[this.Index];
            this.PlayCue(cue);
        }

        public void PlayCue(Cue cue)
        {
            var direction = 1;
            lock (locker)
            {
                // A cue already held by a handler is not started again: a dynamic cue replays, and
                // any other cue is left as it is.
                var handler = handlers.FirstOrDefault(h => h.Cue == cue);
                if (handler != null)
                {
                    if (cue.IsDynamic)
                        handler.Replay();
                }
                else
                {
                    // Among handlers of cues with the same name, the first cue one of them says
                    // must stop is stopped before the new cue starts.
                    var matched = handlers.Where(h => h.Cue.Name == cue.Name).Select(h => h.MustStop(cue)).FirstOrDefault(c => c != null);
                    if (matched != null)
                        this.StopCue(matched);

                    cue.Prepare();
                    this.RecordStartTime(cue);
                    // The handler joins Handlers only when its notifier reports playing, through
                    // Handler_Playing; a disabled handler is neither subscribed nor played.
                    handler = PlayerManager.Instance.Handle(cue);
                    if (handler.Enabled)
                    {
                        handler.Playing += this.Handler_Playing;
                        handler.Stopped += this.Handler_Stopped;
                        handler.Play();
                    }
                }
                // A cue outside the track leaves the index unchanged.
                if (cue.Index == -1)
                    return;
                // Moves the index one past the played cue. With Index 3 and cue.Index 5, direction
                // is 1 + 2 = 3 and Index becomes 6. If that passes the last cue, the setter keeps
                // the old index.
                direction += (cue.Index - this.Index);
                this.Index += direction;
            }
        }
        public void StopCue(Cue cue)
        {
            var handler = handlers.FirstOrDefault(h => h.Cue == cue);
            if (handler != null)
                handler.Stop();
        }
        public void StopCue(Cue cue, long end)
        {
            // In Recording status the caller's end time is written to the cue before its handler
            // stops.
            if (PlaybackStatus == PlaybackStatus.Recording)
                cue.End = end;
            var handler = handlers.FirstOrDefault(h => h.Cue == cue);
            if (handler != null)
                handler.Stop();
        }
        public void Stop()
        {
            this.clock.Stop();
            this.dispatcher.Stop();
            this.StopHandlers();
            this.PlaybackStatus = PlaybackStatus.Stopped;
        }
        public void Play()
        {
            var track = ProjectManager.Instance.Project.Track;
            lastPlayable = track.LastPlayable;
            if (Index > LastPlayable)
                return;
            this.clock.Start();
            this.dispatcher.Start();
            this.PlaybackStatus = PlaybackStatus.Playing;
        }

        public void Record()
        {
            // Recording stops the dispatcher but keeps or starts the clock, so the clock keeps
            // running for the start and end times stamped on cues.
            if (this.dispatcher.IsRunning)
                this.dispatcher.Stop();
            if (!this.clock.IsRunning)
                this.clock.Start();
            this.PlaybackStatus = PlaybackStatus.Recording;
        }
        public void StopHandler(int idx)
        {
            if (idx >= handlers.Count)
                return;
            this.handlers[idx].Stop();
        }
        public void StopHandlers()
        {
            // Iterates over a copy because Handler_Stopped removes handlers from the list as their
            // stops arrive.
            var items = this.handlers.ToList();
            foreach (var item in items)
            {
                item.Stop();
            }
            items.Clear();
        }

        /// <summary>
        /// 记录下开始时间
        /// </summary>
        /// <param name="cue"></param>
        private void RecordStartTime(Cue cue)
        {
            // While recording, Start takes the clock time and End is cleared until the stop. A cue
            // not yet in the track (Index -1) is inserted at the current index, which then moves
            // one further: with Index 2 in five cues, the cue goes in at 2 and Index becomes 3.
            // When the index is at the last cue or beyond, the cue is appended instead.
            if (this.PlaybackStatus != PlaybackStatus.Recording)
                return;
            cue.Start = Clock.Instance.Time;
            cue.End = 0;
            if (cue.Index == -1)
            {
                var project = ProjectManager.Instance.Project;
                if (this.Index < this.Count - 1)
                    project.Track.Insert(this.Index++, cue);
                else
                    project.Track.Add(cue);
            }
        }

        /// <summary>
        /// 记录下结束时间
        /// </summary>
        /// <param name="cue"></param>
        private void RecordEndTime(Cue cue)
        {
            if (this.PlaybackStatus != PlaybackStatus.Recording)
                return;
            cue.End = Clock.Instance.Time;
        }

        private void ResetIndex()
        {
            // Sets the field directly, bypassing the range check and the clock seek of the setter,
            // so it also works on an empty track.
            this.index = 0;
            if (this.IndexChanged != null)
                this.IndexChanged(this, EventArgs.Empty);
        }

        private void OnIndexChanged()
        {
            var pManager = ProjectManager.Instance;
            var project = pManager.Project;
            // Seeks the clock to the start of the cue now under the index.
            var cue = project.Track[this.index];
            this.clock.Time = cue.Start;
            if (this.IndexChanged != null)
                this.IndexChanged(this, EventArgs.Empty);
        }

        private void OnPlaybackStatusChanged()
        {
            if (this.PlaybackStatusChanged != null)
                this.PlaybackStatusChanged(this, EventArgs.Empty);
        }

        private void Handler_Playing(object s, EventArgs e)
        {
            var handler = s as PlaybackHandler;
            if (handler == null)
                return;
            // Added on the Playing event rather than in PlayCue, so Handlers lists only handlers
            // whose notifier has reported playing.
            this.handlers.Add(handler);
            if (this.HandlerAdded != null)
                this.HandlerAdded(handler, EventArgs.Empty);
        }

        private void Handler_Stopped(object s, EventArgs e)
        {
            var handler = s as PlaybackHandler;
            if (handler == null)
                return;
            handler.Playing -= this.Handler_Playing;
            handler.Stopped -= this.Handler_Stopped;
            // In Recording status, the end time is stamped before the handler leaves the list.
            this.RecordEndTime(handler.Cue);
            // HandlerRemoved fires only when the handler was still in the list, so a handler
            // dropped by Reset does not raise it.
            if (this.handlers.Remove(handler))
            {
                if (this.HandlerRemoved != null)
                    this.HandlerRemoved(handler, EventArgs.Empty);
            }
        }
        #region Nested type: Holder
        private class Holder : IDisposable
        {
            private readonly PlaybackManager manager;
            public PlaybackManager Manager
            {
                get
                {
                    return this.manager;
                }
            }
            public Holder()
            {
                this.manager = new PlaybackManager();
            }

            public void Dispose()
            {
                this.manager.Dispose();
            }
        }
        #endregion
        /// <summary>
        /// Declared last but still run by the static initializer, which builds the one instance
        /// returned by Instance.
        /// </summary>
        private static readonly Holder holder = new Holder();
    }
}

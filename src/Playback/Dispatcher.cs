using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Norvovex.Playback
{
    /// <summary>
    /// Plays the track by the clock while the playback manager is playing: the cue at Index starts
    /// once the clock reaches its start, a playing cue is stopped once the clock reaches its end,
    /// and playback stops after the last playable cue.
    /// </summary>
    public sealed class Dispatcher : IDisposable
    {
        private const int Interval = 10;

        private static readonly Dispatcher instance = new Dispatcher();

        private readonly object locker = new object();
        private Thread thread;
        private ManualResetEvent stop;

        public static Dispatcher Instance
        {
            get
            {
                return instance;
            }
        }

        public bool IsRunning
        {
            get
            {
                lock (this.locker)
                {
                    return this.thread != null;
                }
            }
        }

        private Dispatcher()
        {
        }

        public void Start()
        {
            lock (this.locker)
            {
                if (this.thread != null)
                    return;
                var signal = new ManualResetEvent(false);
                this.stop = signal;
                this.thread = new Thread(() => this.Run(signal)) { Name = "Dispatcher-Thread", IsBackground = true };
                this.thread.Start();
            }
        }

        /// <summary>
        /// Signals the thread and returns without joining it: the thread itself stops playback
        /// through PlaybackManager.Stop, which lands here, and a caller on the UI thread would
        /// wait on handlers that Invoke onto it.
        /// </summary>
        public void Stop()
        {
            lock (this.locker)
            {
                if (this.thread == null)
                    return;
                this.stop.Set();
                this.stop = null;
                this.thread = null;
            }
        }

        public void Dispose()
        {
            this.Stop();
        }

        private void Run(ManualResetEvent signal)
        {
            Cue played = null;
            var stopping = new List<PlaybackHandler>();
            while (!signal.WaitOne(Interval))
                played = this.Dispatch(played, stopping);
            signal.Close();
        }

        /// <summary>
        /// One step; returns the last cue it played.
        /// </summary>
        private Cue Dispatch(Cue played, List<PlaybackHandler> stopping)
        {
            var pbmgr = PlaybackManager.Instance;
            var project = ProjectManager.Instance.Project;
            if (project == null || pbmgr.PlaybackStatus != PlaybackStatus.Playing)
                return played;

            long time = Clock.Instance.Time;

            // A cue without an end (End not after Start) plays until something else stops it.
            var handlers = pbmgr.Handlers.ToArray();
            stopping.RemoveAll(h => !handlers.Contains(h));
            foreach (var handler in handlers)
            {
                var cue = handler.Cue;
                if (cue.End <= cue.Start || cue.End > time || stopping.Contains(handler))
                    continue;
                stopping.Add(handler);
                handler.Stop();
            }

            if (played != null && played.Index >= pbmgr.LastPlayable && played.End <= time && handlers.Length == 0)
            {
                pbmgr.Stop();
                return played;
            }

            int index = pbmgr.Index;
            if (index <= pbmgr.LastPlayable && index < project.Track.Count)
            {
                var cue = project.Track[index];
                if (cue != played && cue.Start <= time)
                {
                    played = cue;
                    pbmgr.PlayCue(cue);
                }
            }

            return played;
        }
    }
}

using System.Diagnostics;

namespace Norvovex.Playback
{
    /// <summary>
    /// The playback time in milliseconds. It can be set only while stopped, so moving through the
    /// track during playback or recording never makes the clock jump.
    /// </summary>
    public sealed class Clock
    {
        private static readonly Clock instance = new Clock();

        private readonly object locker = new object();
        private readonly Stopwatch watch;
        private long offset;

        public static Clock Instance
        {
            get
            {
                return instance;
            }
        }

        public long Time
        {
            get
            {
                lock (this.locker)
                {
                    return this.offset + this.watch.ElapsedMilliseconds;
                }
            }
            set
            {
                lock (this.locker)
                {
                    if (this.watch.IsRunning)
                        return;
                    this.offset = value;
                    this.watch.Reset();
                }
            }
        }

        public bool IsRunning
        {
            get
            {
                return this.watch.IsRunning;
            }
        }

        private Clock()
        {
            this.watch = new Stopwatch();
        }

        public void Start()
        {
            lock (this.locker)
            {
                this.watch.Start();
            }
        }

        /// <summary>
        /// Pauses the clock; Time keeps its value.
        /// </summary>
        public void Stop()
        {
            lock (this.locker)
            {
                this.watch.Stop();
            }
        }

        /// <summary>
        /// Sets Time to 0; a running clock goes on from there.
        /// </summary>
        public void Reset()
        {
            lock (this.locker)
            {
                this.offset = 0;
                if (this.watch.IsRunning)
                    this.watch.Restart();
                else
                    this.watch.Reset();
            }
        }
    }
}

/*
 * Blocking producer-consumer queue built on Queue<T>: Enqueue adds under a lock and sets the data
 * event, Dequeue waits on either the cancel or the data event, and Cancel ends all waiting for
 * good. The Enabled flag is only stored here, for callers such as a worker loop to read.
 */
using System.Collections.Generic;
using System.Threading;

namespace Norvovex.Components
{
    public class SyncQ<T> : Queue<T> where T : class
    {
        readonly object locker;
        bool enabled;
        readonly ManualResetEvent cancel, data;
        /// <summary>
        /// Cancel sits at index 0, so when both events are set WaitAny reports cancel and Dequeue
        /// returns null even if items remain.
        /// </summary>
        readonly WaitHandle[] waits;

        public bool Enabled
        {
            get { lock (locker) return enabled; }
            set { lock (locker) enabled = value; }
        }

        public bool Canceled
        {
            get { return cancel.WaitOne(0); }
        }

        public SyncQ()
        {
            this.locker = new object();
            this.enabled = false;
            this.data = new ManualResetEvent(false);
            this.cancel = new ManualResetEvent(false);

            this.waits = new WaitHandle[] { this.cancel, this.data };
        }

        /// <summary>
        /// Items offered after Cancel are dropped silently.
        /// </summary>
        public new void Enqueue(T item)
        {
            if (Canceled)
                return;
            lock (locker)
                base.Enqueue(item);

            this.data.Set();
        }

        public new T Dequeue()
        {
            T dequeue = default(T);
            int index = WaitHandle.WaitAny(this.waits);
            if (index == 1)
            {
                // Count is read and the signal reset under the lock, so a concurrent Enqueue
                // either comes before and keeps the signal, or sets it again after.
                lock (this.locker)
                {
                    dequeue = base.Dequeue();
                    if (this.Count == 0)
                        this.data.Reset();
                }
            }
            return dequeue;
        }

        public void Enqueue(IEnumerable<T> items)
        {
            foreach (T item in items)
                this.Enqueue(item);
        }

        /// <summary>
        /// 取消队列
        /// </summary>
        public void Cancel()
        {
            // Cancel stays set from here on, so every later Dequeue returns null at once and every
            // later Enqueue is ignored.
            lock (this.locker)
            {
                this.cancel.Set();
                this.Clear();
            }
        }

    }
}

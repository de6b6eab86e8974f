/*
 * Runs one background worker that drains a SyncQ and hands each item to OnDoWork, with OnPreWork
 * and OnPostWork called around the loop on the worker thread. Run starts a thread only when none
 * is running, and Cancel stops the loop by ending the queue's wait.
 */
using System.Globalization;
using System.Threading;

namespace Norvovex.Components
{
    abstract class Task<T> where T : class
    {
        readonly SyncQ<T> input;
        bool running;

        protected SyncQ<T> Input
        {
            get { return input; }
        }

        protected Task()
        {
            input = new SyncQ<T> { Enabled = false };
            running = false;
        }

        public bool Enabled
        {
            get { return input.Enabled; }
            set { input.Enabled = value; }
        }

        public void Run(bool enable)
        {
            if (running)
                return;
            running = true;
            // Enabled before the thread starts, so items already queued are not dequeued while
            // disabled and dropped.
            if (enable)
                Enabled = true;
            var thread = new Thread(DoWork);
            thread.Start();
        }

        public void Cancel()
        {
            Input.Cancel();
        }

        void DoWork()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            OnPreWork();
            while (!Input.Canceled)
            {
                T item = Input.Dequeue();
                // While disabled, items are still dequeued and then discarded. A null item, which
                // Dequeue returns after Cancel or which a caller may enqueue, stops the loop only
                // when enabled.
                if (Input.Enabled)
                {
                    if (item == null)
                        break;
                    OnDoWork(item);
                }
            }
            OnPostWork();
            running = false;
        }

        protected virtual void OnPreWork() { }
        protected abstract void OnDoWork(T item);
        protected virtual void OnPostWork() { }
    }

}

/*
 * Resets every cue's start and end times on a background worker while a modal task dialog is
 * shown, and keeps the old times so undo and redo can switch back. Worker_DoWork adds each cue's
 * Start and End to starts and ends before calling Reset, so the lists line up with track
 * positions. Swap exchanges each cue's times with the stored pair, which lets the same method
 * serve both as undo and as redo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Norvovex.Utils;
using Norvovex.View;

namespace Norvovex.Commands
{
    class ResetCmd : LoggableTrackCmd
    {
        /// <summary>
        /// Filled by position in the track; after each Swap they hold the times that are not
        /// currently on the cues.
        /// </summary>
        readonly List<long> starts;
        readonly List<long> ends;

        #region Properties
        public override string Name
        { get { return Properties.Resources.CmdReset_Name; } }
        #endregion
        #region Constructors
        public ResetCmd(object owner)
            : base(owner)
        {
            starts = new List<long>();
            ends = new List<long>();
        }
        #endregion
        #region Work

        public override bool DoWork()
        {
			BackgroundWorker worker = new BackgroundWorker
			{
				WorkerReportsProgress = false, 
				WorkerSupportsCancellation = false
			};

            worker.DoWork += Worker_DoWork;

            TaskForm tf = new TaskForm(worker, null)
            {
                Text = Properties.Resources.CmdReset_Message
            };
            tf.ShowDialog();
            return true;
        }

        public override void UndoWork()
        {
            Swap();
        }

        public override void RedoWork()
        {
            Swap();
        }

        void Swap()
        {
            // Exchanging instead of copying makes undo and redo mirror each other: if Reset moved
            // a start from 500 to 200, undo puts 500 back and stores 200, and redo swaps them
            // again.
            for (int i = 0; i < Track.Count; i++)
            {
                Cue c = Track[i];
                long l = c.Start;
                c.Start = starts[i];
                starts[i] = l;
                l = c.End;
                c.End = ends[i];
                ends[i] = l;
            }
        }

		void Worker_DoWork(object s, DoWorkEventArgs e)
		{
			// Runs first on the worker thread, before any cue is read or reset.
			Culture.Change();
			if (!(s is BackgroundWorker)) {
				throw new NullReferenceException();
			}
			// Each cue's old times are saved before Reset runs on it, so the saved values are the
			// pre-reset ones.
			foreach (Cue c in Track)
            {
                starts.Add(c.Start);
                ends.Add(c.End);
                c.Reset();
            }
            Thread.Sleep(300);
        }
        #endregion
    }
}

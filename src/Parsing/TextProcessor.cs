/*
 * Wraps words into text cues, either at once through Process or on a worker thread that drains a
 * queue of word lists into OnDoWorkAsync. Enabled is the queue's own flag and starts off. RunAsync
 * starts at most one worker at a time, which runs until the queue is canceled or, while enabled,
 * hands back a null item.
 */
using System.Threading;
using Norvovex.Components;
using System.Collections.Generic;
using Norvovex.Components.Text;

namespace Norvovex.Parsing
{
    public abstract class TextProcessor
    {
        private readonly SyncQ<List<Word>> input;
        private bool running;

        public abstract List<TextCue> Process(Block item);
        protected abstract void OnDoWorkAsync(List<Word> item);

        protected SyncQ<List<Word>> Input
        {
            get
            {
                return this.input;
            }
        }
        /// <summary>
        /// Wrapping options; a new processor wraps into cues of at most 2 lines of 37 characters
        /// and pads each cue with empty lines up to the maximum.
        /// </summary>
        public int MaxLinesPerCue { get; set; }
        public int MaxCharsPerLine { get; set; }
        public bool FillWithEmptyLines { get; set; }
        /// <summary>
        /// With SmartNewLines on, a word that ends in one of the CueEndDetectionStrings (regular
        /// expressions) ends its cue.
        /// </summary>
        public bool SmartNewLines { get; set; }
        public List<string> CueEndDetectionStrings { get; set; }

        public bool Enabled
        {
            get
            {
                return this.input.Enabled;
            }
            set
            {
                this.input.Enabled = value;
            }
        }

        protected TextProcessor()
        {
            this.input = new SyncQ<List<Word>> { Enabled = false };
            this.running = false;
            this.MaxLinesPerCue = 2;
            this.MaxCharsPerLine = 37;
            this.FillWithEmptyLines = true;
            this.SmartNewLines = false;
            this.CueEndDetectionStrings = new List<string>();
        }

        public void RunAsync(bool enable)
        {
            // The running flag is cleared when the worker leaves its loop, after which a new call
            // can start another thread.
            if (this.running)
                return;
            this.running = true;
            var thread = new Thread(this.DoWorkAsync);
            thread.Start();
            // Enabling happens only after the thread starts; with enable false, the worker
            // discards what it takes until Enabled is set.
            if (enable)
                this.Enabled = true;
        }

        public void CancelAsync()
        {
            this.Input.Cancel();
        }

        public void ProcessAsync(List<Word> item)
        {
            this.input.Enqueue(item);
        }

        private void DoWorkAsync()
        {
            while (!this.Input.Canceled)
            {
                var ret = this.Input.Dequeue();
                // Checked after Dequeue, so an item taken while the queue is disabled is dropped,
                // not kept for later.
                if (!this.Input.Enabled)
                    continue;
                // Only while enabled does a null item end the worker; while disabled, it is
                // dropped like any other item.
                if (ret == null)
                    break;
                this.OnDoWorkAsync(ret);
            }
            this.running = false;
        }
    }
}

/*
 * Lets the user pick one of the project's languages, runs the track analyzer for that language on
 * a background worker behind a modal task dialog, and then opens a report window. DoWork chains
 * the three steps in that order and returns false as soon as the language dialog or the task
 * dialog does not end with OK. The chosen language is kept in a field so that the worker handler,
 * which runs off the UI thread, can read it.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Norvovex.View;
using Norvovex.Utils;
using Norvovex.Properties;
namespace Norvovex.Commands
{
    internal sealed class AnalyzeCmd : TrackCmd
    {
        #region Fields (1)

        /// <summary>
        /// Assigned by SelectLanguage before Run starts the worker, and read only inside
        /// Worker_DoWork.
        /// </summary>
        private Language language;

        #endregion Fields

        #region Properties (2)

        // ReSharper [InheritdocConsiderUsage]
        public override bool Modify
        {
            get { return false; }
        }

        // ReSharper [InheritdocConsiderUsage]
        public override string Name
        {
            get { return Resources.CmdAnalyze_Name; }
        }

        #endregion Properties

        #region Constructors (1)

        public AnalyzeCmd(object owner)
            : base(owner)
        {
        }

        #endregion Constructors

        #region Methods (5)

        // Public Methods (1)

        // ReSharper [InheritdocConsiderUsage]
        public override bool DoWork()
        {
            // A cancelled language choice stops the command before any analysis starts, and a
            // failed run skips the report.
            if (!SelectLanguage())
                return false;
            if (!Run())
                return false;
            ShowReport();
            return true;
        }

        // Private Methods (4) 

        private bool SelectLanguage()
        {
            // The dialog lists only language Ids, so the selected Id is mapped back to its
            // Language object through Find.
            ListForm listForm = new ListForm(Project.Languages.Select(l => l.Id))
                                    {
                                        Text = Resources.CmdAnalyze_FormText,
                                        Info = Resources.CmdAnalyze_FormInfo
                                    };
            if (listForm.ShowDialog() != DialogResult.OK)
                return false;
            language = Project.Languages.Find(listForm.SelectedValue);
            return true;
        }

        private bool Run()
        {
            BackgroundWorker worker = new BackgroundWorker
                                          {
                                              WorkerReportsProgress = false,
                                              WorkerSupportsCancellation = false
                                          };
            worker.DoWork += Worker_DoWork;
            TaskForm form = new TaskForm(worker, null) { Text = Resources.CmdAnalyze_Message };
            // Run succeeds only when the task dialog closes with OK.
            return form.ShowDialog() == DialogResult.OK;
        }

        private void ShowReport()
        {
            // Show opens the report modelessly, so DoWork returns true while the report stays
            // open.
            ReportForm report = new ReportForm(Track.Analyzer.GetReport(), -1);
            report.Show();
        }

        private void Worker_DoWork(object s, DoWorkEventArgs e)
        {
            // Called first on the worker thread, before the analyzer runs there.
            Culture.Change();
            if (!(s is BackgroundWorker))
                throw new NullReferenceException();
            Track.Analyzer.Analyze(language);
            // Keeps the worker busy for an extra half second after the analysis ends.
            Thread.Sleep(500);
        }

        #endregion Methods
    }
}

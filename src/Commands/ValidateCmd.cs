/*
 * Validates the whole track on a background worker while a modal task dialog is shown, and then
 * shows the resulting report. Worker_DoWork stores the string returned by Track.Validate in
 * validationReport. After ShowDialog returns, ShowReport passes that string to a ReportForm.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Norvovex.Utils;
using Norvovex.View;

namespace Norvovex.Commands
{
    class ValidateCmd : TrackCmd
    {
        string validationReport;

        #region Properties
        public override bool Modify
        { get { return false; } }
        public override string Name
        { get { return Properties.Resources.CmdValidate_Name; } }
        #endregion

        #region Constructors
        public ValidateCmd(object owner)
            : base(owner)
        { }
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
                Text = Properties.Resources.CmdValidate_Message
            };

            tf.ShowDialog();
            // Runs after the modal dialog closes and uses whatever the worker stored in
            // validationReport.
            ShowReport();
            return true;
        }

        void ShowReport()
        {
            ReportForm rf = new ReportForm(validationReport, 860);
            // Show rather than ShowDialog, so DoWork returns while the report window stays open.
            rf.Show();
        }

        void Worker_DoWork(object s, DoWorkEventArgs e)
        {
            // Runs on the worker thread before validation starts.
            Culture.Change();

            if (!(s is BackgroundWorker))
				throw new NullReferenceException();

            validationReport = Track.Validate();

            Thread.Sleep(1000);
        }
        #endregion
    }
}

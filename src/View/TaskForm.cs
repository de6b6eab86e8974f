/*
 * Shows a modal progress dialog around a BackgroundWorker. Loading the form starts the worker with
 * the stored argument, and progress reports move the bar. Completion sets the dialog result from
 * whether the work was cancelled and closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norvovex.View
{
	internal sealed partial class TaskForm : Form
	{
		private readonly BackgroundWorker worker;
		private readonly object argument;

		private bool cancelled;

		/// <summary>
		/// Hides the form caption and routes text to the info label instead.
		/// </summary>
		public new string Text
		{
			get { return this.LblInfo.Text; }
			set { this.LblInfo.Text = value; }
		}

		public TaskForm(BackgroundWorker worker, object argument)
			: base()
		{
			if (worker == null)
				throw new ArgumentNullException("worker");

			this.worker = worker;
			this.InitializeComponent();
			// Setting CancelButton gave the button a Cancel result, which would close the dialog
			// at the click while the worker still runs; the completion handler closes it.
			this.BtnCancel.DialogResult = DialogResult.None;

			this.worker.ProgressChanged += this.Worker_ProgressChanged;
			this.worker.RunWorkerCompleted += this.Worker_RunWorkerCompleted;

			this.argument = argument;

			// Without progress reports the bar can only animate. Without cancellation support the
			// button is hidden and the label is centered.
			this.PbrProgress.Style = this.worker.WorkerReportsProgress ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
			this.LblInfo.TextAlign = this.worker.WorkerSupportsCancellation ? System.Drawing.ContentAlignment.MiddleLeft : System.Drawing.ContentAlignment.MiddleCenter;
			this.BtnCancel.Visible = this.worker.WorkerSupportsCancellation;
		}

		private void Form_Load(object s, EventArgs e)
		{
			this.worker.RunWorkerAsync(this.argument);
		}

		private void Worker_ProgressChanged(object s, ProgressChangedEventArgs e)
		{
			// A percentage outside the bar's Minimum to Maximum range makes ProgressBar throw.
			this.PbrProgress.Value = e.ProgressPercentage;
		}

		private void Worker_RunWorkerCompleted(object s, RunWorkerCompletedEventArgs e)
		{
			this.cancelled = e.Cancelled;
			this.DialogResult = this.cancelled ? DialogResult.Cancel : DialogResult.OK;
			this.Close();
		}

		private void BtnCancel_Click(object s, EventArgs e)
		{
			// While the worker is busy, the click only requests cancellation; once the worker
			// ends, the completion handler closes the form with the Cancel result.
			if (!this.worker.IsBusy)
				this.Close();
			else
				this.worker.CancelAsync();
		}
	}
}

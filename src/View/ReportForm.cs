using System.Windows.Forms;

namespace Norvovex.View
{
    /// <summary>
    /// Provides mechanism for displaying report.
    /// </summary>
    internal sealed class ReportForm : Form
    {
        /// <summary>
        /// Constructs a new instance of <see cref="ReportForm"/>.
        /// </summary>
        /// <param name="report">Text of report.</param>
        /// <param name="width">Width of report form.</param>
        public ReportForm(string report, int width = -1)
        {
            // ApplyResources inside InitializeComponent sets the designer width. An explicit width
            // must be applied afterwards, or it would be overwritten.
            this.InitializeComponent();

            // -1 keeps the designer width. Any other value, including 0, replaces it.
            this.Width = width == -1 ? this.Width : width;

            this.TbxReport.Text = report;
            // An explicit empty selection at the start keeps the report from opening fully
            // highlighted when the box takes focus.
            this.TbxReport.Select(0, 0);
        }

        /// <summary>
        /// Provides processing for when mouse clicked on a button.
        /// </summary>
        /// <param name="s">
        /// An object that triggers the event.
        /// </param>
        /// <param name="e">
        /// An instance of <see cref="System.EventArgs"/> that provides
        /// additional information about the event.
        /// </param>
        private void BtnClose_Click(
            object s, 
            System.EventArgs e)
        {
            // No DialogResult is set, so a modal ShowDialog reports Cancel.
            this.Close();
        }

        #region ' View '

        /// <summary>
        /// Enter closes the form through AcceptButton. No CancelButton is set, so Esc is not mapped
        /// to BtnClose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox TbxReport;
        private System.Windows.Forms.Button BtnClose;

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">
        /// <value>True</value> to release both managed and unmanaged resources;
        /// <value>false</value> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and configurates the components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportForm));
            this.TbxReport = new System.Windows.Forms.TextBox();
            this.BtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TbxReport
            // 
            resources.ApplyResources(this.TbxReport, "TbxReport");
            this.TbxReport.BackColor = System.Drawing.SystemColors.Window;
            this.TbxReport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxReport.Name = "TbxReport";
            this.TbxReport.ReadOnly = true;
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // ReportForm
            // 
            this.AcceptButton = this.BtnClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.TbxReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;

namespace Norvovex.Components.Playback.View
{
    public sealed partial class BackgroundForm : Form
    {
        #region Constructors
        public BackgroundForm()
        {
            InitializeComponent();
        }
        #endregion
        #region Event handlers
        private void Form_Activated(object s, EventArgs e)
        {
            this.SendToBack();
        }

        private void Form_FormClosing(object s, FormClosingEventArgs e)
        {
            // A close by the user is cancelled and the form only hidden, so the same instance can
            // be shown again; an application exit or Windows shutdown closes it.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            this.Hide();
        }

        private void ItmMaximize_Click(object s, EventArgs e)
        {
            // Removing the border before maximizing lets the black panel cover the whole screen.
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;
            this.SendToBack();
        }

        private void ItmRestore_Click(object s, EventArgs e)
        {
            // Back to the border the designer gives it.
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            WindowState = FormWindowState.Normal;
        }

        private void StpContext_Opened(object s, EventArgs e)
        {
        }

        /// <summary>
        /// Put the backdrop behind other windows again after its menu closes.
        /// </summary>
        private void StpContext_Closed(object s, ToolStripDropDownClosedEventArgs e)
        {
            this.SendToBack();
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}

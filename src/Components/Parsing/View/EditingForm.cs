using System;
using System.Windows.Forms;

namespace Norvovex.Components.Parsing.View
{
    /// <summary>
    /// Shows a script line that did not parse. Retry closes with OK and the edited line, Skip
    /// with Cancel; Stop also closes with Cancel and asks to skip every later bad line too.
    /// </summary>
    public sealed partial class EditingForm : Form
    {
        #region Properties
        public string EntryValue
        {
            get { return this.TxtEntry.Text; }
            set { this.TxtEntry.Text = value; }
        }

        public bool Stop { get; private set; }
        #endregion
        #region Constructors
        public EditingForm()
        {
            InitializeComponent();
        }
        #endregion
        #region Event handlers
        private void BtnStop_Click(object s, EventArgs e)
        {
            this.Stop = true;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}

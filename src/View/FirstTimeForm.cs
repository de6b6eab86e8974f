/*
 * Asks on first run which interface language to use. When the form closes, it saves that choice as
 * the UI culture, clears the first-time flag and writes the settings.
 */
using Norvovex.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Norvovex.View
{
    internal class FirstTimeForm : Form
    {
        private readonly Settings settings;
        private IContainer components = null; // Required by the Forms designer.
        private System.Windows.Forms.Button BtnGo;
        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Label LblMessage;
        private System.Windows.Forms.ComboBox CbxLanguage;

        public FirstTimeForm()
        {
            InitializeComponent();
            settings = Settings.Default;
            // English is preselected, so closing without a choice still stores a culture.
            CbxLanguage.SelectedIndex = 0;
        }

        private void SaveLanguage()
        {
            var selectedIndex = CbxLanguage.SelectedIndex;
            CultureInfo cultureInfo = null;
            // Maps the list position to a culture: 0 is "en" and 1 is "es"; any other index leaves
            // the setting as it was.
            switch (selectedIndex)
            {
                case 0: // English
                    cultureInfo = new CultureInfo("en");
                    break;

                case 1: // Spanish
                    cultureInfo = new CultureInfo("es");
                    break;
            }
            if (cultureInfo == null)
                return;
            settings.UI_Culture = cultureInfo;
        }

        /// <summary>
        /// Runs however the form is closed, including through the Go button, whose Cancel
        /// DialogResult closes the form.
        /// </summary>
        private void Form_FormClosing(Object s, FormClosingEventArgs e)
        {
            SaveLanguage();
            settings.App_FirstTime = false;
            settings.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstTimeForm));
            this.BtnGo = new System.Windows.Forms.Button();
            this.LblTitle = new System.Windows.Forms.Label();
            this.LblMessage = new System.Windows.Forms.Label();
            this.CbxLanguage = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // BtnGo
            // 
            this.BtnGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.BtnGo.CausesValidation = false;
            this.BtnGo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnGo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnGo.Location = new System.Drawing.Point(120, 175);
            this.BtnGo.Name = "BtnGo";
            this.BtnGo.Size = new System.Drawing.Size(75, 24);
            this.BtnGo.TabIndex = 3;
            this.BtnGo.Text = "Go";
            this.BtnGo.UseVisualStyleBackColor = true;
            // 
            // LblTitle
            // 
            this.LblTitle.BackColor = System.Drawing.SystemColors.Control;
            this.LblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LblTitle.Location = new System.Drawing.Point(15, 9);
            this.LblTitle.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(146, 24);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "Welcome!";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // LblMessage
            // 
            this.LblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMessage.BackColor = System.Drawing.SystemColors.Control;
            this.LblMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LblMessage.Location = new System.Drawing.Point(15, 33);
            this.LblMessage.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.LblMessage.Name = "LblMessage";
            this.LblMessage.Size = new System.Drawing.Size(284, 79);
            this.LblMessage.TabIndex = 1;
            this.LblMessage.Text = "Thank you very much for downloading and installing STARTIT.\r\n\r\nSTARTIT runs for " +
    "the first time. So please select the language you want to use.";
            this.LblMessage.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // CbxLanguage
            // 
            this.CbxLanguage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CbxLanguage.FormattingEnabled = true;
            this.CbxLanguage.Items.AddRange(new object[] {
            "English",
            "Spanish"});
            this.CbxLanguage.Location = new System.Drawing.Point(97, 118);
            this.CbxLanguage.Margin = new System.Windows.Forms.Padding(6);
            this.CbxLanguage.Name = "CbxLanguage";
            this.CbxLanguage.Size = new System.Drawing.Size(120, 21);
            this.CbxLanguage.TabIndex = 2;
            // 
            // FirstTimeForm
            // 
            this.AcceptButton = this.BtnGo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 211);
            this.Controls.Add(this.CbxLanguage);
            this.Controls.Add(this.LblMessage);
            this.Controls.Add(this.LblTitle);
            this.Controls.Add(this.BtnGo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstTimeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STARTIT";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.ResumeLayout(false);
        }
    }
}

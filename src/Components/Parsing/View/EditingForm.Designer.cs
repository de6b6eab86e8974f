namespace Norvovex.Components.Parsing.View
{
    partial class EditingForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditingForm));
            this.LblInfo = new System.Windows.Forms.Label();
            this.TxtEntry = new System.Windows.Forms.TextBox();
            this.BtnRetry = new System.Windows.Forms.Button();
            this.BtnSkip = new System.Windows.Forms.Button();
            this.BtnStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblInfo
            // 
            resources.ApplyResources(this.LblInfo, "LblInfo");
            this.LblInfo.Name = "LblInfo";
            // 
            // TxtEntry
            // 
            resources.ApplyResources(this.TxtEntry, "TxtEntry");
            this.TxtEntry.Name = "TxtEntry";
            // 
            // BtnRetry
            // 
            resources.ApplyResources(this.BtnRetry, "BtnRetry");
            this.BtnRetry.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnRetry.Name = "BtnRetry";
            this.BtnRetry.UseVisualStyleBackColor = true;
            // 
            // BtnSkip
            // 
            resources.ApplyResources(this.BtnSkip, "BtnSkip");
            this.BtnSkip.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnSkip.Name = "BtnSkip";
            this.BtnSkip.UseVisualStyleBackColor = true;
            // 
            // BtnStop
            // 
            resources.ApplyResources(this.BtnStop, "BtnStop");
            this.BtnStop.Name = "BtnStop";
            this.BtnStop.UseVisualStyleBackColor = true;
            this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click);
            // 
            // EditingForm
            // 
            this.AcceptButton = this.BtnRetry;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnSkip;
            this.Controls.Add(this.BtnStop);
            this.Controls.Add(this.BtnSkip);
            this.Controls.Add(this.BtnRetry);
            this.Controls.Add(this.TxtEntry);
            this.Controls.Add(this.LblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditingForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LblInfo;
        private System.Windows.Forms.TextBox TxtEntry;
        private System.Windows.Forms.Button BtnRetry;
        private System.Windows.Forms.Button BtnSkip;
        private System.Windows.Forms.Button BtnStop;
    }
}

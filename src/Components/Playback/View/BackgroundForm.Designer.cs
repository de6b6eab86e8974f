namespace Norvovex.Components.Playback.View
{
    partial class BackgroundForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.StpContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ItmMaximize = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.PnlMain = new System.Windows.Forms.Panel();
            this.StpContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // StpContext
            // 
            this.StpContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmMaximize,
            this.ItmRestore});
            this.StpContext.Name = "ContextStp";
            this.StpContext.Size = new System.Drawing.Size(129, 48);
            this.StpContext.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.StpContext_Closed);
            this.StpContext.Opened += new System.EventHandler(this.StpContext_Opened);
            // 
            // ItmMaximize
            // 
            this.ItmMaximize.Name = "ItmMaximize";
            this.ItmMaximize.Size = new System.Drawing.Size(128, 22);
            this.ItmMaximize.Text = "Maximizar";
            this.ItmMaximize.Click += new System.EventHandler(this.ItmMaximize_Click);
            // 
            // ItmRestore
            // 
            this.ItmRestore.Name = "ItmRestore";
            this.ItmRestore.Size = new System.Drawing.Size(128, 22);
            this.ItmRestore.Text = "Restaurar";
            this.ItmRestore.Click += new System.EventHandler(this.ItmRestore_Click);
            // 
            // PnlMain
            // 
            this.PnlMain.BackColor = System.Drawing.Color.Black;
            this.PnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlMain.Location = new System.Drawing.Point(0, 0);
            this.PnlMain.Name = "PnlMain";
            this.PnlMain.Size = new System.Drawing.Size(1008, 726);
            this.PnlMain.TabIndex = 1;
            // 
            // BackgroundForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1008, 726);
            this.ContextMenuStrip = this.StpContext;
            this.Controls.Add(this.PnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "BackgroundForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.StpContext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip StpContext;
        private System.Windows.Forms.ToolStripMenuItem ItmMaximize;
        private System.Windows.Forms.ToolStripMenuItem ItmRestore;
        private System.Windows.Forms.Panel PnlMain;
    }
}

namespace Norvovex.Components.Playing.Video
{
    partial class VideoForm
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
            this.ItmHideBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmShowRegions = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmBackgroundColor = new System.Windows.Forms.ToolStripMenuItem();
            this.StpContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // StpContext
            // 
            this.StpContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmHideBorder,
            this.ItmShowRegions,
            this.ItmBackgroundColor});
            this.StpContext.Name = "StpContext";
            this.StpContext.Size = new System.Drawing.Size(181, 70);
            // 
            // ItmHideBorder
            // 
            this.ItmHideBorder.CheckOnClick = true;
            this.ItmHideBorder.Name = "ItmHideBorder";
            this.ItmHideBorder.Size = new System.Drawing.Size(180, 22);
            this.ItmHideBorder.Text = "Hide border";
            this.ItmHideBorder.CheckedChanged += new System.EventHandler(this.ItmHideBorder_CheckedChanged);
            // 
            // ItmShowRegions
            // 
            this.ItmShowRegions.CheckOnClick = true;
            this.ItmShowRegions.Name = "ItmShowRegions";
            this.ItmShowRegions.Size = new System.Drawing.Size(180, 22);
            this.ItmShowRegions.Text = "Show regions";
            this.ItmShowRegions.Click += new System.EventHandler(this.ItmShowRegions_Click);
            // 
            // ItmBackgroundColor
            // 
            this.ItmBackgroundColor.Name = "ItmBackgroundColor";
            this.ItmBackgroundColor.Size = new System.Drawing.Size(180, 22);
            this.ItmBackgroundColor.Text = "Background color...";
            this.ItmBackgroundColor.Click += new System.EventHandler(this.ItmBackgroundColor_Click);
            // 
            // VideoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.ContextMenuStrip = this.StpContext;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VideoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.StpContext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip StpContext;
        private System.Windows.Forms.ToolStripMenuItem ItmHideBorder;
        private System.Windows.Forms.ToolStripMenuItem ItmShowRegions;
        private System.Windows.Forms.ToolStripMenuItem ItmBackgroundColor;
    }
}

namespace Norvovex.View
{
    partial class SettingsForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.LstPages = new System.Windows.Forms.ListView();
            this.LstImages = new System.Windows.Forms.ImageList(this.components);
            this.PnlMain = new System.Windows.Forms.Panel();
            this.BtnAccept = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LstPages
            // 
            resources.ApplyResources(this.LstPages, "LstPages");
            this.LstPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LstPages.FullRowSelect = true;
            this.LstPages.HideSelection = false;
            this.LstPages.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("LstPages.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("LstPages.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("LstPages.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("LstPages.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("LstPages.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("LstPages.Items5")))});
            this.LstPages.LargeImageList = this.LstImages;
            this.LstPages.MultiSelect = false;
            this.LstPages.Name = "LstPages";
            this.LstPages.SmallImageList = this.LstImages;
            this.LstPages.TileSize = new System.Drawing.Size(140, 52);
            this.LstPages.UseCompatibleStateImageBehavior = false;
            this.LstPages.View = System.Windows.Forms.View.SmallIcon;
            this.LstPages.SelectedIndexChanged += new System.EventHandler(this.LstPages_SelectedIndexChanged);
            // 
            // LstImages
            // 
            this.LstImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LstImages.ImageStream")));
            this.LstImages.TransparentColor = System.Drawing.Color.Transparent;
            this.LstImages.Images.SetKeyName(0, "UserInterface.png");
            this.LstImages.Images.SetKeyName(1, "Device.png");
            this.LstImages.Images.SetKeyName(2, "PlayerOptions.png");
            this.LstImages.Images.SetKeyName(3, "httpIcon.png");
            this.LstImages.Images.SetKeyName(4, "tcpIcon.png");
            this.LstImages.Images.SetKeyName(5, "spellcheck.png");
            this.LstImages.Images.SetKeyName(6, "spellcheckSettings.png");
            // 
            // PnlMain
            // 
            resources.ApplyResources(this.PnlMain, "PnlMain");
            this.PnlMain.Name = "PnlMain";
            // 
            // BtnAccept
            // 
            resources.ApplyResources(this.BtnAccept, "BtnAccept");
            this.BtnAccept.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnAccept.Name = "BtnAccept";
            this.BtnAccept.UseVisualStyleBackColor = true;
            this.BtnAccept.Click += new System.EventHandler(this.BtnAccept_Click);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnAccept);
            this.Controls.Add(this.PnlMain);
            this.Controls.Add(this.LstPages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.SettingsForm_Activated);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView LstPages;
        private System.Windows.Forms.ImageList LstImages;
        private System.Windows.Forms.Panel PnlMain;
        private System.Windows.Forms.Button BtnAccept;
        private System.Windows.Forms.Button BtnCancel;
    }
}

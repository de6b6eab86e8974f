namespace Norvovex.View
{
    partial class SpeakerEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeakerEditor));
            this.CbxMainStyle = new System.Windows.Forms.ComboBox();
            this.CbxSideStyle = new System.Windows.Forms.ComboBox();
            this.LblSideStyle = new System.Windows.Forms.Label();
            this.LblMainStyle = new System.Windows.Forms.Label();
            this.CbxMode = new System.Windows.Forms.ComboBox();
            this.TbxShort = new System.Windows.Forms.TextBox();
            this.BtnAccept = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.TbxId = new System.Windows.Forms.TextBox();
            this.TbxDescription = new System.Windows.Forms.TextBox();
            this.LblId = new System.Windows.Forms.Label();
            this.LblMode = new System.Windows.Forms.Label();
            this.LblStyle = new System.Windows.Forms.Label();
            this.LdlDescription = new System.Windows.Forms.Label();
            this.LblMode2 = new System.Windows.Forms.Label();
            this.LblShort = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CbxMainStyle
            // 
            resources.ApplyResources(this.CbxMainStyle, "CbxMainStyle");
            this.CbxMainStyle.FormattingEnabled = true;
            this.CbxMainStyle.Name = "CbxMainStyle";
            // 
            // CbxSideStyle
            // 
            resources.ApplyResources(this.CbxSideStyle, "CbxSideStyle");
            this.CbxSideStyle.FormattingEnabled = true;
            this.CbxSideStyle.Name = "CbxSideStyle";
            // 
            // LblSideStyle
            // 
            resources.ApplyResources(this.LblSideStyle, "LblSideStyle");
            this.LblSideStyle.Name = "LblSideStyle";
            // 
            // LblMainStyle
            // 
            resources.ApplyResources(this.LblMainStyle, "LblMainStyle");
            this.LblMainStyle.Name = "LblMainStyle";
            // 
            // CbxMode
            // 
            resources.ApplyResources(this.CbxMode, "CbxMode");
            this.CbxMode.FormattingEnabled = true;
            this.CbxMode.Items.AddRange(new object[] {
            resources.GetString("CbxMode.Items"),
            resources.GetString("CbxMode.Items1"),
            resources.GetString("CbxMode.Items2"),
            resources.GetString("CbxMode.Items3")});
            this.CbxMode.Name = "CbxMode";
            // 
            // TbxShort
            // 
            resources.ApplyResources(this.TbxShort, "TbxShort");
            this.TbxShort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxShort.Name = "TbxShort";
            // 
            // BtnAccept
            // 
            resources.ApplyResources(this.BtnAccept, "BtnAccept");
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
            this.BtnCancel.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // TbxId
            // 
            resources.ApplyResources(this.TbxId, "TbxId");
            this.TbxId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxId.Name = "TbxId";
            // 
            // TbxDescription
            // 
            resources.ApplyResources(this.TbxDescription, "TbxDescription");
            this.TbxDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxDescription.Name = "TbxDescription";
            // 
            // LblId
            // 
            resources.ApplyResources(this.LblId, "LblId");
            this.LblId.Name = "LblId";
            // 
            // LblMode
            // 
            resources.ApplyResources(this.LblMode, "LblMode");
            this.LblMode.Name = "LblMode";
            // 
            // LblStyle
            // 
            resources.ApplyResources(this.LblStyle, "LblStyle");
            this.LblStyle.Name = "LblStyle";
            // 
            // LdlDescription
            // 
            resources.ApplyResources(this.LdlDescription, "LdlDescription");
            this.LdlDescription.Name = "LdlDescription";
            // 
            // LblMode2
            // 
            resources.ApplyResources(this.LblMode2, "LblMode2");
            this.LblMode2.Name = "LblMode2";
            // 
            // LblShort
            // 
            resources.ApplyResources(this.LblShort, "LblShort");
            this.LblShort.Name = "LblShort";
            // 
            // SpeakerEditor
            // 
            this.AcceptButton = this.BtnAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.LblShort);
            this.Controls.Add(this.LblMode2);
            this.Controls.Add(this.TbxDescription);
            this.Controls.Add(this.LdlDescription);
            this.Controls.Add(this.CbxSideStyle);
            this.Controls.Add(this.CbxMainStyle);
            this.Controls.Add(this.LblStyle);
            this.Controls.Add(this.LblSideStyle);
            this.Controls.Add(this.LblMainStyle);
            this.Controls.Add(this.CbxMode);
            this.Controls.Add(this.LblMode);
            this.Controls.Add(this.TbxShort);
            this.Controls.Add(this.TbxId);
            this.Controls.Add(this.LblId);
            this.Controls.Add(this.BtnAccept);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpeakerEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button BtnAccept;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.ComboBox CbxMainStyle;
        private System.Windows.Forms.Label LblMainStyle;
        private System.Windows.Forms.ComboBox CbxSideStyle;
        private System.Windows.Forms.Label LblSideStyle;
        private System.Windows.Forms.TextBox TbxShort;
        private System.Windows.Forms.TextBox TbxId;
        private System.Windows.Forms.TextBox TbxDescription;
        private System.Windows.Forms.ComboBox CbxMode;
        private System.Windows.Forms.Label LblId;
        private System.Windows.Forms.Label LblMode;
        private System.Windows.Forms.Label LblStyle;
        private System.Windows.Forms.Label LdlDescription;
        private System.Windows.Forms.Label LblMode2;
        private System.Windows.Forms.Label LblShort;
    }
}

namespace Norvovex.View
{
    partial class DictionarySettings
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

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionarySettings));
            this.availableDictsListbox = new System.Windows.Forms.ListBox();
            this.installButton = new System.Windows.Forms.Button();
            this.availableDictsLabel = new System.Windows.Forms.Label();
            this.installedDictsListbox = new System.Windows.Forms.ListBox();
            this.uninstallButton = new System.Windows.Forms.Button();
            this.installedDictsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // availableDictsListbox
            // 
            resources.ApplyResources(this.availableDictsListbox, "availableDictsListbox");
            this.availableDictsListbox.FormattingEnabled = true;
            this.availableDictsListbox.Name = "availableDictsListbox";
            // 
            // installButton
            // 
            resources.ApplyResources(this.installButton, "installButton");
            this.installButton.Name = "installButton";
            this.installButton.UseVisualStyleBackColor = true;
            this.installButton.Click += new System.EventHandler(this.installButton_Click);
            // 
            // availableDictsLabel
            // 
            resources.ApplyResources(this.availableDictsLabel, "availableDictsLabel");
            this.availableDictsLabel.Name = "availableDictsLabel";
            // 
            // installedDictsListbox
            // 
            resources.ApplyResources(this.installedDictsListbox, "installedDictsListbox");
            this.installedDictsListbox.FormattingEnabled = true;
            this.installedDictsListbox.Name = "installedDictsListbox";
            // 
            // uninstallButton
            // 
            resources.ApplyResources(this.uninstallButton, "uninstallButton");
            this.uninstallButton.Name = "uninstallButton";
            this.uninstallButton.UseVisualStyleBackColor = true;
            this.uninstallButton.Click += new System.EventHandler(this.uninstallButton_Click);
            // 
            // installedDictsLabel
            // 
            resources.ApplyResources(this.installedDictsLabel, "installedDictsLabel");
            this.installedDictsLabel.Name = "installedDictsLabel";
            // 
            // DictionarySettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.installedDictsLabel);
            this.Controls.Add(this.uninstallButton);
            this.Controls.Add(this.installedDictsListbox);
            this.Controls.Add(this.availableDictsLabel);
            this.Controls.Add(this.installButton);
            this.Controls.Add(this.availableDictsListbox);
            this.Name = "DictionarySettings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox availableDictsListbox;
        private System.Windows.Forms.Button installButton;
        private System.Windows.Forms.Label availableDictsLabel;
        private System.Windows.Forms.ListBox installedDictsListbox;
        private System.Windows.Forms.Button uninstallButton;
        private System.Windows.Forms.Label installedDictsLabel;
    }
}

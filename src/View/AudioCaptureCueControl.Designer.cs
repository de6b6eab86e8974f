using System.Windows.Forms;
using Norvovex.Properties;

namespace Norvovex.View
{
    partial class AudioCaptureCueControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioCaptureCueControl));
            this.PnlContent = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // PnlContent
            // 
            resources.ApplyResources(this.PnlContent, "PnlContent");
            this.PnlContent.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.PnlContent.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PnlContent.Name = "PnlContent";
            // 
            // AudioCaptureCueControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.PnlContent);
            this.MinimumSize = new System.Drawing.Size(480, 270);
            this.Name = "AudioCaptureCueControl";
            this.Load += new System.EventHandler(this.Control_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel PnlContent;
    }
}

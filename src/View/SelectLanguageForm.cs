using System;
using System.Windows.Forms;

namespace Norvovex.View
{
    /// <summary>
    /// Provides a mechanism for setting the language.
    /// </summary>
    public class SelectLanguageForm : Form
    {
        /// <summary>
        /// Represents a callback for setting the language.
        /// </summary>
        /// <param name="newValue">New language.</param>
        public delegate void OnSetLanguage(Language newValue);

        /// <summary>
        /// Language setting behavior.
        /// </summary>
        private OnSetLanguage onSetLanguage;

        /// <summary>
        /// Constructs an instance of <see cref="SelectLanguageForm"/>.
        /// </summary>
        /// <param name="onSetLanguageCallback">Language setting behavior.</param>
        public SelectLanguageForm(OnSetLanguage onSetLanguageCallback)
        {
            // Must be assigned before the selection is set below. Setting it raises
            // SelectedIndexChanged, which calls this delegate, so a null callback would throw
            // there.
            this.onSetLanguage = onSetLanguageCallback;
            this.InitializeComponent();

            // Items are added in collection order, so a combo index matches the index the change
            // handler passes to the Languages indexer.
            foreach (Language clanguage in ProjectManager.Instance.Project.Languages)
            {
                this.languageCombobox.Items.Add(clanguage.Id);
            }

            // When the default Id is in the list, this raises SelectedIndexChanged, so the
            // callback already runs with the default language during construction. With duplicate
            // Ids, the first matching entry is selected.
            this.languageCombobox.SelectedItem = ProjectManager.Instance.Project.Languages.Default.Id;
        }

        #region ' Event Handlers '

        /// <summary>
        /// Provides processing for when mouse clicked on a button.
        /// </summary>
        /// <param name="sender">
        /// An object that triggers the event.
        /// </param>
        /// <param name="e">
        /// An instance of <see cref="EventArgs"/> that provides
        /// additional information about the event.
        /// </param>
        private void acceptButton_Click(object sender, EventArgs e)
        {
            // Only closes the form. The chosen language was already passed to the callback when it
            // was selected.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Provides processing for when mouse clicked on a button.
        /// </summary>
        /// <param name="sender">
        /// An object that triggers the event.
        /// </param>
        /// <param name="e">
        /// An instance of <see cref="EventArgs"/> that provides
        /// additional information about the event.
        /// </param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Provides processing for when the selected language changes.
        /// </summary>
        /// <param name="sender">
        /// An object that triggers the event.
        /// </param>
        /// <param name="e">
        /// An instance of <see cref="EventArgs"/> that provides
        /// additional information about the event.
        /// </param>
        private void languageCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, not on Accept. The new language is applied at once,
            // and Cancel does not undo it.
            this.onSetLanguage(ProjectManager.Instance.Project.Languages[this.languageCombobox.SelectedIndex]);
        }

        #endregion

        #region ' View '

        /// <summary>
        /// Enter maps to acceptButton and Esc to cancelButton. The fixed tool window cannot be
        /// resized.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox languageCombobox;
        private System.Windows.Forms.Label languageLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button acceptButton;

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">
        /// <value>True</value> to release both managed and unmanaged resources;
        /// <value>false</value> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and configurates the components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectLanguageForm));
            this.languageCombobox = new System.Windows.Forms.ComboBox();
            this.languageLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.acceptButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // languageCombobox
            // 
            this.languageCombobox.FormattingEnabled = true;
            resources.ApplyResources(this.languageCombobox, "languageCombobox");
            this.languageCombobox.Name = "languageCombobox";
            this.languageCombobox.SelectedIndexChanged += new System.EventHandler(this.languageCombobox_SelectedIndexChanged);
            // 
            // languageLabel
            // 
            resources.ApplyResources(this.languageLabel, "languageLabel");
            this.languageLabel.Name = "languageLabel";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // SelectLanguageForm
            // 
            this.AcceptButton = this.acceptButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.languageLabel);
            this.Controls.Add(this.languageCombobox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SelectLanguageForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

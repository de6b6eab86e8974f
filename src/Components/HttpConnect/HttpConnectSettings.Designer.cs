namespace Norvovex.Components.HttpConnect
{
    partial class HttpConnectSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HttpConnectSettings));
            this.languageLabel = new System.Windows.Forms.Label();
            this.languageToConfigureCombobox = new System.Windows.Forms.ComboBox();
            this.sendTextCheckbox = new System.Windows.Forms.CheckBox();
            this.textGroupBox = new System.Windows.Forms.GroupBox();
            this.textUrlLabel = new System.Windows.Forms.Label();
            this.textUrlTextBox = new System.Windows.Forms.TextBox();
            this.textFieldsLabel = new System.Windows.Forms.Label();
            this.textFieldsTextBox = new System.Windows.Forms.TextBox();
            this.sendAudioCheckbox = new System.Windows.Forms.CheckBox();
            this.audioGroupBox = new System.Windows.Forms.GroupBox();
            this.audioUrlLabel = new System.Windows.Forms.Label();
            this.audioUrlTextBox = new System.Windows.Forms.TextBox();
            this.audioFieldsLabel = new System.Windows.Forms.Label();
            this.audioFieldsTextBox = new System.Windows.Forms.TextBox();
            this.sendImagesCheckbox = new System.Windows.Forms.CheckBox();
            this.imageGroupBox = new System.Windows.Forms.GroupBox();
            this.imageUrlLabel = new System.Windows.Forms.Label();
            this.imageUrlTextBox = new System.Windows.Forms.TextBox();
            this.imageFieldsLabel = new System.Windows.Forms.Label();
            this.imageFieldsTextBox = new System.Windows.Forms.TextBox();
            this.savedConfigLabel = new System.Windows.Forms.Label();
            this.savedConfigCombobox = new System.Windows.Forms.ComboBox();
            this.loadConfigButton = new System.Windows.Forms.Button();
            this.deleteConfigButton = new System.Windows.Forms.Button();
            this.saveConfigLabel = new System.Windows.Forms.Label();
            this.saveConfigTextBox = new System.Windows.Forms.TextBox();
            this.saveConfigButton = new System.Windows.Forms.Button();
            this.textGroupBox.SuspendLayout();
            this.audioGroupBox.SuspendLayout();
            this.imageGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // languageLabel
            // 
            resources.ApplyResources(this.languageLabel, "languageLabel");
            this.languageLabel.Name = "languageLabel";
            // 
            // languageToConfigureCombobox
            // 
            resources.ApplyResources(this.languageToConfigureCombobox, "languageToConfigureCombobox");
            this.languageToConfigureCombobox.FormattingEnabled = true;
            this.languageToConfigureCombobox.Name = "languageToConfigureCombobox";
            this.languageToConfigureCombobox.SelectedIndexChanged += new System.EventHandler(this.languageToConfigureCombobox_SelectedIndexChanged);
            // 
            // sendTextCheckbox
            // 
            resources.ApplyResources(this.sendTextCheckbox, "sendTextCheckbox");
            this.sendTextCheckbox.Name = "sendTextCheckbox";
            this.sendTextCheckbox.UseVisualStyleBackColor = true;
            this.sendTextCheckbox.CheckedChanged += new System.EventHandler(this.sendTextCheckbox_CheckedChanged);
            // 
            // textGroupBox
            // 
            resources.ApplyResources(this.textGroupBox, "textGroupBox");
            this.textGroupBox.Controls.Add(this.textUrlLabel);
            this.textGroupBox.Controls.Add(this.textUrlTextBox);
            this.textGroupBox.Controls.Add(this.textFieldsLabel);
            this.textGroupBox.Controls.Add(this.textFieldsTextBox);
            this.textGroupBox.Name = "textGroupBox";
            this.textGroupBox.TabStop = false;
            // 
            // textUrlLabel
            // 
            resources.ApplyResources(this.textUrlLabel, "textUrlLabel");
            this.textUrlLabel.Name = "textUrlLabel";
            // 
            // textUrlTextBox
            // 
            resources.ApplyResources(this.textUrlTextBox, "textUrlTextBox");
            this.textUrlTextBox.Name = "textUrlTextBox";
            this.textUrlTextBox.TextChanged += new System.EventHandler(this.textUrlTextBox_TextChanged);
            // 
            // textFieldsLabel
            // 
            resources.ApplyResources(this.textFieldsLabel, "textFieldsLabel");
            this.textFieldsLabel.Name = "textFieldsLabel";
            // 
            // textFieldsTextBox
            // 
            this.textFieldsTextBox.Multiline = true;
            this.textFieldsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            resources.ApplyResources(this.textFieldsTextBox, "textFieldsTextBox");
            this.textFieldsTextBox.Name = "textFieldsTextBox";
            this.textFieldsTextBox.TextChanged += new System.EventHandler(this.textFieldsTextBox_TextChanged);
            // 
            // sendAudioCheckbox
            // 
            resources.ApplyResources(this.sendAudioCheckbox, "sendAudioCheckbox");
            this.sendAudioCheckbox.Name = "sendAudioCheckbox";
            this.sendAudioCheckbox.UseVisualStyleBackColor = true;
            this.sendAudioCheckbox.CheckedChanged += new System.EventHandler(this.sendAudioCheckbox_CheckedChanged);
            // 
            // audioGroupBox
            // 
            resources.ApplyResources(this.audioGroupBox, "audioGroupBox");
            this.audioGroupBox.Controls.Add(this.audioUrlLabel);
            this.audioGroupBox.Controls.Add(this.audioUrlTextBox);
            this.audioGroupBox.Controls.Add(this.audioFieldsLabel);
            this.audioGroupBox.Controls.Add(this.audioFieldsTextBox);
            this.audioGroupBox.Name = "audioGroupBox";
            this.audioGroupBox.TabStop = false;
            // 
            // audioUrlLabel
            // 
            resources.ApplyResources(this.audioUrlLabel, "audioUrlLabel");
            this.audioUrlLabel.Name = "audioUrlLabel";
            // 
            // audioUrlTextBox
            // 
            resources.ApplyResources(this.audioUrlTextBox, "audioUrlTextBox");
            this.audioUrlTextBox.Name = "audioUrlTextBox";
            this.audioUrlTextBox.TextChanged += new System.EventHandler(this.audioUrlTextBox_TextChanged);
            // 
            // audioFieldsLabel
            // 
            resources.ApplyResources(this.audioFieldsLabel, "audioFieldsLabel");
            this.audioFieldsLabel.Name = "audioFieldsLabel";
            // 
            // audioFieldsTextBox
            // 
            this.audioFieldsTextBox.Multiline = true;
            this.audioFieldsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            resources.ApplyResources(this.audioFieldsTextBox, "audioFieldsTextBox");
            this.audioFieldsTextBox.Name = "audioFieldsTextBox";
            this.audioFieldsTextBox.TextChanged += new System.EventHandler(this.audioFieldsTextBox_TextChanged);
            // 
            // sendImagesCheckbox
            // 
            resources.ApplyResources(this.sendImagesCheckbox, "sendImagesCheckbox");
            this.sendImagesCheckbox.Name = "sendImagesCheckbox";
            this.sendImagesCheckbox.UseVisualStyleBackColor = true;
            this.sendImagesCheckbox.CheckedChanged += new System.EventHandler(this.sendImagesCheckbox_CheckedChanged);
            // 
            // imageGroupBox
            // 
            resources.ApplyResources(this.imageGroupBox, "imageGroupBox");
            this.imageGroupBox.Controls.Add(this.imageUrlLabel);
            this.imageGroupBox.Controls.Add(this.imageUrlTextBox);
            this.imageGroupBox.Controls.Add(this.imageFieldsLabel);
            this.imageGroupBox.Controls.Add(this.imageFieldsTextBox);
            this.imageGroupBox.Name = "imageGroupBox";
            this.imageGroupBox.TabStop = false;
            // 
            // imageUrlLabel
            // 
            resources.ApplyResources(this.imageUrlLabel, "imageUrlLabel");
            this.imageUrlLabel.Name = "imageUrlLabel";
            // 
            // imageUrlTextBox
            // 
            resources.ApplyResources(this.imageUrlTextBox, "imageUrlTextBox");
            this.imageUrlTextBox.Name = "imageUrlTextBox";
            this.imageUrlTextBox.TextChanged += new System.EventHandler(this.imageUrlTextBox_TextChanged);
            // 
            // imageFieldsLabel
            // 
            resources.ApplyResources(this.imageFieldsLabel, "imageFieldsLabel");
            this.imageFieldsLabel.Name = "imageFieldsLabel";
            // 
            // imageFieldsTextBox
            // 
            this.imageFieldsTextBox.Multiline = true;
            this.imageFieldsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            resources.ApplyResources(this.imageFieldsTextBox, "imageFieldsTextBox");
            this.imageFieldsTextBox.Name = "imageFieldsTextBox";
            this.imageFieldsTextBox.TextChanged += new System.EventHandler(this.imageFieldsTextBox_TextChanged);
            // 
            // savedConfigLabel
            // 
            resources.ApplyResources(this.savedConfigLabel, "savedConfigLabel");
            this.savedConfigLabel.Name = "savedConfigLabel";
            // 
            // savedConfigCombobox
            // 
            resources.ApplyResources(this.savedConfigCombobox, "savedConfigCombobox");
            this.savedConfigCombobox.FormattingEnabled = true;
            this.savedConfigCombobox.Name = "savedConfigCombobox";
            // 
            // loadConfigButton
            // 
            resources.ApplyResources(this.loadConfigButton, "loadConfigButton");
            this.loadConfigButton.Name = "loadConfigButton";
            this.loadConfigButton.UseVisualStyleBackColor = true;
            this.loadConfigButton.Click += new System.EventHandler(this.loadConfigButton_Click);
            // 
            // deleteConfigButton
            // 
            resources.ApplyResources(this.deleteConfigButton, "deleteConfigButton");
            this.deleteConfigButton.Name = "deleteConfigButton";
            this.deleteConfigButton.UseVisualStyleBackColor = true;
            this.deleteConfigButton.Click += new System.EventHandler(this.deleteConfigButton_Click);
            // 
            // saveConfigLabel
            // 
            resources.ApplyResources(this.saveConfigLabel, "saveConfigLabel");
            this.saveConfigLabel.Name = "saveConfigLabel";
            // 
            // saveConfigTextBox
            // 
            resources.ApplyResources(this.saveConfigTextBox, "saveConfigTextBox");
            this.saveConfigTextBox.Name = "saveConfigTextBox";
            // 
            // saveConfigButton
            // 
            resources.ApplyResources(this.saveConfigButton, "saveConfigButton");
            this.saveConfigButton.Name = "saveConfigButton";
            this.saveConfigButton.UseVisualStyleBackColor = true;
            this.saveConfigButton.Click += new System.EventHandler(this.saveConfigButton_Click);
            // 
            // HttpConnectSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.saveConfigButton);
            this.Controls.Add(this.saveConfigTextBox);
            this.Controls.Add(this.saveConfigLabel);
            this.Controls.Add(this.deleteConfigButton);
            this.Controls.Add(this.loadConfigButton);
            this.Controls.Add(this.savedConfigCombobox);
            this.Controls.Add(this.savedConfigLabel);
            this.Controls.Add(this.imageGroupBox);
            this.Controls.Add(this.sendImagesCheckbox);
            this.Controls.Add(this.audioGroupBox);
            this.Controls.Add(this.sendAudioCheckbox);
            this.Controls.Add(this.textGroupBox);
            this.Controls.Add(this.sendTextCheckbox);
            this.Controls.Add(this.languageToConfigureCombobox);
            this.Controls.Add(this.languageLabel);
            this.Name = "HttpConnectSettings";
            this.textGroupBox.ResumeLayout(false);
            this.textGroupBox.PerformLayout();
            this.audioGroupBox.ResumeLayout(false);
            this.audioGroupBox.PerformLayout();
            this.imageGroupBox.ResumeLayout(false);
            this.imageGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label languageLabel;
        private System.Windows.Forms.ComboBox languageToConfigureCombobox;
        private System.Windows.Forms.CheckBox sendTextCheckbox;
        private System.Windows.Forms.GroupBox textGroupBox;
        private System.Windows.Forms.Label textUrlLabel;
        private System.Windows.Forms.TextBox textUrlTextBox;
        private System.Windows.Forms.Label textFieldsLabel;
        private System.Windows.Forms.TextBox textFieldsTextBox;
        private System.Windows.Forms.CheckBox sendAudioCheckbox;
        private System.Windows.Forms.GroupBox audioGroupBox;
        private System.Windows.Forms.Label audioUrlLabel;
        private System.Windows.Forms.TextBox audioUrlTextBox;
        private System.Windows.Forms.Label audioFieldsLabel;
        private System.Windows.Forms.TextBox audioFieldsTextBox;
        private System.Windows.Forms.CheckBox sendImagesCheckbox;
        private System.Windows.Forms.GroupBox imageGroupBox;
        private System.Windows.Forms.Label imageUrlLabel;
        private System.Windows.Forms.TextBox imageUrlTextBox;
        private System.Windows.Forms.Label imageFieldsLabel;
        private System.Windows.Forms.TextBox imageFieldsTextBox;
        private System.Windows.Forms.Label savedConfigLabel;
        private System.Windows.Forms.ComboBox savedConfigCombobox;
        private System.Windows.Forms.Button loadConfigButton;
        private System.Windows.Forms.Button deleteConfigButton;
        private System.Windows.Forms.Label saveConfigLabel;
        private System.Windows.Forms.TextBox saveConfigTextBox;
        private System.Windows.Forms.Button saveConfigButton;
    }
}

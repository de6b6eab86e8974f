namespace Norvovex.Components.TcpConnect
{
    partial class TcpConnectSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcpConnectSettings));
            this.sendTextCheckbox = new System.Windows.Forms.CheckBox();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.portNumeric = new System.Windows.Forms.NumericUpDown();
            this.hostLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.languageToConfigureCombobox = new System.Windows.Forms.ComboBox();
            this.languageLabel = new System.Windows.Forms.Label();
            this.destinationGroupBox = new System.Windows.Forms.GroupBox();
            this.deleteConfigButton = new System.Windows.Forms.Button();
            this.loadConfigButton = new System.Windows.Forms.Button();
            this.saveConfigLabel = new System.Windows.Forms.Label();
            this.saveConfigButton = new System.Windows.Forms.Button();
            this.saveConfigTextBox = new System.Windows.Forms.TextBox();
            this.savedConfigLabel = new System.Windows.Forms.Label();
            this.savedConfigCombobox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.portNumeric)).BeginInit();
            this.destinationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // sendTextCheckbox
            // 
            resources.ApplyResources(this.sendTextCheckbox, "sendTextCheckbox");
            this.sendTextCheckbox.Name = "sendTextCheckbox";
            this.sendTextCheckbox.UseVisualStyleBackColor = true;
            this.sendTextCheckbox.CheckedChanged += new System.EventHandler(this.sendTextCheckbox_CheckedChanged);
            // 
            // hostTextBox
            // 
            resources.ApplyResources(this.hostTextBox, "hostTextBox");
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.TextChanged += new System.EventHandler(this.hostTextBox_TextChanged);
            // 
            // portNumeric
            // 
            resources.ApplyResources(this.portNumeric, "portNumeric");
            this.portNumeric.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.portNumeric.Name = "portNumeric";
            this.portNumeric.Value = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.portNumeric.ValueChanged += new System.EventHandler(this.portNumeric_ValueChanged);
            // 
            // hostLabel
            // 
            resources.ApplyResources(this.hostLabel, "hostLabel");
            this.hostLabel.Name = "hostLabel";
            // 
            // portLabel
            // 
            resources.ApplyResources(this.portLabel, "portLabel");
            this.portLabel.Name = "portLabel";
            // 
            // languageToConfigureCombobox
            // 
            resources.ApplyResources(this.languageToConfigureCombobox, "languageToConfigureCombobox");
            this.languageToConfigureCombobox.FormattingEnabled = true;
            this.languageToConfigureCombobox.Name = "languageToConfigureCombobox";
            this.languageToConfigureCombobox.SelectedIndexChanged += new System.EventHandler(this.languageToConfigureCombobox_SelectedIndexChanged);
            // 
            // languageLabel
            // 
            resources.ApplyResources(this.languageLabel, "languageLabel");
            this.languageLabel.Name = "languageLabel";
            // 
            // destinationGroupBox
            // 
            resources.ApplyResources(this.destinationGroupBox, "destinationGroupBox");
            this.destinationGroupBox.Controls.Add(this.hostTextBox);
            this.destinationGroupBox.Controls.Add(this.portNumeric);
            this.destinationGroupBox.Controls.Add(this.portLabel);
            this.destinationGroupBox.Controls.Add(this.hostLabel);
            this.destinationGroupBox.Name = "destinationGroupBox";
            this.destinationGroupBox.TabStop = false;
            // 
            // deleteConfigButton
            // 
            resources.ApplyResources(this.deleteConfigButton, "deleteConfigButton");
            this.deleteConfigButton.Name = "deleteConfigButton";
            this.deleteConfigButton.UseVisualStyleBackColor = true;
            this.deleteConfigButton.Click += new System.EventHandler(this.deleteConfigButton_Click);
            // 
            // loadConfigButton
            // 
            resources.ApplyResources(this.loadConfigButton, "loadConfigButton");
            this.loadConfigButton.Name = "loadConfigButton";
            this.loadConfigButton.UseVisualStyleBackColor = true;
            this.loadConfigButton.Click += new System.EventHandler(this.loadConfigButton_Click);
            // 
            // saveConfigLabel
            // 
            resources.ApplyResources(this.saveConfigLabel, "saveConfigLabel");
            this.saveConfigLabel.Name = "saveConfigLabel";
            // 
            // saveConfigButton
            // 
            resources.ApplyResources(this.saveConfigButton, "saveConfigButton");
            this.saveConfigButton.Name = "saveConfigButton";
            this.saveConfigButton.UseVisualStyleBackColor = true;
            this.saveConfigButton.Click += new System.EventHandler(this.saveConfigButton_Click);
            // 
            // saveConfigTextBox
            // 
            resources.ApplyResources(this.saveConfigTextBox, "saveConfigTextBox");
            this.saveConfigTextBox.Name = "saveConfigTextBox";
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
            // TcpConnectSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deleteConfigButton);
            this.Controls.Add(this.loadConfigButton);
            this.Controls.Add(this.saveConfigLabel);
            this.Controls.Add(this.saveConfigButton);
            this.Controls.Add(this.saveConfigTextBox);
            this.Controls.Add(this.savedConfigLabel);
            this.Controls.Add(this.savedConfigCombobox);
            this.Controls.Add(this.destinationGroupBox);
            this.Controls.Add(this.sendTextCheckbox);
            this.Controls.Add(this.languageToConfigureCombobox);
            this.Controls.Add(this.languageLabel);
            this.Name = "TcpConnectSettings";
            ((System.ComponentModel.ISupportInitialize)(this.portNumeric)).EndInit();
            this.destinationGroupBox.ResumeLayout(false);
            this.destinationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox sendTextCheckbox;
        private System.Windows.Forms.TextBox hostTextBox;
        private System.Windows.Forms.NumericUpDown portNumeric;
        private System.Windows.Forms.Label hostLabel;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.ComboBox languageToConfigureCombobox;
        private System.Windows.Forms.Label languageLabel;
        private System.Windows.Forms.GroupBox destinationGroupBox;
        private System.Windows.Forms.Button deleteConfigButton;
        private System.Windows.Forms.Button loadConfigButton;
        private System.Windows.Forms.Label saveConfigLabel;
        private System.Windows.Forms.Button saveConfigButton;
        private System.Windows.Forms.TextBox saveConfigTextBox;
        private System.Windows.Forms.Label savedConfigLabel;
        private System.Windows.Forms.ComboBox savedConfigCombobox;
    }
}

namespace Norvovex.View
{
  partial class LoadTxtNotebookOptions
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadTxtNotebookOptions));
      this.cancelButton = new System.Windows.Forms.Button();
      this.acceptButton = new System.Windows.Forms.Button();
      this.maxCharsPerLineNumberSelector = new System.Windows.Forms.NumericUpDown();
      this.maxCharsPerLineLabel = new System.Windows.Forms.Label();
      this.maxLinesPerTextCueLabel = new System.Windows.Forms.Label();
      this.maxLinesPerTextCueNumberSelector = new System.Windows.Forms.NumericUpDown();
      this.fillWithEmptyLinesCheckbox = new System.Windows.Forms.CheckBox();
      this.smartCueEndCheckbox = new System.Windows.Forms.CheckBox();
      this.checkboxDotEnding = new System.Windows.Forms.CheckBox();
      this.checkboxQuestionMarkEnding = new System.Windows.Forms.CheckBox();
      this.checkboxExclamationMarkEnding = new System.Windows.Forms.CheckBox();
      this.smartDetectionOptionsLabel = new System.Windows.Forms.Label();
      this.checkboxDotdotdotEnding = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.maxCharsPerLineNumberSelector)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxLinesPerTextCueNumberSelector)).BeginInit();
      this.SuspendLayout();
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
      // maxCharsPerLineNumberSelector
      // 
      resources.ApplyResources(this.maxCharsPerLineNumberSelector, "maxCharsPerLineNumberSelector");
      this.maxCharsPerLineNumberSelector.Name = "maxCharsPerLineNumberSelector";
      this.maxCharsPerLineNumberSelector.Value = new decimal(new int[] { 37, 0, 0, 0 });
      this.maxCharsPerLineNumberSelector.ValueChanged += new System.EventHandler(this.maxCharsPerLineNumberSelector_ValueChanged);
      // 
      // maxCharsPerLineLabel
      // 
      resources.ApplyResources(this.maxCharsPerLineLabel, "maxCharsPerLineLabel");
      this.maxCharsPerLineLabel.Name = "maxCharsPerLineLabel";
      // 
      // maxLinesPerTextCueLabel
      // 
      resources.ApplyResources(this.maxLinesPerTextCueLabel, "maxLinesPerTextCueLabel");
      this.maxLinesPerTextCueLabel.Name = "maxLinesPerTextCueLabel";
      // 
      // maxLinesPerTextCueNumberSelector
      // 
      resources.ApplyResources(this.maxLinesPerTextCueNumberSelector, "maxLinesPerTextCueNumberSelector");
      this.maxLinesPerTextCueNumberSelector.Name = "maxLinesPerTextCueNumberSelector";
      this.maxLinesPerTextCueNumberSelector.Value = new decimal(new int[] { 2, 0, 0, 0 });
      this.maxLinesPerTextCueNumberSelector.ValueChanged += new System.EventHandler(this.maxLinesPerTextCueNumberSelector_ValueChanged);
      // 
      // fillWithEmptyLinesCheckbox
      // 
      resources.ApplyResources(this.fillWithEmptyLinesCheckbox, "fillWithEmptyLinesCheckbox");
      this.fillWithEmptyLinesCheckbox.Checked = true;
      this.fillWithEmptyLinesCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.fillWithEmptyLinesCheckbox.Name = "fillWithEmptyLinesCheckbox";
      this.fillWithEmptyLinesCheckbox.UseVisualStyleBackColor = true;
      this.fillWithEmptyLinesCheckbox.CheckedChanged += new System.EventHandler(this.fillWithEmptyLinesCheckbox_CheckedChanged);
      // 
      // smartCueEndCheckbox
      // 
      resources.ApplyResources(this.smartCueEndCheckbox, "smartCueEndCheckbox");
      this.smartCueEndCheckbox.Name = "smartCueEndCheckbox";
      this.smartCueEndCheckbox.UseVisualStyleBackColor = true;
      this.smartCueEndCheckbox.CheckedChanged += new System.EventHandler(this.smartCueEndCheckbox_CheckedChanged);
      // 
      // checkboxDotEnding
      // 
      resources.ApplyResources(this.checkboxDotEnding, "checkboxDotEnding");
      this.checkboxDotEnding.Checked = true;
      this.checkboxDotEnding.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkboxDotEnding.Name = "checkboxDotEnding";
      this.checkboxDotEnding.UseVisualStyleBackColor = true;
      this.checkboxDotEnding.CheckedChanged += new System.EventHandler(this.checkboxDotEnding_CheckedChanged);
      // 
      // checkboxQuestionMarkEnding
      // 
      resources.ApplyResources(this.checkboxQuestionMarkEnding, "checkboxQuestionMarkEnding");
      this.checkboxQuestionMarkEnding.Checked = true;
      this.checkboxQuestionMarkEnding.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkboxQuestionMarkEnding.Name = "checkboxQuestionMarkEnding";
      this.checkboxQuestionMarkEnding.UseVisualStyleBackColor = true;
      this.checkboxQuestionMarkEnding.CheckedChanged += new System.EventHandler(this.checkboxQuestionMarkEnding_CheckedChanged);
      // 
      // checkboxExclamationMarkEnding
      // 
      resources.ApplyResources(this.checkboxExclamationMarkEnding, "checkboxExclamationMarkEnding");
      this.checkboxExclamationMarkEnding.Checked = true;
      this.checkboxExclamationMarkEnding.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkboxExclamationMarkEnding.Name = "checkboxExclamationMarkEnding";
      this.checkboxExclamationMarkEnding.UseVisualStyleBackColor = true;
      this.checkboxExclamationMarkEnding.CheckedChanged += new System.EventHandler(this.checkboxExclamationMarkEnding_CheckedChanged);
      // 
      // smartDetectionOptionsLabel
      // 
      resources.ApplyResources(this.smartDetectionOptionsLabel, "smartDetectionOptionsLabel");
      this.smartDetectionOptionsLabel.Name = "smartDetectionOptionsLabel";
      // 
      // checkboxDotdotdotEnding
      // 
      resources.ApplyResources(this.checkboxDotdotdotEnding, "checkboxDotdotdotEnding");
      this.checkboxDotdotdotEnding.Checked = true;
      this.checkboxDotdotdotEnding.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkboxDotdotdotEnding.Name = "checkboxDotdotdotEnding";
      this.checkboxDotdotdotEnding.UseVisualStyleBackColor = true;
      this.checkboxDotdotdotEnding.CheckedChanged += new System.EventHandler(this.checkboxDotdotdotEnding_CheckedChanged);
      // 
      // LoadTxtNotebookOptions
      // 
      this.AcceptButton = this.acceptButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.Controls.Add(this.checkboxDotdotdotEnding);
      this.Controls.Add(this.smartDetectionOptionsLabel);
      this.Controls.Add(this.checkboxExclamationMarkEnding);
      this.Controls.Add(this.checkboxQuestionMarkEnding);
      this.Controls.Add(this.checkboxDotEnding);
      this.Controls.Add(this.smartCueEndCheckbox);
      this.Controls.Add(this.fillWithEmptyLinesCheckbox);
      this.Controls.Add(this.maxLinesPerTextCueLabel);
      this.Controls.Add(this.maxLinesPerTextCueNumberSelector);
      this.Controls.Add(this.maxCharsPerLineLabel);
      this.Controls.Add(this.maxCharsPerLineNumberSelector);
      this.Controls.Add(this.acceptButton);
      this.Controls.Add(this.cancelButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "LoadTxtNotebookOptions";
      ((System.ComponentModel.ISupportInitialize)(this.maxCharsPerLineNumberSelector)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxLinesPerTextCueNumberSelector)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button acceptButton;
    private System.Windows.Forms.NumericUpDown maxCharsPerLineNumberSelector;
    private System.Windows.Forms.Label maxCharsPerLineLabel;
    private System.Windows.Forms.Label maxLinesPerTextCueLabel;
    private System.Windows.Forms.NumericUpDown maxLinesPerTextCueNumberSelector;
    private System.Windows.Forms.CheckBox fillWithEmptyLinesCheckbox;
    private System.Windows.Forms.CheckBox smartCueEndCheckbox;
    private System.Windows.Forms.CheckBox checkboxDotEnding;
    private System.Windows.Forms.CheckBox checkboxQuestionMarkEnding;
    private System.Windows.Forms.CheckBox checkboxExclamationMarkEnding;
    private System.Windows.Forms.Label smartDetectionOptionsLabel;
    private System.Windows.Forms.CheckBox checkboxDotdotdotEnding;
  }
}

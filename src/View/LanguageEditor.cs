/*
 * Modal dialog that edits the Language given to its constructor: its id and its culture, chosen
 * from CultureManager.List. Accept writes the changes straight into that object and stores the
 * checkbox state in the static ShouldSetLanguageAsMain, which the caller reads after the dialog
 * closes; CurrentlyEditingLanguageIsMain, set before construction, hides that checkbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Norvovex.Components;
using Norvovex.Properties;

namespace Norvovex.View
{
  public class LanguageEditor : Form
  {
    private Language editingLanguage;
    public static bool ShouldSetLanguageAsMain = false;

    /// <summary>
    /// This variable was created to avoid the doble dialog that was appearing when modifying from the LessonGridView the main language of the course.
    /// </summary>
    public static bool CurrentlyEditingLanguageIsMain = false;

    private System.ComponentModel.IContainer components;
    private ComboBox languageCombobox;
    private Label nameLabel;
    private Label cultureLabel;
    private TextBox nameTextbox;
    private CheckBox mainCheckbox;
    private Button cancelButton;
    private Button acceptButton;

    public LanguageEditor(Language language)
    {
      // Reset here because the flag is static and would otherwise keep the previous dialog's
      // answer.
      ShouldSetLanguageAsMain = false;
      InitializeComponent();
      // Item positions mirror CultureManager.List, which acceptButton_Click relies on to map the
      // selected index back to a culture.
      foreach (CultureInfo cultureInfo in CultureManager.List)
      {
        languageCombobox.Items.Add(cultureInfo.DisplayName);
      }
      nameTextbox.Text = language.Id;
      languageCombobox.SelectedItem = language.Culture.DisplayName;
      if (CurrentlyEditingLanguageIsMain)
        mainCheckbox.Visible = false;
      editingLanguage = language;
    }

    private void acceptButton_Click(object sender, EventArgs e)
    {
      editingLanguage.Id = nameTextbox.Text;
      // With no culture selected, as when the language's own is not in the list, it keeps it.
      if (languageCombobox.SelectedIndex >= 0)
        editingLanguage.Culture = CultureManager.List[languageCombobox.SelectedIndex];
      ShouldSetLanguageAsMain = mainCheckbox.Checked;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      // Escape reaches this too, since cancelButton is the form's CancelButton; nothing is written
      // to the language.
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LanguageEditor));
      this.languageCombobox = new System.Windows.Forms.ComboBox();
      this.nameLabel = new System.Windows.Forms.Label();
      this.cultureLabel = new System.Windows.Forms.Label();
      this.nameTextbox = new System.Windows.Forms.TextBox();
      this.mainCheckbox = new System.Windows.Forms.CheckBox();
      this.cancelButton = new System.Windows.Forms.Button();
      this.acceptButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // languageCombobox
      // 
      resources.ApplyResources(this.languageCombobox, "languageCombobox");
      this.languageCombobox.FormattingEnabled = true;
      this.languageCombobox.Name = "languageCombobox";
      // 
      // nameLabel
      // 
      resources.ApplyResources(this.nameLabel, "nameLabel");
      this.nameLabel.Name = "nameLabel";
      // 
      // cultureLabel
      // 
      resources.ApplyResources(this.cultureLabel, "cultureLabel");
      this.cultureLabel.Name = "cultureLabel";
      // 
      // nameTextbox
      // 
      resources.ApplyResources(this.nameTextbox, "nameTextbox");
      this.nameTextbox.Name = "nameTextbox";
      // 
      // mainCheckbox
      // 
      resources.ApplyResources(this.mainCheckbox, "mainCheckbox");
      this.mainCheckbox.Name = "mainCheckbox";
      this.mainCheckbox.UseVisualStyleBackColor = true;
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
      // LanguageEditor
      // 
      this.AcceptButton = this.acceptButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
      this.CancelButton = this.cancelButton;
      this.Controls.Add(this.acceptButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.mainCheckbox);
      this.Controls.Add(this.nameTextbox);
      this.Controls.Add(this.cultureLabel);
      this.Controls.Add(this.nameLabel);
      this.Controls.Add(this.languageCombobox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LanguageEditor";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}

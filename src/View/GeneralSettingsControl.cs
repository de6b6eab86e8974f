/*
 * Shows and edits the general settings: UI culture, interface mode, UI font and size, three colors
 * and autosave. The constructor builds the controls, fills the fixed choice lists, then selects
 * the saved values, in that order because a combo box can only select items it already holds. Each
 * handler writes into Settings.Default and saves at once, so there is no separate apply step.
 * Autosave values are loaded only by UpdateData, which refreshes the control from settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Norvovex.Components;
using Norvovex.Components.Playback.View;
using Norvovex.Properties;


namespace Norvovex.View {
  public class GeneralSettingsControl : UserControl {
    private System.ComponentModel.IContainer components;

    private ComboBox CbxSize;
    private Label LblSize;
    private ComboBox CbxFont;
    private Label LblFont;
    private ComboBox CbxCulture;
    private Label LblCulture;
    private Label LblMessage;
    private Label LblAppeareance;
    private Panel PnlSettings;
    private ComboBox CbxInterfaceType;
    private Label LblViewMode;
    private Button selectMainHighlightColor;
    private Button selectSecondaryHighlightColor;
    private Label mainHighlightColorLabel;
    private Label secondaryHighlightColorLabel;
    private Label backgroundColorLabel;
    private Button selectBackgroundColorButton;
    private NumericUpDown autoSaveIntervalInput;
    private CheckBox autosaveEnabledCheckbox;
    private Label autosaveIntervalLabel;

    public GeneralSettingsControl() {
      InitializeComponent();
      Initialize();
      Bind();
    }

    private void Initialize() {
      // Bind selects the saved culture by equality, so a saved culture outside these four leaves
      // the box with no selection.
      CultureInfo[] cultures = new CultureInfo[] { new CultureInfo("es"), new CultureInfo("en"), new CultureInfo("ca"), new CultureInfo("fr") };

      CbxCulture.DisplayMember = "DisplayName";
      foreach(CultureInfo culture in cultures) {
        CbxCulture.Items.Add(culture);
      }

      // Position matters: indexes 0 and 1 choose the column sets in
      // CbxInterfaceType_SelectionChangeCommitted, and Bind selects by the index
      // InterfaceModeController returns.
      foreach(string type in new string[] { Resources.InterfaceMode_Simple, Resources.InterfaceMode_Complete,  Resources.None_Text } ) {
        CbxInterfaceType.Items.Add(type);
      }

      FontFamily[] fonts = FontFamily.Families;
      CbxFont.DisplayMember = "Name";
      foreach(FontFamily font in fonts) {
        CbxFont.Items.Add(font);
      }

      foreach(int size in new int[] { 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 }) {
        CbxSize.Items.Add(size);
      }
    }

    private void Bind() {
      CbxCulture.SelectedItem = Settings.Default.UI_Culture;
      CbxInterfaceType.SelectedIndex = InterfaceModeController.GetModeFromSavedSettings();
      CbxFont.Text = Settings.Default.UI_Font.FontFamily.Name;
      // Invariant formatting keeps a '.' separator, so the text parses back with the invariant
      // culture in CbxFont_SelectionChangeCommitted; for example 8.25 shows as "8.25" whatever the
      // UI culture.
      CbxSize.Text = Settings.Default.UI_Font.Size.ToString(CultureInfo.InvariantCulture);
      this.selectMainHighlightColor.BackColor = Settings.Default.UI_Highlight;
      this.selectSecondaryHighlightColor.BackColor = Settings.Default.UI_CaptionHighlight;
      this.selectBackgroundColorButton.BackColor = Settings.Default.CaptionBackgroundColor;
    }

    private void CbxCulture_SelectionChangeCommitted(object s, EventArgs e) {
      Settings.Default.UI_Culture = CbxCulture.SelectedItem as CultureInfo;
      Settings.Default.Save();
      UserMessage.ShowInfo(Resources.GeneralSettings_ApplyChanges);
    }

    private void CbxInterfaceType_SelectionChangeCommitted(object s, EventArgs e) {
      // Every item is a string, so this only stops the handler when nothing is selected.
      if (!(CbxInterfaceType.SelectedItem is string)) return;

      // Index 0 writes columns 5 and 6 to both grid settings, index 1 writes all seven columns 0
      // to 6, and index 2 leaves both untouched but still saves.
      if (CbxInterfaceType.SelectedIndex == 0) {
        Settings.Default.UI_GridColumnsEnabled = Settings.Default.UI_GridColumnsEnabledPlayer = "5,6";
      } else {
        if (CbxInterfaceType.SelectedIndex == 1) {
          Settings.Default.UI_GridColumnsEnabled = Settings.Default.UI_GridColumnsEnabledPlayer = "0,1,2,3,4,5,6";
        }
      }

      Settings.Default.Save();
    }

    /// <summary>
    /// CbxSize is wired to this handler too, so a size change rebuilds the font from both boxes;
    /// with no font family selected it returns without saving.
    /// </summary>
    private void CbxFont_SelectionChangeCommitted(object s, EventArgs e) {
      FontFamily font = CbxFont.SelectedItem as FontFamily;
      if (font == null) return;
      // A saved size that is not listed, such as the default 8.25, is only shown as the text.
      string size = (CbxSize.SelectedItem ?? CbxSize.Text).ToString();
      // The size is in points, Font's default unit; text that is not a number in invariant form
      // makes float.Parse throw.
      Settings.Default.UI_Font = new Font(font, float.Parse(size, CultureInfo.InvariantCulture));
      Settings.Default.Save();
    }

    private void selectMainHighlightColor_Click(object sender, EventArgs e) {
      var colorDialog = new ColorDialog {
        Color = this.selectMainHighlightColor.BackColor
      };
      if (colorDialog.ShowDialog(this) != DialogResult.OK) {
        return;
      }

      // The nested assignment gives the swatch and the saved color the same value.
      Settings.Default.UI_Highlight = (
        this.selectMainHighlightColor.BackColor = colorDialog.Color
      );
      Settings.Default.Save();
    }

    private void selectSecondaryHighlightColor_Click(object sender, EventArgs e) {
      var colorDialog = new ColorDialog {
        Color = this.selectSecondaryHighlightColor.BackColor
      };
      if (colorDialog.ShowDialog(this) != DialogResult.OK) {
        return;
      }

      Settings.Default.UI_CaptionHighlight = (
        this.selectSecondaryHighlightColor.BackColor = colorDialog.Color
      );
      Settings.Default.Save();
    }

    private void selectBackgroundColorButton_Click(object sender, EventArgs e) {
      var colorDialog = new ColorDialog {
        Color = this.selectBackgroundColorButton.BackColor
      };
      if (colorDialog.ShowDialog(this) != DialogResult.OK) {
        return;
      }

      // Unlike the highlight colors, this one goes to BackgroundColorManager instead of being
      // saved here; the swatch changes only after that call returns.
      BackgroundColorManager.SetBackgroundColor(colorDialog.Color);

      this.selectBackgroundColorButton.BackColor = colorDialog.Color;
    }

    /// <summary>
    /// Setting Value and Checked raises their handlers when the values differ, which save again and
    /// call AutosaveController.Enable or Disable; a saved interval outside the designer range of 1
    /// to 180 makes NumericUpDown throw.
    /// </summary>
    public void UpdateData() {
      this.selectBackgroundColorButton.BackColor = Settings.Default.CaptionBackgroundColor;
      this.autoSaveIntervalInput.Value = Settings.Default.Autosave_TimeInterval;
      this.autosaveEnabledCheckbox.Checked = Settings.Default.Autosave_Enabled;
      // Needed because CheckedChanged does not fire when the saved flag equals the current state.
      this.autoSaveIntervalInput.Enabled = this.autosaveEnabledCheckbox.Checked;
      CbxInterfaceType.SelectedIndex = InterfaceModeController.GetModeFromSavedSettings();
    }

    private void autosaveEnabledCheckbox_CheckedChanged(object sender, EventArgs e) {
      this.autoSaveIntervalInput.Enabled = autosaveEnabledCheckbox.Checked;
      if (this.autosaveEnabledCheckbox.Checked) {
        Settings.Default.Autosave_Enabled = true;
        AutosaveController.Enable();
      } else {
        Settings.Default.Autosave_Enabled = false;
        AutosaveController.Disable();
      }
      Settings.Default.Save();
    }

    private void autoSaveIntervalInput_ValueChanged(object sender, EventArgs e) {
      // The designer bounds Value to 1 to 180, so the cast always fits an int.
      int newValue = (int)this.autoSaveIntervalInput.Value;
      Settings.Default.Autosave_TimeInterval = newValue;
      Settings.Default.Save();
    }

    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de componentes

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(GeneralSettingsControl));
      this.CbxSize = new System.Windows.Forms.ComboBox();
      this.LblSize = new System.Windows.Forms.Label();
      this.CbxFont = new System.Windows.Forms.ComboBox();
      this.LblFont = new System.Windows.Forms.Label();
      this.CbxCulture = new System.Windows.Forms.ComboBox();
      this.LblCulture = new System.Windows.Forms.Label();
      this.LblMessage = new System.Windows.Forms.Label();
      this.LblAppeareance = new System.Windows.Forms.Label();
      this.PnlSettings = new System.Windows.Forms.Panel();
      this.CbxInterfaceType = new System.Windows.Forms.ComboBox();
      this.LblViewMode = new System.Windows.Forms.Label();
      this.selectMainHighlightColor = new System.Windows.Forms.Button();
      this.selectSecondaryHighlightColor = new System.Windows.Forms.Button();
      this.mainHighlightColorLabel = new System.Windows.Forms.Label();
      this.secondaryHighlightColorLabel = new System.Windows.Forms.Label();
      this.backgroundColorLabel = new System.Windows.Forms.Label();
      this.selectBackgroundColorButton = new System.Windows.Forms.Button();
      this.autoSaveIntervalInput = new System.Windows.Forms.NumericUpDown();
      this.autosaveEnabledCheckbox = new System.Windows.Forms.CheckBox();
      this.autosaveIntervalLabel = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.autoSaveIntervalInput)).BeginInit();
      this.SuspendLayout();
      // 
      // CbxSize
      // 
      this.CbxSize.FormattingEnabled = true;
      resources.ApplyResources(this.CbxSize, "CbxSize");
      this.CbxSize.Name = "CbxSize";
      this.CbxSize.SelectionChangeCommitted += new System.EventHandler(this.CbxFont_SelectionChangeCommitted);
      // 
      // LblSize
      // 
      resources.ApplyResources(this.LblSize, "LblSize");
      this.LblSize.Name = "LblSize";
      // 
      // CbxFont
      // 
      this.CbxFont.FormattingEnabled = true;
      resources.ApplyResources(this.CbxFont, "CbxFont");
      this.CbxFont.Name = "CbxFont";
      this.CbxFont.SelectionChangeCommitted += new System.EventHandler(this.CbxFont_SelectionChangeCommitted);
      // 
      // LblFont
      // 
      resources.ApplyResources(this.LblFont, "LblFont");
      this.LblFont.Name = "LblFont";
      // 
      // CbxCulture
      // 
      this.CbxCulture.FormattingEnabled = true;
      resources.ApplyResources(this.CbxCulture, "CbxCulture");
      this.CbxCulture.Name = "CbxCulture";
      this.CbxCulture.SelectionChangeCommitted += new System.EventHandler(this.CbxCulture_SelectionChangeCommitted);
      // 
      // LblCulture
      // 
      resources.ApplyResources(this.LblCulture, "LblCulture");
      this.LblCulture.Name = "LblCulture";
      // 
      // LblMessage
      // 
      resources.ApplyResources(this.LblMessage, "LblMessage");
      this.LblMessage.Name = "LblMessage";
      // 
      // LblAppeareance
      // 
      this.LblAppeareance.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.LblAppeareance, "LblAppeareance");
      this.LblAppeareance.Name = "LblAppeareance";
      // 
      // PnlSettings
      // 
      this.PnlSettings.BackColor = System.Drawing.Color.Black;
      resources.ApplyResources(this.PnlSettings, "PnlSettings");
      this.PnlSettings.Name = "PnlSettings";
      // 
      // CbxInterfaceType
      // 
      this.CbxInterfaceType.FormattingEnabled = true;
      resources.ApplyResources(this.CbxInterfaceType, "CbxInterfaceType");
      this.CbxInterfaceType.Name = "CbxInterfaceType";
      this.CbxInterfaceType.SelectionChangeCommitted += new System.EventHandler(this.CbxInterfaceType_SelectionChangeCommitted);
      // 
      // LblViewMode
      // 
      resources.ApplyResources(this.LblViewMode, "LblViewMode");
      this.LblViewMode.Name = "LblViewMode";
      // 
      // selectMainHighlightColor
      // 
      resources.ApplyResources(this.selectMainHighlightColor, "selectMainHighlightColor");
      this.selectMainHighlightColor.Name = "selectMainHighlightColor";
      this.selectMainHighlightColor.UseVisualStyleBackColor = true;
      this.selectMainHighlightColor.Click += new System.EventHandler(this.selectMainHighlightColor_Click);
      // 
      // selectSecondaryHighlightColor
      // 
      resources.ApplyResources(this.selectSecondaryHighlightColor, "selectSecondaryHighlightColor");
      this.selectSecondaryHighlightColor.Name = "selectSecondaryHighlightColor";
      this.selectSecondaryHighlightColor.UseVisualStyleBackColor = true;
      this.selectSecondaryHighlightColor.Click += new System.EventHandler(this.selectSecondaryHighlightColor_Click);
      // 
      // mainHighlightColorLabel
      // 
      resources.ApplyResources(this.mainHighlightColorLabel, "mainHighlightColorLabel");
      this.mainHighlightColorLabel.Name = "mainHighlightColorLabel";
      // 
      // secondaryHighlightColorLabel
      // 
      resources.ApplyResources(this.secondaryHighlightColorLabel, "secondaryHighlightColorLabel");
      this.secondaryHighlightColorLabel.Name = "secondaryHighlightColorLabel";
      // 
      // backgroundColorLabel
      // 
      resources.ApplyResources(this.backgroundColorLabel, "backgroundColorLabel");
      this.backgroundColorLabel.Name = "backgroundColorLabel";
      // 
      // selectBackgroundColorButton
      // 
      resources.ApplyResources(this.selectBackgroundColorButton, "selectBackgroundColorButton");
      this.selectBackgroundColorButton.Name = "selectBackgroundColorButton";
      this.selectBackgroundColorButton.UseVisualStyleBackColor = true;
      this.selectBackgroundColorButton.Click += new System.EventHandler(this.selectBackgroundColorButton_Click);
      // 
      // autoSaveIntervalInput
      // 
      resources.ApplyResources(this.autoSaveIntervalInput, "autoSaveIntervalInput");
      this.autoSaveIntervalInput.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
      this.autoSaveIntervalInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.autoSaveIntervalInput.Name = "autoSaveIntervalInput";
      this.autoSaveIntervalInput.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
      this.autoSaveIntervalInput.ValueChanged += new System.EventHandler(this.autoSaveIntervalInput_ValueChanged);
      // 
      // autosaveEnabledCheckbox
      // 
      resources.ApplyResources(this.autosaveEnabledCheckbox, "autosaveEnabledCheckbox");
      this.autosaveEnabledCheckbox.Name = "autosaveEnabledCheckbox";
      this.autosaveEnabledCheckbox.UseVisualStyleBackColor = true;
      this.autosaveEnabledCheckbox.CheckedChanged += new System.EventHandler(this.autosaveEnabledCheckbox_CheckedChanged);
      // 
      // autosaveIntervalLabel
      // 
      resources.ApplyResources(this.autosaveIntervalLabel, "autosaveIntervalLabel");
      this.autosaveIntervalLabel.Name = "autosaveIntervalLabel";
      // 
      // GeneralSettingsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.autosaveIntervalLabel);
      this.Controls.Add(this.autosaveEnabledCheckbox);
      this.Controls.Add(this.autoSaveIntervalInput);
      this.Controls.Add(this.selectBackgroundColorButton);
      this.Controls.Add(this.backgroundColorLabel);
      this.Controls.Add(this.secondaryHighlightColorLabel);
      this.Controls.Add(this.mainHighlightColorLabel);
      this.Controls.Add(this.selectSecondaryHighlightColor);
      this.Controls.Add(this.selectMainHighlightColor);
      this.Controls.Add(this.CbxInterfaceType);
      this.Controls.Add(this.LblViewMode);
      this.Controls.Add(this.LblMessage);
      this.Controls.Add(this.LblAppeareance);
      this.Controls.Add(this.PnlSettings);
      this.Controls.Add(this.CbxSize);
      this.Controls.Add(this.LblSize);
      this.Controls.Add(this.CbxFont);
      this.Controls.Add(this.LblFont);
      this.Controls.Add(this.CbxCulture);
      this.Controls.Add(this.LblCulture);
      this.Name = "GeneralSettingsControl";
      ((System.ComponentModel.ISupportInitialize)(this.autoSaveIntervalInput)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}

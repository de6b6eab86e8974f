/*
 * A tool window lets the user type text, copies it into a read-only preview, can re-wrap it to a
 * character width, and sends it to the playback manager as a text cue. Typing and changes to the
 * checkboxes and numeric boxes all run Execute. In normal mode, Execute wraps the preview, plays
 * it when autoplay is on and the preview has more lines than the limit, and shows each line's
 * length. In roll-on mode, it plays the preview whenever the text ends in a space or newline. The
 * nested Immediate class holds the chosen language, region and speaker, which are filled from the
 * current project on activation and reset when the project is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Norvovex.Properties;
using Norvovex.View;

namespace Norvovex.Components.Playback.View {
  /// <summary>
  /// The form keeps the most recently constructed instance in a static field, so ClearFields works
  /// only after a form has been created.
  /// </summary>
  internal sealed class ImmediateForm : Form {
    private readonly ProjectManager projectManager;
    private readonly Immediate immediate;

    // save User input
    private bool autoLineEnd;
    /// <summary>
    /// Mirrors autoPlayCheckbox.Checked and controls whether PlayText splits the preview by
    /// NumLines.
    /// </summary>
    private bool autoPlay;

    /// <summary>
    /// InitializeComponent must run first because the controls are created there. Setting
    /// modeCombobox.SelectedIndex afterwards raises SelectedIndexChanged, which enables the
    /// normal-mode group and the play button. Dispose removes both project event subscriptions.
    /// </summary>
    public ImmediateForm() {
      InitializeComponent();
      this.projectManager =  ProjectManager.Instance ;
      this.projectManager.ProjectDiposed += this.ProjectManager_ProjectClosed ;
      this.projectManager.ProjectLoaded += this.ProjectManager_ProjectLoaded ;

      this.immediate = new Immediate();
      modeCombobox.SelectedIndex = 0;
      Instance = this ;
    }

    private static ImmediateForm Instance;

    // Clear fields
    public static void ClearFields() {
      // Each assignment raises the control's change event, so Execute re-runs several times while
      // the fields are reset. Clearing TbxText also empties the preview through
      // TbxText_TextChanged.
      Instance.TbxPreview.Text = "" ;
      Instance.TbxText.Text = "" ;
      Instance.modeCombobox.SelectedIndex = 0;
      Instance.charactersPerLine.Value = 32;
      Instance.NumLines.Value = 1;
      Instance.autoPlayCheckbox.Checked = false;
      Instance.ChxFitText.Checked = false;
    }


    #region Events

    /// <summary>
    /// When the text box has focus, Tab plays the preview and returns true so focus does not move
    /// on. Escape empties the text, which clears the preview through TextChanged, and then still
    /// reaches the base handling.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      if (keyData == Keys.Tab && ActiveControl == this.TbxText) {
        this.PlayText() ;
        return true ;
      } else if (keyData == Keys.Escape && ActiveControl == this.TbxText) {
        TbxText.Text = string.Empty ;
      }
      return base.ProcessCmdKey(ref msg, keyData) ;
    }

    #region Action

    /// <summary>
    /// An empty preview plays nothing. With autoplay in normal mode, the first NumLines lines are
    /// played and the rest go back into TbxText; for example, with NumLines 2 and preview "a", "b",
    /// "c", the cue gets "a" and "b" and TbxText becomes "c". Without autoplay, or in roll-on mode,
    /// the whole preview is sent.
    /// </summary>
    private void PlayText() {
      if(string.IsNullOrEmpty(TbxPreview.Text)) {
        return;
      }

      if (modeCombobox.SelectedIndex == 0) {
        //normal mode
        string text;
        string resto = string.Empty;
        if (autoPlay) {
          //AUTOPLAY ON
          if (TbxPreview.Lines.Length == NumLines.Value) {
            //The preview is complete so we play it and empty the text
            text = TbxPreview.Text;
          } else {
            // -> otherwise we split it
            int lines = TbxPreview.Lines.Length;// Case Ok for playback lines limit is >=4 but lines number isn't limited in preview
            int i = 0;
            text = TbxPreview.Lines[i++];
            while (i < NumLines.Value && i < lines) {
              string line = TbxPreview.Lines[i++];
              text += "\r\n" + line;
            }
            // The else branch also covers a preview shorter than NumLines; there the loop copies
            // every line and no remainder is left.
            if(i < lines) {
              //overflow, Leave the remaining lines to the field
              resto = TbxPreview.Lines[i++];
              while (i < lines) {
                string line = TbxPreview.Lines[i++];
                resto += "\r\n" + line;
              }
            }
          }
        } else {
          //AUTOPLAY OFF
          text = TbxPreview.Text;
        }
        this.immediate.PlayCaption(text, (int)NumLines.Value);
        // Assigning TbxText raises TextChanged, which reruns Execute on the remainder. If the
        // remainder still exceeds NumLines with autoplay on, PlayText runs again, so a long
        // overflow is played in successive chunks. Without autoplay, resto is empty and the box is
        // cleared.
        TbxText.Text = resto;
        TbxText.SelectionStart = resto.Length;//because we remove the text from the textbox and then we relocate the caret at the end of the line 
      } else {
        //rollon mode
        this.immediate.PlayRollon(TbxPreview.Text);
      }
    }
    #endregion
    #endregion


    #region AUTOLINE


    /// <summary>
    /// Handler di Autolineend
    /// </summary>
    private void AutoLineEndReplace() {
      // Existing breaks are first turned into spaces, and each pair of spaces becomes one. The
      // text is then wrapped greedily by turning chosen spaces into '\n', counting characters from
      // the last break. With width 10, "aaa bbb ccc ddd" becomes "aaa bbb" and "ccc ddd".
      if (string.IsNullOrEmpty(TbxPreview.Text)) {
        return;
      }
      char[] txt = TbxPreview.Text.Replace("\r\n", " ").Replace("\n", " ").Replace("  ", " ").ToCharArray();
      int lastbreak = 0;
      int lastspace = 0;
      for (int i = 0; i < txt.Length; i++) {
        while (i < txt.Length && txt[i] != ' ') {
          i++;
        }
        if (i == txt.Length) {
          break;
        }
        lastspace = i;
        // A word that already reaches the width on its own gets the break right after it, so an
        // overlong word stays whole on its own line. The continue lets the for loop's i++ step
        // past the new break.
        if (i - lastbreak >= charactersPerLine.Value) {
          txt[i] = '\n';
          lastbreak = i + 1;
          continue;
        }
        // Advances space by space, remembering the space before the current position, until the
        // line reaches the width or the text ends.
        while (i < txt.Length && i - lastbreak < charactersPerLine.Value) {
          lastspace = i;
          i++;
          while (i < txt.Length && txt[i] != ' ') {
            i++;
          }
        }
        // The rest of the text fits, so no break is needed; else it goes at the last space.
        if (i == txt.Length && i - lastbreak < charactersPerLine.Value) {
          break;
        }
        txt[lastspace] = '\n';
        lastbreak = lastspace + 1;
        // Scanning resumes from the new break, so the next line is measured from lastbreak.
        i = lastspace;
      }
      // '\n' is turned back into "\r\n" so TextBox.Lines and the "\r\n" split in PlayCaption both
      // see the new lines.
      TbxPreview.Text = new string(txt).Replace("\n", "\r\n");
    }
    #endregion

    #region HANDLER


    private void Form_FormClosing(object s, FormClosingEventArgs e) {
      // Closing by the user only hides the form, so typed text, settings and the static Instance
      // all stay alive; an application exit or Windows shutdown closes it.
      if (e.CloseReason != CloseReason.UserClosing)
        return;
      // Cancelling keeps the same form object, so showing it again restores its state.
      e.Cancel = true;
      Hide();
    }

    /// <summary>
    /// Only enables the combos; their items are filled in ImmediateForm_Activated.
    /// </summary>
    private void ProjectManager_ProjectLoaded(object s, EventArgs e) {
      CbxLanguage.Enabled = true;
      CbxSpeaker.Enabled = true;
      CbxRegion.Enabled = true;
    }

    private void ProjectManager_ProjectClosed(object s, EventArgs e) {
      // Resetting the selections makes the next activation pick the first entry of whichever
      // project is loaded next.
      this.immediate.Clear();
      CbxLanguage.Items.Clear();
      CbxLanguage.Enabled = false;
      CbxSpeaker.Items.Clear();
      CbxSpeaker.Enabled = false;
      CbxRegion.Items.Clear();
      CbxRegion.Enabled = false;
    }

    private void TbxText_TextChanged(object s, EventArgs e) {
      // The preview is always rebuilt from the typed text, so wrapping is recomputed from scratch
      // on every keystroke.
      TbxPreview.Text = TbxText.Text;

      this.Execute();
    }

    private void Execute() {
      if (modeCombobox.SelectedIndex == 0) {
        //NORMAL MODE
        //Apply Autoendline
        if (autoLineEnd) {
          // Wrapping runs before the autoplay check so the line count tested below is the wrapped
          // count.
          this.AutoLineEndReplace();
        }

        //Play automatically when autoplay is enabled and the preview exceeds the line limit
        if (this.autoPlay && (TbxPreview.Lines.Length > NumLines.Value)) {
          this.PlayText();
        }

        //result line Length
        string lines = TbxPreview.Lines.Select(l => string.Format("{0} - ", l.Length)).Aggregate(string.Empty, string.Concat);
        lines += "X";//Trailing marker that keeps the length info from escaping the label.
        LblInfo.Text = lines;
      } else {
        //ROLLON MODE
        if (TbxPreview.Text.Length > 0) {
          // Sends the whole preview each time a word ends with a typed space or Enter.
          if(TbxPreview.Text[TbxPreview.Text.Length - 1] == ' ' || TbxPreview.Text[TbxPreview.Text.Length - 1] == '\n') {
            this.PlayText();
          }
        }
        LblInfo.Text = "";
      }
    }

    #region Immedate Properties

    /// <summary>
    /// SelectionChangeCommitted fires for user choices, not for the programmatic selection in
    /// ImmediateForm_Activated. The index maps straight into the project list because the combo is
    /// filled in the same order.
    /// </summary>
    private void CbxLanguage_SelectionChangeCommitted(object s, EventArgs e) {
      if (CbxLanguage.SelectedIndex > -1) {
        this.immediate.Language = projectManager.Project.Languages[CbxLanguage.SelectedIndex];
      }
    }

    private void CbxRegion_SelectionChangeCommitted(object s, EventArgs e) {
      if (CbxRegion.SelectedIndex > -1) {
        this.immediate.Region = projectManager.Project.Regions[CbxRegion.SelectedIndex];
      }
    }

    private void CbxSpeaker_SelectionChangeCommitted(object s, EventArgs e) {
      if (CbxSpeaker.SelectedIndex > -1) {
        this.immediate.Speaker = projectManager.Project.Speakers[CbxSpeaker.SelectedIndex];
      }
    }

    // Checkbox changed
    private void ChxFitText_CheckedChanged(object s, EventArgs e) {
      // The width control is usable only while fit text is on.
      charactersPerLineLabel.Enabled = charactersPerLine.Enabled = ChxFitText.Checked;
      this.autoLineEnd = ChxFitText.Checked;
      // The preview is rebuilt from the typed text, so unchecking drops the breaks fit text put in.
      TbxPreview.Text = TbxText.Text;
      this.Execute();
    }
    #endregion
    #region Commands

    // autoplay changed
    private void autoPlayCheckbox_CheckedChanged(object sender, EventArgs e) {
      // NumLines is editable only with autoplay on, but PlayText still passes its value to
      // PlayCaption, which pads the cue to that many lines.
      LblMaxLines.Enabled = NumLines.Enabled = autoPlayCheckbox.Checked;
      this.autoPlay = autoPlayCheckbox.Checked;
      this.Execute();
    }
    private void BtnPlay_Click(object s, EventArgs e) {
      // Focus returns to the text box so typing can continue and Tab keeps playing.
      TbxText.Focus();
      this.PlayText();
    }
    private void charactersPerLine_ValueChanged(object sender, EventArgs e) {
      this.Execute();
    }
    private void NumLines_ValueChanged(object sender, EventArgs e) {
      this.Execute();
    }


    private void characterLimit_ValueChanged(object sender, EventArgs e) {
      this.Execute();
    }

    //Menu Item, show the display windows.
    private void showDisplayWindowsToolStripMenuItem_Click(object sender, EventArgs e) {
      MainForm.Instance.ShowDisplayWindows();
    }
    //Menu Item, show the 3rd party player window.
    private void reproductorToolStripMenuItem_Click(object sender, EventArgs e) {
      MainForm.Instance.ShowPlayerWindow();
    }
    //Mode Combobox, change the sections availability
    private void modeCombobox_SelectedIndexChanged(object sender, EventArgs e) {
      //Show/Hide Normal section
      BtnPlay.Enabled = normalGroup.Enabled = modeCombobox.SelectedIndex == 0;
      rollOnGroup.Enabled = modeCombobox.SelectedIndex == 1;
    }

    /// <summary>
    /// The combos are refilled on every activation so they follow the current project. When nothing
    /// is chosen yet, the first entry of each list is used, which expects each list to hold at
    /// least one item.
    /// </summary>
    private void ImmediateForm_Activated(object sender, EventArgs e) {
      if (this.projectManager.Project == null) {
        return;
      }

      // Fill "Languages"
      CbxLanguage.Items.Clear();
      for (int i = 0; i < this.projectManager.Project.Languages.Count; i++) {
        CbxLanguage.Items.Add(this.projectManager.Project.Languages[i].Id);
      }

      // Fill "Regions"
      CbxRegion.Items.Clear();
      for (int i = 0; i < this.projectManager.Project.Regions.Count; i++) {
        CbxRegion.Items.Add(this.projectManager.Project.Regions[i].Id);
      }

      // Fill "Speakers"
      CbxSpeaker.Items.Clear();
      for (int i = 0; i < this.projectManager.Project.Speakers.Count; i++) {
        CbxSpeaker.Items.Add(this.projectManager.Project.Speakers[i].Id);
      }

      if (this.immediate.Language == null) {
        CbxLanguage.SelectedIndex = 0;
        this.immediate.Language = this.projectManager.Project.Languages[0];
      }

      if (this.immediate.Region == null) {
        CbxRegion.SelectedIndex = 0;
        this.immediate.Region = this.projectManager.Project.Regions[0];
      }

      if (this.immediate.Speaker == null) {
        CbxSpeaker.SelectedIndex = 0;
        this.immediate.Speaker = this.projectManager.Project.Speakers[0];
      }

      // The refilled combos show the choices already made.
      CbxLanguage.SelectedItem = this.immediate.Language.Id;
      CbxRegion.SelectedItem = this.immediate.Region.Id;
      CbxSpeaker.SelectedItem = this.immediate.Speaker.Id;
    }
    //Takes the textbox preview field and saves it in a selected document (disk icon)
    private void saveTextButton_Click(object sender, EventArgs e) {
      Stream myStream;
      SaveFileDialog saveTextDialog = new SaveFileDialog();

      saveTextDialog.Filter = Resources.CmdParse_DialogFilter;
      saveTextDialog.RestoreDirectory = true;




      if (saveTextDialog.ShowDialog() == DialogResult.OK) {
        if ((myStream = saveTextDialog.OpenFile()) != null) {
          //Save the text field
          byte[] text = Encoding.UTF8.GetBytes(TbxPreview.Text);
          myStream.Write(text, 0, text.Length);
          myStream.Close();
        }
      }
    }


    #endregion
    #endregion

    #region Auto generated code
    /// <summary>
    /// Removing the handlers keeps the singleton manager from holding this form and calling into
    /// disposed controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // The project manager outlives the window.
      if (disposing) {
        this.projectManager.ProjectDiposed -= this.ProjectManager_ProjectClosed;
        this.projectManager.ProjectLoaded -= this.ProjectManager_ProjectLoaded;
      }
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private IContainer components;

    /// <summary>
    /// Designer setup: NumLines ranges 1–4, and charactersPerLine ranges 1–150 with a default of
    /// 32. Mode item 0 is normal and item 1 is roll-on.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ImmediateForm));
      TbxText = new TextBox();
      LblText = new Label();
      LblRegion = new Label();
      CbxRegion = new ComboBox();
      LblSpeaker = new Label();
      CbxSpeaker = new ComboBox();
      LblInfo = new Label();
      LblLanguage = new Label();
      CbxLanguage = new ComboBox();
      BtnPlay = new Button();
      NumLines = new NumericUpDown();
      ChxFitText = new CheckBox();
      LblMaxLines = new Label();
      TbxPreview = new TextBox();
      LblPreview = new Label();
      mainMenuStrip = new MenuStrip();
      mainToolStripMenuItem = new ToolStripMenuItem();
      showDisplayWindowsToolStripMenuItem = new ToolStripMenuItem();
      reproductorToolStripMenuItem = new ToolStripMenuItem();
      autoPlayCheckbox = new CheckBox();
      charactersPerLineLabel = new Label();
      charactersPerLine = new NumericUpDown();
      modeCombobox = new ComboBox();
      modeLabel = new Label();
      characterLimitLabel = new Label();
      normalGroup = new GroupBox();
      rollOnGroup = new GroupBox();
      saveTextButton = new Button();
      ((ISupportInitialize)(NumLines)).BeginInit();
      mainMenuStrip.SuspendLayout();
      ((ISupportInitialize)(charactersPerLine)).BeginInit();
      normalGroup.SuspendLayout();
      rollOnGroup.SuspendLayout();
      SuspendLayout();
      // 
      // TbxText
      // 
      TbxText.BorderStyle = BorderStyle.FixedSingle;
      resources.ApplyResources(TbxText, "TbxText");
      TbxText.Name = "TbxText";
      TbxText.TextChanged += TbxText_TextChanged;
      // 
      // LblText
      // 
      LblText.BackColor = SystemColors.Control;
      resources.ApplyResources(LblText, "LblText");
      LblText.Name = "LblText";
      // 
      // LblRegion
      // 
      LblRegion.BackColor = SystemColors.Control;
      resources.ApplyResources(LblRegion, "LblRegion");
      LblRegion.Name = "LblRegion";
      // 
      // CbxRegion
      // 
      resources.ApplyResources(CbxRegion, "CbxRegion");
      CbxRegion.FormattingEnabled = true;
      CbxRegion.Name = "CbxRegion";
      CbxRegion.SelectionChangeCommitted += CbxRegion_SelectionChangeCommitted;
      // 
      // LblSpeaker
      // 
      LblSpeaker.BackColor = SystemColors.Control;
      resources.ApplyResources(LblSpeaker, "LblSpeaker");
      LblSpeaker.Name = "LblSpeaker";
      // 
      // CbxSpeaker
      // 
      resources.ApplyResources(CbxSpeaker, "CbxSpeaker");
      CbxSpeaker.FormattingEnabled = true;
      CbxSpeaker.Name = "CbxSpeaker";
      CbxSpeaker.SelectionChangeCommitted += CbxSpeaker_SelectionChangeCommitted;
      // 
      // LblInfo
      // 
      LblInfo.BackColor = SystemColors.Control;
      resources.ApplyResources(LblInfo, "LblInfo");
      LblInfo.Name = "LblInfo";
      // 
      // LblLanguage
      // 
      LblLanguage.BackColor = SystemColors.Control;
      resources.ApplyResources(LblLanguage, "LblLanguage");
      LblLanguage.Name = "LblLanguage";
      // 
      // CbxLanguage
      // 
      resources.ApplyResources(CbxLanguage, "CbxLanguage");
      CbxLanguage.FormattingEnabled = true;
      CbxLanguage.Name = "CbxLanguage";
      CbxLanguage.SelectionChangeCommitted += CbxLanguage_SelectionChangeCommitted;
      // 
      // BtnPlay
      // 
      BtnPlay.CausesValidation = false;
      BtnPlay.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(BtnPlay, "BtnPlay");
      BtnPlay.Name = "BtnPlay";
      BtnPlay.UseVisualStyleBackColor = true;
      BtnPlay.Click += BtnPlay_Click;
      // 
      // NumLines
      // 
      resources.ApplyResources(NumLines, "NumLines");
      NumLines.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
      NumLines.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      NumLines.Name = "NumLines";
      NumLines.Value = new decimal(new int[] { 1, 0, 0, 0 });
      NumLines.ValueChanged += NumLines_ValueChanged;
      // 
      // ChxFitText
      // 
      resources.ApplyResources(ChxFitText, "ChxFitText");
      ChxFitText.Name = "ChxFitText";
      ChxFitText.UseVisualStyleBackColor = true;
      ChxFitText.CheckedChanged += ChxFitText_CheckedChanged;
      // 
      // LblMaxLines
      // 
      resources.ApplyResources(LblMaxLines, "LblMaxLines");
      LblMaxLines.Name = "LblMaxLines";
      // 
      // TbxPreview
      // 
      TbxPreview.BackColor = SystemColors.Menu;
      TbxPreview.BorderStyle = BorderStyle.FixedSingle;
      resources.ApplyResources(TbxPreview, "TbxPreview");
      TbxPreview.Name = "TbxPreview";
      TbxPreview.ReadOnly = true;
      // 
      // LblPreview
      // 
      LblPreview.BackColor = SystemColors.Control;
      resources.ApplyResources(LblPreview, "LblPreview");
      LblPreview.Name = "LblPreview";
      // 
      // mainMenuStrip
      // 
      mainMenuStrip.Items.AddRange(new ToolStripItem[] {
            mainToolStripMenuItem});
      resources.ApplyResources(mainMenuStrip, "mainMenuStrip");
      mainMenuStrip.Name = "mainMenuStrip";
      // 
      // mainToolStripMenuItem
      // 
      mainToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            showDisplayWindowsToolStripMenuItem,
            reproductorToolStripMenuItem});
      mainToolStripMenuItem.Name = "mainToolStripMenuItem";
      resources.ApplyResources(mainToolStripMenuItem, "mainToolStripMenuItem");
      // 
      // showDisplayWindowsToolStripMenuItem
      // 
      showDisplayWindowsToolStripMenuItem.Name = "showDisplayWindowsToolStripMenuItem";
      resources.ApplyResources(showDisplayWindowsToolStripMenuItem, "showDisplayWindowsToolStripMenuItem");
      showDisplayWindowsToolStripMenuItem.Click += showDisplayWindowsToolStripMenuItem_Click;
      // 
      // reproductorToolStripMenuItem
      // 
      reproductorToolStripMenuItem.Name = "reproductorToolStripMenuItem";
      resources.ApplyResources(reproductorToolStripMenuItem, "reproductorToolStripMenuItem");
      reproductorToolStripMenuItem.Click += reproductorToolStripMenuItem_Click;
      // 
      // autoPlayCheckbox
      // 
      resources.ApplyResources(autoPlayCheckbox, "autoPlayCheckbox");
      autoPlayCheckbox.Name = "autoPlayCheckbox";
      autoPlayCheckbox.UseVisualStyleBackColor = true;
      autoPlayCheckbox.CheckedChanged += autoPlayCheckbox_CheckedChanged;
      // 
      // charactersPerLineLabel
      // 
      resources.ApplyResources(charactersPerLineLabel, "charactersPerLineLabel");
      charactersPerLineLabel.Name = "charactersPerLineLabel";
      // 
      // charactersPerLine
      // 
      resources.ApplyResources(charactersPerLine, "charactersPerLine");
      charactersPerLine.Maximum = new decimal(new int[] { 150, 0, 0, 0 });
      charactersPerLine.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      charactersPerLine.Name = "charactersPerLine";
      charactersPerLine.Value = new decimal(new int[] { 32, 0, 0, 0 });
      charactersPerLine.ValueChanged += charactersPerLine_ValueChanged;
      // 
      // modeCombobox
      // 
      modeCombobox.FormattingEnabled = true;
      modeCombobox.Items.AddRange(new object[] { resources.GetString("modeCombobox.Items"), resources.GetString("modeCombobox.Items1") });
      resources.ApplyResources(modeCombobox, "modeCombobox");
      modeCombobox.Name = "modeCombobox";
      modeCombobox.SelectedIndexChanged += modeCombobox_SelectedIndexChanged;
      // 
      // modeLabel
      // 
      resources.ApplyResources(modeLabel, "modeLabel");
      modeLabel.Name = "modeLabel";
      // 
      // characterLimitLabel
      // 
      resources.ApplyResources(characterLimitLabel, "characterLimitLabel");
      characterLimitLabel.Name = "characterLimitLabel";
      // 
      // normalGroup
      // 
      normalGroup.Controls.Add(ChxFitText);
      normalGroup.Controls.Add(NumLines);
      normalGroup.Controls.Add(LblMaxLines);
      normalGroup.Controls.Add(autoPlayCheckbox);
      normalGroup.Controls.Add(charactersPerLineLabel);
      normalGroup.Controls.Add(charactersPerLine);
      resources.ApplyResources(normalGroup, "normalGroup");
      normalGroup.Name = "normalGroup";
      normalGroup.TabStop = false;
      // 
      // rollOnGroup
      // 
      rollOnGroup.Controls.Add(characterLimitLabel);
      resources.ApplyResources(rollOnGroup, "rollOnGroup");
      rollOnGroup.Name = "rollOnGroup";
      rollOnGroup.TabStop = false;
      // 
      // saveTextButton
      // 
      resources.ApplyResources(saveTextButton, "saveTextButton");
      saveTextButton.Name = "saveTextButton";
      saveTextButton.UseVisualStyleBackColor = true;
      saveTextButton.Click += saveTextButton_Click;
      // 
      // ImmediateForm
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(saveTextButton);
      Controls.Add(rollOnGroup);
      Controls.Add(normalGroup);
      Controls.Add(modeLabel);
      Controls.Add(modeCombobox);
      Controls.Add(LblPreview);
      Controls.Add(TbxPreview);
      Controls.Add(BtnPlay);
      Controls.Add(CbxLanguage);
      Controls.Add(LblLanguage);
      Controls.Add(LblInfo);
      Controls.Add(CbxSpeaker);
      Controls.Add(LblSpeaker);
      Controls.Add(CbxRegion);
      Controls.Add(LblRegion);
      Controls.Add(LblText);
      Controls.Add(TbxText);
      Controls.Add(mainMenuStrip);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      KeyPreview = true;
      MainMenuStrip = mainMenuStrip;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ImmediateForm";
      ShowIcon = false;
      Activated += ImmediateForm_Activated;
      FormClosing += Form_FormClosing;
      ((ISupportInitialize)(NumLines)).EndInit();
      mainMenuStrip.ResumeLayout(false);
      mainMenuStrip.PerformLayout();
      ((ISupportInitialize)(charactersPerLine)).EndInit();
      normalGroup.ResumeLayout(false);
      normalGroup.PerformLayout();
      rollOnGroup.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }

    private TextBox TbxText;
    private Label LblText;
    private Label LblRegion;
    private ComboBox CbxRegion;
    private Label LblSpeaker;
    private ComboBox CbxSpeaker;
    private Label LblInfo;
    private Label LblLanguage;
    private ComboBox CbxLanguage;
    private Button BtnPlay;
    private NumericUpDown NumLines;
    private CheckBox ChxFitText;
    private Label LblMaxLines;
    /// <summary>
    /// Read-only for the user; only code writes it, and its text is what is played and saved.
    /// </summary>
    private TextBox TbxPreview;
    private Label LblPreview;
    private MenuStrip mainMenuStrip;
    private ToolStripMenuItem mainToolStripMenuItem;
    private ToolStripMenuItem showDisplayWindowsToolStripMenuItem;
    private ToolStripMenuItem reproductorToolStripMenuItem;
    private CheckBox autoPlayCheckbox;
    private Label charactersPerLineLabel;
    private NumericUpDown charactersPerLine;
    private ComboBox modeCombobox;
    private Label modeLabel;
    private Label characterLimitLabel;
    private GroupBox normalGroup;
    private GroupBox rollOnGroup;
    private Button saveTextButton;
    #endregion
    #endregion

    #region Immediate class

    /// <summary>
    /// Holds the current language, region and speaker selection and builds text cues from it for
    /// the playback manager.
    /// </summary>
    private class Immediate {
      private readonly Norvovex.Playback.PlaybackManager manager;

      public Language Language { get; set; }
      public Region Region { get; set; }
      public Speaker Speaker { get; set; }

      public Immediate() {
        this.manager = Norvovex.Playback.PlaybackManager.Instance ;
        this.Language = null;
        this.Region = null;
        this.Speaker = null;
      }

      public void Clear() {
        this.Language = null;
        this.Region = null;
        this.Speaker = null;
      }

      public void PlayCaption(string text, int lines) {
        string[] subtitles = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
        TextCue cue = (TextCue)Cue.Create("Text");
        cue.Region = this.Region;
        TextContent content = (TextContent)cue.GetContent(this.Language);
        for (int i = 0; i < subtitles.Length; i++) {
          string subtitle = subtitles[i];
          cue.CreateLine().Speaker = this.Speaker;
          content[i].Text = subtitle;
        }
        // Add blank lines
        while (cue.Count < lines) { cue.CreateLine().Speaker = this.Speaker; }
        this.manager.PlayCue(cue);

      }

      /// <summary>
      /// Newlines become "&lt;br&gt;", so the whole text goes into one cue line of a cue flagged as
      /// roll-on.
      /// </summary>
      public void PlayRollon(string text) {
        string subtitle = text.Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("  ", " ");

        TextCue subtitleCue = (TextCue)Cue.Create("Text");
        subtitleCue.isRollonCue = true;
        subtitleCue.Region = this.Region;
        TextContent subtitleContent = (TextContent)subtitleCue.GetContent(this.Language);
        subtitleCue.CreateLine().Speaker = this.Speaker;
        subtitleContent[0].Text = subtitle;
        this.manager.PlayCue(subtitleCue);
      }
    }
    #endregion
  }
}

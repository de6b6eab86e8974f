/*
 * Edits one audio cue through WinForms controls and turns the user's edits into undoable commands.
 * LoadInfo attaches to one language's content and fills every control through RefreshInfo and
 * RefreshContent. While they write, the update flag is off, so the change events those writes
 * raise send nothing. After that, the bars and loop box go through UpdateInfo to the cue, and the
 * caption box and browse button go through UpdateContent to the content, each naming its property
 * by the control's Tag. The content's StateChanged refills the caption and file fields, and the
 * form found at Load is handed to every command as owner.
 */
using System;
using Norvovex.Commands;
using Norvovex.Properties;
using System.Windows.Forms;

namespace Norvovex.View {
    /// <summary>
    /// Edits one audio cue: caption and file per language, and speed, level and looping, which
    /// belong to the cue itself.
    /// </summary>
    internal class AudioCueControl: UserControl, ICueControl {
        private readonly CommandManager commandManager;
        /// <summary>
        /// Set by Control_Load and passed to every command; it stays null until the control has
        /// loaded.
        /// </summary>
        private Form owner;
        /// <summary>
        /// While false, UpdateInfo and UpdateContent drop every change; as a bool field it starts
        /// false, so nothing is sent before LoadInfo finishes.
        /// </summary>
        private bool update;

        private readonly AudioCue cue;
        /// <summary>
        /// Content for the language last given to LoadInfo; until the first call it is null, and
        /// Language then returns null.
        /// </summary>
        private AudioContent content;
        /// <summary>
        /// Shared by both track bars: while a mouse button is held, value changes only update the
        /// label, and the command goes out on release, so one drag makes one undo step.
        /// </summary>
        private bool down;

        public Language Language { get { return content?.Language; } }

        private System.ComponentModel.IContainer components;
        private TextBox TbxText;
        private TextBox TbxFilename;
        private Label LblVolumeValue;
        private TrackBar TbrVolume;
        private TrackBar TbrSpeed;
        private Label LblSpeedValue;
        private CheckBox ChxLoop;
        private OpenFileDialog DlgOpenFile;
        private Label LbSpeed;
        private Label LblVolume;
        private Label LblText;
        private Label LblSettings;
        private Label LblFile;
        private Button BtnBrowse;
        private Panel PnlContent;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validar argumentos de métodos públicos", Justification = "<En espera>")]
        public AudioCueControl(Cue cue) {
            commandManager = CommandManager.Instance;

            this.cue = cue as AudioCue;
            // Only an AudioCue is accepted; anything else, null included, throws before the
            // controls are built.
            if (this.cue == null) throw new InvalidCastException();

            InitializeComponent();

            ActiveControl = TbxText;
            // Enabled follows the cue only here; RefreshInfo does not reapply it.
            Enabled = this.cue.Enabled;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validar argumentos de métodos públicos", Justification = "<En espera>")]
        public void LoadInfo(Language language) {
            // Off for the whole load, so the refresh below sends no command.
            update = false;

            if (content != null) {
                // Detach from the previous language's content so its later state changes no longer
                // rewrite these fields.
                content.StateChanged -= Content_StateChanged;
            }
            // The content for the language must be an AudioContent; a null result fails at the
            // subscription below.
            content = cue.GetContent(language) as AudioContent;
            content.StateChanged += Content_StateChanged;

            // A full refresh fills the cue settings and then the caption and file of the new
            // content.
            RefreshInfo(true);

            update = true;
        }

        public void RefreshInfo(bool full) {
            // The bars and the check box raise their change events here too; update is false, so
            // no command results.
            update = false;

            // The speed bar holds hundredths over 50..200, so cue.Speed must lie in 0.5..2.0 or
            // setting Value throws; 1.25 becomes 125 and reads "x1.25".
            TbrSpeed.Value = (int)Math.Round(cue.Speed * 100);
            LblSpeedValue.Text = string.Format("x{0:0.00}", cue.Speed);

            // Level maps one to one onto the -100..100 bar; a value outside that range makes the
            // setter throw.
            TbrVolume.Value = cue.Level;
            LblVolumeValue.Text = string.Format("{0}", cue.Level);

            ChxLoop.Checked = cue.Loop;

            // RefreshContent turns update back on when it ends, so it runs after the bars and
            // check box are set.
            if (full) RefreshContent();

            update = true;
        }

        public void HandleKey(KeyEventArgs e) {

        }

        public void ReadState() {

        }

        public void SaveState() {

        }

        /// <summary>
        /// Targets the cue, so speed, level and loop apply whatever language is loaded.
        /// </summary>
        private void UpdateInfo(string property, object value) {
            if (!update) { return; }

            UpdateCmd<Cue> ucmd = new UpdateCmd<Cue>(owner, cue, property, value);
            commandManager.Do(ucmd);
        }

        /// <summary>
        /// Targets only the content of the language currently loaded.
        /// </summary>
        private void UpdateContent(string property, object value) {
            if (!update) { return; }

            UpdateCmd<Content> ucmd = new UpdateCmd<Content>(owner, content, property, value);
            commandManager.Do(ucmd);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:No ignorar los resultados del método", Justification = "<En espera>")]
        private void RefreshContent() {
            // Also reached from Content_StateChanged, so it switches update off itself.
            update = false;

            TbxText.Text = content.Text;

            Uri location = content.Location;
            // A content with no location shows an empty file box.
            TbxFilename.Text = location != null ? location.OriginalString : string.Empty;

            update = true;
        }

        /// <summary>
        /// This and the next three methods step by SmallChange and do nothing, rather than clamp,
        /// when the step would pass the bar's limit.
        /// </summary>
        private void DecrementSpeed() {
            int value = TbrSpeed.Value - TbrSpeed.SmallChange;
            if (value < TbrSpeed.Minimum) { return; }
            // Setting Value raises ValueChanged, which sends a command unless a mouse button is
            // down.
            TbrSpeed.Value = value;
        }

        private void IncrementSpeed() {
            int value = TbrSpeed.Value + TbrSpeed.SmallChange;
            if (value > TbrSpeed.Maximum) { return; }
            TbrSpeed.Value = value;
        }

        private void DecrementVolume() {
            int value = TbrVolume.Value - TbrVolume.SmallChange;
            if (value < TbrVolume.Minimum) { return; }
            TbrVolume.Value = value;
        }

        private void IncrementVolume() {
            int value = TbrVolume.Value + TbrVolume.SmallChange;
            if (value > TbrVolume.Maximum) { return; }
            TbrVolume.Value = value;
        }

        private void Control_Load(object s, EventArgs e) {
            owner = FindForm();
            // Commands take this form as owner, so the control must sit in a form when it loads.
            if (owner == null) { throw new NullReferenceException(); }
        }

        private void Content_StateChanged(object s, StateEventArgs e) {
            // Only the caption and file are refilled; speed, level and loop stay as they are.
            RefreshContent();
        }

        #region UI HANDLERS
        private void TbrSpeed_MouseDown(object s, MouseEventArgs e) {
            // From here until MouseUp, value changes only update the label.
            down = true;
        }

        private void TbrSpeed_MouseUp(object s, MouseEventArgs e) {
            down = false;
            // Sends the value the drag ended on, now that down is false.
            TbrSpeed_ValueChanged(s, e);
        }

        private void TbrSpeed_ValueChanged(object s, EventArgs e) {
            // 150 on the bar gives a speed of 1.5, shown as "x1.50".
            double value = TbrSpeed.Value / 100.0;
            LblSpeedValue.Text = string.Format("x{0:0.00}", value);
            if (down) { return; }
            // Keyboard changes arrive with down false, so each step sends its own command.
            UpdateInfo(TbrSpeed.Tag.ToString(), value);
        }

        private void TbrVolume_MouseDown(object s, MouseEventArgs e) {
            down = true;
        }

        private void TbrVolume_MouseUp(object s, MouseEventArgs e) {
            down = false;
            TbrVolume_ValueChanged(s, e);
        }

        private void TbrVolume_ValueChanged(object s, EventArgs e) {
            int value = TbrVolume.Value;
            LblVolumeValue.Text = string.Format("{0}", value);
            if (down) { return; }
            // Level goes to the cue as an int, the same value RefreshInfo writes into the bar.
            UpdateInfo(TbrVolume.Tag.ToString(), value);
        }

        private void ChxLoop_CheckedChanged(object s, EventArgs e) {
            // The Checked change made by RefreshInfo is dropped because update is false then.
            UpdateInfo(ChxLoop.Tag.ToString(), ChxLoop.Checked);
        }

        private void TbxText_Validated(object s, EventArgs e) {
            // Leaving the box without editing adds no undo step.
            if (content.Text.Equals(TbxText.Text)) { return; }
            UpdateContent(TbxText.Tag.ToString(), TbxText.Text);
        }

        private void BtnBrowse_Click(object s, EventArgs e) {
            // Open file dialog
            if (DlgOpenFile.ShowDialog() != DialogResult.OK) { return; }

            // Uri keeps the dialog's path as its OriginalString, which RefreshContent shows in the
            // file box.
            Uri value = new Uri(DlgOpenFile.FileName);
            // The Tag names the content property Location, the same name TbxFilename carries.
            UpdateContent(BtnBrowse.Tag.ToString(), value);
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            // The content outlives the editor.
            if (disposing && content != null) {
                content.StateChanged -= Content_StateChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; each editable one carries in its Tag the model property its command
        /// sets, and the speed bar starts at 100, shown as x1.00.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioCueControl));
            this.TbxText = new TextBox();
            this.TbxFilename = new TextBox();
            this.LblVolumeValue = new Label();
            this.TbrVolume = new TrackBar();
            this.TbrSpeed = new TrackBar();
            this.LblSpeedValue = new Label();
            this.ChxLoop = new CheckBox();
            this.DlgOpenFile = new OpenFileDialog();
            this.LbSpeed = new Label();
            this.LblVolume = new Label();
            this.LblText = new Label();
            this.LblSettings = new Label();
            this.LblFile = new Label();
            this.BtnBrowse = new Button();
            this.PnlContent = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.TbrVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TbrSpeed)).BeginInit();
            this.PnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // TbxText
            // 
            resources.ApplyResources(this.TbxText, "TbxText");
            this.TbxText.BorderStyle = BorderStyle.FixedSingle;
            this.TbxText.Name = "TbxText";
            this.TbxText.Tag = "Text";
            this.TbxText.Validated += new EventHandler(this.TbxText_Validated);
            // 
            // TbxFilename
            // 
            resources.ApplyResources(this.TbxFilename, "TbxFilename");
            this.TbxFilename.BorderStyle = BorderStyle.FixedSingle;
            this.TbxFilename.Name = "TbxFilename";
            this.TbxFilename.ReadOnly = true;
            this.TbxFilename.Tag = "Location";
            // 
            // LblVolumeValue
            // 
            resources.ApplyResources(this.LblVolumeValue, "LblVolumeValue");
            this.LblVolumeValue.Name = "LblVolumeValue";
            // 
            // TbrVolume
            // 
            resources.ApplyResources(this.TbrVolume, "TbrVolume");
            this.TbrVolume.LargeChange = 10;
            this.TbrVolume.Maximum = 100;
            this.TbrVolume.Minimum = -100;
            this.TbrVolume.Name = "TbrVolume";
            this.TbrVolume.Tag = "Level";
            this.TbrVolume.TickFrequency = 20;
            this.TbrVolume.ValueChanged += new EventHandler(this.TbrVolume_ValueChanged);
            this.TbrVolume.MouseDown += new MouseEventHandler(this.TbrVolume_MouseDown);
            this.TbrVolume.MouseUp += new MouseEventHandler(this.TbrVolume_MouseUp);
            // 
            // TbrSpeed
            // 
            resources.ApplyResources(this.TbrSpeed, "TbrSpeed");
            this.TbrSpeed.LargeChange = 10;
            this.TbrSpeed.Maximum = 200;
            this.TbrSpeed.Minimum = 50;
            this.TbrSpeed.Name = "TbrSpeed";
            this.TbrSpeed.Tag = "Speed";
            this.TbrSpeed.TickFrequency = 10;
            this.TbrSpeed.Value = 100;
            this.TbrSpeed.ValueChanged += new EventHandler(this.TbrSpeed_ValueChanged);
            this.TbrSpeed.MouseDown += new MouseEventHandler(this.TbrSpeed_MouseDown);
            this.TbrSpeed.MouseUp += new MouseEventHandler(this.TbrSpeed_MouseUp);
            // 
            // LblSpeedValue
            // 
            resources.ApplyResources(this.LblSpeedValue, "LblSpeedValue");
            this.LblSpeedValue.Name = "LblSpeedValue";
            // 
            // ChxLoop
            // 
            resources.ApplyResources(this.ChxLoop, "ChxLoop");
            this.ChxLoop.Name = "ChxLoop";
            this.ChxLoop.Tag = "Loop";
            this.ChxLoop.UseVisualStyleBackColor = true;
            this.ChxLoop.CheckedChanged += new EventHandler(this.ChxLoop_CheckedChanged);
            // 
            // DlgOpenFile
            // 
            resources.ApplyResources(this.DlgOpenFile, "DlgOpenFile");
            // 
            // LbSpeed
            // 
            this.LbSpeed.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LbSpeed, "LbSpeed");
            this.LbSpeed.Name = "LbSpeed";
            // 
            // LblVolume
            // 
            this.LblVolume.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LblVolume, "LblVolume");
            this.LblVolume.Name = "LblVolume";
            // 
            // LblText
            // 
            resources.ApplyResources(this.LblText, "LblText");
            this.LblText.BackColor = System.Drawing.Color.Transparent;
            this.LblText.Name = "LblText";
            // 
            // LblSettings
            // 
            this.LblSettings.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LblSettings, "LblSettings");
            this.LblSettings.Name = "LblSettings";
            // 
            // LblFile
            // 
            resources.ApplyResources(this.LblFile, "LblFile");
            this.LblFile.BackColor = System.Drawing.Color.Transparent;
            this.LblFile.Name = "LblFile";
            // 
            // BtnBrowse
            // 
            resources.ApplyResources(this.BtnBrowse, "BtnBrowse");
            this.BtnBrowse.ForeColor = System.Drawing.Color.Black;
            this.BtnBrowse.Name = "BtnBrowse";
            this.BtnBrowse.Tag = "Location";
            this.BtnBrowse.UseVisualStyleBackColor = true;
            this.BtnBrowse.Click += new EventHandler(this.BtnBrowse_Click);
            // 
            // PnlContent
            // 
            resources.ApplyResources(this.PnlContent, "PnlContent");
            this.PnlContent.BackColor = Settings.Default.UI_EditorBackColor;
            this.PnlContent.Controls.Add(this.LblText);
            this.PnlContent.Controls.Add(this.TbxText);
            this.PnlContent.Controls.Add(this.LblFile);
            this.PnlContent.Controls.Add(this.TbxFilename);
            this.PnlContent.Controls.Add(this.BtnBrowse);
            this.PnlContent.DataBindings.Add(new Binding("BackColor", Settings.Default, "UI_EditorBackColor", true, DataSourceUpdateMode.OnPropertyChanged));
            this.PnlContent.Name = "PnlContent";
            // 
            // AudioCueControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ChxLoop);
            this.Controls.Add(this.LblVolumeValue);
            this.Controls.Add(this.LblSettings);
            this.Controls.Add(this.TbrVolume);
            this.Controls.Add(this.LblSpeedValue);
            this.Controls.Add(this.LblVolume);
            this.Controls.Add(this.TbrSpeed);
            this.Controls.Add(this.LbSpeed);
            this.Controls.Add(this.PnlContent);
            this.MinimumSize = new System.Drawing.Size(480, 270);
            this.Name = "AudioCueControl";
            this.Load += new EventHandler(this.Control_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TbrVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TbrSpeed)).EndInit();
            this.PnlContent.ResumeLayout(false);
            this.PnlContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

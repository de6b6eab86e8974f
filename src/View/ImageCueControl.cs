/*
 * Edits an image cue's caption and file for one language, and the region the cue is shown in,
 * sending the user's edits as undoable commands. The constructor lists the ids of the current
 * project's regions and selects the cue's own. LoadInfo then attaches to one language's content
 * and fills the caption and file fields while update is off. Caption and file edits go through
 * UpdateContent to that content, and a committed region choice goes through UpdateInfo to the cue.
 * The content's StateChanged refills the fields, and the form found at Load owns every command.
 */
using System;
using Norvovex.Commands;
using Norvovex.Properties;
using System.Windows.Forms;

namespace Norvovex.View {
    /// <summary>
    /// Edits one image cue: caption and file per language, plus a display region that belongs to
    /// the cue itself.
    /// </summary>
    internal class ImageCueControl: UserControl, ICueControl {
        private readonly CommandManager commandManager;
        /// <summary>
        /// Set by Control_Load and passed to every command; null until the control has loaded.
        /// </summary>
        private Form owner;
        /// <summary>
        /// While false, UpdateInfo and UpdateContent drop every change, so filling the controls
        /// from the model never records an undo step.
        /// </summary>
        private bool update;

        private readonly ImageCue cue;
        /// <summary>
        /// Content of the language last given to LoadInfo; null before the first call.
        /// </summary>
        private ImageContent content;

        public Language Language { get { return content?.Language; } }

        /// <summary>
        /// Read once in the constructor; the region list is filled only there, and the region
        /// handler looks ids up in the same project.
        /// </summary>
        private readonly Project project;

        private System.ComponentModel.IContainer components;
        private TextBox TbxText;
        private TextBox TbxFilename;
        private OpenFileDialog DlgOpenFile;
        private Label LblText;
        private Label LblFile;
        private Button BtnBrowse;
        private Panel PnlContent;
        private ComboBox CbxRegion;
        private Label LblRegion;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validar argumentos de métodos públicos", Justification = "<En espera>")]
        public ImageCueControl(Cue cue) {
            commandManager = CommandManager.Instance;

            this.cue = cue as ImageCue;
            // Only an ImageCue is accepted; any other cue, null included, throws before the
            // controls are built.
            if (this.cue == null) throw new InvalidCastException();

            InitializeComponent();

            project = ProjectManager.Instance.Project;
            foreach (Region r in project.Regions) {
                // The list holds ids rather than Region objects, so the handler looks the chosen
                // id up again.
                CbxRegion.Items.Add(r.Id);
            }
            // Setting the selection in code sends no command, since SelectionChangeCommitted fires
            // only on user choices.
            CbxRegion.SelectedItem = this.cue.Region.Id;

            ActiveControl = TbxText;
            Enabled = this.cue.Enabled;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validar argumentos de métodos públicos", Justification = "<En espera>")]
        public void LoadInfo(Language language) {
            update = false;

            // Detach from the previous language's content so its later state changes no longer
            // rewrite these fields.
            if (content != null) {
                content.StateChanged -= Content_StateChanged;
            }
            // The content for the language must be an ImageContent; a null result fails at the
            // subscription below.
            content = cue.GetContent(language) as ImageContent;
            content.StateChanged += Content_StateChanged;

            RefreshInfo(true);

            update = true;
        }

        public void RefreshInfo(bool full) {
            update = false;

            // The region selection is not reapplied here, so with full false the call changes
            // nothing.
            if (full) RefreshContent();

            update = true;
        }

        public void HandleKey(KeyEventArgs e) {

        }

        public void ReadState() {

        }

        public void SaveState() {

        }

        private void UpdateInfo(string property, object value) {
            if (!update) return;

            UpdateCmd<Cue> ucmd = new UpdateCmd<Cue>(owner, cue, property, value);
            // Targets the cue, so the region applies whatever language is loaded.
            commandManager.Do(ucmd);
        }

        private void UpdateContent(string property, object value) {
            if (!update) return;

            UpdateCmd<Content> ucmd = new UpdateCmd<Content>(owner, content, property, value);
            // Targets only the content of the language currently loaded.
            commandManager.Do(ucmd);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:No ignorar los resultados del método", Justification = "<En espera>")]
        private void RefreshContent() {
            // Also reached from Content_StateChanged, so it switches update off itself and back on
            // at the end.
            update = false;

            TbxText.Text = content.Text;

            Uri location = content.Location;
            TbxFilename.Text = location != null ? location.OriginalString : string.Empty;

            update = true;
        }

        private void Control_Load(object s, EventArgs e) {
            owner = FindForm();
            // Every command takes this form as its owner, so the control must sit in a form by the
            // time it loads.
            if (owner == null) throw new NullReferenceException();
        }

        private void Content_StateChanged(object s, StateEventArgs e) {
            // Refills only the caption and file; the region box is left as it is.
            RefreshContent();
        }

        #region UI HANDLERS
        private void TbxText_Validated(object s, EventArgs e) {
            // Leaving the box without editing adds no undo step.
            if (content.Text.Equals(TbxText.Text)) { return; }
            UpdateContent(TbxText.Tag.ToString(), TbxText.Text);
        }

        private void BtnBrowse_Click(object s, EventArgs e) {
            // Open file dialog
            if (DlgOpenFile.ShowDialog() != DialogResult.OK) { return; }

            // The Tag names the content property; the path is kept as the Uri's original string
            // for display.
            Uri value = new Uri(DlgOpenFile.FileName);
            UpdateContent(BtnBrowse.Tag.ToString(), value);
        }

        private void CbxRegion_SelectionChangeCommitted(object sender, EventArgs e) {
            // Items are id strings, so the cast yields the chosen id.
            string regionId = CbxRegion.SelectedItem as string;
            Region region = project.Regions.Find(regionId);
            // An id with no matching region leaves the cue unchanged.
            if (region == null) { return; }
            // The cue gets the Region object itself, not its id.
            UpdateInfo(ImageCue.TagRegion, region);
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
        /// Builds the controls; the Tags of the text box and button name the content properties
        /// their commands set, while the region handler uses ImageCue.TagRegion instead of
        /// CbxRegion's Tag.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageCueControl));
            this.TbxText = new TextBox();
            this.TbxFilename = new TextBox();
            this.DlgOpenFile = new OpenFileDialog();
            this.LblText = new Label();
            this.LblFile = new Label();
            this.BtnBrowse = new Button();
            this.PnlContent = new Panel();
            this.CbxRegion = new ComboBox();
            this.LblRegion = new Label();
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
            // DlgOpenFile
            // 
            resources.ApplyResources(this.DlgOpenFile, "DlgOpenFile");
            // 
            // LblText
            // 
            resources.ApplyResources(this.LblText, "LblText");
            this.LblText.BackColor = System.Drawing.Color.Transparent;
            this.LblText.Name = "LblText";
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
            // CbxRegion
            // 
            resources.ApplyResources(this.CbxRegion, "CbxRegion");
            this.CbxRegion.Name = "CbxRegion";
            this.CbxRegion.Tag = "Region";
            this.CbxRegion.SelectionChangeCommitted += new EventHandler(this.CbxRegion_SelectionChangeCommitted);
            // 
            // LblRegion
            // 
            this.LblRegion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LblRegion, "LblRegion");
            this.LblRegion.Name = "LblRegion";
            // 
            // ImageCueControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.CbxRegion);
            this.Controls.Add(this.LblRegion);
            this.Controls.Add(this.PnlContent);
            this.MinimumSize = new System.Drawing.Size(480, 270);
            this.Name = "ImageCueControl";
            this.Load += new EventHandler(this.Control_Load);
            this.PnlContent.ResumeLayout(false);
            this.PnlContent.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

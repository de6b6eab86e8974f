/*
 * Edits the cues of the open project's track one at a time. The shared fields (start, end, mute,
 * marker, comment) sit on the form, and a cue-specific control from CueControlFactory fills
 * PnlControl and shows the cue in the selected language. Every field change goes to the shared
 * CommandManager as an UpdateCmd owned by this form, and undo or redo from here only touch
 * commands with that owner. Moving between cues saves the outgoing control's state, detaches from
 * the old cue, reloads everything for the new index and lets the new control read state.
 */
using Norvovex.Commands;
using Norvovex.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace Norvovex.View
{
    internal sealed class EditionForm : Form
    {
        /// <summary>
        /// Shared by every instance, so a newly opened form reuses the size of the last one; a
        /// width of -1 means no form has been sized yet.
        /// </summary>
        private static Size lastWindowSize = new Size(-1, -1);
        /// <summary>
        /// False while the fields are being filled from the cue, so the CheckedChanged and
        /// Validated handlers that fire during that time do not push commands; UpdateInfo checks
        /// it.
        /// </summary>
        private bool update = false;
        /// <summary>
        /// Parsed start and end times held between each box's Validating and Validated handlers; -1
        /// means nothing is pending or the parse failed.
        /// </summary>
        private long tmpStart = -1;
        private long tmpEnd = -1;
        private readonly CommandManager commandManager;
        private readonly ProjectManager projectManager;
        private readonly Project project;
        private readonly Track track;
        /// <summary>
        /// Position of the edited cue in the track. Keys reach MoveToPrevious and MoveToNext only
        /// when the matching button is enabled, and LoadInfo sets that state from this index.
        /// </summary>
        private int index;
        private Cue cue;
        /// <summary>
        /// The cue-specific editor; it is replaced and disposed on each LoadInfo, so a reference
        /// taken before moving is stale afterwards.
        /// </summary>
        private ICueControl control;
        /// <summary>
        /// Language the cue control shows; only CbxLanguage_SelectedValueChanged changes it after
        /// construction.
        /// </summary>
        private Language language;
        private IContainer components = null;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.TextBox TbxComment;
        private System.Windows.Forms.TextBox TbxStart;
        private System.Windows.Forms.TextBox TbxEnd;
        private System.Windows.Forms.Button BtnPrevious;
        private System.Windows.Forms.Button BtnNext;
        private System.Windows.Forms.CheckBox ChxMute;
        private System.Windows.Forms.CheckBox ChxMarker;
        private System.Windows.Forms.Panel PnlControl;
        private System.Windows.Forms.ComboBox CbxLanguage;
        private System.Windows.Forms.Label LblOptions;
        private System.Windows.Forms.Label LblStart;
        private System.Windows.Forms.Label LblEnd;
        private System.Windows.Forms.Label LblLanguage;
        private System.Windows.Forms.Label LblComment;
        private System.Windows.Forms.Panel PnlMain;
        private System.Windows.Forms.Button BtnInsertBefore;
        private System.Windows.Forms.Button BtnInsertAfter;
        private System.Windows.Forms.Panel PnlLanguage;

        /// <summary>
        /// Needs an open project: with none, it throws before any control is built. The starting
        /// index is not checked here, because LoadInfo reads track[index] only when the form loads.
        /// </summary>
        public EditionForm(int index, Language currentlyEditingLanguage)
        {
            commandManager = CommandManager.Instance;
            projectManager = ProjectManager.Instance;
            project = projectManager.Project;
            if (project == null)
                throw new NullReferenceException();
            track = project.Track;
            this.index = index;
            language = currentlyEditingLanguage;
            InitializeComponent();
            BindData();
            // Setting Size raises SizeChanged, which stores the same value back, so the remembered
            // size stays unchanged.
            if (lastWindowSize.Width > -1)
                Size = lastWindowSize; 
        }

        /// <summary>
        /// Fills the list with language ids; CbxLanguage_SelectedValueChanged looks each id up
        /// again with Languages.Find.
        /// </summary>
        private void BindData()
        {
            foreach (var language in project.Languages)
                CbxLanguage.Items.Add(language.Id);
        }

        private void LoadInfo()
        {
            // Keep commands off until the new cue is fully shown; RefreshInfo sets update back to
            // true on its own, and the final assignment keeps it true.
            update = false;
            // We move between cues. Enable/Disable buttons.
            BtnPrevious.Enabled = (index > 0);
            // With 3 cues, index 2 disables Next and index 0 disables Previous; a single cue
            // disables both.
            BtnNext.Enabled = (index < track.Count - 1);
            // Update the cue reference.
            cue = track[index];
            // ResetOwner must undo each subscription before the cue changes or the form closes;
            // otherwise the old cue keeps refreshing this form.
            cue.StateChanged += Cue_StateChanged;
            // Check if this cue is enabled.
            PnlMain.Enabled = cue.Enabled;
            if (!cue.Enabled)
                UserMessage.ShowInfo(Resources.Cue_Disabled);
            // Try to create a user interface for the current cue.
            CreateCueControl(); // (try)
            // Books of cues or cues?
            SetTitle();
            // Refresh all our fields with the general information.
            RefreshInfo();
            update = true;
        }

        private void RefreshInfo()
        {
            update = false;
            TbxStart.Text = FormatTimeStamp(cue.Start);
            TbxEnd.Text = FormatTimeStamp(cue.End);
            ChxMute.Checked = cue.Mute;
            ChxMarker.Checked = cue.Marker;
            TbxComment.Text = cue.Comment;
            update = true;
        }

        /// <summary>
        /// Sends the property named by the sender's Tag, with its new value, as one UpdateCmd owned
        /// by this form; UndoCommand and RedoCommand check that owner.
        /// </summary>
        private void UpdateInfo(string property, object value)
        {
            if (!update)
                return;

            // We push this command as is, because we don't want
            // to worry about knowing which field was modified in
            // this window.
            var cmd = new UpdateCmd<Cue>(this, cue, property, value);
            commandManager.Do(cmd);
        }

        private void SetTitle()
        {
            // That's kind of redundant because it's in our class invariant, but
            // you always know.
            var cues = track.Count;
            // For index 0 of 5 cues, the title reads "1 / 5".
            Text = string.Format("{0} / {1}", index + 1, cues);
        }

        /// <summary>
        /// The previous control is removed and disposed before the new one is made, so PnlControl
        /// holds one cue control at a time. The new control gets focus and is brought to the front
        /// of the panel.
        /// </summary>
        private void CreateCueControl()
        {
            if (control != null)
                RemoveCueControl();
            control = CueControlFactory.Create(cue);
            // This doesn't make sense in the current implementation. We always
            // return a control, even if it is the generic one. This is because the
            // generic control procedure is based on parsing recursively the elements
            // found in the Regions. So if a work could not be parsed, you will get
            // the generic control anyway. That means that in its current implementation
            // none of these cases is valid. So if control would be null we don't know
            // what has gone wrong.
            if (control == null)
                throw new NullReferenceException();
            control.LoadInfo(language);
            PnlControl.Controls.Add((UserControl)control);
            ActiveControl = control as UserControl;
            ActiveControl.BringToFront();
        }

        private void RemoveCueControl()
        {
            if (control == null)
                return;

            var uc = (UserControl)control;
            PnlControl.Controls.Remove(uc);
            uc.Dispose();
            control = null;
        }

        /// <summary>
        /// Runs after the cue control has had its chance in Form_KeyDown. Ctrl+PageUp and
        /// Ctrl+PageDown insert a cue, plain PageUp and PageDown move only when the matching button
        /// is enabled, and Z or Y without Ctrl are left unhandled.
        /// </summary>
        internal void HandleKey(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.Handled = true;
                    BtnClose_Click(BtnClose, EventArgs.Empty);
                    break;

                case Keys.PageUp:
                    e.Handled = true;
                    if (e.Control)
                        InsertBefore(BtnInsertBefore, EventArgs.Empty);
                    else if (BtnPrevious.Enabled)
                        MoveToPrevious(BtnPrevious, EventArgs.Empty);
                    break;

                case Keys.PageDown:
                    e.Handled = true;
                    if (e.Control)
                        InsertAfter(BtnInsertAfter, EventArgs.Empty);
                    else if (BtnNext.Enabled)
                        MoveToNext(BtnNext, EventArgs.Empty);
                    break;

                case Keys.Z: // UNDO
                    if (!e.Control) // not necessary but to be sure
                        return;
                    e.Handled = true;
                    UndoCommand();
                    break;

                case Keys.Y: // REDO
                    if (!e.Control) // not necessary but...
                        return;
                    e.Handled = true;
                    RedoCommand();
                    break;
            }
        }

        /// <summary>
        /// Only undoes when the last command was pushed by this form instance, so edits made in
        /// other windows are not undone from here; afterwards both the fields and the cue control
        /// are reloaded from the cue.
        /// </summary>
        private void UndoCommand()
        {
            var last = commandManager.LastCommand;
            if (last == null || last.Owner != this)
                return;
            commandManager.Undo();
            RefreshInfo();
            control.RefreshInfo(true);
        }

        private void RedoCommand()
        {
            var next = commandManager.NextCommand;
            if (next == null || next.Owner != this)
                return;
            commandManager.Redo();
            RefreshInfo();
            control.RefreshInfo(true);
        }

        /// <summary>
        /// Turns milliseconds into h:mm:ss.fff; for example, 3723004 becomes "1:02:03.004".
        /// </summary>
        private static string FormatTimeStamp(long timeStamp)
        {
            var ts = new TimeSpan(0, 0, 0, 0, (int)timeStamp);
            return string.Format("{0:0}:{1:00}:{2:00}.{3:000}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
        }

        /// <summary>
        /// Parses with TimeSpan.Parse, so "0:01:05.250" gives 65250. On a parse error the message
        /// is shown and -1 is returned, which the Validating handlers treat as invalid.
        /// </summary>
        private static long ToTimeStamp(string value)
        {
            long ts = -1;
            try
            {
                ts = (long)TimeSpan.Parse(value).TotalMilliseconds;
            }
            catch (Exception ex)
            {
                UserMessage.ShowError("EditionForm", ex.Message);
            }
            return ts;
        }

        #region Event Handling

        private void Form_Load(Object s, EventArgs e)
        {
            // LoadInfo must come first, because setting SelectedItem raises
            // CbxLanguage_SelectedValueChanged, which uses the control. Since the id matches the
            // current language, that handler then returns without reloading.
            LoadInfo();
            CbxLanguage.SelectedItem = language.Id;
        }

        private void Form_KeyDown(Object s, KeyEventArgs e)
        {
            // Pass this event to the user control, to give it the
            // opportunity to handle this event. If the control handle
            // this event it will mark it as such. We don't know when a
            // user control is waiting on this event, as waiting has no
            // meaning here. So we only inform the control of the key and
            // call this form method.
            control.HandleKey(e);
            if (e.Handled)
                return;
            HandleKey(e);
        }

        private void Form_FormClosing(object s, FormClosingEventArgs e)
        {
            // Detaches from the cue so the closing form no longer receives StateChanged.
            ResetOwner();
        }

        private void Form_Closed(object s, FormClosedEventArgs e)
        {
            // Runs the Validating and Validated handlers of the fields, so text still being edited
            // in start, end or comment gets its chance to become a command.
            ValidateChildren();
        }

        private void PnlControl_ControlAdded(object s, ControlEventArgs e)
        {
            // At the moment there are no controls that we need to tune.
        }

        private void Cue_StateChanged(object s, StateEventArgs e)
        {
            // Keeps the fields and the cue control in step when the cue changes. A new state
            // brings new contents and lines, so the control takes them again.
            RefreshInfo();
            control.LoadInfo(language);
        }

        private void TbxStart_Validating(object s, CancelEventArgs e)
        {
            tmpStart = ToTimeStamp(TbxStart.Text);
            // Any negative result, from a failed parse or from a negative time such as "-0:00:01",
            // cancels validation. Validated then does not run, and the text reverts to the cue's
            // value.
            e.Cancel = (tmpStart < 0);
            if (!e.Cancel)
                return;
            // Reset the control content because the UpdateCmd will fail.
            TbxStart.Text = FormatTimeStamp(cue.Start);
        }

        private void TbxStart_Validated(object s, EventArgs e)
        {
            // Only a changed value becomes a command, so leaving the box untouched adds nothing to
            // the undo history.
            if (cue.Start.Equals(tmpStart))
                return;
            UpdateInfo(TbxStart.Tag.ToString(), tmpStart);
            tmpStart = -1;
        }

        private void TbxEnd_Validating(object s, CancelEventArgs e)
        {
            // Same rules as TbxStart_Validating, applied to the end time.
            tmpEnd = ToTimeStamp(TbxEnd.Text);
            e.Cancel = (tmpEnd < 0);
            if (!e.Cancel)
                return;
            // Reset the control content because the UpdateCmd will fail.
            TbxEnd.Text = FormatTimeStamp(cue.End);
        }

        private void TbxEnd_Validated(object s, EventArgs e)
        {
            if (cue.End.Equals(tmpEnd))
                return;
            UpdateInfo(TbxEnd.Tag.ToString(), tmpEnd);
            tmpEnd = -1;
        }

        /// <summary>
        /// Also fires when RefreshInfo sets Checked; the update flag in UpdateInfo drops those
        /// calls.
        /// </summary>
        private void ChxMarker_CheckedChanged(object s, EventArgs e)
        {
            UpdateInfo(ChxMarker.Tag.ToString(), ChxMarker.Checked);
        }

        private void ChxMute_CheckedChanged(object s, EventArgs e)
        {
            UpdateInfo(ChxMute.Tag.ToString(), ChxMute.Checked);
        }

        private void TbxComment_Validated(object s, EventArgs e)
        {
            // Unchanged text is not pushed, as with the time fields.
            if (cue.Comment.Equals(TbxComment.Text))
                return;
            UpdateInfo(TbxComment.Tag.ToString(), TbxComment.Text);
        }

        /// <summary>
        /// Ignores an empty selection, an id not found in the project and the language already
        /// shown. Otherwise the cue control reloads in the new language while the cue stays the
        /// same.
        /// </summary>
        private void CbxLanguage_SelectedValueChanged(object s, EventArgs e)
        {
            var item = CbxLanguage.SelectedItem as string;
            if (string.IsNullOrEmpty(item))
                return;
            var lang = project.Languages.Find(item);
            if (lang == language)
                return;
            if (lang == null)
                return;
            language = lang;
            control.LoadInfo(language);
        }

        private void ResetOwner()
        {
            if (cue != null)
                cue.StateChanged -= Cue_StateChanged;
        }

        /// <summary>
        /// SaveState must run on the outgoing control before LoadInfo replaces and disposes it, and
        /// ReadState runs on the new one afterwards. ResetOwner detaches from the old cue before
        /// the index changes.
        /// </summary>
        private void MoveToPrevious(object s, EventArgs e)
        {
            control.SaveState();
            ResetOwner();
            index--;
            LoadInfo();
            control.ReadState();
        }

        private void MoveToNext(object s, EventArgs e)
        {
            control.SaveState();
            ResetOwner();
            index++;
            LoadInfo();
            control.ReadState();
        }

        private void InsertBefore(object s, EventArgs e)
        {
            // The new cue takes the current index and pushes the current cue one place on. With
            // index 3, the new cue is 3 and the old one becomes 4, so index becomes 4 and
            // MoveToPrevious lands on 3, the new cue. A rejected command leaves the form as it
            // was.
            var cmd = new CreateCueCmd(this, cue.Name, index);
            if (!commandManager.Do(cmd))
                return;
            index++;
            MoveToPrevious(s, e);
        }

        private void InsertAfter(object s, EventArgs e)
        {
            // The new cue goes right after the current one, and MoveToNext steps onto it.
            var cmd = new CreateCueCmd(this, cue.Name, index + 1);
            if (!commandManager.Do(cmd))
                return;
            MoveToNext(s, e);
        }

        private void BtnClose_Click(System.Object s, System.EventArgs e)
        {
            Close();
        }

        private void EditionForm_SizeChanged(object sender, EventArgs e)
        {
            // Remembered for the next EditionForm; see lastWindowSize.
            lastWindowSize = Size;
        }

        #endregion

        #region Component Designer Handling

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tags on TbxStart, TbxEnd, ChxMute, ChxMarker and TbxComment name the cue property that
        /// UpdateInfo sends. KeyPreview lets Form_KeyDown see keys before the focused control, and
        /// AutoValidate.EnableAllowFocusChange lets focus leave a box even when its Validating
        /// handler cancels.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EditionForm));
            this.BtnClose = new System.Windows.Forms.Button();
            this.TbxComment = new System.Windows.Forms.TextBox();
            this.TbxStart = new System.Windows.Forms.TextBox();
            this.TbxEnd = new System.Windows.Forms.TextBox();
            this.BtnPrevious = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.ChxMute = new System.Windows.Forms.CheckBox();
            this.ChxMarker = new System.Windows.Forms.CheckBox();
            this.LblOptions = new System.Windows.Forms.Label();
            this.LblStart = new System.Windows.Forms.Label();
            this.LblEnd = new System.Windows.Forms.Label();
            this.LblComment = new System.Windows.Forms.Label();
            this.PnlMain = new System.Windows.Forms.Panel();
            this.PnlLanguage = new System.Windows.Forms.Panel();
            this.LblLanguage = new System.Windows.Forms.Label();
            this.CbxLanguage = new System.Windows.Forms.ComboBox();
            this.PnlControl = new System.Windows.Forms.Panel();
            this.BtnInsertBefore = new System.Windows.Forms.Button();
            this.BtnInsertAfter = new System.Windows.Forms.Button();
            this.PnlMain.SuspendLayout();
            this.PnlLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // TbxComment
            // 
            resources.ApplyResources(this.TbxComment, "TbxComment");
            this.TbxComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxComment.Name = "TbxComment";
            this.TbxComment.Tag = "Comment";
            this.TbxComment.Validated += new System.EventHandler(this.TbxComment_Validated);
            // 
            // TbxStart
            // 
            this.TbxStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.TbxStart, "TbxStart");
            this.TbxStart.Name = "TbxStart";
            this.TbxStart.Tag = "Start";
            this.TbxStart.Validating += new System.ComponentModel.CancelEventHandler(this.TbxStart_Validating);
            this.TbxStart.Validated += new System.EventHandler(this.TbxStart_Validated);
            // 
            // TbxEnd
            // 
            this.TbxEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.TbxEnd, "TbxEnd");
            this.TbxEnd.Name = "TbxEnd";
            this.TbxEnd.Tag = "End";
            this.TbxEnd.Validating += new System.ComponentModel.CancelEventHandler(this.TbxEnd_Validating);
            this.TbxEnd.Validated += new System.EventHandler(this.TbxEnd_Validated);
            // 
            // BtnPrevious
            // 
            resources.ApplyResources(this.BtnPrevious, "BtnPrevious");
            this.BtnPrevious.Name = "BtnPrevious";
            this.BtnPrevious.UseVisualStyleBackColor = true;
            this.BtnPrevious.Click += new System.EventHandler(this.MoveToPrevious);
            // 
            // BtnNext
            // 
            resources.ApplyResources(this.BtnNext, "BtnNext");
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.MoveToNext);
            // 
            // ChxMute
            // 
            resources.ApplyResources(this.ChxMute, "ChxMute");
            this.ChxMute.Name = "ChxMute";
            this.ChxMute.Tag = "Mute";
            this.ChxMute.UseVisualStyleBackColor = true;
            this.ChxMute.CheckedChanged += new System.EventHandler(this.ChxMute_CheckedChanged);
            // 
            // ChxMarker
            // 
            resources.ApplyResources(this.ChxMarker, "ChxMarker");
            this.ChxMarker.Name = "ChxMarker";
            this.ChxMarker.Tag = "Marker";
            this.ChxMarker.UseVisualStyleBackColor = true;
            this.ChxMarker.CheckedChanged += new System.EventHandler(this.ChxMarker_CheckedChanged);
            // 
            // LblOptions
            // 
            this.LblOptions.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LblOptions, "LblOptions");
            this.LblOptions.Name = "LblOptions";
            // 
            // LblStart
            // 
            resources.ApplyResources(this.LblStart, "LblStart");
            this.LblStart.Name = "LblStart";
            // 
            // LblEnd
            // 
            resources.ApplyResources(this.LblEnd, "LblEnd");
            this.LblEnd.Name = "LblEnd";
            // 
            // LblComment
            // 
            this.LblComment.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LblComment, "LblComment");
            this.LblComment.Name = "LblComment";
            // 
            // PnlMain
            // 
            resources.ApplyResources(this.PnlMain, "PnlMain");
            this.PnlMain.Controls.Add(this.PnlLanguage);
            this.PnlMain.Controls.Add(this.ChxMute);
            this.PnlMain.Controls.Add(this.TbxComment);
            this.PnlMain.Controls.Add(this.LblComment);
            this.PnlMain.Controls.Add(this.ChxMarker);
            this.PnlMain.Controls.Add(this.LblOptions);
            this.PnlMain.Controls.Add(this.PnlControl);
            this.PnlMain.Controls.Add(this.LblEnd);
            this.PnlMain.Controls.Add(this.TbxStart);
            this.PnlMain.Controls.Add(this.TbxEnd);
            this.PnlMain.Controls.Add(this.LblStart);
            this.PnlMain.Name = "PnlMain";
            // 
            // PnlLanguage
            // 
            resources.ApplyResources(this.PnlLanguage, "PnlLanguage");
            this.PnlLanguage.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.PnlLanguage.Controls.Add(this.LblLanguage);
            this.PnlLanguage.Controls.Add(this.CbxLanguage);
            this.PnlLanguage.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PnlLanguage.Name = "PnlLanguage";
            // 
            // LblLanguage
            // 
            this.LblLanguage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LblLanguage, "LblLanguage");
            this.LblLanguage.Name = "LblLanguage";
            // 
            // CbxLanguage
            // 
            this.CbxLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.CbxLanguage, "CbxLanguage");
            this.CbxLanguage.Name = "CbxLanguage";
            this.CbxLanguage.SelectedValueChanged += new System.EventHandler(this.CbxLanguage_SelectedValueChanged);
            // 
            // PnlControl
            // 
            resources.ApplyResources(this.PnlControl, "PnlControl");
            this.PnlControl.BackColor = System.Drawing.SystemColors.Control;
            this.PnlControl.Name = "PnlControl";
            this.PnlControl.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.PnlControl_ControlAdded);
            // 
            // BtnInsertBefore
            // 
            resources.ApplyResources(this.BtnInsertBefore, "BtnInsertBefore");
            this.BtnInsertBefore.Name = "BtnInsertBefore";
            this.BtnInsertBefore.UseVisualStyleBackColor = true;
            this.BtnInsertBefore.Click += new System.EventHandler(this.InsertBefore);
            // 
            // BtnInsertAfter
            // 
            resources.ApplyResources(this.BtnInsertAfter, "BtnInsertAfter");
            this.BtnInsertAfter.Name = "BtnInsertAfter";
            this.BtnInsertAfter.UseVisualStyleBackColor = true;
            this.BtnInsertAfter.Click += new System.EventHandler(this.InsertAfter);
            // 
            // EditionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.BtnInsertAfter);
            this.Controls.Add(this.BtnInsertBefore);
            this.Controls.Add(this.PnlMain);
            this.Controls.Add(this.BtnPrevious);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.SizeChanged += new System.EventHandler(this.EditionForm_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.PnlMain.ResumeLayout(false);
            this.PnlMain.PerformLayout();
            this.PnlLanguage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}

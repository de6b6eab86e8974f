/*
 * Edits properties shared by several cues at once; the cues are given as positions in the open
 * project's track. The constructor fills the speaker and region lists from the project and appends
 * a "-" entry to each of the three combo boxes to stand for mixed values. RefreshFormElements
 * copies the current cue values into the controls while change handlers are switched off. Each
 * user change then issues one UpdateCmd per cue or per line through the shared command manager,
 * tagged with this form as owner, and refreshes the grid and cue previews. Ctrl+Z and Ctrl+Y undo
 * or redo only commands this form issued.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norvovex.View
{
    internal sealed class EditionFormMultipleCues : Form
    {
        /// <summary>
        /// Shared singleton; every edit made here goes through it so it can be undone.
        /// </summary>
        private readonly Commands.CommandManager commandManager;

        private readonly ProjectManager projectManager;
        private readonly Project project;
        private readonly Track track;
        private readonly Grids.TrackGrid trackGrid;
        /// <summary>
        /// Track positions of the edited cues, kept as the caller's list. Several refresh loops
        /// read indices[0], so the list must not be empty.
        /// </summary>
        private List<int> indices;

        /// <summary>
        /// Guards the change handlers: it is false while controls are set from code, so those
        /// changes are not recorded as user edits.
        /// </summary>
        private bool formCallbacksEnabled;

        /// <summary>
        /// The project must already be open; trackGrid is refreshed after every edit so the grid
        /// shows the new values.
        /// </summary>
        public EditionFormMultipleCues(List<int> indices, Grids.TrackGrid trackGrid)
        {
            commandManager = Commands.CommandManager.Instance;

            projectManager = ProjectManager.Instance;
            project = projectManager.Project;
            if (project == null) throw new NullReferenceException();
            track = project.Track;

            this.indices = indices;
            this.trackGrid = trackGrid;

            InitializeComponent();

            foreach (var x in project.Speakers)
                speakerCombobox.Items.Add(x.Id);

            foreach (var x in project.Regions)
                regionCombobox.Items.Add(x.Id);

            // Added after the ids so "-" is always the last item; the handlers and the refresh
            // code find it as Items.Count - 1. For contentCombobox it follows the three items that
            // InitializeComponent loads.
            speakerCombobox.Items.Add("-");
            regionCombobox.Items.Add("-");
            contentCombobox.Items.Add("-");

            // Rebuilds the previews of every cue in the track, not only the selected ones.
            foreach (var x in ProjectManager.Instance.Project.Track)
                x.RefreshPreviews();
        }

        /// <summary>
        /// Undoes only when the newest command is owned by this form, so Ctrl+Z here never reverts
        /// edits made in other windows. The grid, previews and controls are then resynced with the
        /// restored values.
        /// </summary>
        private void UndoCommand()
        {
            Commands.LoggableCommand c = commandManager.LastCommand;
            if (c == null) return;
            if (c.Owner != this) return;

            commandManager.Undo();
            trackGrid.Refresh();

            foreach (var x in ProjectManager.Instance.Project.Track)
                x.RefreshPreviews();

            RefreshFormElements();
        }

        /// <summary>
        /// Mirror of UndoCommand: redoes only when the next command belongs to this form, then
        /// resyncs the grid, previews and controls.
        /// </summary>
        private void RedoCommand()
        {
            Commands.LoggableCommand c = commandManager.NextCommand;
            if (c == null) return;
            if (c.Owner != this) return;

            commandManager.Redo();
            trackGrid.Refresh();

            foreach (var x in ProjectManager.Instance.Project.Track)
                x.RefreshPreviews();

            RefreshFormElements();
        }

        /// <summary>
        /// Sets each control to the common value of the selected cues, or to its mixed state
        /// (Indeterminate or "-") when the values differ. Controls that apply only to text cues are
        /// disabled as soon as one selected cue is not a TextCue.
        /// </summary>
        private void RefreshFormElements()
        {
            formCallbacksEnabled = false;

            // all controls related to voice lines
            #region voice off
            bool voiceOffState = false;
            // Stops at the first difference it finds, either between lines of one cue or between
            // cues, because a single difference already makes the whole selection mixed.
            for (int i = 0; i < indices.Count; i++)
            {
                // if at least one cue is not a voice, then disable the control
                if (!(track[indices[i]] is TextCue))
                {
                    voiceOffCheckbox.Enabled = false;
                    break;
                }

                TextCue c = (track[indices[i]] as TextCue);

                // look for differents states in the same cue (one voice line is turned off)
                bool firstVOState = false;
                bool hasDiffVO = false;
                // Compares every line with the first line of the same cue; for example, lines with
                // Off values true, true, false mark the checkbox Indeterminate.
                for (int j = 0; j < c.Count; j++)
                {
                    if(j == 0)
                    {
                        firstVOState = c[j].Off;
                    }
                    else
                    {
                        if(c[j].Off != firstVOState)
                        {
                            voiceOffCheckbox.CheckState = CheckState.Indeterminate;
                            hasDiffVO = true;
                            break;
                        }
                    }
                }

                // The state is already mixed, so comparing it with other cues would add nothing.
                if (hasDiffVO) break;

                // Once all of a cue's lines agree, its first line stands for the whole cue; this
                // assumes every text cue has at least one line.
                bool currentState = c[0].Off;
                if (i == 0)
                {
                    voiceOffState = currentState;
                }
                else
                {
                    // For example, cue A with Off = true and cue B with Off = false gives
                    // Indeterminate; if both are true the checkbox is checked.
                    if(currentState != voiceOffState)
                    {
                        voiceOffCheckbox.CheckState = CheckState.Indeterminate;
                        break;
                    }
                    else
                        voiceOffCheckbox.Checked = voiceOffState;
                }
            }
            #endregion

            // mute
            #region mute
            bool muteState = track[indices[0]].Mute;
            // Compares every cue with the first cue's value; mute is a property of the cue itself,
            // so any cue type counts.
            for (int i = 1; i < indices.Count; i++)
            {
                if (muteState != track[indices[i]].Mute)
                {
                    muteCheckbox.CheckState = CheckState.Indeterminate;
                    break;
                }

                muteCheckbox.Checked = muteState;
            }
            #endregion

            // marker
            #region marker
            bool markerState = track[indices[0]].Marker;
            for (int i = 1; i < indices.Count; i++)
            {
                if (markerState != track[indices[i]].Marker)
                {
                    markerCheckbox.CheckState = CheckState.Indeterminate;
                    break;
                }

                markerCheckbox.Checked = markerState;
            }
            #endregion

            // speaker
            #region speaker
            string speakerId = null;
            // Same two-level check as the voice-off section, comparing Speaker.Id instead of Off.
            for (int i = 0; i < indices.Count; i++)
            {
                // if at least one cue is not a voice, then disable the control
                if (!(track[indices[i]] is TextCue))
                {
                    speakerCombobox.Enabled = false;
                    break;
                }

                TextCue c = (track[indices[i]] as TextCue);

                // look for differents states in the same cue
                string firstState = null;
                bool hasDiff = false;
                for (int j = 0; j < c.Count; j++)
                {
                    if (j == 0)
                    {
                        firstState = c[j].Speaker.Id;
                    }
                    else
                    {
                        if (c[j].Speaker.Id != firstState)
                        {
                            // Selects the trailing "-" item to show that speakers differ.
                            speakerCombobox.SelectedIndex = speakerCombobox.Items.Count - 1;
                            hasDiff = true;
                            break;
                        }
                    }
                }

                if (hasDiff) break;

                // Once a cue's lines agree, its first line's speaker stands for the cue; this also
                // requires at least one line per text cue.
                string currentState = c[0].Speaker.Id;
                if (i == 0)
                {
                    speakerId = currentState;
                }
                else
                {
                    if (currentState != speakerId)
                    {
                        speakerCombobox.SelectedIndex = speakerCombobox.Items.Count - 1;
                        break;
                    }
                    else
                        speakerCombobox.SelectedItem = speakerId;
                }
            }
            #endregion

            // line type
            #region line type
            LineType lineTypeState = LineType.Standard;
            for (int i = 0; i < indices.Count; i++)
            {
                // if at least one cue is not a voice, then disable the control
                if (!(track[indices[i]] is TextCue))
                {
                    contentCombobox.Enabled = false;
                    break;
                }

                TextCue c = (track[indices[i]] as TextCue);

                // look for differents states in the same cue
                LineType firstState = LineType.Standard;
                bool hasDiff = false;
                for (int j = 0; j < c.Count; j++)
                {
                    if (j == 0)
                    {
                        firstState = c[j].LineType;
                    }
                    else
                    {
                        if (c[j].LineType != firstState)
                        {
                            contentCombobox.SelectedIndex = contentCombobox.Items.Count - 1;
                            hasDiff = true;
                            break;
                        }
                    }
                }

                if (hasDiff) break;

                LineType currentState = c[0].LineType;
                if (i == 0)
                {
                    lineTypeState = currentState;
                }
                else
                {
                    if (currentState != lineTypeState)
                    {
                        contentCombobox.SelectedIndex = contentCombobox.Items.Count - 1;
                        break;
                    }
                    else
                        contentCombobox.SelectedIndex = (int)lineTypeState;
                }
            }
            #endregion

            // region
            #region region
            string regionId = null;
            // Region is stored on the cue rather than on its lines, so only values across cues are
            // compared.
            for (int i = 0; i < indices.Count; i++)
            {
                // if at least one cue is not a voice, then disable the control
                if (!(track[indices[i]] is TextCue))
                {
                    regionCombobox.Enabled = false;
                    break;
                }

                string currentState = (track[indices[i]] as TextCue).Region.Id;
                if (i == 0)
                {
                    regionId = currentState;
                }
                else
                {
                    if (currentState != regionId)
                    {
                        regionCombobox.SelectedIndex = regionCombobox.Items.Count - 1;
                        break;
                    }
                    else
                        regionCombobox.SelectedItem = regionId;
                }
            }
            #endregion

            // Turned back on only after every control is set, so none of the assignments above
            // triggers an edit.
            formCallbacksEnabled = true;
        }

        #region event handlers
        /// <summary>
        /// Also reachable from outside the form so other windows can pass on key presses;
        /// KeyPreview lets the form see keys before its child controls do.
        /// </summary>
        internal void HandleKey(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Ctrl+Y redoes and Ctrl+Z undoes; a Y or Z pressed without Ctrl is left unhandled
                // so it still reaches the focused control.
                case Keys.Y:
                    if (e.Control)
                    {
                        e.Handled = true;
                        RedoCommand();
                    }
                    break;
                case Keys.Z:
                    if (e.Control)
                    {
                        e.Handled = true;
                        UndoCommand();
                    }
                    break;
                // Escape closes the form through the same path as the Close button.
                case Keys.Escape:
                    e.Handled = true;
                    BtnClose_Click(BtnClose, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// The title lists the cue positions counting from 1; for example, indices [0, 4] give "1,
        /// 5".
        /// </summary>
        private void Form_Load(object s, EventArgs e)
        {
            Text = "";
            for (int i = 0; i < indices.Count; i++)
            {
                if (i > 0) Text += ", ";
                Text += (indices[i] + 1).ToString();
            }

            RefreshFormElements();
            formCallbacksEnabled = true;
        }

        private void Form_KeyDown(object s, KeyEventArgs e)
        {
            HandleKey(e);
        }

        private void BtnClose_Click(object s, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// No check for the Indeterminate state here. Every line of every selected cue gets the
        /// checkbox's Checked value as its own command. The cast to TextCue relies on the checkbox
        /// being disabled whenever a selected cue is not text.
        /// </summary>
        private void voiceOffCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!formCallbacksEnabled) return;

            for (int i = 0; i < indices.Count; i++)
            {
                foreach (Line l in track[indices[i]] as TextCue)
                {
                    Commands.UpdateCmd<Line> c = new Commands.UpdateCmd<Line>(this, l, "Off", voiceOffCheckbox.Checked);
                    commandManager.Do(c);
                }
            }

            trackGrid.Refresh();

            foreach (var x in ProjectManager.Instance.Project.Track)
                x.RefreshPreviews();
        }

        /// <summary>
        /// Leaves the cues unchanged when the box shows the mixed state; otherwise every selected
        /// cue gets the same Mute value.
        /// </summary>
        private void muteCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!formCallbacksEnabled) return;
            if (muteCheckbox.CheckState == CheckState.Indeterminate) return;

            for (int i = 0; i < indices.Count; i++)
            {
                // One command per cue, each owned by this form, so the form's undo handling
                // recognises it.
                Commands.UpdateCmd<Cue> c = new Commands.UpdateCmd<Cue>(this, track[indices[i]], "Mute", muteCheckbox.Checked);
                commandManager.Do(c);
            }

            trackGrid.Refresh();
        }

        /// <summary>
        /// Same pattern as mute, applied to each cue's Marker property.
        /// </summary>
        private void markerCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!formCallbacksEnabled) return;
            if (markerCheckbox.CheckState == CheckState.Indeterminate) return;

            for (int i = 0; i < indices.Count; i++)
            {
                Commands.UpdateCmd<Cue> c = new Commands.UpdateCmd<Cue>(this, track[indices[i]], "Marker", markerCheckbox.Checked);
                commandManager.Do(c);
            }

            trackGrid.Refresh();
        }

        /// <summary>
        /// Applies the chosen speaker to every line of every selected text cue.
        /// </summary>
        private void speakerCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!formCallbacksEnabled) return;
            // Choosing the trailing "-" (mixed) item changes nothing.
            if (speakerCombobox.SelectedIndex == speakerCombobox.Items.Count - 1) return;

            for (int i = 0; i < indices.Count; i++)
            {
                foreach (Line l in track[indices[i]] as TextCue)
                {
                    // Looks up the Speaker object by the id string shown in the list; the
                    // constructor filled the list from project.Speakers, so each id except "-"
                    // belongs to a speaker.
                    Speaker speaker = project.Speakers.Find((string)speakerCombobox.SelectedItem);
                    Commands.UpdateCmd<Line> c = new Commands.UpdateCmd<Line>(this, l, "Speaker", speaker);
                    commandManager.Do(c);
                }
            }

            trackGrid.Refresh();

            foreach (var x in ProjectManager.Instance.Project.Track)
                x.RefreshPreviews();
        }

        /// <summary>
        /// Applies the chosen line type to every line of every selected text cue; the "-" item is
        /// skipped.
        /// </summary>
        private void contentCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!formCallbacksEnabled) return;
            if (contentCombobox.SelectedIndex == contentCombobox.Items.Count - 1) return;

            for (int i = 0; i < indices.Count; i++)
            {
                foreach (Line l in track[indices[i]] as TextCue)
                {
                    // Casts the item index to LineType, so the three item strings must stay in the
                    // enum's order. For example, index 0 maps to the enum value 0.
                    Commands.UpdateCmd<Line> c = new Commands.UpdateCmd<Line>(this, l, "LineType", (LineType)contentCombobox.SelectedIndex);
                    commandManager.Do(c);
                }
            }

            trackGrid.Refresh();

            foreach (var x in ProjectManager.Instance.Project.Track)
                x.RefreshPreviews();
        }

        /// <summary>
        /// Sets Region on each selected cue as a whole, looking up the region by the chosen id; the
        /// "-" item is skipped.
        /// </summary>
        private void regionCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!formCallbacksEnabled) return;
            if (regionCombobox.SelectedIndex == regionCombobox.Items.Count - 1) return;

            for (int i = 0; i < indices.Count; i++)
            {
                TextCue cue = (track[indices[i]] as TextCue);
                Commands.UpdateCmd<Cue> c = new Commands.UpdateCmd<Cue>(this, cue, "Region", project.Regions.Find((string)regionCombobox.SelectedItem));
                commandManager.Do(c);
            }

            trackGrid.Refresh();

            foreach (var x in ProjectManager.Instance.Project.Track)
                x.RefreshPreviews();
        }
        #endregion

        #region Windows Form Designer generated code

        private IContainer components = null;
        private Button BtnClose;
        private CheckBox markerCheckbox;
        private CheckBox muteCheckbox;
        private ComboBox speakerCombobox;
        private Label speakerLabel;
        private Label lineTypeLabel;
        private ComboBox contentCombobox;
        private CheckBox voiceOffCheckbox;
        private Label regionLabel;
        private ComboBox regionCombobox;

        /// <summary>
        /// Disposes the designer's component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resources. contentCombobox gets its three line-type
        /// labels here, before the constructor appends "-". KeyPreview is enabled so Form_KeyDown
        /// receives the undo, redo and Escape keys.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditionFormMultipleCues));
            BtnClose = new Button();
            markerCheckbox = new CheckBox();
            muteCheckbox = new CheckBox();
            speakerCombobox = new ComboBox();
            speakerLabel = new Label();
            lineTypeLabel = new Label();
            contentCombobox = new ComboBox();
            voiceOffCheckbox = new CheckBox();
            regionLabel = new Label();
            regionCombobox = new ComboBox();
            SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(BtnClose, "BtnClose");
            BtnClose.DialogResult = DialogResult.Cancel;
            BtnClose.Name = "BtnClose";
            BtnClose.UseVisualStyleBackColor = true;
            BtnClose.Click += BtnClose_Click;
            // 
            // markerCheckbox
            // 
            resources.ApplyResources(markerCheckbox, "markerCheckbox");
            markerCheckbox.Name = "markerCheckbox";
            markerCheckbox.Tag = "Marker";
            markerCheckbox.UseVisualStyleBackColor = true;
            markerCheckbox.CheckedChanged += markerCheckbox_CheckedChanged;
            // 
            // muteCheckbox
            // 
            resources.ApplyResources(muteCheckbox, "muteCheckbox");
            muteCheckbox.Name = "muteCheckbox";
            muteCheckbox.Tag = "Mute";
            muteCheckbox.UseVisualStyleBackColor = true;
            muteCheckbox.CheckedChanged += muteCheckbox_CheckedChanged;
            // 
            // speakerCombobox
            // 
            speakerCombobox.FormattingEnabled = true;
            resources.ApplyResources(speakerCombobox, "speakerCombobox");
            speakerCombobox.Name = "speakerCombobox";
            speakerCombobox.SelectedIndexChanged += speakerCombobox_SelectedIndexChanged;
            // 
            // speakerLabel
            // 
            resources.ApplyResources(speakerLabel, "speakerLabel");
            speakerLabel.Name = "speakerLabel";
            // 
            // lineTypeLabel
            // 
            resources.ApplyResources(lineTypeLabel, "lineTypeLabel");
            lineTypeLabel.Name = "lineTypeLabel";
            // 
            // contentCombobox
            // 
            contentCombobox.FormattingEnabled = true;
            contentCombobox.Items.AddRange(new object[] { resources.GetString("contentCombobox.Items"), resources.GetString("contentCombobox.Items1"), resources.GetString("contentCombobox.Items2") });
            resources.ApplyResources(contentCombobox, "contentCombobox");
            contentCombobox.Name = "contentCombobox";
            contentCombobox.SelectedIndexChanged += contentCombobox_SelectedIndexChanged;
            // 
            // voiceOffCheckbox
            // 
            resources.ApplyResources(voiceOffCheckbox, "voiceOffCheckbox");
            voiceOffCheckbox.Name = "voiceOffCheckbox";
            voiceOffCheckbox.Tag = "Mute";
            voiceOffCheckbox.UseVisualStyleBackColor = true;
            voiceOffCheckbox.CheckedChanged += voiceOffCheckbox_CheckedChanged;
            // 
            // regionLabel
            // 
            resources.ApplyResources(regionLabel, "regionLabel");
            regionLabel.Name = "regionLabel";
            // 
            // regionCombobox
            // 
            regionCombobox.FormattingEnabled = true;
            resources.ApplyResources(regionCombobox, "regionCombobox");
            regionCombobox.Name = "regionCombobox";
            regionCombobox.SelectedIndexChanged += regionCombobox_SelectedIndexChanged;
            // 
            // EditionFormMultipleCues
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            Controls.Add(regionLabel);
            Controls.Add(regionCombobox);
            Controls.Add(voiceOffCheckbox);
            Controls.Add(lineTypeLabel);
            Controls.Add(contentCombobox);
            Controls.Add(speakerLabel);
            Controls.Add(speakerCombobox);
            Controls.Add(muteCheckbox);
            Controls.Add(markerCheckbox);
            Controls.Add(BtnClose);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditionFormMultipleCues";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += Form_Load;
            KeyDown += Form_KeyDown;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}

/*
 * Edits one TextCue in one language at a time. A virtual-mode grid shows one row per line, plus a
 * trailing empty row used to append lines. Combo boxes and a checkbox edit the selected line's
 * type, speaker and off flag, and two browser panes show HTML previews of the loaded language and
 * of a chosen comparison language. Edits are not applied to model objects directly: each one is
 * wrapped in a command and run through CommandManager, and the widgets are redrawn when the model
 * raises StateChanged. The update flag turns command creation off while the control sets widget
 * values itself. A static dictionary keeps the compare-language index and the splitter positions
 * for later instances.
 */
using Norvovex.Commands;
using Norvovex.Components.Playing.View;
using Norvovex.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvovex.View {
    internal partial class CaptionCueControl : UserControl, ICueControl {
        /// <summary>
        /// Language of the content set by LoadInfo; null until LoadInfo has run.
        /// </summary>
        public Language Language {
            get {
                if (content != null) {
                    return content.Language;
                }
                return null;
            }
        }

        /// <summary>
        /// Singleton that runs every edit; when Do returns false, the callers below skip their
        /// reselect and refresh steps.
        /// </summary>
        private readonly CommandManager commandManager;

        /// <summary>
        /// Form found on Load and passed to every command; null until the control is loaded into a
        /// form.
        /// </summary>
        private Form owner;
        /// <summary>
        /// Gate for UpdateInfo, UpdateLine and UpdateLineContent: while false they do nothing, so
        /// widget values set by the Refresh methods are not sent back as commands.
        /// </summary>
        private bool update;

        private readonly TextCue cue;
        private TextContent content;
        private TextContent comparing;
        /// <summary>
        /// Set as a pair with lineContent by SuscribeLine for row rowInEdit, and cleared together
        /// by UnsuscribeLine; both are null when no line row is selected.
        /// </summary>
        private Line line;
        private LineContent lineContent;
        /// <summary>
        /// Grid row of the subscribed line; Grd_SelectionChanged sets it to -1 when no editable row
        /// is selected.
        /// </summary>
        private int rowInEdit;

        private readonly Project project;

        /// <summary>
        /// Static, so the values are shared by all instances and outlive disposal; the keys used
        /// are "lang", "txt-spl" and "prw-spl".
        /// </summary>
        private static readonly Dictionary<string, int> parameters
            = new Dictionary<string, int>();

        /// <summary>
        /// Order matters: the cue and project checks come first, the designer controls must exist
        /// before BindData fills them, and the saved compare index is restored only after BindData
        /// has filled CbxCompare.
        /// </summary>
        public CaptionCueControl(Cue cue) {
            // command manager:
            this.commandManager = CommandManager.Instance;

            // events:
            Disposed += new EventHandler(Control_Disposed);

            // cue:
            this.cue = cue as TextCue;
            if(this.cue == null) { throw new InvalidCastException(); }

            // project:
            project = ProjectManager.Instance.Project;
            if(project == null) { throw new NullReferenceException(); }

            // init gui:
            InitializeComponent();
            // Copies the cue's Enabled flag once, at construction.
            Enabled = this.cue.Enabled;
            BindData();

            // load state:
            // A saved index past this project's languages is not taken.
            if(parameters.ContainsKey("lang") && parameters["lang"] < CbxCompare.Items.Count) {
                CbxCompare.SelectedIndex = parameters["lang"];
            }
        }
        /// <summary>
        /// Moves the StateChanged subscription from the old content to the content for language,
        /// resubscribes the line at rowInEdit against the new content, then redraws everything.
        /// </summary>
        public void LoadInfo(Language language) {
            update = false;

            // suscribe new views:
            if(content != null) {
                // Unhooking the previous content stops it from triggering refreshes of this
                // control once another language is loaded.
                content.StateChanged -= Content_StateChanged;
            }
            content = cue.GetContent(language) as TextContent;
            content.StateChanged += Content_StateChanged;

            // check line view:
            UnsuscribeLine();

            // check row in edit:
            if(cue.Count > 0 && rowInEdit >= 0 && rowInEdit < cue.Count) {
                SuscribeLine(rowInEdit);
            }

            // refresh gui:
            RefreshInfo(true);
            update = true;
        }
        /// <summary>
        /// Always re-selects the region; full also rebuilds the grid and both previews.
        /// </summary>
        public void RefreshInfo(bool full) {
            // avoiding change events:
            update = false;

            // region:
            CbxRegion.SelectedItem = cue.Region.Id;

            if(full) {
                // refresh all:
                RefreshContent();
            }

            // let events:
            update = true;
        }
        /// <summary>
        /// Escape during a cell edit cancels it and sets Handled, so the caller can tell the key
        /// was used.
        /// </summary>
        public void HandleKey(KeyEventArgs e) {
            if(e.KeyCode == Keys.Escape && GrdLines.IsCurrentCellInEditMode) {
                // cancel edition:
                GrdLines.CancelEdit();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Stores the compare index, which is -1 when nothing is selected, and both splitter
        /// distances in the shared dictionary.
        /// </summary>
        public void SaveState() {
            // language to compare:
            if(parameters.ContainsKey("lang")) {
                parameters["lang"] = CbxCompare.SelectedIndex;
            } else {
                parameters.Add("lang", CbxCompare.SelectedIndex);
            }

            // text splitter:
            if(parameters.ContainsKey("txt-spl")) {
                parameters["txt-spl"] = SplText.SplitterDistance;
            } else {
                parameters.Add("txt-spl", SplText.SplitterDistance);
            }

            // preview & compare splitter:
            if(parameters.ContainsKey("prw-spl")) {
                parameters["prw-spl"] = SplPreview.SplitterDistance;
            } else {
                parameters.Add("prw-spl", SplPreview.SplitterDistance);
            }
        }
        /// <summary>
        /// Restores only the splitter distances; the compare index is restored in the constructor.
        /// </summary>
        public void ReadState() {
            // text splitter:
            if(parameters.ContainsKey("txt-spl")) {
                SplText.SplitterDistance = parameters["txt-spl"];
            }

            // preview & compare splitter:
            if(parameters.ContainsKey("prw-spl")) {
                SplPreview.SplitterDistance = parameters["prw-spl"];
            }
        }


        /*** PRIVATE METHODS: ***/

        private void BindData() {
            // binding regions:
            foreach(Region region in project.Regions) {
                CbxRegion.Items.Add(region.Id);
            }

            // binding speakers:
            foreach(Speaker speaker in project.Speakers) {
                CbxSpeaker.Items.Add(speaker.Id);
            }

            // binding languages:
            foreach(Language language in project.Languages) {
                CbxCompare.Items.Add(language.Id);
            }
        }
        /// <summary>
        /// Cue-level change; the property name comes from the sending control's Tag, e.g. "Region".
        /// </summary>
        private void UpdateInfo(string property, object value) {
            // checking if it's allowed to update:
            if(!update) {
                return;
            }
            // creating 'update' command:
            UpdateCmd<Cue> cmd = new UpdateCmd<Cue>(owner, cue, property, value);

            // executing command:
            commandManager.Do(cmd);
        }
        /// <summary>
        /// Also drops null values, e.g. a speaker Id that Find could not resolve, and does nothing
        /// while no line is subscribed.
        /// </summary>
        private void UpdateLine(string property, object value) {
            // checking if it's allowed to update:
            if(!update) {
                return;
            }

            // value is null, interrupt:
            if(value == null) {
                return;
            }

            // we're not editing line, interrupt:
            if(line == null) {
                return;
            }

            // creating 'update' command:
            UpdateCmd<Line> cmd = new UpdateCmd<Line>(owner, line, property, value);

            // executing command:
            commandManager.Do(cmd);
        }
        /// <summary>
        /// The command addresses the line content by language and position (found with IndexOf)
        /// rather than by object reference.
        /// </summary>
        private void UpdateLineContent(string property, object value) {
            // checking if it's allowed to update:
            if(!update) {
                return;
            }

            // getting content index:
            int index = content.IndexOf(lineContent);

            // creating 'update' command:
            UpdateLineContentCmd cmd
                = new UpdateLineContentCmd(owner, cue, content.Language,
                                           index, property, value);

            // executing command:
            commandManager.Do(cmd);
        }

        /// <summary>
        /// Needs line to be set. LineType is used directly as the CbxContent index, so the enum
        /// order must match the three items; for example, a value of 2 selects the third item.
        /// </summary>
        private void RefreshLine() {
            update = false;

            // type:
            CbxContent.Enabled = true;
            CbxContent.SelectedIndex = (int)line.LineType;

            // speaker:
            CbxSpeaker.Enabled = true;
            CbxSpeaker.SelectedItem = line.Speaker.Id;

            // off:
            ChxOff.Enabled = true;
            ChxOff.Checked = line.Off;

            update = true;
        }
        /// <summary>
        /// Rebuilds the grid and both previews with update off.
        /// </summary>
        private void RefreshContent() {
            update = false; // false for avoid reconstruction

            // refreshing grid (update rows number):
            int n = cue.Count;
            // One extra row serves as the append row: 4 lines give 5 rows, and row 4 is the empty
            // new-line row.
            GrdLines.RowCount = n + 1;
            // Repaints the grid so visible cells ask Grd_CellValueNeeded again.
            GrdLines.Invalidate();

            // safe code:
            if(content == null) { return; }

            // preview:
            content.Prepare();
            // HTML is generated for the browser's current height; Wb_SizeChanged regenerates it on
            // resize.
            string html = content.GetPreviewHtml(WbPreview.Height);
            WbPreview.UpdateContent(html);

            // comparing:
            RefreshComparing();

            update = true;
        }
        /// <summary>
        /// Without a selection, shows TextContent.EmptyHtml. Otherwise it finds the language by Id
        /// and replaces comparing, which Wb_SizeChanged also uses.
        /// </summary>
        private void RefreshComparing() {
            // language is not selected:
            if(CbxCompare.SelectedIndex < 0) {
                WbCompare.UpdateContent(TextContent.EmptyHtml);
                return;
            }

            // selected language:
            string id = CbxCompare.SelectedItem as string;
            Language language = project.Languages.Find(id);
            comparing = cue.GetContent(language) as TextContent;

            // safe code:
            if(comparing == null) { return; }

            // preview:
            comparing.Prepare();
            string html = comparing.GetPreviewHtml(WbCompare.Height);
            WbCompare.UpdateContent(html);
        }

        private void DisableLineOptions() {
            ItmInsert.Enabled = false;
            ItmRemove.Enabled = false;
            ItmMoveFirstWord.Enabled = false;
            ItmMoveLastWord.Enabled = false;

            CbxSpeaker.Enabled = false;
            CbxContent.Enabled = false;
            ChxOff.Enabled = false;
        }
        /// <summary>
        /// rows - 1 is the new-line row, which gets no menu actions; Remove also needs more than
        /// one line so the cue keeps at least one. With 3 lines (4 rows): rowInEdit 1 enables all
        /// items, rowInEdit 3 disables them.
        /// </summary>
        private void SetLineOptions() {
            int selected = rowInEdit;
            int rows = GrdLines.RowCount;

            ItmInsert.Enabled = (selected < rows - 1);
            ItmRemove.Enabled = (cue.Count > 1 && selected < rows - 1);
            ItmMoveFirstWord.Enabled = selected < rows - 1;
            ItmMoveLastWord.Enabled = selected < rows - 1;

            CbxSpeaker.Enabled = true;
            CbxContent.Enabled = true;
            ChxOff.Enabled = true;
        }

        /// <summary>
        /// Index -1 appends and subscribes the new last line without moving the selection. Any
        /// other index selects that row afterwards, e.g. ItmInsert with rowInEdit 1 inserts at 2
        /// and selects row 2.
        /// </summary>
        private void InsertLine(int index) {
            // creating command:
            CreateLineCmd cmd = new CreateLineCmd(owner, cue, index);

            // do command:
            if(!commandManager.Do(cmd)) { return; }

            // insert at the end:
            if(index == -1) {
                UnsuscribeLine();
                // After the append, cue.Count - 1 is the new line's position.
                SuscribeLine(cue.Count - 1);
                return;
            }

            // unselect last row, then select new one:
            GrdLines.ClearSelection();

            // check invalid index:
            if(index < 0 || index > GrdLines.RowCount - 1) {
                // Only reports the problem; the selection below is still attempted.
                MessageBox.Show("Error: invalid index at CaptionCueControl (InsertLine).");
            }

            GrdLines.Rows[index].Selected = true;
            GrdLines.CurrentCell = GrdLines.Rows[index].Cells[0];
        }
        /// <summary>
        /// Keeps at least one line and refuses while a cell is being edited. After removal it
        /// reselects the same row position.
        /// </summary>
        private void RemoveLine() {
            // don't allow delete last line:
            if(cue.Count == 1) {
                return;
            }

            // don't allow while editing:
            if(GrdLines.IsCurrentCellInEditMode) {
                return;
            }

            // Saved because ClearSelection raises SelectionChanged, which resets rowInEdit to -1
            // before the reselect.
            int oldIndex = rowInEdit;

            // check invalid row:
            if(rowInEdit < 0) {
                return;
            }

            // creating command:
            RemoveLineCmd cmd
                = new RemoveLineCmd(owner, cue, rowInEdit);

            // do command:
            if(!commandManager.Do(cmd)) { return; }

            // unselect last row, then select new one:
            GrdLines.ClearSelection();

            // check invalid index:
            if(oldIndex < 0 || oldIndex > GrdLines.RowCount - 1) {
                MessageBox.Show("Error: invalid index at CaptionCueControl (RemoveLine).");
            }

            GrdLines.Rows[oldIndex].Selected = true;
            GrdLines.CurrentCell = GrdLines.Rows[oldIndex].Cells[0];
        }
        private void ApplyFormat() {
            // getting selected index:
            int index = rowInEdit;

            // check invalid row:
            if(rowInEdit < 0) {
                return;
            }

            // creating command:
            ApplyFormatCmd cmd
                = new ApplyFormatCmd(owner, cue, index);

            // do command:
            if(!commandManager.Do(cmd)) { return; }

            // refreshing:
            RefreshContent();
        }

        /// <summary>
        /// The command takes no row index; afterwards row 0 is selected when the cue has lines.
        /// </summary>
        private void MoveFirstLine() {
            // creating command (false: move to first):
            MoveLineCmd cmd
                = new MoveLineCmd(owner, cue, false);

            // execute command:
            if(!commandManager.Do(cmd)) { return; }

            // unselect last row, then select new one:
            GrdLines.ClearSelection();

            // check empty cue:
            if(cue.Count < 1) {
                return;
            }

            GrdLines.Rows[0].Selected = true;
            GrdLines.CurrentCell = GrdLines.Rows[0].Cells[0];
        }
        /// <summary>
        /// Read after the command runs; with 5 lines the last line is row 4, and row 5 is the
        /// new-line row.
        /// </summary>
        private void MoveLastLine() {
            // creating command (true: move to last):
            MoveLineCmd cmd
                = new MoveLineCmd(owner, cue, true);

            // execute command:
            if(!commandManager.Do(cmd)) { return; }

            // get last row index:
            int lastIndex = cue.Count;

            // unselect last row, then select new one:
            GrdLines.ClearSelection();

            // check empty cue:
            if(lastIndex < 1) {
                return;
            }

            GrdLines.Rows[lastIndex - 1].Selected = true;
            GrdLines.CurrentCell = GrdLines.Rows[lastIndex - 1].Cells[0];
        }

        /// <summary>
        /// Relies on SuscribeLine setting line and lineContent together, so lineContent is not
        /// checked separately.
        /// </summary>
        private void UnsuscribeLine() {
            if(line == null) { return; }

            // unsuscribe (line):
            line.StateChanged -= Line_StateChanged;
            line = null;

            // unsuscribe (line-content):
            lineContent.StateChanged -= LineContent_StateChanged;
            lineContent = null;
        }
        /// <summary>
        /// Takes the same position in the cue and in the loaded content; callers pass an index
        /// below cue.Count.
        /// </summary>
        private void SuscribeLine(int index) {
            // row in edit:
            rowInEdit = index;

            // suscribing views:
            line = cue[rowInEdit];
            line.StateChanged += Line_StateChanged;

            // suscribing views:
            lineContent = content[rowInEdit];
            lineContent.StateChanged += LineContent_StateChanged;
        }


        /*** LISTENERS: ***/

        private void Control_Load(object s, EventArgs e) {
            owner = FindForm();
            if(owner == null) { throw new NullReferenceException(); }

            // grids events:
            owner.ActiveControl = GrdLines;
        }
        /// <summary>
        /// Unhooks every model event so the disposed control is no longer called back by the cue or
        /// its content.
        /// </summary>
        private void Control_Disposed(object s, EventArgs e) {
            // content:
            if(content != null) {
                content.StateChanged -= Content_StateChanged;
            }

            // line:
            if(line != null) {
                line.StateChanged -= Line_StateChanged;
            }

            // line content:
            if(lineContent != null) {
                lineContent.StateChanged -= LineContent_StateChanged;
            }
        }

        /// <summary>
        /// A change to the line or to its content refreshes both the line widgets and the grid and
        /// previews.
        /// </summary>
        private void Line_StateChanged(object s, StateEventArgs e) {
            RefreshLine();
            RefreshContent();
        }
        private void LineContent_StateChanged(object s, StateEventArgs e) {
            RefreshLine();
            RefreshContent();
        }
        private void Content_StateChanged(object s, StateEventArgs e) {
            RefreshContent();
        }

        /// <summary>
        /// Unknown ids are ignored. Calling Grd_SelectionChanged afterwards re-runs the selection
        /// handling, which resubscribes the selected line and refreshes its widgets.
        /// </summary>
        private void CbxRegion_SelectionChangeCommitted(object s, EventArgs e) {
            string id = CbxRegion.SelectedItem as string;
            Groupable region = project.Regions.Find(id);
            if(region == null) { return; }

            UpdateInfo((string)CbxRegion.Tag, region);

            // force update "end time":
            Grd_SelectionChanged(null, null);
        }
        private void CbxSpeaker_SelectionChangeCommitted(object s, EventArgs e) {
            string id = CbxSpeaker.SelectedItem as string;
            Groupable speaker = project.Speakers.Find(id);
            UpdateLine((string)CbxSpeaker.Tag, speaker);
        }
        /// <summary>
        /// Inverse of the mapping in RefreshLine: the item index becomes the LineType value.
        /// </summary>
        private void CbxContent_SelectionChangeCommitted(object s, EventArgs e) {
            LineType type = (LineType)CbxContent.SelectedIndex;
            UpdateLine((string)CbxContent.Tag, type);
        }
        /// <summary>
        /// Also fires when RefreshLine sets Checked, but update is false then, so no command is
        /// created.
        /// </summary>
        private void ChxOff_CheckedChanged(object s, EventArgs e) {
            bool value = ChxOff.Checked;
            UpdateLine((string)ChxOff.Tag, value);
        }

        /// <summary>
        /// Virtual mode: values are read on demand. Rows past the content, such as the new-line
        /// row, stay blank. The column's DataPropertyName ("Text" or "FullLength") is the property
        /// name passed to GetProperty.
        /// </summary>
        private void Grd_CellValueNeeded(object s, DataGridViewCellValueEventArgs e) {
            // check empty content:
            if(content.Count < 1) {
                return;
            }

            // check empty rows:
            if(e.RowIndex > content.Count - 1) {
                return;
            }

            LineContent line = content[e.RowIndex];

            // get cell name:
            string dataName = GrdLines.Columns[e.ColumnIndex].DataPropertyName;

            e.Value = line.GetProperty(dataName);
        }
        /// <summary>
        /// Typing into the new-line row first appends a line; InsertLine(-1) subscribes that line,
        /// so UpdateLineContent then targets it. A null value is stored as an empty string.
        /// </summary>
        private void Grd_CellValuePushed(object s, DataGridViewCellValueEventArgs e) {
            // checking if row index is empty rows:
            if(e.RowIndex > content.Count - 1) {
                InsertLine(-1); // final of text
            }

            // get cell name:
            string dataName = GrdLines.Columns[e.ColumnIndex].DataPropertyName;

            object value = e.Value != null ?
                e.Value.ToString() : string.Empty;
            UpdateLineContent(dataName, value);
        }
        /// <summary>
        /// Shows the grid's exception message through UserMessage.
        /// </summary>
        private void Grd_DataError(object s, DataGridViewDataErrorEventArgs e) {
            UserMessage.ShowError(GetType().Name, e.Exception.Message);
        }
        /// <summary>
        /// A right click selects the row under the cursor, so the context menu acts on that row;
        /// header clicks (row -1) are ignored.
        /// </summary>
        private void Grd_CellMouseDown(object s, DataGridViewCellMouseEventArgs e) {
            // only right button down:
            if(e.Button != MouseButtons.Right) { return; }

            // check header button:
            if(e.RowIndex < 0) { return; }

            // check empty rows:
            if(e.RowIndex > GrdLines.RowCount - 1) {
                return;
            }

            // clear and select new row (mouse highlight):
            GrdLines.ClearSelection();

            // check empty cue:
            if(cue.Count < 1) {
                return;
            }

            GrdLines.Rows[e.RowIndex].Selected = true;
            GrdLines.CurrentCell = GrdLines.Rows[e.RowIndex].Cells[0];
        }
        /// <summary>
        /// Always unsubscribes first. Only real line rows are subscribed; with RowCount 4,
        /// selecting row 3 (the new-line row) disables the line options.
        /// </summary>
        private void Grd_SelectionChanged(object s, EventArgs e) {
            int n = GrdLines.SelectedRows.Count;

            // clean at first:
            rowInEdit = -1;
            UnsuscribeLine();

            // not selected:
            if(n == 0) {
                DisableLineOptions();
                return;
            }

            // getting selected row index:
            int index = GrdLines.SelectedRows[0].Index;

            // current number of rows:
            int total = GrdLines.RowCount;

            // cannot edit new line:
            if(index == total - 1) {
                DisableLineOptions();
                return;
            }

            // have a selected row:
            SuscribeLine(index);

            // refreshing:
            RefreshLine();

            // enable:
            SetLineOptions();
        }

        /// <summary>
        /// Inserts directly after the selected line.
        /// </summary>
        private void ItmInsert_Click(object s, EventArgs e) {
            InsertLine(rowInEdit + 1);
        }
        private void ItmRemove_Click(object s, EventArgs e) {
            RemoveLine();
        }

        /// <summary>
        /// Refused during a cell edit. MoveWordCmd acts on the loaded language's content at
        /// rowInEdit; false selects the first-word variant, and true is used by ItmMoveLastWord.
        /// </summary>
        private void ItmMoveFirstWord_Click(object s, EventArgs e) {
            // only if is not in edit-mode:
            if(GrdLines.IsCurrentCellInEditMode) {
                return;
            }

            // object to move:
            int index = rowInEdit;

            // creating command:
            MoveWordCmd cmd
                = new MoveWordCmd(owner, content, index, false);

            // do command:
            if(!commandManager.Do(cmd)) { return; }

            // update:
            RefreshContent();
        }
        private void ItmMoveLastWord_Click(object s, EventArgs e) {
            // only if is not in edit-mode:
            if(GrdLines.IsCurrentCellInEditMode) {
                return;
            }

            // object to move:
            int index = rowInEdit;

            // creating command:
            MoveWordCmd cmd
                = new MoveWordCmd(owner, content, index, true);

            // do command:
            if(!commandManager.Do(cmd)) { return; }

            // update:
            RefreshContent();
        }

        /// <summary>
        /// The command works on the content of the loaded language only.
        /// </summary>
        private void BtnImportText_Click(object s, EventArgs e) {
            // only for not default language:
            if(!BtnImportText.Enabled) {
                return;
            }

            // safe code:
            if(content == null) { return; }

            // create command:
            ImportTextCmd cmd = new ImportTextCmd(owner, content);

            // do:
            if(!commandManager.Do(cmd)) { return; }

            // refreshing:
            RefreshContent();
        }
        private void BtnApplyFormat_Click(object s, EventArgs e) {
            ApplyFormat();
        }
        private void BtnMoveFirstLine_Click(object s, EventArgs e) {
            MoveFirstLine();
        }
        private void BtnMoveLastLine_Click(object s, EventArgs e) {
            MoveLastLine();
        }
        private void CbxCompare_SelectionChangeCommitted(object s, EventArgs e) {
            RefreshComparing();
        }

        private void WbPreview_PreviewKeyDown(object s, PreviewKeyDownEventArgs e) {
            // safe code:
            EditionForm form = owner as EditionForm;
            if(form == null) { return; }

            // handing key:
            KeyEventArgs args = new KeyEventArgs(e.KeyData);
            form.HandleKey(args);
        }
        private void WbCompare_PreviewKeyDown(object s, PreviewKeyDownEventArgs e) {
            // safe code:
            EditionForm form = owner as EditionForm;
            if(form == null) { return; }

            // handing key:
            KeyEventArgs args = new KeyEventArgs(e.KeyData);
            form.HandleKey(args);
        }

        /// <summary>
        /// Each finished document load in either browser redraws the grid and both previews.
        /// </summary>
        private void Wb_DocumentCompleted(object s, WebBrowserDocumentCompletedEventArgs e) {
            RefreshContent();
        }
        /// <summary>
        /// Regenerates the HTML for the new height, only for the browser that was resized.
        /// </summary>
        private void Wb_SizeChanged(object s, EventArgs e) {
            if(s == WbPreview) {
                // safe code:
                if(content == null) { return; }

                // refreshing:
                content.Prepare();
                string html = content.GetPreviewHtml(WbPreview.Height);
                WbPreview.UpdateContent(html);

                return;
            }
            if(s == WbCompare) {
                // safe code:
                if(comparing == null) { return; }

                // refreshing:
                comparing.Prepare();
                string html = comparing.GetPreviewHtml(WbCompare.Height);
                WbCompare.UpdateContent(html);

                return;
            }
        }

        /// <summary>
        /// Shortcuts are removed while a cell is being edited, so Delete, Insert and Ctrl+arrows
        /// act on the text editor rather than triggering the menu; CellEndEdit restores them.
        /// </summary>
        private void GrdLines_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            ItmRemove.ShortcutKeys = Keys.None;
            ItmInsert.ShortcutKeys = Keys.None;
            ItmMoveFirstWord.ShortcutKeys = Keys.None;
            ItmMoveLastWord.ShortcutKeys = Keys.None;
        }
        private void GrdLines_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            ItmRemove.ShortcutKeys = Keys.Delete;
            ItmInsert.ShortcutKeys = Keys.Insert;
            ItmMoveFirstWord.ShortcutKeys = Keys.Control | Keys.Left;
            ItmMoveLastWord.ShortcutKeys = Keys.Control | Keys.Right;
        }

        /// <summary>
        /// Stops the grid's own row deletion from removing the only line.
        /// </summary>
        private void GrdLines_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e) {
            if(cue.Count == 1) {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// On focus, the designer's fixed selection colour is replaced with the UI_Highlight
        /// setting.
        /// </summary>
        private void GrdLines_Enter(object sender, EventArgs e) {
            GrdLines.DefaultCellStyle.SelectionBackColor
                = Settings.Default.UI_Highlight;
            GrdLines.RowHeadersDefaultCellStyle.SelectionBackColor
                = Settings.Default.UI_Highlight;
        }
    }
}

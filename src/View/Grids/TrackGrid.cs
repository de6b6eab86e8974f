/*
 * Shows a project's track of cues in a virtual-mode DataGridView. Rows hold no data:
 * CellValueNeeded pulls each cell's raw value from the bound Track, and CellFormatting turns it
 * into an icon, a time string or trimmed text. LoadProject subscribes to the track's add,
 * state-change and remove events, which resize or repaint the grid; ClearProject undoes this.
 * Mouse and drag handlers share draggingIndex, droppingIndex, currentIndex and upper to track a
 * row move. The control itself never edits, moves or removes cues; it raises ItemEditing,
 * ItemDragging or ItemRemoving, and the host changes the track. Filtering hides rows and keeps its
 * arguments so UpdateGrid can apply them again.
 */
using Norvovex.Components;
using Norvovex.Components.Playback.View;
using Norvovex.Properties;
using Norvovex.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;

namespace Norvovex.View.Grids
{
    internal partial class TrackGrid : UserControl
    {
        #region events

        /// <summary>
        /// Raised after the current-row box has been updated; carries no data, so listeners read
        /// SelectedIndexes or CurrentIndex.
        /// </summary>
        public event EventHandler<EventArgs> SelectionChanged;

        /// <summary>
        /// Raised on a cell double-click; the host performs the editing.
        /// </summary>
        public event EventHandler<EventArgs> ItemEditing;

        /// <summary>
        /// Raised after a drop on a different position; the host reads DraggingIndex and
        /// DroppingIndex and moves the cue, and the grid follows through the track's events.
        /// </summary>
        public event EventHandler<EventArgs> ItemDragging;

        /// <summary>
        /// Raised by the Del key or UserDeletedRow; the host removes the selected items.
        /// </summary>
        public event EventHandler<EventArgs> ItemRemoving;

        #endregion

        #region properties

        /// <summary>
        /// Null before LoadProject and after ClearProject.
        /// </summary>
        public Track BoundTrack
        {
            get { return track; }
        }

        /// <summary>
        /// Declared without override, so it hides Control.Font: code that holds the control as a
        /// Control reads the base font, not the grid's.
        /// </summary>
        public Font Font
        {
            get { return GrdData.DefaultCellStyle.Font; }
            set
            {
                // Headers use an italic copy of the same family and size.
                Font italic = new Font(value, FontStyle.Italic);
                GrdData.DefaultCellStyle.Font = value;
                GrdData.ColumnHeadersDefaultCellStyle.Font = italic;

                AdjustRowsHeight();

                // Repaints so every displayed cell is drawn again with the new font.
                GrdData.Invalidate();
            }
        }

        public List<int> SelectedIndexes
        {
            get
            {
                // The list is sorted below whatever order the grid reports selected rows in, so
                // callers always get ascending indexes.
                List<int> lstAux =
                    GrdData.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).ToList();
                lstAux.Sort();

                return lstAux;
            }
        }

        /// <summary>
        /// Row under the last mouse press, or -1 when the press was not on a row.
        /// </summary>
        public int DraggingIndex
        {
            get
            { return draggingIndex; }
        }

        /// <summary>
        /// Turns the row hit at the drop and the half of it under the pointer into the index the
        /// moved item ends at once it is taken out of its place. Dragging row 2 onto the lower half
        /// of row 5 gives 5, onto its upper half 4, since rows after 2 shift up by one; dragging
        /// row 5 onto the upper half of row 2 gives 2, onto its lower half 3.
        /// </summary>
        public int DroppingIndex
        {
            get
            {
                if (draggingIndex < droppingIndex)
                {
                    if (!upper)
                        return droppingIndex;
                    else
                        return droppingIndex - 1;
                }
                else if (draggingIndex == droppingIndex)
                    return droppingIndex;
                else if (draggingIndex > droppingIndex)
                    return upper ? droppingIndex : droppingIndex + 1;
                else
                    return -1;
            }
        }

        public int CurrentIndex
        {
            // First entry of SelectedRows, else the current cell's row, else -1.
            get
            {
                if (GrdData.SelectedRows.Count > 0)
                    return GrdData.SelectedRows[0].Index;
                else if (GrdData.CurrentCell != null)
                    return GrdData.CurrentCell.RowIndex;
                else
                    return -1;
            }
        }

        public Language Language
        {
            get { return language; }
            set
            {
                // Setting the same language again does not repaint.
                bool refreshNeeded = (language != value);

                language = value;
                if (refreshNeeded)
                    GrdData.Invalidate();
            }
        }

        #endregion

        #region fields

        /// <summary>
        /// True while the search term differs from the last successful search, so the next search
        /// includes the current row instead of starting after it.
        /// </summary>
        private bool termChanged = true;

        private Language language;

        private Track track;

        /// <summary>
        /// Last drag-over point in screen coordinates; RowPostPaint reuses it to place the
        /// insertion line.
        /// </summary>
        private Point position = Point.Empty;
        /// <summary>
        /// Display rectangle of the pressed row; leaving it with the left button held starts a
        /// drag. Empty when the press was not on a row.
        /// </summary>
        private Rectangle draggingBox = Rectangle.Empty;

        /// <summary>
        /// True from drag start until drop or leave; DragOver, DragDrop and RowPostPaint do nothing
        /// while it is false.
        /// </summary>
        private bool dragging;
        /// <summary>
        /// Whether the pointer is in the upper half of the hovered row; lastUpper is the value at
        /// that row's last repaint.
        /// </summary>
        private bool upper;
        private bool lastUpper;
        /// <summary>
        /// draggingIndex is the source row, droppingIndex the row hit at drop, currentIndex the row
        /// under the pointer during a drag (-1 outside rows), lastIndex the row hovered before,
        /// repainted when the pointer moves on.
        /// </summary>
        private int draggingIndex = -1;
        private int droppingIndex = -1;
        private int currentIndex = -1;
        private int lastIndex = -1;

        private Project project;

        /// <summary>
        /// cueType, speaker and region as last passed to RunFilter, before its adjustments.
        /// </summary>
        private int[] lastFilterData = new int[3];

        /// <summary>
        /// Supplied by SetNavigationElements; UpdateCurrent and UpdateCount write to them, so they
        /// must be set before a project is bound or the selection changes.
        /// </summary>
        private ToolStripTextBox TbxCurrent;
        private ToolStripTextBox TbxCount;
        private ToolStripTextBox TbxSearchTerm;

        #endregion

        #region methods

        #region construction

        public TrackGrid()
        {
            InitializeComponent();

            // Only the designer's columns exist at this point; columns added later by
            // UpdateOtherLanguagePreviewColumns attach the menu themselves.
            SetContextMenu();

            GrdData.RowTemplate.MinimumHeight = 28;
            // Setting RowCount adds or removes rows and raises this event, so the count box
            // follows UpdateGrid and UnbindTrack.
            GrdData.Rows.CollectionChanged += GrdData_RowsCollectionChanged;

            UpdateHighlightColor();
            
            AdjustRowsHeight();
        }

        public void SetNavigationElements(ToolStripTextBox currentCueTextBox,
            ToolStripTextBox totalCueCountTextBox, ToolStripTextBox finderTextBox)
        {
            TbxCurrent = currentCueTextBox;
            TbxCount = totalCueCountTextBox;
            TbxSearchTerm = finderTextBox;
        }

        #endregion

        /// <summary>
        /// Throws on null; any previously bound track is released first so its events stop reaching
        /// this grid.
        /// </summary>
        public void LoadProject(Project project)
        {
            if (project is null)
                throw new ArgumentNullException("project");
            if (track != null)
                ClearProject();

            this.project = project;
            this.track = project.Track;
            // Set through the field, not the property, so no repaint happens here; BindTrack
            // invalidates anyway.
            this.language = project.Languages.Default;
            this.BindTrack();
        }

        /// <summary>
        /// Empties and disables the grid; the project field keeps its value.
        /// </summary>
        public void ClearProject()
        {
            this.UnbindTrack();
            this.track = null;
            this.language = null;
        }

        /// <summary>
        /// Columns added per language carry "Preview" plus the language id, e.g. "Previewde"; the
        /// designer's own column for the current language is just "Preview", which this rejects and
        /// ColumnIsPreviewColumn accepts.
        /// </summary>
        private bool ColumnIsOtherLanguagePreviewColumn(DataGridViewColumn column)
        {
            return column.DataPropertyName.StartsWith("Preview") && column.DataPropertyName != "Preview";
        }

        private bool ColumnIsPreviewColumn(DataGridViewColumn column)
        {
            return column.DataPropertyName.StartsWith("Preview");
        }

        /// <summary>
        /// Other-language preview columns are left out so their visibility keeps following the menu
        /// check; InterfaceModeController.Refresh then gets the grid and menu.
        /// </summary>
        public void RefreshInterfaceMode()
        {
            foreach (DataGridViewColumn column in GrdData.Columns)
                if (!ColumnIsOtherLanguagePreviewColumn(column))
                    column.Visible = true;
            Norvovex.Components.InterfaceModeController.Refresh(GrdData, StpContext, true);
        }

        /// <summary>
        /// Rebuilds the other-language preview columns. Removal walks back to front so removing a
        /// column never shifts one not yet visited. Without a project the old columns are removed
        /// and none are added.
        /// </summary>
        private void UpdateOtherLanguagePreviewColumns()
        {
            for (int i = GrdData.Columns.Count - 1; i > -1; i--)
                if (ColumnIsOtherLanguagePreviewColumn(GrdData.Columns[i]))
                    GrdData.Columns.Remove(GrdData.Columns[i]);

            if (project is null)
                return;

            foreach (Language otherLanguage in this.project.Languages)
                if (this.language != otherLanguage)
                {
                    var defaultCellStyle = new DataGridViewCellStyle();
                    defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    DataGridViewImageColumn otherLanguagePreviewColumn = new DataGridViewImageColumn();
                    otherLanguagePreviewColumn.HeaderText = "Preview (" + otherLanguage.Id + ")";
                    otherLanguagePreviewColumn.DataPropertyName = "Preview" + otherLanguage.Id;
                    otherLanguagePreviewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    otherLanguagePreviewColumn.FillWeight = 50;
                    otherLanguagePreviewColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
                    // New columns copy the menu check, so the user's choice survives each rebuild.
                    otherLanguagePreviewColumn.Visible = this.otherLanguagePreviewsToolStripMenuItem.Checked;
                    // SetContextMenu ran only in the constructor, so each new header gets the menu
                    // here.
                    otherLanguagePreviewColumn.HeaderCell.ContextMenuStrip = this.StpContext;
                    otherLanguagePreviewColumn.DefaultCellStyle = defaultCellStyle;
                    GrdData.Columns.Add(otherLanguagePreviewColumn);
                }
        }

        private void UpdatePreviewBackgroundColor()
        {
            // Covers both the current-language column and the added ones.
            foreach (DataGridViewColumn column in GrdData.Columns)
                if (ColumnIsPreviewColumn(column))
                    column.DefaultCellStyle.BackColor = BackgroundColorManager.CurrentColor;
        }

        private void SetOtherLanguagePreviewColumnsVisible(bool visible)
        {
            foreach (DataGridViewColumn column in GrdData.Columns)
                if (ColumnIsOtherLanguagePreviewColumn(column))
                    column.Visible = visible;
        }

        private void UpdateHighlightColor()
        {
            GrdData.DefaultCellStyle.SelectionBackColor = Settings.Default.UI_Highlight;
            GrdData.RowHeadersDefaultCellStyle.SelectionBackColor = Settings.Default.UI_Highlight;
        }

        /// <summary>
        /// Order matters: the other-language columns are rebuilt before the background color is
        /// applied, so newly added columns get the color too.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            UpdateHighlightColor();
            UpdateOtherLanguagePreviewColumns();
            UpdatePreviewBackgroundColor();
        }

        /// <summary>
        /// Selection is cleared before UpdateCurrent, so the current box ends up empty; UpdateGrid
        /// then sizes the grid to the track and applies any active filter.
        /// </summary>
        private void BindTrack()
        {
            track.ItemAdded += Track_ItemAdded;
            track.ItemStateChanged += Track_ItemStateChanged;
            track.ItemRemoved += Track_ItemRemoved;

            GrdData.ClearSelection();
            GrdData.Invalidate();

            UpdateCurrent();
            UpdateCount();
            UpdateGrid(false);
            
            this.Enabled = true;
        }

        private void UnbindTrack()
        {
            // Nothing bound, nothing to undo.
            if (track is null)
                return;

            track.ItemAdded -= Track_ItemAdded;
            track.ItemStateChanged -= Track_ItemStateChanged;
            track.ItemRemoved -= Track_ItemRemoved;

            GrdData.RowCount = 0; //without this line, unbinding tracks would break grids
            this.Enabled = false;
        }

        /// <summary>
        /// Adds the row to the selection and makes it current without scrolling; indexes out of
        /// range and hidden rows are ignored.
        /// </summary>
        public void SelectRow(int index)
        {
            if (index < 0 || index >= GrdData.RowCount)
                return;

            if (!GrdData.Rows[index].Visible)
                return;

            GrdData.Rows[index].Selected = true;

            GrdData.CurrentCell = GrdData.Rows[index].Cells[0];
        }

        private void AdjustRowsHeight()
        {
        }

        private void SetContextMenu()
        {
            foreach (DataGridViewColumn column in this.GrdData.Columns)
                column.HeaderCell.ContextMenuStrip = this.StpContext;
        }

        private void UpdateCurrent()
        {
            // Filtered-out rows are dropped from the selection so the shown number refers to a
            // visible row; with none left, no number is shown.
            foreach (DataGridViewRow row in GrdData.SelectedRows)
            {
                if (!row.Visible)
                    row.Selected = false;
            }
            if (GrdData.RowCount == 0 || GrdData.SelectedRows.Count == 0)
            {
                TbxCurrent.Text = string.Empty;
                return;
            }

            // The box is 1-based: row index 0 shows "1".
            int index = GrdData.SelectedRows[0].Index;
            TbxCurrent.Text = (index + 1).ToString(CultureInfo.InvariantCulture);
        }

        private void UpdateCount()
        {
            // Empty rather than "0" for an empty grid.
            TbxCount.Text = GrdData.RowCount == 0 ? string.Empty : GrdData.RowCount.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// callFromGrid true means RowCount already matches the track, so only the filter is
        /// applied again; newly created rows start visible, which is why the filter is rerun in
        /// both cases.
        /// </summary>
        private void UpdateGrid(bool callFromGrid)
        {
            if (track is null)
            {
                GrdData.RowCount = 0;
                return;
            }

            if(!callFromGrid)
                GrdData.RowCount = track.Count;
            if(MainForm.Instance.FilterEnabled)
                this.RunFilter(this.lastFilterData[0], this.lastFilterData[1], this.lastFilterData[2]);
        }

        private void SetFirstRow(int index)
        {
            // The grid stays hidden while scrolling so intermediate positions are not drawn.
            GrdData.Visible = false;

            if (index < 0)
                index = 0;
            else if (index > GrdData.RowCount - 1)
                index = GrdData.RowCount - 1;

            // Mono keeps the property and no more: the rows shown follow the vertical scroll bar,
            // so the bar is moved past the rows above the index and scrolls as a drag of it would.
            // The property then names the first row shown, as where the grid scrolls itself; a
            // filtered-out row can't be shown, so it names the next visible row, or the last one.
            ScrollBar bar = GrdData.Controls.OfType<VScrollBar>().First();
            // Sums the heights of visible rows above the index: with 64-pixel rows, index 3 and
            // row 1 hidden gives 128, capped at the bar's maximum.
            bar.Value = Math.Min(bar.Maximum, GrdData.Rows.Cast<DataGridViewRow>().Take(index).Where(r => r.Visible).Sum(r => r.Height));
            typeof(ScrollBar).GetMethod("OnScroll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value) });
            // The index is first limited to RowCount minus the rows that fit, so the last page
            // stays full: 100 rows with 10 shown turns 95 into 90. GetNextRow from one row before
            // then finds the first visible row at or after that index.
            index = GrdData.Rows.GetNextRow(Math.Min(index, GrdData.RowCount - GrdData.DisplayedRowCount(false)) - 1, DataGridViewElementStates.Visible);
            GrdData.FirstDisplayedScrollingRowIndex = index >= 0 ? index : GrdData.Rows.GetLastRow(DataGridViewElementStates.Visible);
            GrdData.Visible = true;
        }

        private void SetSelectedRow(int index, bool clear, bool center)
        {
            // Out-of-range indexes are clamped to the first or last row; a hidden target is
            // ignored, selection untouched.
            if (index < 0)
                index = 0;
            if (index > GrdData.RowCount - 1)
                index = GrdData.RowCount - 1;

            if (!GrdData.Rows[index].Visible)
                return;

            if (clear)
                GrdData.ClearSelection();

            GrdData.Rows[index].Selected = true;

            GrdData.CurrentCell = GrdData.Rows[index].Cells[0];

            if (!center)
                return;

            int displayed = GrdData.DisplayedRowCount(false);
            // Puts the row mid-screen: index 50 with 10 rows shown makes 45 the first row;
            // SetFirstRow clamps negative values to 0.
            int first = index - (displayed / 2);

            SetFirstRow(first);
        }

        private void FindRow(int start, string term)
        {
            if (string.IsNullOrEmpty(term))
            {
                UserMessage.ShowInfo(Norvovex.Properties.Resources.TrackGrid_EmptySearch);
                return;
            }

            // track.Find returns -1 when nothing matches from start on in the current language.
            int result = track.Find(start, term, language);
            if (result == -1)
            {
                UserMessage.ShowInfo(Norvovex.Properties.Resources.TrackGrid_SearchNotFound);
                return;
            }

            SetSelectedRow(result, true, true);
        }

        private static string GetTimeValue(object value)
        {
            // The value is milliseconds: 3723004 becomes "1:02:03.004". int.Parse throws on a
            // non-integer value.
            int ms = int.Parse(value.ToString());
            TimeSpan time = new TimeSpan(0, 0, 0, 0, ms);
            return string.Format("{0}:{1:00}:{2:00}.{3:000}",
                time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
        }

        /// <summary>
        /// Trims text to an estimate of what fits the cell. With 40 characters measuring 400
        /// pixels, strWidth is 440 and one character about 11; in a 100-pixel cell charsPerCol is
        /// about 9.09, the limit 1.85 times that about 16.8, and since 440 is not under 185 the
        /// result is the first 16 characters plus "...". charsToAdd never exceeds the text length.
        /// </summary>
        private string FitInfo(object value, DataGridViewCell cell)
        {
            string info = value.ToString();
            if (info.Length <= 0)
                return string.Empty;

            Font font = GrdData.DefaultCellStyle.Font;
            int width = cell.Size.Width;

            // Adds a 10% margin to the measured width.
            double strWidth = TextRenderer.MeasureText(info, font).Width * 1.1;

            double charWidth = strWidth / info.Length;
            double charsPerCol = (double)width / charWidth;

            // factor obtained with tests (1.85)
            const double grdTrim = 1.85;
            double charsToAdd = grdTrim * charsPerCol >
                info.Length ? info.Length : grdTrim * charsPerCol;

            if (strWidth < grdTrim * width)
                return info;

            return info.Substring(0, (int)charsToAdd) + "...";
        }

        private static Image GetResultImage(object value)
        {
            // Values outside the three cases get the empty image, so the cell never shows a
            // missing image.
            switch ((ValidationResult)value)
            {
                case ValidationResult.Ok:
                    return Resources.Ok;
                case ValidationResult.Warning:
                    return Resources.Warning;
                case ValidationResult.Error:
                    return Resources.Error;
                default:
                    return Resources.Empty;
            }
        }

        private static Image GetMarkerImage(object value)
        {
            // False gives the empty image, leaving the cell blank.
            if (!(bool)value)
                return Resources.Empty;
            return Resources.Cue_MarkerEnabled;
        }

        private static Image GetMuteImage(object value)
        {
            if (!(bool)value)
                return Resources.Empty;
            return Resources.Cue_MuteEnabled;
        }

        private static Image GetTypeImage(object value)
        {
            System.Type type = (System.Type)value;
            // typeof equality is exact, so cue types derived from these get the empty image.
            if (type == typeof(AudioCue))
                return Resources.Audio_Small;
            else if (type == typeof(TextCue))
                return Resources.Caption_Small;
            else if (type == typeof(AudioCaptureCue))
                return Resources.AudioCapture_Small;
            else if (type == typeof(ImageCue))
                return Resources.ImageCue;

            return Resources.Empty;
        }

        #endregion

        #region event methods

        /// <summary>
        /// Each of these raisers does nothing without subscribers and sends this control with empty
        /// args.
        /// </summary>
        private void OnSelectionChanged()
        {
            if (SelectionChanged is null)
                return;
            SelectionChanged(this, EventArgs.Empty);
        }

        private void OnItemEditing()
        {
            if (ItemEditing is null)
                return;
            ItemEditing(this, EventArgs.Empty);
        }

        private void OnItemRemoving()
        {
            if (ItemRemoving is null)
                return;
            ItemRemoving(this, EventArgs.Empty);
        }

        private void OnItemDragging()
        {
            if (ItemDragging is null)
                return;
            ItemDragging(this, EventArgs.Empty);
        }

        #endregion

        #region buttonbar methods

        public void OnFirstPageButtonPressed(object s, EventArgs e)
        {
            // The page buttons do nothing on an empty grid; SetFirstRow clamps whatever index they
            // compute.
            if (GrdData.RowCount == 0)
                return;

            SetFirstRow(0);
        }

        public void OnPreviousPageButtonPressed(object s, EventArgs e)
        {
            if (GrdData.RowCount == 0)
                return;
                
            int first = GrdData.FirstDisplayedScrollingRowIndex;
            int displayed = GrdData.DisplayedRowCount(false);

            // First row 30 with 10 shown moves to 20; near the top the negative result is clamped
            // to 0.
            SetFirstRow(first - displayed);
        }

        public void OnNextPageButtonPressed(object s, EventArgs e)
        {
            if (GrdData.RowCount == 0)
                return;
                
            int first = GrdData.FirstDisplayedScrollingRowIndex;
            int displayed = GrdData.DisplayedRowCount(false);
            SetFirstRow(first + displayed);
        }

        public void OnLastPageButtonPressed(object s, EventArgs e)
        {
            if (GrdData.RowCount == 0)
                return;
                
            // SetFirstRow lowers this so the last page is full.
            SetFirstRow(GrdData.RowCount - 1);
        }

        /// <summary>
        /// On Enter, reads the 1-based number and selects that row, centered: "12" selects row 11,
        /// values out of range are clamped. Parse failures are registered as incidents, not thrown.
        /// </summary>
        public void OnCurrentCueTextBoxKeyPressed(object s, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;

            try
            {
                int goTo = int.Parse(TbxCurrent.Text) - 1;
                SetSelectedRow(goTo, true, true);
            }
            catch (Exception ex)
            {
                Incident incident = new Incident(this, IncidentLevel.Error, ex.Message);
                IncidentManager.Instance.Register(incident);
            }
        }

        public void OnFinderTextBoxKeyPress(object s, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            // Keeps the Enter character out of the text box.
            e.Handled = true;
            OnFinderButtonClicked(s, e);
        }

        public void OnFinderTextBoxTextChanged(object s, EventArgs e)
        {
            termChanged = true;
        }

        public void OnFinderButtonClicked(object s, EventArgs e)
        {
            try
            {
                // Searches from the current row number; an empty box fails to parse and the error
                // is registered as an incident.
                int starting = int.Parse(TbxCurrent.Text) - 1;
                // Repeating the same term starts one row later, so successive searches step
                // through the matches; a new term includes the current row.
                starting += termChanged ? 0 : 1;
                string term = TbxSearchTerm.Text;
                FindRow(starting, term);
                // Only reached when no exception occurred, so a failed search leaves termChanged
                // set.
                termChanged = false;
            }
            catch (Exception ex)
            {
                Incident incident = new Incident(this, IncidentLevel.Error, ex.Message);
                IncidentManager.Instance.Register(incident);
            }
        }

        #endregion

        #region grid events

        /// <summary>
        /// Supplies raw values for virtual mode from track[row]. Rows past the end of the track and
        /// rows not displayed get no value, so only visible cells are fetched. Tooltips are set on
        /// the cell while its value is fetched.
        /// </summary>
        private void GrdData_CellValueNeeded(object s, DataGridViewCellValueEventArgs e)
        {
            if (track is null)
                return;
            if (track.Count < 1)
                return;
            if (e.RowIndex > track.Count - 1)
                return;
            if (!GrdData.Rows[e.RowIndex].Displayed)
                return;

            Cue cue = track[e.RowIndex];
            string currentColumnDataPropertyName = GrdData.Columns[e.ColumnIndex].DataPropertyName;
            DataGridViewCell currentCell = GrdData[e.ColumnIndex, e.RowIndex];

            if (currentColumnDataPropertyName.StartsWith("Preview") &&
                currentColumnDataPropertyName != "Preview")
            {
                // The language id is the column's DataPropertyName after "Preview", looked up in
                // the project's languages.
                e.Value = cue.GetPreview(project.Languages.Find(currentColumnDataPropertyName.Substring("Preview".Length)));
                return;
            }

            switch (currentColumnDataPropertyName)
            {
                case "Marker":
                    e.Value = cue.Marker;
                    currentCell.ToolTipText = cue.Marker ? cue.Comment : string.Empty;
                    break;
                case "Result":
                    currentCell.ToolTipText = cue.Validator.Message;
                    e.Value = cue.Validator.Result;
                    break;
                case "Type":
                    e.Value = cue.GetType();
                    break;
                case "Info":
                    e.Value = cue.GetInfo(language);
                    break;
                case "Preview":
                    e.Value = cue.GetPreview(language);
                    break;
                case "Index":
                    // The Index column shows 1-based numbers.
                    e.Value = e.RowIndex + 1;
                    break;
                default:
                    // Remaining names, such as Mute, Start and End, come from the cue by property
                    // name.
                    e.Value = cue.GetProperty(currentColumnDataPropertyName);
                    break;
            }
        }

        /// <summary>
        /// Converts raw values from CellValueNeeded into what is drawn, with the same guards.
        /// Preview columns keep their image and only get the caption highlight as selection color.
        /// </summary>
        private void GrdData_CellFormatting(object s, DataGridViewCellFormattingEventArgs e)
        {
            if (track is null)
                return;
            if (track.Count < 1)
                return;
            if (e.RowIndex > track.Count - 1)
                return;
            if (!GrdData.Rows[e.RowIndex].Displayed)
                return;

            string currentGridColumnDataPropertyName = GrdData.Columns[e.ColumnIndex].DataPropertyName;

            if(currentGridColumnDataPropertyName.StartsWith("Preview"))
            {
                e.CellStyle.SelectionBackColor = Settings.Default.UI_CaptionHighlight;
                e.FormattingApplied = true;
                return;
            }

            switch (currentGridColumnDataPropertyName)
            {
                case "Marker":
                    e.Value = GetMarkerImage(e.Value);
                    e.FormattingApplied = true;
                    break;
                case "Mute":
                    e.Value = GetMuteImage(e.Value);
                    e.FormattingApplied = true;
                    break;
                case "Result":
                    e.Value = GetResultImage(e.Value);
                    e.FormattingApplied = true;
                    break;
                case "Start":
                case "End":
                    // Start and End hold milliseconds and are shown as h:mm:ss.fff.
                    e.Value = GetTimeValue(e.Value);
                    e.FormattingApplied = true;
                    break;
                case "Type":
                    e.Value = GetTypeImage(e.Value);
                    e.FormattingApplied = true;
                    break;
                case "Index":
                    e.Value = FitInfo(e.Value, GrdData[e.ColumnIndex, e.RowIndex]);
                    e.FormattingApplied = true;
                    break;
                case "Info":
                    e.Value = FitInfo(e.Value, GrdData[e.ColumnIndex, e.RowIndex]);
                    e.FormattingApplied = true;
                    break;
            }
        }

        /// <summary>
        /// A right-click on an unselected row replaces the selection with that row so menu actions
        /// apply to it; a right-click inside the selection keeps a multi-row selection. Header
        /// clicks (row -1) are ignored.
        /// </summary>
        private void GrdData_CellMouseDown(object s, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            int index = e.RowIndex;
            if (index == -1)
                return;

            if (SelectedIndexes.Contains(index))
                return;

            GrdData.ClearSelection();
            GrdData.Rows[index].Selected = true;
            GrdData.CurrentCell = GrdData.Rows[index].Cells[0];
        }

        private void GrdData_CellMouseDoubleClick(object s, DataGridViewCellMouseEventArgs e)
        {
            // Discards any edit the double-click started before the host is told.
            GrdData.CancelEdit();
            OnItemEditing();
        }

        private void GrdData_DataError(object s, DataGridViewDataErrorEventArgs e)
        {
            // Shows data errors as a message titled with the class name instead of the grid's own
            // dialog.
            UserMessage.ShowError(this.GetType().Name, e.Exception.Message);
        }

        private void GrdData_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Forwards to ItemRemoving just as the Del key does.
            OnItemRemoving();
        }

        /// <summary>
        /// Del asks for the removal itself, since Mono's grid drops the rows without raising
        /// UserDeletedRow, which would leave the rows out of step with the track.
        /// </summary>
        private void GrdData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;
            e.Handled = true;
            OnItemRemoving();
        }

        private void GrdData_SelectionChanged(object s, EventArgs e)
        {
            // The current box is updated before listeners run, so they see the new number.
            UpdateCurrent();
            OnSelectionChanged();
        }

        #endregion

        #region move rows

        private void GrdData_RowsCollectionChanged(object s, CollectionChangeEventArgs e)
        {
            // Skipped while the control is being disposed.
            if (Disposing)
                return;

            UpdateCount();
        }

        private void GrdData_MouseDown(object s, MouseEventArgs e)
        {
            // Records the pressed row and its rectangle; a press outside rows leaves an empty
            // rectangle, so MouseMove never starts a drag.
            var mouseDownPosition = GrdData.HitTest(e.X, e.Y);
            draggingIndex = mouseDownPosition.RowIndex;

            if (draggingIndex != -1)
                draggingBox = GrdData.GetRowDisplayRectangle(draggingIndex, false);
            else
                draggingBox = Rectangle.Empty;
        }

        private void GrdData_MouseMove(object s, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;

            if (draggingBox == Rectangle.Empty)
                return;

            // A drag starts only once the pointer leaves the pressed row; lastIndex is seeded with
            // the source row. DoDragDrop returns only when the drag ends.
            if (!draggingBox.Contains(e.X, e.Y))
            {
                dragging = true;
                lastIndex = draggingIndex;
                GrdData.DoDragDrop(GrdData.Rows[draggingIndex], DragDropEffects.Move);
            }
        }

        private void GrdData_DragOver(object s, DragEventArgs e)
        {
            if (!dragging)
                return;

            e.Effect = DragDropEffects.Move;

            position.X = e.X;
            position.Y = e.Y;
            // DragEventArgs gives screen coordinates; the point is kept for RowPostPaint and
            // converted here for hit testing.
            Point p = GrdData.PointToClient(new Point(position.X, position.Y));
            currentIndex = GrdData.HitTest(p.X, p.Y).RowIndex;

            // Outside any row currentIndex stays -1 and lastIndex keeps the last row hovered,
            // which DragDrop relies on.
            if (currentIndex < 0)
                return;

            Rectangle rect = GrdData.GetRowDisplayRectangle(currentIndex, false);
            // cY is minus half the row height, so middle is its vertical center: top 100 and
            // bottom 164 give cY -32 and middle 132, and pointer y 120 counts as upper.
            int cY = (rect.Top - rect.Bottom) / 2;
            int middle = rect.Top - cY;
            upper = p.Y < middle;

            bool changedRow = currentIndex != lastIndex;
            // On a row change both old and new rows are repainted so the line moves; otherwise
            // only a change of half repaints the row, avoiding a repaint on every mouse move.
            if (changedRow)
            {
                if (currentIndex >= 0)
                    GrdData.InvalidateRow(currentIndex);
                if (lastIndex >= 0)
                    GrdData.InvalidateRow(lastIndex);
                lastIndex = currentIndex;
                return;
            }
            if (currentIndex >= 0 && upper != lastUpper)
            {
                GrdData.InvalidateRow(currentIndex);
                lastUpper = upper;
            }
        }

        private void GrdData_RowPostPaint(object s, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws a 2-pixel black line at the top or bottom edge of the hovered row, by the same
            // middle computation as DragOver.
            if (dragging && e.RowIndex == currentIndex)
            {
                Point p = GrdData.PointToClient(new Point(position.X, position.Y));
                Rectangle rect = GrdData.GetRowDisplayRectangle(currentIndex, false);
                int cY = (rect.Top - rect.Bottom) / 2;
                int middle = rect.Top - cY;

                Rectangle r = e.RowBounds;
                using (Pen pen = new Pen(Color.Black, 2))
                {
                    if (p.Y < middle)
                        e.Graphics.DrawLine(pen, r.Left, r.Y + 1, r.Right, r.Y + 1);
                    else
                        e.Graphics.DrawLine(pen, r.Left, r.Bottom - 2, r.Right, r.Bottom - 2);
                }
            }
        }

        private void GrdData_DragDrop(object s, DragEventArgs e)
        {
            if (!dragging)
                return;
            dragging = false;

            Point clientPoint = GrdData.PointToClient(new Point(e.X, e.Y));
            droppingIndex = GrdData.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

            // A drop outside rows is accepted only as a drop after the last row: the last row
            // hovered must be the final one with the pointer in its lower half. Anything else
            // cancels and repaints to clear the line.
            if (currentIndex == -1)
            {
                if (lastIndex == GrdData.RowCount - 1
                    && !upper)
                {
                    currentIndex = lastIndex;
                    droppingIndex = currentIndex;
                }
                else
                {
                    GrdData.Invalidate();
                    return;
                }
            }

            GrdData.InvalidateRow(currentIndex);

            if (e.Effect == DragDropEffects.Move)
            {
                // DroppingIndex adjusts for the row being taken out; equal indexes mean no move.
                if (draggingIndex < 0
                    || DroppingIndex < 0
                    || draggingIndex == DroppingIndex)
                    return;

                // The destination row becomes current before the host is told to move the item.
                GrdData.CurrentCell = GrdData.Rows[DroppingIndex].Cells[0];
                OnItemDragging();

            }
        }

        private void GrdData_DragLeave(object s, EventArgs e)
        {
            // Ends tracking and repaints to clear the insertion line.
            dragging = false;
            GrdData.Invalidate();
        }

        private void GrdData_DragEnter(object s, DragEventArgs e)
        {
            // Entering the grid again after DragLeave resumes tracking.
            dragging = true;
        }

        #endregion

        #region context menu strip item methods

        private void StpContextItm_Click(object s, EventArgs e)
        {
            ToolStripMenuItem item = s as ToolStripMenuItem;
            if (item == null)
                return;

            // The item's position in StpContext is what is passed, so reordering the menu changes
            // which index the controller receives.
            InterfaceModeController.ColumnVisibilityChange(GrdData, StpContext, StpContext.Items.IndexOf(item),true);
        }
        #endregion

        #region track events

        private void Track_ItemAdded(object s, StateEventArgs e)
        {
            // Resizes the grid to the track, applying any filter, then selects only the new row
            // without centering.
            UpdateGrid(false);
            SetSelectedRow(e.Index, true, false);
        }

        private void Track_ItemStateChanged(object s, StateEventArgs e)
        {
            // Repaints just that row so its cells are fetched again.
            GrdData.InvalidateRow(e.Index);
        }

        private void Track_ItemRemoved(object s, StateEventArgs e)
        {
            GrdData.ClearSelection();
            GrdData.Invalidate();
            // When the grid already has as many rows as the track only the filter is applied
            // again; otherwise RowCount is set to the track's count.
            UpdateGrid(GrdData.RowCount == track.Count);
        }

        

        #endregion

        private void otherLanguagePreviewsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // The designer sets no CheckOnClick, so the check is toggled here and applied to the
            // other-language columns.
            item.Checked = !item.Checked;
            this.SetOtherLanguagePreviewColumnsVisible(item.Checked);
        }
        #region preview filter methods

        public void RunFilter(int cueType, int speaker, int region)
        {
            // Stored before the adjustments below so UpdateGrid can repeat the same call.
            this.lastFilterData[0] = cueType;
            this.lastFilterData[1] = speaker;
            this.lastFilterData[2] = region;
            // Speaker and region arrive 1-based with 0 meaning no filter; after decrementing, -1
            // means no filter and other values index the project's lists.
            speaker--;
            region--;
            if (track is null)
                return;

            for (int i = 0; i < track.Count; i++)
            {
                bool isVisible = true;

                // 1 keeps text cues, 2 audio, 3 image, 4 audio capture; any other value keeps all
                // types.
                switch (cueType)
                {
                    case 1: //caption
                        if(!(track[i] is TextCue))
                        {
                            isVisible = false;
                            break;
                        }
                        break;
                    case 2: //audio
                        if (!(track[i] is AudioCue))
                        {
                            isVisible = false;
                            break;
                        }
                        break;
                    case 3: //image
                        if (!(track[i] is ImageCue))
                        {
                            isVisible = false;
                            break;
                        }
                        break;
                    case 4: //effect
                        if (!(track[i] is AudioCaptureCue))
                        {
                            isVisible = false;
                            break;
                        }
                        break;
                }

                // A speaker filter keeps only text cues containing that speaker, e.g. RunFilter(1,
                // 2, 0) shows text cues with project.Speakers[1], any region.
                if(isVisible && speaker > -1)
                {
                    if(!(track[i] is TextCue))
                        isVisible = false;
                    else
                        if(!(track[i] as TextCue).ContainsSpeaker(project.Speakers[speaker]))
                            isVisible = false;
                }

                if(isVisible && region > -1)
                {
                    // A region filter keeps only image and text cues whose Region equals the
                    // chosen one.
                    if(!(track[i] is ImageCue) && !(track[i] is TextCue))
                        isVisible = false;
                    else
                        if (track[i] is ImageCue && (track[i] as ImageCue).Region != project.Regions[region])
                            isVisible = false;
                        else if (track[i] is TextCue && (track[i] as TextCue).Region != project.Regions[region])
                            isVisible = false;
                }

                // Hiding a row leaves its selection alone; UpdateCurrent drops hidden rows from
                // the selection when it next runs.
                GrdData.Rows[i].Visible = isVisible;
            }
        }

        /// <summary>
        /// Shows every row; the stored filter values stay, so UpdateGrid still applies them again
        /// while the main form reports the filter enabled.
        /// </summary>
        public void ClearFilter()
        {
            if (track is null)
                return;

            for (int i = 0; i < track.Count; i++)
            {
                GrdData.Rows[i].Visible = true;
            }
        }

        #endregion
    }
}

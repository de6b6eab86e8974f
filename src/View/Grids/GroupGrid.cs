/*
 * A collapsible panel for editing one group of a project. A header button switches it between
 * contracted (header only) and expanded (header, add/edit/remove buttons and grid). The grid runs
 * in virtual mode: cells are read from Group by each column's DataPropertyName, and edits go
 * through OnItemUpdating. OnItemUpdating writes them to the item's State, validates them, and
 * raises ItemUpdating. The buttons only raise ItemAdding, ItemEditing and ItemRemoving, and the
 * grid follows the group through its ItemAdded, ItemStateChanged and ItemRemoved events.
 * LoadProject must run before the grid shows anything, because the subclass picks Group in
 * SetGroup and BindGroup then subscribes to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Norvovex.View.Grids
{
    /// <summary>
    /// This user control is a basic implementation of all grids that contains languages and regions, allowing directly edition of their properties.
    /// </summary>
    /// <typeparam name="T">Localizable which is a child of <see cref="Norvovex.Groupable"/></typeparam>
    internal abstract class GroupGrid<T> : UserControl, IGroupGrid
        where T : Groupable
    {
        #region Delegates

        /// <summary>
        /// Signature of the parameterless callback kept in onChangesMadeCallback.
        /// </summary>
        public delegate void OnChangesMadeCallback();

        #endregion

        #region Constants and Fields

        /// <summary>
        /// Invoked after ItemAdding, ItemEditing, ItemRemoving or ItemUpdating is raised, and only
        /// when that event has at least one subscriber; a null callback is skipped.
        /// </summary>
        public OnChangesMadeCallback onChangesMadeCallback;

        /// <summary>
        /// Width in pixels at which UpdateColumns switches between the full column set and the Id
        /// column alone.
        /// </summary>
        private const int WidthLimit = 400;

        protected Group<T> Group;
        protected Project Project;

        /// <summary>
        /// Last header text other than "...", kept by BtnHeader_TextChanged so UpdateHeaderText can
        /// restore it when the control widens again.
        /// </summary>
        private string headerText;
        private bool supportsColumnUpdating;
        /// <summary>
        /// Width seen at the previous SizeChanged, so UpdateColumns acts only when a resize crosses
        /// WidthLimit.
        /// </summary>
        private int lastWidth;

        private IContainer components;
        private Panel PnlMain;
        protected DataGridView GrdData;
        protected Button BtnAdd;
        protected Button BtnEdit;
        protected Button BtnRemove;
        private Panel PnlButtons;
        protected Button BtnHeader;

        #endregion

        #region Properties

        /// <summary>
        /// Reads the grid's cell font; setting it also gives the column headers an italic copy of
        /// the same font.
        /// </summary>
        public Font Font
        {
            get
            {
                return GrdData.DefaultCellStyle.Font;
            }
            set
            {
                // Set Font of header column & data column
                Font italic = new Font(value, FontStyle.Italic);
                GrdData.DefaultCellStyle.Font = value;
                GrdData.ColumnHeadersDefaultCellStyle.Font = italic;

                // Avoid some ghosting related with the font type change.
                GrdData.Invalidate();
            }
        }

        public bool CanAdd { get { return BtnAdd.Enabled; } }
        public bool CanRemove { get { return BtnRemove.Enabled; } }
        public bool CanEdit { get { return BtnEdit.Enabled; } }

        /// <summary>
        /// True when the selected rows form one unbroken run. SelectedIndexes is sorted, so
        /// comparing first and last is enough: [2,3,4] gives 4-2 = 2 = 3-1, true; [2,4] gives 2 ≠
        /// 1, false. An empty selection is false.
        /// </summary>
        public bool ConsecutiveSelection
        {
            get
            {
                List<int> seleccion = SelectedIndexes;
                int cantidadSeleccion = seleccion.Count;

                if (cantidadSeleccion == 0)
                    return false;

                int first = seleccion[0];

                return seleccion[cantidadSeleccion - 1] - first == cantidadSeleccion - 1;
            }
        }

        public int RowCount
        {
            get
            {
                return GrdData.RowCount - 1;
            }
        }

        /// <summary>
        /// Indexes of the selected rows, sorted ascending whatever order the grid reports them in.
        /// </summary>
        public List<int> SelectedIndexes
        {
            get
            {
                List<int> indexes = GrdData.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).ToList();
                indexes.Sort();
                return indexes;
            }
        }

        /// <summary>
        /// When false, UpdateColumns returns at once and the columns keep their layout at every
        /// width.
        /// </summary>
        protected bool SuppportsColumnUpdating
        {
            get
            {
                return supportsColumnUpdating;
            }
            set
            {
                supportsColumnUpdating = value;
            }
        }

        Point IGroupGrid.Location
        {
            get
            {
                return Location;
            }
            set
            {
                Location = value;
            }
        }

        Size IGroupGrid.Size
        {
            get
            {
                return Size;
            }
            set
            {
                Size = value;
            }
        }

        #endregion

        #region Events

        public event EventHandler<EventArgs> SelectionChanged;
        public event EventHandler<EventArgs> ItemAdding;
        public event EventHandler<EventArgs> ItemEditing;
        public event EventHandler<EventArgs> ItemRemoving;
        public event EventHandler<EventArgs> Expanded;
        public event EventHandler<EventArgs> Contracted;
        public event EventHandler<StateEventArgs> ItemUpdating;

        #endregion

        #region Methods

        /// <summary>
        /// Starts contracted: the designer hides GrdData and the buttons panel is hidden here.
        /// Setting lastWidth to WidthLimit makes the first resize below 400 count as a crossing and
        /// collapse the columns.
        /// </summary>
        protected GroupGrid()
        {
            InitializeComponent();
            InitializeButtons();

            GrdData.RowTemplate.MinimumHeight = 28;

            // Contract the grid. The user will expand again when it's binded with a valid project.
            PnlButtons.Visible = false;

            lastWidth = WidthLimit;
            supportsColumnUpdating = true;

            UpdateHighlightColor();
        }

        /// <summary>
        /// Must assign Group from Project; LoadProject calls it after Project is set and before
        /// BindGroup subscribes to Group.
        /// </summary>
        protected abstract void SetGroup();

        protected abstract void ClearGroup();

        private void InitializeButtons()
        {
            BtnAdd.Image = Properties.Resources.Add;
            BtnEdit.Image = Properties.Resources.Edit;
            BtnRemove.Image = Properties.Resources.Remove;
        }

        /// <summary>
        /// Shows the buttons and grid and grows the control to header height plus the grid's
        /// previous height.
        /// </summary>
        public void Expand()
        {
            // Read before Height changes, because the grid is anchored top and bottom and would be
            // stretched or shrunk by the resize.
            int gridHeight = GrdData.Height;
            PnlButtons.Visible = true;
            BorderStyle = BorderStyle.FixedSingle;
            GrdData.Visible = true;
            Height = BtnHeader.Height + gridHeight;
            // Mono moves a hidden anchored control as if it had followed every resize while
            // hidden, so the buttons and the grid are put back in place.
            PnlButtons.Left = PnlMain.ClientSize.Width - PnlButtons.Width - PnlButtons.Margin.Right;
            GrdData.Size = new Size(PnlMain.ClientSize.Width, gridHeight);
            // Under Mono the header would lie over the buttons and take their clicks.
            BtnHeader.Width = PnlButtons.Left;

            OnExpanded();
        }

        /// <summary>
        /// Hides the buttons and grid and shrinks the control to the header alone; the header takes
        /// the full width since no buttons sit beside it.
        /// </summary>
        public void Contract()
        {
            PnlButtons.Visible = false;
            BorderStyle = BorderStyle.None;
            GrdData.Visible = false;
            Height = BtnHeader.Height;
            BtnHeader.Width = PnlMain.ClientSize.Width;

            OnContracted();
        }

        /// <summary>
        /// Both the cell style and the row header style use the UI_Highlight setting, so a selected
        /// row is drawn in one color.
        /// </summary>
        private void UpdateHighlightColor()
        {
            GrdData.DefaultCellStyle.SelectionBackColor = Properties.Settings.Default.UI_Highlight;
            GrdData.RowHeadersDefaultCellStyle.SelectionBackColor = Properties.Settings.Default.UI_Highlight;
        }

        /// <summary>
        /// Re-reads the highlight color so a changed setting shows after a refresh.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            UpdateHighlightColor();
        }

        /// <summary>
        /// Throws on null. Any project already loaded is cleared first, so the old group's handlers
        /// are removed before the new group is bound.
        /// </summary>
        public void LoadProject(Project project)
        {
            if (project == null)
                throw new ArgumentNullException("project");

            // Clear project (if needed)
            if (Project != null)
                ClearProject();

            Project = project;
            SetGroup();
            BindGroup();

            return;
        }

        /// <summary>
        /// Leaves the control disabled with an empty grid and Edit and Remove turned off.
        /// </summary>
        public void ClearProject()
        {
            UnbindGroup();
            DisableMenu();
            DisableGrid();

            Project = null;

            return;
        }

        /// <summary>
        /// Subscribes to the group's change events, then sizes the grid to Group.Count and sets the
        /// buttons to match.
        /// </summary>
        private void BindGroup()
        {
           Group.ItemAdded += Group_ItemAdded;
           Group.ItemStateChanged += Group_ItemStateChanged;
           Group.ItemRemoved += Group_ItemRemoved;

            GrdData.ClearSelection();
            GrdData.Invalidate();

            UpdateMenu();
            UpdateGrid(false);

            Enabled = true;
        }

        /// <summary>
        /// Removes the handlers only when a group is set; the grid is emptied and the control
        /// disabled in every case.
        /// </summary>
        private void UnbindGroup()
        {
            if (Group != null)
            {
                Group.ItemAdded -= Group_ItemAdded;
                Group.ItemStateChanged -= Group_ItemStateChanged;
                Group.ItemRemoved -= Group_ItemRemoved;
            }

            GrdData.ClearSelection();
            GrdData.Invalidate();

            DisableMenu();
            DisableGrid();

            Enabled = false;
        }

        private void DisableMenu()
        {
            BtnEdit.Enabled = false;
            BtnRemove.Enabled = false;
        }

        /// <summary>
        /// Zero rows turn off Edit and Remove. With one row, Remove stays off so the last item
        /// cannot be removed, and Edit follows the selection. With more rows, both need exactly one
        /// selected row. Add is never changed here.
        /// </summary>
        protected virtual void UpdateMenu()
        {
            int cantidadFilas = GrdData.RowCount;
            int cantidadSeleccionada = GrdData.SelectedRows.Count;

            if (cantidadFilas == 0)
            {
                DisableMenu();
                return;
            }

            if (cantidadFilas == 1)
            {
                BtnRemove.Enabled = false;
                BtnEdit.Enabled = cantidadSeleccionada == 1;
                return;
            }

            BtnRemove.Enabled = cantidadSeleccionada == 1;
            BtnEdit.Enabled = cantidadSeleccionada == 1;
        }

        /// <summary>
        /// Mono's grid cannot move a current cell, or commit its edit, off the rows it removes, so
        /// the edit is dropped and the grid left with no current cell before it empties.
        /// </summary>
        private void DisableGrid()
        {
            GrdData.CancelEdit();
            GrdData.CurrentCell = null;
            GrdData.RowCount = 0;
        }

        /// <summary>
        /// callFromGrid true leaves RowCount alone; false resizes the grid to Group.Count, and the
        /// grid then fetches the cells through CellValueNeeded.
        /// </summary>
        private void UpdateGrid(bool callFromGrid)
        {
            if (Group == null)
            {
                DisableGrid();
                return;
            }

            if (!callFromGrid)
                GrdData.RowCount = Group.Count;
        }

        /// <summary>
        /// Clamps the index into the row range (5 with 3 rows becomes 2), then makes that row's
        /// first cell current and selects the row.
        /// </summary>
        private void SetSelectedRow(int index, bool clear)
        {
            if (index < 0)
                index = 0;

            if (index > GrdData.RowCount - 1)
                index = GrdData.RowCount - 1;

            if (clear)
                GrdData.ClearSelection();

            if (index < 0 || index > GrdData.RowCount - 1)
            {
                MessageBox.Show("Error: invalid index at GroupGrid (SetSelectedRow).");
            }

            GrdData.CurrentCell = GrdData.Rows[index].Cells[0];
            GrdData.Rows[index].Selected = true;
        }

        /// <summary>
        /// Below 320 pixels, and only while the buttons are visible, the header shows "..." so its
        /// text does not run under them.
        /// </summary>
        private void UpdateHeaderText()
        {
            if (Width < 320)
            {
                BtnHeader.Text = PnlButtons.Visible ? "..." : headerText;
            }
            else
            {
                BtnHeader.Text = headerText;
            }
        }

        /// <summary>
        /// Narrowing across WidthLimit hides every column but Id and lets Id fill the width.
        /// Widening back shows the other columns again and gives Id a fixed width of 200.
        /// </summary>
        private void UpdateColumns()
        {
            if (!SuppportsColumnUpdating)
                return;

            // Example: with lastWidth 420, a resize to 380 takes this branch; a later resize to
            // 410, with lastWidth 380, takes the next one.
            if (Width < WidthLimit && lastWidth >= WidthLimit)
            {
                DataGridViewColumn idColumnReference = null;

                foreach (DataGridViewColumn column in GrdData.Columns)
                {
                    if (column.DataPropertyName == "Id")
                    {
                        idColumnReference = column;
                        continue;
                    }

                    column.Visible = false;
                }

                if (idColumnReference != null)
                {
                    idColumnReference.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    idColumnReference.FillWeight = 1;
                }
            }
            else if (Width >= WidthLimit && lastWidth < WidthLimit)
            {
                DataGridViewColumn idColumnReference = null;

                foreach (DataGridViewColumn column in GrdData.Columns)
                {
                    if (column.DataPropertyName == "Id")
                    {
                        idColumnReference = column;
                        continue;
                    }

                    column.Visible = true;
                }

                if (idColumnReference != null )
                {
                    idColumnReference.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    idColumnReference.Width = 200;
                }
            }
        }

        #endregion

        #region Events methods

        private void OnExpanded()
        {
            if (Expanded == null)
                return;

            Expanded(this, EventArgs.Empty);
        }

        private void OnContracted()
        {
            if (Contracted == null)
                return;

            Contracted(this, EventArgs.Empty);
        }

        private void OnSelectionChanged()
        {
            if (SelectionChanged == null)
                return;

            SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The callback runs only after the event has reached a subscriber; with no subscribers
        /// nothing happens.
        /// </summary>
        private void OnItemAdding()
        {
            if (ItemAdding == null)
                return;

            ItemAdding(this, EventArgs.Empty);

            if(onChangesMadeCallback != null)
                onChangesMadeCallback();
        }

        private void OnItemEditing()
        {
            if (ItemEditing == null)
                return;

            ItemEditing(this, EventArgs.Empty);

            if (onChangesMadeCallback != null)
                onChangesMadeCallback();
        }

        private void OnItemRemoving()
        {
            if (ItemRemoving == null)
                return;

            ItemRemoving(this, EventArgs.Empty);

            if (onChangesMadeCallback != null)
                onChangesMadeCallback();
        }

        /// <summary>
        /// Writes the value to the item's State copy, validates that copy and raises ItemUpdating.
        /// The item itself is not changed here.
        /// </summary>
        protected void OnItemUpdating( T item, string property, object value)
        {
            Groupable state = item.State;
            state.SetProperty(property, value);
            // Mono's grid pushes a cell's value whenever its edit ends, changed or not; only a
            // change is an update.
            if (Equals(state.GetProperty(property), item.GetProperty(property)))
                return;
            state.Validator.Validate();

            if (state.Validator.Result == ValidationResult.Invalid)
            {
                // An invalid value shows the validator's message and repaints, so the cell again
                // shows the value from the item, and no event is raised.
                UserMessage.ShowError(GetType().Name, state.Validator.Message);

                this.Invalidate();
                return;
            }

            if (ItemUpdating == null)
                return;

            StateEventArgs e = new StateEventArgs(item, property, value);

            ItemUpdating(this, e);

            if (onChangesMadeCallback != null)
                onChangesMadeCallback();
        }

        #endregion

        #region UI elements events

        /// <summary>
        /// UpdateColumns compares against lastWidth, so lastWidth must be stored only after it
        /// runs.
        /// </summary>
        private void GroupGrid_SizeChanged(object s, EventArgs e)
        {
            UpdateHeaderText();
            UpdateColumns();
            lastWidth = Width;
        }

        /// <summary>
        /// Ignores the "..." placeholder so headerText always keeps the real title.
        /// </summary>
        private void BtnHeader_TextChanged(object s, EventArgs e)
        {
            if (!((Button)s).Text.Equals("..."))
                headerText = ((Button)s).Text;
        }

        private void BtnHeader_Click(object s, EventArgs e)
        {
            if (GrdData.Visible)
                Contract();
            else
                Expand();
        }

        /// <summary>
        /// Drops any cell edit in progress so a half-typed value is not pushed after the add.
        /// </summary>
        private void BtnAdd_Click(object s, EventArgs e)
        {
            GrdData.CancelEdit();
            OnItemAdding();
        }

        private void BtnEdit_Click(object s, EventArgs e)
        {
            GrdData.CancelEdit();
            GrdData.Invalidate();
            OnItemEditing();
        }

        private void BtnRemove_Click(object s, EventArgs e)
        {
            GrdData.CancelEdit();
            OnItemRemoving();
        }

        /// <summary>
        /// Virtual mode value source: rows past the group's end or an unset group leave the cell
        /// empty. Each property is fetched by the column's DataPropertyName.
        /// </summary>
        private void GrdData_CellValueNeeded(object s, DataGridViewCellValueEventArgs e)
        {
            if (Group == null)
                return;

            if (Group.Count < 1)
                return;

            if (e.RowIndex > Group.Count - 1)
                return;

            T item = Group[e.RowIndex];
            string property = GrdData.Columns[e.ColumnIndex].DataPropertyName;

            if (property == "Id")
            {
                // The Id cell also shows the item's description as its tooltip.
                GrdData[e.ColumnIndex, e.RowIndex].ToolTipText = item.Description;
                e.Value = item.GetProperty(property);
            }
            else
            {
                e.Value = item.GetProperty(property);
            }
        }

        protected virtual void GrdData_CellFormatting(object s, DataGridViewCellFormattingEventArgs e)
        {

        }

        /// <summary>
        /// Converts the pushed value to text, with null becoming an empty string, and passes it to
        /// OnItemUpdating. Subclasses override this for columns whose value is not text.
        /// </summary>
        protected virtual void GrdData_CellValuePushed(object s, DataGridViewCellValueEventArgs e)
        {
            T item = Group[e.RowIndex];
            string property = GrdData.Columns[e.ColumnIndex].DataPropertyName;
            string value = e.Value != null ? e.Value.ToString() : string.Empty;

            OnItemUpdating(item, property, value);
        }

        private void GrdData_DataError(object s, DataGridViewDataErrorEventArgs e)
        {
            UserMessage.ShowError(GetType().Name, e.Exception.Message);
        }

        private void GrdData_RowHeaderMouseDoubleClick(object s, DataGridViewCellMouseEventArgs e)
        {
            GrdData.CancelEdit();
            OnItemEditing();
        }

        /// <summary>
        /// The grid never deletes the row itself. The Delete key routes to the Remove button path
        /// only when more than one item exists, matching UpdateMenu's rule that the last row stays.
        /// </summary>
        private void GrdData_UserDeletingRow(object s, DataGridViewRowCancelEventArgs e)
        {
            e.Cancel = true;

            if (Group.Count > 1)
                BtnRemove_Click(s, e);
        }

        private void GrdData_UserDeletedRow(object s, DataGridViewRowEventArgs e)
        {
            OnItemRemoving();
        }

        private void GrdData_SelectionChanged(object s, EventArgs e)
        {
            UpdateMenu();
            OnSelectionChanged();
        }

        /// <summary>
        /// A combo box commits as soon as a value is picked, so CellValuePushed fires without the
        /// user leaving the cell.
        /// </summary>
        private void GrdData_CurrentCellDirtyStateChanged(object s, EventArgs e)
        {
            if (!(GrdData.CurrentCell is DataGridViewComboBoxCell))
                return;

            GrdData.EndEdit();
        }
        #endregion

        #region Group events

        /// <summary>
        /// Grows the grid to the new count, then selects the added row alone.
        /// </summary>
        private void Group_ItemAdded(object s, StateEventArgs e)
        {
            UpdateGrid(false);
            SetSelectedRow(e.Index, true);
        }

        private void Group_ItemStateChanged(object s, StateEventArgs e)
        {
            GrdData.InvalidateRow(e.Index);
        }

        /// <summary>
        /// Passes true when the grid already has as many rows as the group, so RowCount is only
        /// changed when the counts differ.
        /// </summary>
        private void Group_ItemRemoved(object s, StateEventArgs e)
        {
            GrdData.Invalidate();
            UpdateGrid(GrdData.RowCount == Group.Count);
            UpdateMenu();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container, if one was created, along with the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PnlMain = new Panel();
            PnlButtons = new Panel();
            BtnAdd = new Button();
            BtnEdit = new Button();
            BtnRemove = new Button();
            BtnHeader = new Button();
            GrdData = new DataGridView();
            PnlMain.SuspendLayout();
            PnlButtons.SuspendLayout();
            ((ISupportInitialize)GrdData).BeginInit();
            SuspendLayout();
            //
            // PnlMain
            //
            PnlMain.Controls.Add(PnlButtons);
            PnlMain.Controls.Add(BtnHeader);
            PnlMain.Controls.Add(GrdData);
            PnlMain.Dock = DockStyle.Fill;
            PnlMain.Location = new Point(0, 0);
            PnlMain.Name = "PnlMain";
            PnlMain.Size = new Size(180, 440);
            PnlMain.TabIndex = 6;
            //
            // PnlButtons
            //
            PnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PnlButtons.BackColor = Color.White;
            PnlButtons.Controls.Add(BtnAdd);
            PnlButtons.Controls.Add(BtnEdit);
            PnlButtons.Controls.Add(BtnRemove);
            PnlButtons.Location = new Point(58, 1);
            PnlButtons.Margin = new Padding(0, 1, 1, 1);
            PnlButtons.Name = "PnlButtons";
            PnlButtons.Size = new Size(121, 38);
            PnlButtons.TabIndex = 6;
            //
            // BtnAdd
            //
            BtnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnAdd.BackgroundImageLayout = ImageLayout.None;
            BtnAdd.FlatAppearance.BorderSize = 0;
            BtnAdd.FlatStyle = FlatStyle.Flat;
            BtnAdd.Location = new Point(9, 1);
            BtnAdd.Margin = new Padding(0);
            BtnAdd.Name = "BtnAdd";
            BtnAdd.Size = new Size(36, 36);
            BtnAdd.TabIndex = 0;
            BtnAdd.UseVisualStyleBackColor = true;
            BtnAdd.Click += BtnAdd_Click;
            //
            // BtnEdit
            //
            BtnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnEdit.BackgroundImageLayout = ImageLayout.Stretch;
            BtnEdit.FlatAppearance.BorderSize = 0;
            BtnEdit.FlatStyle = FlatStyle.Flat;
            BtnEdit.Location = new Point(85, 1);
            BtnEdit.Margin = new Padding(0);
            BtnEdit.Name = "BtnEdit";
            BtnEdit.Size = new Size(36, 36);
            BtnEdit.TabIndex = 5;
            BtnEdit.UseVisualStyleBackColor = true;
            BtnEdit.Click += BtnEdit_Click;
            //
            // BtnRemove
            //
            BtnRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnRemove.BackgroundImageLayout = ImageLayout.Stretch;
            BtnRemove.FlatAppearance.BorderSize = 0;
            BtnRemove.FlatStyle = FlatStyle.Flat;
            BtnRemove.Location = new Point(47, 1);
            BtnRemove.Margin = new Padding(2, 0, 2, 0);
            BtnRemove.Name = "BtnRemove";
            BtnRemove.Size = new Size(36, 36);
            BtnRemove.TabIndex = 4;
            BtnRemove.UseVisualStyleBackColor = true;
            BtnRemove.Click += BtnRemove_Click;
            //
            // BtnHeader
            //
            BtnHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            BtnHeader.BackColor = Color.White;
            BtnHeader.FlatAppearance.BorderSize = 0;
            BtnHeader.FlatAppearance.MouseOverBackColor = Color.White;
            BtnHeader.FlatStyle = FlatStyle.Flat;
            BtnHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BtnHeader.ImageAlign = ContentAlignment.MiddleLeft;
            BtnHeader.Location = new Point(0, 0);
            BtnHeader.Margin = new Padding(0);
            BtnHeader.Name = "BtnHeader";
            BtnHeader.Size = new Size(180, 40);
            BtnHeader.TabIndex = 2;
            BtnHeader.TextAlign = ContentAlignment.MiddleLeft;
            BtnHeader.TextImageRelation = TextImageRelation.ImageBeforeText;
            BtnHeader.UseVisualStyleBackColor = false;
            BtnHeader.TextChanged += BtnHeader_TextChanged;
            BtnHeader.Click += BtnHeader_Click;
            //
            // GrdData
            //
            GrdData.AllowUserToAddRows = false;
            GrdData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GrdData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            GrdData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            GrdData.BackgroundColor = Color.Silver;
            GrdData.BorderStyle = BorderStyle.None;
            GrdData.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            GrdData.ColumnHeadersHeight = 32;
            GrdData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            GrdData.EnableHeadersVisualStyles = false;
            GrdData.Location = new Point(0, 41);
            GrdData.Margin = new Padding(0);
            GrdData.MultiSelect = false;
            GrdData.Name = "GrdData";
            GrdData.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            GrdData.RowHeadersWidth = 32;
            GrdData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            GrdData.ScrollBars = ScrollBars.Vertical;
            GrdData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GrdData.ShowEditingIcon = false;
            GrdData.Size = new Size(180, 400);
            GrdData.TabIndex = 3;
            GrdData.VirtualMode = true;
            GrdData.Visible = false;
            GrdData.CellFormatting += GrdData_CellFormatting;
            GrdData.CellValueNeeded += GrdData_CellValueNeeded;
            GrdData.CellValuePushed += GrdData_CellValuePushed;
            GrdData.CurrentCellDirtyStateChanged += GrdData_CurrentCellDirtyStateChanged;
            GrdData.DataError += GrdData_DataError;
            GrdData.RowHeaderMouseDoubleClick += GrdData_RowHeaderMouseDoubleClick;
            GrdData.SelectionChanged += GrdData_SelectionChanged;
            GrdData.UserDeletedRow += GrdData_UserDeletedRow;
            GrdData.UserDeletingRow += GrdData_UserDeletingRow;
            //
            // GroupGrid
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(PnlMain);
            MinimumSize = new Size(180, 2);
            Name = "GroupGrid";
            Size = new Size(180, 440);
            SizeChanged += GroupGrid_SizeChanged;
            PnlMain.ResumeLayout(false);
            PnlButtons.ResumeLayout(false);
            ((ISupportInitialize)GrdData).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}

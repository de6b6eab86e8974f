/*
 * Grid for a project's languages, with an editable Id text column and a Culture combo box filled
 * from CultureManager.List. Culture cells display the culture's DisplayName. A pushed culture is
 * turned back into a CultureInfo before it goes to OnItemUpdating.
 */
using System.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace Norvovex.View.Grids
{
    /// <summary>
    /// This user control implements grid spefic methods of <see cref="Norvovex.View.Grids.GroupGrid«Norvovex.Language»"/> for language manuipulation
    /// </summary>
    internal class LanguageGroupGrid : GroupGrid<Language>
    {
        public LanguageGroupGrid()
        {
            InitializeComponent();
        }

        #region Methods

        protected override void SetGroup()
        {
            Group = Project.Languages;
        }

        protected override void ClearGroup()
        {
            Group = null;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs after the base constructor, so the base controls exist and the columns are added to
        /// its grid.
        /// </summary>
        private void InitializeComponent()
        {
            BtnHeader.Image = Properties.Resources.Language;
            BtnHeader.Text = Properties.Resources.LanguageGrid_Header;

            // Column Id
            DataGridViewColumn column = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DataPropertyName = "Id",
                HeaderText = Properties.Resources.LanguageGrid_Id,
                Name = "TbxId",
                ReadOnly = false,
                ValueType = typeof(string),
                Width = 160
            };

            GrdData.Columns.Add(column);

            // Column Culture
            DataGridViewComboBoxColumn cbxColumn = new DataGridViewComboBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Culture",
                DisplayMember = "DisplayName",
                FillWeight = 50,
                FlatStyle = FlatStyle.Popup,
                HeaderText = Properties.Resources.LanguageGrid_Culture,
                MaxDropDownItems = 12,
                Name = "CbxCulture",
                ValueType = typeof(CultureInfo)
            };

            GrdData.Columns.Add(cbxColumn);

            foreach (CultureInfo item in CultureManager.List)
            {
                cbxColumn.Items.Add(item);
            }
        }

        /// <summary>
        /// Replaces the Culture cell's display value with the culture's DisplayName; other columns
        /// and out-of-range rows are left as formatted.
        /// </summary>
        protected override void GrdData_CellFormatting(object s, DataGridViewCellFormattingEventArgs e)
        {
            if (Group == null)
                return;

            if (Group.Count < 1)
                return;

            if (e.RowIndex > Group.Count - 1)
                return;

            Language item = Group[e.RowIndex];

            if (GrdData.Columns[e.ColumnIndex].DataPropertyName == "Culture")
                e.Value = item.Culture.DisplayName;
        }

        /// <summary>
        /// A culture is pushed as the CultureInfo picked in the combo box, or as its display name,
        /// mapped back to a CultureInfo from CultureManager.List; a name not in the list gives null.
        /// Other columns use the base text handling.
        /// </summary>
        protected override void GrdData_CellValuePushed(object s, DataGridViewCellValueEventArgs e)
        {
            Language item = Group[e.RowIndex];
            string property = GrdData.Columns[e.ColumnIndex].DataPropertyName;
            object value;

            switch (property)
            {
                case "Culture":
                    string name = e.Value as string;
                    // Example: a value picked as a CultureInfo is used as is; a display-name
                    // string is looked up by exact DisplayName match in CultureManager.List.
                    value = e.Value as CultureInfo ?? CultureManager.List.FirstOrDefault(c => c.DisplayName.Equals(name));
                    break;
                default:
                    base.GrdData_CellValuePushed(s, e);
                    return;
            }

            OnItemUpdating(item, property, value);
        }

        #endregion
    }
}

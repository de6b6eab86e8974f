/*
 * Grid for a project's regions: an editable Id column plus Left, Top, Width and Height integer
 * columns of equal fill weight, bound to Project.Regions.
 */
using System.Windows.Forms;

namespace Norvovex.View.Grids
{
    /// <summary>
    /// This user control implements grid spefic methods of <see cref="Norvovex.View.Grids.GroupGrid«Norvovex.Region»"/> for region manuipulation
    /// </summary>
    internal class RegionGroupGrid : GroupGrid<Region>
    {
        public RegionGroupGrid()
        {
            InitializeComponent();
        }

        #region Methods
        protected override void SetGroup()
        {
            Group = Project.Regions;
        }

        protected override void ClearGroup()
        {
            Group = null;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The four position and size columns share the width left beside the 160-pixel Id column.
        /// </summary>
        private void InitializeComponent()
        {
            BtnHeader.Image = Properties.Resources.Region;
            BtnHeader.Text = Properties.Resources.RegionGrid_Header;

            // Column Id
            DataGridViewColumn column = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DataPropertyName = "Id",
                HeaderText = Properties.Resources.RegionGrid_Id,
                Name = "TbxId",
                ReadOnly = false,
                ValueType = typeof(string),
                Width = 160
            };

            GrdData.Columns.Add(column);

            // Column Left
            column = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Left",
                FillWeight = 25,
                HeaderText = Properties.Resources.RegionGrid_Left,
                Name = "TbxLeft",
                ReadOnly = false,
                ValueType = typeof(int)
            };

            GrdData.Columns.Add(column);

            // Column Top
            column = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Top",
                FillWeight = 25,
                HeaderText = Properties.Resources.RegionGrid_Top,
                Name = "TbxTop",
                ReadOnly = false,
                ValueType = typeof(int)
            };

            GrdData.Columns.Add(column);

            // Column Width
            column = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Width",
                FillWeight = 25,
                HeaderText = Properties.Resources.RegionGrid_Width,
                Name = "TbxWidth",
                ReadOnly = false,
                ValueType = typeof(int)
            };

            GrdData.Columns.Add(column);

            // Column Height
            column = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Height",
                FillWeight = 25,
                HeaderText = Properties.Resources.RegionGrid_Height,
                Name = "TbxHeight",
                ReadOnly = false,
                ValueType = typeof(int)
            };

            GrdData.Columns.Add(column);
        }

        #endregion
    }
}

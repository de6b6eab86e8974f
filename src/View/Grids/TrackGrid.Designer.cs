using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Norvovex.View.Grids
{
    partial class TrackGrid
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(TrackGrid));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            this.GrdData = new System.Windows.Forms.DataGridView();
            this.StpContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkEnabledMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markerEnabledMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.muteEnabledMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmStart = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.otherLanguagePreviewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PbxIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PbxResult = new System.Windows.Forms.DataGridViewImageColumn();
            this.PbxMarker = new System.Windows.Forms.DataGridViewImageColumn();
            this.PbxMute = new System.Windows.Forms.DataGridViewImageColumn();
            this.PbxType = new System.Windows.Forms.DataGridViewImageColumn();
            this.TbxStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TbxEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TbxInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PbxPreview = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.GrdData)).BeginInit();
            this.StpContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrdData
            // 
            this.GrdData.AllowDrop = true;
            this.GrdData.AllowUserToAddRows = false;
            this.GrdData.AllowUserToDeleteRows = false;
            this.GrdData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GrdData.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.GrdData.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 11.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.GrdData, "GrdData");
            this.GrdData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GrdData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PbxIndex,
            this.PbxResult,
            this.PbxMarker,
            this.PbxMute,
            this.PbxType,
            this.TbxStart,
            this.TbxEnd,
            this.TbxInfo,
            this.PbxPreview});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 11.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdData.DefaultCellStyle = dataGridViewCellStyle2;
            this.GrdData.EnableHeadersVisualStyles = false;
            this.GrdData.Name = "GrdData";
            this.GrdData.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.GrdData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GrdData.RowTemplate.Height = 64;
            this.GrdData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdData.VirtualMode = true;
            this.GrdData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GrdData_CellFormatting);
            this.GrdData.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GrdData_CellMouseDoubleClick);
            this.GrdData.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GrdData_CellMouseDown);
            this.GrdData.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.GrdData_CellValueNeeded);
            this.GrdData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.GrdData_DataError);
            this.GrdData.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.GrdData_RowPostPaint);
            this.GrdData.SelectionChanged += new System.EventHandler(this.GrdData_SelectionChanged);
            this.GrdData.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.GrdData_UserDeletedRow);
            this.GrdData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GrdData_KeyDown);
            this.GrdData.DragDrop += new System.Windows.Forms.DragEventHandler(this.GrdData_DragDrop);
            this.GrdData.DragEnter += new System.Windows.Forms.DragEventHandler(this.GrdData_DragEnter);
            this.GrdData.DragOver += new System.Windows.Forms.DragEventHandler(this.GrdData_DragOver);
            this.GrdData.DragLeave += new System.EventHandler(this.GrdData_DragLeave);
            this.GrdData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GrdData_MouseDown);
            this.GrdData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GrdData_MouseMove);
            // 
            // StpContext
            // 
            this.StpContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkEnabledMenuItem,
            this.markerEnabledMenuItem,
            this.muteEnabledMenuItem,
            this.ItmStart,
            this.ItmEnd,
            this.ItmInfo,
            this.ItmPreview,
            this.otherLanguagePreviewsToolStripMenuItem});
            this.StpContext.Name = "StpContext";
            resources.ApplyResources(this.StpContext, "StpContext");
            // 
            // checkEnabledMenuItem
            // 
            this.checkEnabledMenuItem.Name = "checkEnabledMenuItem";
            resources.ApplyResources(this.checkEnabledMenuItem, "checkEnabledMenuItem");
            this.checkEnabledMenuItem.Tag = "PbxResult";
            this.checkEnabledMenuItem.Click += new System.EventHandler(this.StpContextItm_Click);
            // 
            // markerEnabledMenuItem
            // 
            this.markerEnabledMenuItem.Name = "markerEnabledMenuItem";
            resources.ApplyResources(this.markerEnabledMenuItem, "markerEnabledMenuItem");
            this.markerEnabledMenuItem.Tag = "PbxMarker";
            this.markerEnabledMenuItem.Click += new System.EventHandler(this.StpContextItm_Click);
            // 
            // muteEnabledMenuItem
            // 
            this.muteEnabledMenuItem.Name = "muteEnabledMenuItem";
            resources.ApplyResources(this.muteEnabledMenuItem, "muteEnabledMenuItem");
            this.muteEnabledMenuItem.Tag = "PbxMute";
            this.muteEnabledMenuItem.Click += new System.EventHandler(this.StpContextItm_Click);
            // 
            // ItmStart
            // 
            this.ItmStart.Checked = true;
            this.ItmStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ItmStart.Name = "ItmStart";
            resources.ApplyResources(this.ItmStart, "ItmStart");
            this.ItmStart.Tag = "TbxStart";
            this.ItmStart.Click += new System.EventHandler(this.StpContextItm_Click);
            // 
            // ItmEnd
            // 
            this.ItmEnd.Checked = true;
            this.ItmEnd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ItmEnd.Name = "ItmEnd";
            resources.ApplyResources(this.ItmEnd, "ItmEnd");
            this.ItmEnd.Tag = "TbxEnd";
            this.ItmEnd.Click += new System.EventHandler(this.StpContextItm_Click);
            // 
            // ItmInfo
            // 
            this.ItmInfo.Checked = true;
            this.ItmInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ItmInfo.Name = "ItmInfo";
            resources.ApplyResources(this.ItmInfo, "ItmInfo");
            this.ItmInfo.Tag = "TbxInfo";
            this.ItmInfo.Click += new System.EventHandler(this.StpContextItm_Click);
            // 
            // ItmPreview
            // 
            this.ItmPreview.Checked = true;
            this.ItmPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ItmPreview.Name = "ItmPreview";
            resources.ApplyResources(this.ItmPreview, "ItmPreview");
            this.ItmPreview.Tag = "PbxPreview";
            this.ItmPreview.Click += new System.EventHandler(this.StpContextItm_Click);
            // 
            // otherLanguagePreviewsToolStripMenuItem
            // 
            this.otherLanguagePreviewsToolStripMenuItem.Name = "otherLanguagePreviewsToolStripMenuItem";
            resources.ApplyResources(this.otherLanguagePreviewsToolStripMenuItem, "otherLanguagePreviewsToolStripMenuItem");
            this.otherLanguagePreviewsToolStripMenuItem.Click += new System.EventHandler(this.otherLanguagePreviewsToolStripMenuItem_Click);
            // 
            // PbxIndex
            // 
            this.PbxIndex.DataPropertyName = "Index";
            resources.ApplyResources(this.PbxIndex, "PbxIndex");
            this.PbxIndex.Name = "PbxIndex";
            this.PbxIndex.ReadOnly = true;
            // 
            // PbxResult
            // 
            this.PbxResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PbxResult.DataPropertyName = "Result";
            resources.ApplyResources(this.PbxResult, "PbxResult");
            this.PbxResult.Name = "PbxResult";
            this.PbxResult.ReadOnly = true;
            this.PbxResult.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // PbxMarker
            // 
            this.PbxMarker.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PbxMarker.DataPropertyName = "Marker";
            resources.ApplyResources(this.PbxMarker, "PbxMarker");
            this.PbxMarker.Name = "PbxMarker";
            this.PbxMarker.ReadOnly = true;
            this.PbxMarker.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // PbxMute
            // 
            this.PbxMute.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PbxMute.DataPropertyName = "Mute";
            resources.ApplyResources(this.PbxMute, "PbxMute");
            this.PbxMute.Name = "PbxMute";
            this.PbxMute.ReadOnly = true;
            this.PbxMute.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // PbxType
            // 
            this.PbxType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PbxType.DataPropertyName = "Type";
            resources.ApplyResources(this.PbxType, "PbxType");
            this.PbxType.Name = "PbxType";
            this.PbxType.ReadOnly = true;
            this.PbxType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // TbxStart
            // 
            this.TbxStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TbxStart.DataPropertyName = "Start";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TbxStart.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.TbxStart, "TbxStart");
            this.TbxStart.Name = "TbxStart";
            this.TbxStart.ReadOnly = true;
            this.TbxStart.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TbxStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TbxEnd
            // 
            this.TbxEnd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TbxEnd.DataPropertyName = "End";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TbxEnd.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.TbxEnd, "TbxEnd");
            this.TbxEnd.Name = "TbxEnd";
            this.TbxEnd.ReadOnly = true;
            this.TbxEnd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TbxEnd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TbxInfo
            // 
            this.TbxInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TbxInfo.DataPropertyName = "Info";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.TbxInfo.DefaultCellStyle = dataGridViewCellStyle6;
            this.TbxInfo.FillWeight = 20F;
            resources.ApplyResources(this.TbxInfo, "TbxInfo");
            this.TbxInfo.Name = "TbxInfo";
            this.TbxInfo.ReadOnly = true;
            this.TbxInfo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TbxInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PbxPreview
            // 
            this.PbxPreview.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PbxPreview.DataPropertyName = "Preview";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = Color.Black;
            dataGridViewCellStyle7.NullValue = resources.GetObject("dataGridViewCellStyle5.NullValue");
            this.PbxPreview.DefaultCellStyle = dataGridViewCellStyle7;
            this.PbxPreview.FillWeight = 50F;
            resources.ApplyResources(this.PbxPreview, "PbxPreview");
            this.PbxPreview.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.PbxPreview.Name = "PbxPreview";
            this.PbxPreview.ReadOnly = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GrdData);
            this.Name = "TrackGrid";
            ((System.ComponentModel.ISupportInitialize)(this.GrdData)).EndInit();
            this.StpContext.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.DataGridView GrdData;
        private System.Windows.Forms.ContextMenuStrip StpContext;
        private System.Windows.Forms.ToolStripMenuItem ItmStart;
        private System.Windows.Forms.ToolStripMenuItem ItmEnd;
        private System.Windows.Forms.ToolStripMenuItem ItmInfo;
        private System.Windows.Forms.ToolStripMenuItem ItmPreview;
        private System.Windows.Forms.ToolStripMenuItem otherLanguagePreviewsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkEnabledMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markerEnabledMenuItem;
        private System.Windows.Forms.ToolStripMenuItem muteEnabledMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn PbxIndex;
        private System.Windows.Forms.DataGridViewImageColumn PbxResult;
        private System.Windows.Forms.DataGridViewImageColumn PbxMarker;
        private System.Windows.Forms.DataGridViewImageColumn PbxMute;
        private System.Windows.Forms.DataGridViewImageColumn PbxType;
        private System.Windows.Forms.DataGridViewTextBoxColumn TbxStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn TbxEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn TbxInfo;
        private System.Windows.Forms.DataGridViewImageColumn PbxPreview;
    }
}

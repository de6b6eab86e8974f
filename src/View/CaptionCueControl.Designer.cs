namespace Norvovex.View {
    partial class CaptionCueControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaptionCueControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SplText = new System.Windows.Forms.SplitContainer();
            this.LblText = new System.Windows.Forms.Label();
            this.GrdLines = new System.Windows.Forms.DataGridView();
            this.TbxText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TbxLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StpContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ItmInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.Sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.ItmMoveFirstWord = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmMoveLastWord = new System.Windows.Forms.ToolStripMenuItem();
            this.SplPreview = new System.Windows.Forms.SplitContainer();
            this.LblPreview = new System.Windows.Forms.Label();
            this.WbPreview = new Norvovex.Components.Playing.View.CustomWebBrowser();
            this.CbxCompare = new System.Windows.Forms.ComboBox();
            this.WbCompare = new Norvovex.Components.Playing.View.CustomWebBrowser();
            this.LblCompare = new System.Windows.Forms.Label();
            this.CbxSpeaker = new System.Windows.Forms.ComboBox();
            this.CbxContent = new System.Windows.Forms.ComboBox();
            this.ChxOff = new System.Windows.Forms.CheckBox();
            this.BtnImportText = new System.Windows.Forms.Button();
            this.LbSpeaker = new System.Windows.Forms.Label();
            this.LblLineType = new System.Windows.Forms.Label();
            this.LblSettings = new System.Windows.Forms.Label();
            this.LblRegion = new System.Windows.Forms.Label();
            this.CbxRegion = new System.Windows.Forms.ComboBox();
            this.PnlContent = new System.Windows.Forms.Panel();
            this.BtnApplyFormat = new System.Windows.Forms.Button();
            this.BtnMoveFirstLine = new System.Windows.Forms.Button();
            this.BtnMoveLastLine = new System.Windows.Forms.Button();
            this.LblCurrentLine = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.SplText)).BeginInit();
            this.SplText.Panel1.SuspendLayout();
            this.SplText.Panel2.SuspendLayout();
            this.SplText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdLines)).BeginInit();
            this.StpContext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplPreview)).BeginInit();
            this.SplPreview.Panel1.SuspendLayout();
            this.SplPreview.Panel2.SuspendLayout();
            this.SplPreview.SuspendLayout();
            this.PnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplText
            // 
            resources.ApplyResources(this.SplText, "SplText");
            this.SplText.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.SplText.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SplText.Name = "SplText";
            // 
            // SplText.Panel1
            // 
            this.SplText.Panel1.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.SplText.Panel1.Controls.Add(this.LblText);
            this.SplText.Panel1.Controls.Add(this.GrdLines);
            this.SplText.Panel1.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // SplText.Panel2
            // 
            this.SplText.Panel2.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.SplText.Panel2.Controls.Add(this.SplPreview);
            this.SplText.Panel2.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // LblText
            // 
            this.LblText.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.LblText.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.LblText, "LblText");
            this.LblText.Name = "LblText";
            // 
            // GrdLines
            // 
            this.GrdLines.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.GrdLines.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.GrdLines, "GrdLines");
            this.GrdLines.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GrdLines.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.GrdLines.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GrdLines.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TbxText,
            this.TbxLength});
            this.GrdLines.ContextMenuStrip = this.StpContext;
            this.GrdLines.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(240, 153, 39);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GrdLines.DefaultCellStyle = dataGridViewCellStyle2;
            this.GrdLines.EnableHeadersVisualStyles = false;
            this.GrdLines.MultiSelect = false;
            this.GrdLines.Name = "GrdLines";
            this.GrdLines.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(240, 153, 39);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdLines.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.GrdLines.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GrdLines.RowTemplate.Height = 24;
            this.GrdLines.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdLines.VirtualMode = true;
            this.GrdLines.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.GrdLines_CellBeginEdit);
            this.GrdLines.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdLines_CellEndEdit);
            this.GrdLines.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grd_CellMouseDown);
            this.GrdLines.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.Grd_CellValueNeeded);
            this.GrdLines.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.Grd_CellValuePushed);
            this.GrdLines.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grd_DataError);
            this.GrdLines.SelectionChanged += new System.EventHandler(this.Grd_SelectionChanged);
            this.GrdLines.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.GrdLines_UserDeletingRow);
            this.GrdLines.Enter += new System.EventHandler(this.GrdLines_Enter);
            // 
            // TbxText
            // 
            this.TbxText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TbxText.DataPropertyName = "Text";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.TbxText.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.TbxText, "TbxText");
            this.TbxText.Name = "TbxText";
            this.TbxText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TbxLength
            // 
            this.TbxLength.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TbxLength.DataPropertyName = "FullLength";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TbxLength.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.TbxLength, "TbxLength");
            this.TbxLength.Name = "TbxLength";
            this.TbxLength.ReadOnly = true;
            this.TbxLength.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TbxLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StpContext
            // 
            this.StpContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmInsert,
            this.ItmRemove,
            this.Sep1,
            this.ItmMoveFirstWord,
            this.ItmMoveLastWord});
            this.StpContext.Name = "StpContext";
            resources.ApplyResources(this.StpContext, "StpContext");
            // 
            // ItmInsert
            // 
            resources.ApplyResources(this.ItmInsert, "ItmInsert");
            this.ItmInsert.Name = "ItmInsert";
            this.ItmInsert.Click += new System.EventHandler(this.ItmInsert_Click);
            // 
            // ItmRemove
            // 
            resources.ApplyResources(this.ItmRemove, "ItmRemove");
            this.ItmRemove.Name = "ItmRemove";
            this.ItmRemove.Click += new System.EventHandler(this.ItmRemove_Click);
            // 
            // Sep1
            // 
            this.Sep1.Name = "Sep1";
            resources.ApplyResources(this.Sep1, "Sep1");
            // 
            // ItmMoveFirstWord
            // 
            resources.ApplyResources(this.ItmMoveFirstWord, "ItmMoveFirstWord");
            this.ItmMoveFirstWord.Name = "ItmMoveFirstWord";
            this.ItmMoveFirstWord.Click += new System.EventHandler(this.ItmMoveFirstWord_Click);
            // 
            // ItmMoveLastWord
            // 
            resources.ApplyResources(this.ItmMoveLastWord, "ItmMoveLastWord");
            this.ItmMoveLastWord.Name = "ItmMoveLastWord";
            this.ItmMoveLastWord.Click += new System.EventHandler(this.ItmMoveLastWord_Click);
            // 
            // SplPreview
            // 
            resources.ApplyResources(this.SplPreview, "SplPreview");
            this.SplPreview.Name = "SplPreview";
            // 
            // SplPreview.Panel1
            // 
            this.SplPreview.Panel1.Controls.Add(this.LblPreview);
            this.SplPreview.Panel1.Controls.Add(this.WbPreview);
            // 
            // SplPreview.Panel2
            // 
            this.SplPreview.Panel2.Controls.Add(this.CbxCompare);
            this.SplPreview.Panel2.Controls.Add(this.WbCompare);
            this.SplPreview.Panel2.Controls.Add(this.LblCompare);
            // 
            // LblPreview
            // 
            this.LblPreview.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.LblPreview.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.LblPreview, "LblPreview");
            this.LblPreview.Name = "LblPreview";
            // 
            // WbPreview
            // 
            this.WbPreview.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.WbPreview, "WbPreview");
            this.WbPreview.IsWebBrowserContextMenuEnabled = false;
            this.WbPreview.Name = "WbPreview";
            this.WbPreview.ScriptErrorsSuppressed = true;
            this.WbPreview.ScrollBarsEnabled = false;
            this.WbPreview.TabStop = false;
            this.WbPreview.WebBrowserShortcutsEnabled = false;
            this.WbPreview.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.Wb_DocumentCompleted);
            this.WbPreview.SizeChanged += new System.EventHandler(this.Wb_SizeChanged);
            this.WbPreview.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.WbPreview_PreviewKeyDown);
            // 
            // CbxCompare
            // 
            resources.ApplyResources(this.CbxCompare, "CbxCompare");
            this.CbxCompare.Name = "CbxCompare";
            this.CbxCompare.Tag = "Speaker";
            this.CbxCompare.SelectionChangeCommitted += new System.EventHandler(this.CbxCompare_SelectionChangeCommitted);
            // 
            // WbCompare
            // 
            this.WbCompare.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.WbCompare, "WbCompare");
            this.WbCompare.IsWebBrowserContextMenuEnabled = false;
            this.WbCompare.Name = "WbCompare";
            this.WbCompare.ScrollBarsEnabled = false;
            this.WbCompare.TabStop = false;
            this.WbCompare.WebBrowserShortcutsEnabled = false;
            this.WbCompare.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.Wb_DocumentCompleted);
            this.WbCompare.SizeChanged += new System.EventHandler(this.Wb_SizeChanged);
            this.WbCompare.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.WbCompare_PreviewKeyDown);
            // 
            // LblCompare
            // 
            this.LblCompare.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.LblCompare.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.LblCompare, "LblCompare");
            this.LblCompare.Name = "LblCompare";
            // 
            // CbxSpeaker
            // 
            resources.ApplyResources(this.CbxSpeaker, "CbxSpeaker");
            this.CbxSpeaker.Name = "CbxSpeaker";
            this.CbxSpeaker.Tag = "Speaker";
            this.CbxSpeaker.SelectionChangeCommitted += new System.EventHandler(this.CbxSpeaker_SelectionChangeCommitted);
            // 
            // CbxContent
            // 
            resources.ApplyResources(this.CbxContent, "CbxContent");
            this.CbxContent.Items.AddRange(new object[] {
            resources.GetString("CbxContent.Items"),
            resources.GetString("CbxContent.Items1"),
            resources.GetString("CbxContent.Items2")});
            this.CbxContent.Name = "CbxContent";
            this.CbxContent.Tag = "LineType";
            this.CbxContent.SelectionChangeCommitted += new System.EventHandler(this.CbxContent_SelectionChangeCommitted);
            // 
            // ChxOff
            // 
            resources.ApplyResources(this.ChxOff, "ChxOff");
            this.ChxOff.Name = "ChxOff";
            this.ChxOff.Tag = "Off";
            this.ChxOff.UseVisualStyleBackColor = true;
            this.ChxOff.CheckedChanged += new System.EventHandler(this.ChxOff_CheckedChanged);
            // 
            // BtnImportText
            // 
            resources.ApplyResources(this.BtnImportText, "BtnImportText");
            this.BtnImportText.Image = global::Norvovex.Properties.Resources.ImportText;
            this.BtnImportText.Name = "BtnImportText";
            this.BtnImportText.UseVisualStyleBackColor = true;
            this.BtnImportText.Click += new System.EventHandler(this.BtnImportText_Click);
            // 
            // LbSpeaker
            // 
            resources.ApplyResources(this.LbSpeaker, "LbSpeaker");
            this.LbSpeaker.BackColor = System.Drawing.Color.Transparent;
            this.LbSpeaker.Name = "LbSpeaker";
            // 
            // LblLineType
            // 
            resources.ApplyResources(this.LblLineType, "LblLineType");
            this.LblLineType.BackColor = System.Drawing.Color.Transparent;
            this.LblLineType.Name = "LblLineType";
            // 
            // LblSettings
            // 
            resources.ApplyResources(this.LblSettings, "LblSettings");
            this.LblSettings.BackColor = System.Drawing.Color.Transparent;
            this.LblSettings.Name = "LblSettings";
            // 
            // LblRegion
            // 
            this.LblRegion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LblRegion, "LblRegion");
            this.LblRegion.Name = "LblRegion";
            // 
            // CbxRegion
            // 
            resources.ApplyResources(this.CbxRegion, "CbxRegion");
            this.CbxRegion.Name = "CbxRegion";
            this.CbxRegion.Tag = "Region";
            this.CbxRegion.SelectionChangeCommitted += new System.EventHandler(this.CbxRegion_SelectionChangeCommitted);
            // 
            // PnlContent
            // 
            resources.ApplyResources(this.PnlContent, "PnlContent");
            this.PnlContent.BackColor = global::Norvovex.Properties.Settings.Default.UI_EditorBackColor;
            this.PnlContent.Controls.Add(this.BtnApplyFormat);
            this.PnlContent.Controls.Add(this.BtnMoveFirstLine);
            this.PnlContent.Controls.Add(this.BtnMoveLastLine);
            this.PnlContent.Controls.Add(this.SplText);
            this.PnlContent.Controls.Add(this.LblCurrentLine);
            this.PnlContent.Controls.Add(this.CbxContent);
            this.PnlContent.Controls.Add(this.BtnImportText);
            this.PnlContent.Controls.Add(this.ChxOff);
            this.PnlContent.Controls.Add(this.LblSettings);
            this.PnlContent.Controls.Add(this.LbSpeaker);
            this.PnlContent.Controls.Add(this.LblLineType);
            this.PnlContent.Controls.Add(this.CbxSpeaker);
            this.PnlContent.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Norvovex.Properties.Settings.Default, "UI_EditorBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PnlContent.Name = "PnlContent";
            // 
            // BtnApplyFormat
            // 
            resources.ApplyResources(this.BtnApplyFormat, "BtnApplyFormat");
            this.BtnApplyFormat.Image = global::Norvovex.Properties.Resources.ApplyFormat;
            this.BtnApplyFormat.Name = "BtnApplyFormat";
            this.BtnApplyFormat.UseVisualStyleBackColor = true;
            this.BtnApplyFormat.Click += new System.EventHandler(this.BtnApplyFormat_Click);
            // 
            // BtnMoveFirstLine
            // 
            resources.ApplyResources(this.BtnMoveFirstLine, "BtnMoveFirstLine");
            this.BtnMoveFirstLine.Image = global::Norvovex.Properties.Resources.MoveFirstLine;
            this.BtnMoveFirstLine.Name = "BtnMoveFirstLine";
            this.BtnMoveFirstLine.UseVisualStyleBackColor = true;
            this.BtnMoveFirstLine.Click += new System.EventHandler(this.BtnMoveFirstLine_Click);
            // 
            // BtnMoveLastLine
            // 
            resources.ApplyResources(this.BtnMoveLastLine, "BtnMoveLastLine");
            this.BtnMoveLastLine.Image = global::Norvovex.Properties.Resources.MoveLastLine;
            this.BtnMoveLastLine.Name = "BtnMoveLastLine";
            this.BtnMoveLastLine.UseVisualStyleBackColor = true;
            this.BtnMoveLastLine.Click += new System.EventHandler(this.BtnMoveLastLine_Click);
            // 
            // LblCurrentLine
            // 
            resources.ApplyResources(this.LblCurrentLine, "LblCurrentLine");
            this.LblCurrentLine.BackColor = System.Drawing.Color.Transparent;
            this.LblCurrentLine.Name = "LblCurrentLine";
            // 
            // CaptionCueControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.CbxRegion);
            this.Controls.Add(this.LblRegion);
            this.Controls.Add(this.PnlContent);
            this.MinimumSize = new System.Drawing.Size(480, 270);
            this.Name = "CaptionCueControl";
            this.Load += new System.EventHandler(this.Control_Load);
            this.SplText.Panel1.ResumeLayout(false);
            this.SplText.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplText)).EndInit();
            this.SplText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GrdLines)).EndInit();
            this.StpContext.ResumeLayout(false);
            this.SplPreview.Panel1.ResumeLayout(false);
            this.SplPreview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplPreview)).EndInit();
            this.SplPreview.ResumeLayout(false);
            this.PnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox CbxSpeaker;
        private System.Windows.Forms.CheckBox ChxOff;
        private System.Windows.Forms.ComboBox CbxContent;
        private System.Windows.Forms.DataGridView GrdLines;
        private System.Windows.Forms.Button BtnImportText;
        private System.Windows.Forms.Label LbSpeaker;
        private System.Windows.Forms.Label LblLineType;
        private System.Windows.Forms.Label LblSettings;
        private System.Windows.Forms.Label LblRegion;
        private System.Windows.Forms.ComboBox CbxRegion;
        private System.Windows.Forms.ContextMenuStrip StpContext;
        private System.Windows.Forms.ToolStripMenuItem ItmInsert;
        private System.Windows.Forms.ToolStripMenuItem ItmRemove;
        private System.Windows.Forms.ToolStripSeparator Sep1;
        private System.Windows.Forms.ToolStripMenuItem ItmMoveFirstWord;
        private System.Windows.Forms.ToolStripMenuItem ItmMoveLastWord;
        private System.Windows.Forms.Label LblText;
        private System.Windows.Forms.Label LblPreview;
        private Norvovex.Components.Playing.View.CustomWebBrowser WbPreview;
        private System.Windows.Forms.SplitContainer SplText;
        private System.Windows.Forms.Panel PnlContent;
        private System.Windows.Forms.Label LblCurrentLine;
        private System.Windows.Forms.Button BtnMoveFirstLine;
        private System.Windows.Forms.Button BtnMoveLastLine;
        private System.Windows.Forms.Button BtnApplyFormat;
        private System.Windows.Forms.Label LblCompare;
        private Norvovex.Components.Playing.View.CustomWebBrowser WbCompare;
        private System.Windows.Forms.SplitContainer SplPreview;
        private System.Windows.Forms.ComboBox CbxCompare;
        private System.Windows.Forms.DataGridViewTextBoxColumn TbxText;
        private System.Windows.Forms.DataGridViewTextBoxColumn TbxLength;
    }
}

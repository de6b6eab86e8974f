namespace Norvovex.View
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.MnuMain = new System.Windows.Forms.MenuStrip();
            this.StpNavigation = new System.Windows.Forms.ToolStrip();
            this.StpFilter = new System.Windows.Forms.ToolStrip();
            this.SplMain = new System.Windows.Forms.SplitContainer();
            this.TrgTrack = new Norvovex.View.Grids.TrackGrid();
            this.PnlGroups = new System.Windows.Forms.Panel();
            this.GrdLanguages = new Norvovex.View.Grids.LanguageGroupGrid();
            this.GrdRegions = new Norvovex.View.Grids.RegionGroupGrid();
            this.GrdSpeakers = new Norvovex.View.Grids.SpeakerGroupGrid();
            this.GrdStyles = new Norvovex.View.Grids.StyleGroupGrid();
            this.ItmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmProject = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmTools = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmView = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmNew = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmSaveAsNewVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.SepFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.ItmImport = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmImportText = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmImportRegionsAndStyles = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmExport = new System.Windows.Forms.ToolStripMenuItem();
            this.SepFile2 = new System.Windows.Forms.ToolStripSeparator();
            this.ItmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.SepEdit1 = new System.Windows.Forms.ToolStripSeparator();
            this.ItmCut = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.SepEdit2 = new System.Windows.Forms.ToolStripSeparator();
            this.ItmInsertCue = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmEditCue = new System.Windows.Forms.ToolStripMenuItem();
            this.SepEdit3 = new System.Windows.Forms.ToolStripSeparator();
            this.ItmFindAndReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmInsertText = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmInsertAudio = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmInsertImage = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmInsertCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmAnalyze = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmValidate = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmReset = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmGroupSounds = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmImportContent = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmPrepare = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmSpellCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmWorkingLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmFilterBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmDisplayWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmPlayerWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmImmediateWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmShowRegions = new System.Windows.Forms.ToolStripMenuItem();
            this.ItmHideBorders = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnFirstPage = new System.Windows.Forms.ToolStripButton();
            this.BtnPreviousPage = new System.Windows.Forms.ToolStripButton();
            this.TbxCurrent = new System.Windows.Forms.ToolStripTextBox();
            this.LblOf = new System.Windows.Forms.ToolStripLabel();
            this.TbxCount = new System.Windows.Forms.ToolStripTextBox();
            this.BtnNextPage = new System.Windows.Forms.ToolStripButton();
            this.BtnLastPage = new System.Windows.Forms.ToolStripButton();
            this.SepNavigation = new System.Windows.Forms.ToolStripSeparator();
            this.TbxFinder = new System.Windows.Forms.ToolStripTextBox();
            this.BtnFind = new System.Windows.Forms.ToolStripButton();
            this.LblFilter = new System.Windows.Forms.ToolStripLabel();
            this.CbxType = new System.Windows.Forms.ToolStripComboBox();
            this.CbxSpeaker = new System.Windows.Forms.ToolStripComboBox();
            this.CbxRegion = new System.Windows.Forms.ToolStripComboBox();
            this.MnuMain.SuspendLayout();
            this.StpNavigation.SuspendLayout();
            this.StpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplMain)).BeginInit();
            this.SplMain.Panel1.SuspendLayout();
            this.SplMain.Panel2.SuspendLayout();
            this.SplMain.SuspendLayout();
            this.PnlGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // MnuMain
            // 
            this.MnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmFile,
            this.ItmEdit,
            this.ItmProject,
            this.ItmTools,
            this.ItmView});
            resources.ApplyResources(this.MnuMain, "MnuMain");
            this.MnuMain.Name = "MnuMain";
            // 
            // ItmFile
            // 
            this.ItmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmNew,
            this.ItmOpen,
            this.ItmSave,
            this.ItmSaveAs,
            this.ItmSaveAsNewVersion,
            this.SepFile1,
            this.ItmImport,
            this.ItmImportText,
            this.ItmImportRegionsAndStyles,
            this.ItmExport,
            this.SepFile2,
            this.ItmExit});
            this.ItmFile.Name = "ItmFile";
            resources.ApplyResources(this.ItmFile, "ItmFile");
            // 
            // ItmEdit
            // 
            this.ItmEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmUndo,
            this.ItmRedo,
            this.SepEdit1,
            this.ItmCut,
            this.ItmCopy,
            this.ItmPaste,
            this.ItmDelete,
            this.SepEdit2,
            this.ItmInsertCue,
            this.ItmEditCue,
            this.SepEdit3,
            this.ItmFindAndReplace});
            this.ItmEdit.Name = "ItmEdit";
            resources.ApplyResources(this.ItmEdit, "ItmEdit");
            this.ItmEdit.DropDownOpening += new System.EventHandler(this.ItmEdit_DropDownOpening);
            // 
            // ItmProject
            // 
            this.ItmProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmProperties});
            this.ItmProject.Name = "ItmProject";
            resources.ApplyResources(this.ItmProject, "ItmProject");
            // 
            // ItmTools
            // 
            this.ItmTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmAnalyze,
            this.ItmValidate,
            this.ItmReset,
            this.ItmGroupSounds,
            this.ItmImportContent,
            this.ItmPrepare,
            this.ItmSpellCheck,
            this.ItmOptions});
            this.ItmTools.Name = "ItmTools";
            resources.ApplyResources(this.ItmTools, "ItmTools");
            // 
            // ItmView
            // 
            this.ItmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmWorkingLanguage,
            this.ItmFilterBar,
            this.ItmDisplayWindows,
            this.ItmPlayerWindow,
            this.ItmImmediateWindow,
            this.ItmShowRegions,
            this.ItmHideBorders});
            this.ItmView.Name = "ItmView";
            resources.ApplyResources(this.ItmView, "ItmView");
            // 
            // ItmNew
            // 
            this.ItmNew.Name = "ItmNew";
            resources.ApplyResources(this.ItmNew, "ItmNew");
            this.ItmNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.ItmNew.Click += new System.EventHandler(this.ItmNew_Click);
            // 
            // ItmOpen
            // 
            this.ItmOpen.Name = "ItmOpen";
            resources.ApplyResources(this.ItmOpen, "ItmOpen");
            this.ItmOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.ItmOpen.Click += new System.EventHandler(this.ItmOpen_Click);
            // 
            // ItmSave
            // 
            this.ItmSave.Name = "ItmSave";
            resources.ApplyResources(this.ItmSave, "ItmSave");
            this.ItmSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.ItmSave.Click += new System.EventHandler(this.ItmSave_Click);
            // 
            // ItmSaveAs
            // 
            this.ItmSaveAs.Name = "ItmSaveAs";
            resources.ApplyResources(this.ItmSaveAs, "ItmSaveAs");
            this.ItmSaveAs.Click += new System.EventHandler(this.ItmSaveAs_Click);
            // 
            // ItmSaveAsNewVersion
            // 
            this.ItmSaveAsNewVersion.Name = "ItmSaveAsNewVersion";
            resources.ApplyResources(this.ItmSaveAsNewVersion, "ItmSaveAsNewVersion");
            this.ItmSaveAsNewVersion.Click += new System.EventHandler(this.ItmSaveAsNewVersion_Click);
            // 
            // SepFile1
            // 
            this.SepFile1.Name = "SepFile1";
            // 
            // ItmImportText
            // 
            this.ItmImportText.Name = "ItmImportText";
            resources.ApplyResources(this.ItmImportText, "ItmImportText");
            this.ItmImportText.Click += new System.EventHandler(this.ItmImportText_Click);
            // 
            // ItmImport
            // 
            this.ItmImport.Name = "ItmImport";
            resources.ApplyResources(this.ItmImport, "ItmImport");
            this.ItmImport.Click += new System.EventHandler(this.ItmImport_Click);
            // 
            // ItmImportRegionsAndStyles
            // 
            this.ItmImportRegionsAndStyles.Name = "ItmImportRegionsAndStyles";
            resources.ApplyResources(this.ItmImportRegionsAndStyles, "ItmImportRegionsAndStyles");
            this.ItmImportRegionsAndStyles.Click += new System.EventHandler(this.ItmImportRegionsAndStyles_Click);
            // 
            // ItmExport
            // 
            this.ItmExport.Name = "ItmExport";
            resources.ApplyResources(this.ItmExport, "ItmExport");
            this.ItmExport.Click += new System.EventHandler(this.ItmExport_Click);
            // 
            // SepFile2
            // 
            this.SepFile2.Name = "SepFile2";
            // 
            // ItmExit
            // 
            this.ItmExit.Name = "ItmExit";
            resources.ApplyResources(this.ItmExit, "ItmExit");
            this.ItmExit.Click += new System.EventHandler(this.ItmExit_Click);
            // 
            // ItmUndo
            // 
            this.ItmUndo.Name = "ItmUndo";
            resources.ApplyResources(this.ItmUndo, "ItmUndo");
            this.ItmUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.ItmUndo.Click += new System.EventHandler(this.ItmUndo_Click);
            // 
            // ItmRedo
            // 
            this.ItmRedo.Name = "ItmRedo";
            resources.ApplyResources(this.ItmRedo, "ItmRedo");
            this.ItmRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.ItmRedo.Click += new System.EventHandler(this.ItmRedo_Click);
            // 
            // SepEdit1
            // 
            this.SepEdit1.Name = "SepEdit1";
            // 
            // ItmCut
            // 
            this.ItmCut.Name = "ItmCut";
            resources.ApplyResources(this.ItmCut, "ItmCut");
            this.ItmCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.ItmCut.Click += new System.EventHandler(this.ItmCut_Click);
            // 
            // ItmCopy
            // 
            this.ItmCopy.Name = "ItmCopy";
            resources.ApplyResources(this.ItmCopy, "ItmCopy");
            this.ItmCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.ItmCopy.Click += new System.EventHandler(this.ItmCopy_Click);
            // 
            // ItmPaste
            // 
            this.ItmPaste.Name = "ItmPaste";
            resources.ApplyResources(this.ItmPaste, "ItmPaste");
            this.ItmPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.ItmPaste.Click += new System.EventHandler(this.ItmPaste_Click);
            // 
            // ItmDelete
            // 
            this.ItmDelete.Name = "ItmDelete";
            resources.ApplyResources(this.ItmDelete, "ItmDelete");
            this.ItmDelete.Click += new System.EventHandler(this.ItmDelete_Click);
            // 
            // SepEdit2
            // 
            this.SepEdit2.Name = "SepEdit2";
            // 
            // ItmInsertCue
            // 
            this.ItmInsertCue.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItmInsertText,
            this.ItmInsertAudio,
            this.ItmInsertImage,
            this.ItmInsertCapture});
            this.ItmInsertCue.Name = "ItmInsertCue";
            resources.ApplyResources(this.ItmInsertCue, "ItmInsertCue");
            // 
            // ItmEditCue
            // 
            this.ItmEditCue.Name = "ItmEditCue";
            resources.ApplyResources(this.ItmEditCue, "ItmEditCue");
            this.ItmEditCue.Click += new System.EventHandler(this.ItmEditCue_Click);
            // 
            // SepEdit3
            // 
            this.SepEdit3.Name = "SepEdit3";
            // 
            // ItmFindAndReplace
            // 
            this.ItmFindAndReplace.Name = "ItmFindAndReplace";
            resources.ApplyResources(this.ItmFindAndReplace, "ItmFindAndReplace");
            this.ItmFindAndReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.ItmFindAndReplace.Click += new System.EventHandler(this.ItmFindAndReplace_Click);
            // 
            // ItmInsertText
            // 
            this.ItmInsertText.Name = "ItmInsertText";
            resources.ApplyResources(this.ItmInsertText, "ItmInsertText");
            this.ItmInsertText.Click += new System.EventHandler(this.ItmInsertText_Click);
            // 
            // ItmInsertAudio
            // 
            this.ItmInsertAudio.Name = "ItmInsertAudio";
            resources.ApplyResources(this.ItmInsertAudio, "ItmInsertAudio");
            this.ItmInsertAudio.Click += new System.EventHandler(this.ItmInsertAudio_Click);
            // 
            // ItmInsertImage
            // 
            this.ItmInsertImage.Name = "ItmInsertImage";
            resources.ApplyResources(this.ItmInsertImage, "ItmInsertImage");
            this.ItmInsertImage.Click += new System.EventHandler(this.ItmInsertImage_Click);
            // 
            // ItmInsertCapture
            // 
            this.ItmInsertCapture.Name = "ItmInsertCapture";
            resources.ApplyResources(this.ItmInsertCapture, "ItmInsertCapture");
            this.ItmInsertCapture.Click += new System.EventHandler(this.ItmInsertCapture_Click);
            // 
            // ItmProperties
            // 
            this.ItmProperties.Name = "ItmProperties";
            resources.ApplyResources(this.ItmProperties, "ItmProperties");
            this.ItmProperties.Click += new System.EventHandler(this.ItmProperties_Click);
            // 
            // ItmAnalyze
            // 
            this.ItmAnalyze.Name = "ItmAnalyze";
            resources.ApplyResources(this.ItmAnalyze, "ItmAnalyze");
            this.ItmAnalyze.Click += new System.EventHandler(this.ItmAnalyze_Click);
            // 
            // ItmValidate
            // 
            this.ItmValidate.Name = "ItmValidate";
            resources.ApplyResources(this.ItmValidate, "ItmValidate");
            this.ItmValidate.Click += new System.EventHandler(this.ItmValidate_Click);
            // 
            // ItmReset
            // 
            this.ItmReset.Name = "ItmReset";
            resources.ApplyResources(this.ItmReset, "ItmReset");
            this.ItmReset.Click += new System.EventHandler(this.ItmReset_Click);
            // 
            // ItmGroupSounds
            // 
            this.ItmGroupSounds.Name = "ItmGroupSounds";
            resources.ApplyResources(this.ItmGroupSounds, "ItmGroupSounds");
            this.ItmGroupSounds.Click += new System.EventHandler(this.ItmGroupSounds_Click);
            // 
            // ItmOptions
            // 
            this.ItmOptions.Name = "ItmOptions";
            resources.ApplyResources(this.ItmOptions, "ItmOptions");
            this.ItmOptions.Click += new System.EventHandler(this.ItmOptions_Click);
            // 
            // ItmSpellCheck
            // 
            this.ItmSpellCheck.Name = "ItmSpellCheck";
            resources.ApplyResources(this.ItmSpellCheck, "ItmSpellCheck");
            this.ItmSpellCheck.Click += new System.EventHandler(this.ItmSpellCheck_Click);
            // 
            // ItmPrepare
            // 
            this.ItmPrepare.Name = "ItmPrepare";
            resources.ApplyResources(this.ItmPrepare, "ItmPrepare");
            this.ItmPrepare.Click += new System.EventHandler(this.ItmPrepare_Click);
            // 
            // ItmImportContent
            // 
            this.ItmImportContent.Name = "ItmImportContent";
            resources.ApplyResources(this.ItmImportContent, "ItmImportContent");
            this.ItmImportContent.Click += new System.EventHandler(this.ItmImportContent_Click);
            // 
            // ItmWorkingLanguage
            // 
            this.ItmWorkingLanguage.Name = "ItmWorkingLanguage";
            resources.ApplyResources(this.ItmWorkingLanguage, "ItmWorkingLanguage");
            this.ItmWorkingLanguage.Click += new System.EventHandler(this.ItmWorkingLanguage_Click);
            // 
            // ItmHideBorders
            // 
            this.ItmHideBorders.Name = "ItmHideBorders";
            resources.ApplyResources(this.ItmHideBorders, "ItmHideBorders");
            this.ItmHideBorders.CheckOnClick = true;
            this.ItmHideBorders.CheckedChanged += new System.EventHandler(this.ItmHideBorders_CheckedChanged);
            // 
            // ItmShowRegions
            // 
            this.ItmShowRegions.Name = "ItmShowRegions";
            resources.ApplyResources(this.ItmShowRegions, "ItmShowRegions");
            this.ItmShowRegions.CheckOnClick = true;
            this.ItmShowRegions.CheckedChanged += new System.EventHandler(this.ItmShowRegions_CheckedChanged);
            // 
            // ItmImmediateWindow
            // 
            this.ItmImmediateWindow.Name = "ItmImmediateWindow";
            resources.ApplyResources(this.ItmImmediateWindow, "ItmImmediateWindow");
            this.ItmImmediateWindow.Click += new System.EventHandler(this.ItmImmediateWindow_Click);
            // 
            // ItmPlayerWindow
            // 
            this.ItmPlayerWindow.Name = "ItmPlayerWindow";
            resources.ApplyResources(this.ItmPlayerWindow, "ItmPlayerWindow");
            this.ItmPlayerWindow.Click += new System.EventHandler(this.ItmPlayerWindow_Click);
            // 
            // ItmDisplayWindows
            // 
            this.ItmDisplayWindows.Name = "ItmDisplayWindows";
            resources.ApplyResources(this.ItmDisplayWindows, "ItmDisplayWindows");
            this.ItmDisplayWindows.Click += new System.EventHandler(this.ItmDisplayWindows_Click);
            // 
            // ItmFilterBar
            // 
            this.ItmFilterBar.Name = "ItmFilterBar";
            resources.ApplyResources(this.ItmFilterBar, "ItmFilterBar");
            this.ItmFilterBar.CheckOnClick = true;
            this.ItmFilterBar.CheckedChanged += new System.EventHandler(this.ItmFilterBar_CheckedChanged);
            // 
            // SepNavigation
            // 
            this.SepNavigation.Name = "SepNavigation";
            // 
            // StpNavigation
            // 
            this.StpNavigation.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.StpNavigation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnFirstPage,
            this.BtnPreviousPage,
            this.TbxCurrent,
            this.LblOf,
            this.TbxCount,
            this.BtnNextPage,
            this.BtnLastPage,
            this.SepNavigation,
            this.TbxFinder,
            this.BtnFind});
            resources.ApplyResources(this.StpNavigation, "StpNavigation");
            this.StpNavigation.Name = "StpNavigation";
            // 
            // BtnFirstPage
            // 
            this.BtnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnFirstPage.Name = "BtnFirstPage";
            resources.ApplyResources(this.BtnFirstPage, "BtnFirstPage");
            // 
            // BtnPreviousPage
            // 
            this.BtnPreviousPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnPreviousPage.Name = "BtnPreviousPage";
            resources.ApplyResources(this.BtnPreviousPage, "BtnPreviousPage");
            // 
            // TbxCurrent
            // 
            this.TbxCurrent.Name = "TbxCurrent";
            resources.ApplyResources(this.TbxCurrent, "TbxCurrent");
            this.TbxCurrent.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LblOf
            // 
            this.LblOf.Name = "LblOf";
            resources.ApplyResources(this.LblOf, "LblOf");
            // 
            // TbxCount
            // 
            this.TbxCount.Name = "TbxCount";
            this.TbxCount.ReadOnly = true;
            resources.ApplyResources(this.TbxCount, "TbxCount");
            // 
            // BtnNextPage
            // 
            this.BtnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnNextPage.Name = "BtnNextPage";
            resources.ApplyResources(this.BtnNextPage, "BtnNextPage");
            // 
            // BtnLastPage
            // 
            this.BtnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnLastPage.Name = "BtnLastPage";
            resources.ApplyResources(this.BtnLastPage, "BtnLastPage");
            // 
            // SepNavigation
            // 
            this.SepNavigation.Name = "SepNavigation";
            // 
            // TbxFinder
            // 
            this.TbxFinder.Name = "TbxFinder";
            resources.ApplyResources(this.TbxFinder, "TbxFinder");
            // 
            // BtnFind
            // 
            this.BtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnFind.Name = "BtnFind";
            resources.ApplyResources(this.BtnFind, "BtnFind");
            // 
            // StpFilter
            // 
            this.StpFilter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.StpFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LblFilter,
            this.CbxType,
            this.CbxSpeaker,
            this.CbxRegion});
            resources.ApplyResources(this.StpFilter, "StpFilter");
            this.StpFilter.Name = "StpFilter";
            // 
            // LblFilter
            // 
            this.LblFilter.Name = "LblFilter";
            resources.ApplyResources(this.LblFilter, "LblFilter");
            // 
            // CbxType
            // 
            this.CbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbxType.Items.AddRange(new object[] {
            resources.GetString("CbxType.Items"),
            resources.GetString("CbxType.Items1"),
            resources.GetString("CbxType.Items2"),
            resources.GetString("CbxType.Items3"),
            resources.GetString("CbxType.Items4")});
            this.CbxType.Name = "CbxType";
            resources.ApplyResources(this.CbxType, "CbxType");
            this.CbxType.SelectedIndexChanged += new System.EventHandler(this.CbxFilter_SelectedIndexChanged);
            // 
            // CbxSpeaker
            // 
            this.CbxSpeaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbxSpeaker.Name = "CbxSpeaker";
            resources.ApplyResources(this.CbxSpeaker, "CbxSpeaker");
            this.CbxSpeaker.SelectedIndexChanged += new System.EventHandler(this.CbxFilter_SelectedIndexChanged);
            // 
            // CbxRegion
            // 
            this.CbxRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbxRegion.Name = "CbxRegion";
            resources.ApplyResources(this.CbxRegion, "CbxRegion");
            this.CbxRegion.SelectedIndexChanged += new System.EventHandler(this.CbxFilter_SelectedIndexChanged);
            // 
            // SplMain
            // 
            resources.ApplyResources(this.SplMain, "SplMain");
            this.SplMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplMain.Name = "SplMain";
            // 
            // SplMain.Panel1
            // 
            this.SplMain.Panel1.Controls.Add(this.TrgTrack);
            // 
            // SplMain.Panel2
            // 
            this.SplMain.Panel2.Controls.Add(this.PnlGroups);
            // 
            // TrgTrack
            // 
            resources.ApplyResources(this.TrgTrack, "TrgTrack");
            this.TrgTrack.Name = "TrgTrack";
            this.TrgTrack.ItemEditing += new System.EventHandler<System.EventArgs>(this.TrgTrack_ItemEditing);
            this.TrgTrack.ItemDragging += new System.EventHandler<System.EventArgs>(this.TrgTrack_ItemDragging);
            this.TrgTrack.ItemRemoving += new System.EventHandler<System.EventArgs>(this.TrgTrack_ItemRemoving);
            this.TrgTrack.SelectionChanged += new System.EventHandler<System.EventArgs>(this.TrgTrack_SelectionChanged);
            // 
            // PnlGroups
            // 
            resources.ApplyResources(this.PnlGroups, "PnlGroups");
            this.PnlGroups.Controls.Add(this.GrdLanguages);
            this.PnlGroups.Controls.Add(this.GrdRegions);
            this.PnlGroups.Controls.Add(this.GrdSpeakers);
            this.PnlGroups.Controls.Add(this.GrdStyles);
            this.PnlGroups.Name = "PnlGroups";
            this.PnlGroups.Layout += new System.Windows.Forms.LayoutEventHandler(this.PnlGroups_Layout);
            // 
            // GrdLanguages
            // 
            resources.ApplyResources(this.GrdLanguages, "GrdLanguages");
            this.GrdLanguages.Name = "GrdLanguages";
            // 
            // GrdRegions
            // 
            resources.ApplyResources(this.GrdRegions, "GrdRegions");
            this.GrdRegions.Name = "GrdRegions";
            // 
            // GrdSpeakers
            // 
            resources.ApplyResources(this.GrdSpeakers, "GrdSpeakers");
            this.GrdSpeakers.Name = "GrdSpeakers";
            // 
            // GrdStyles
            // 
            resources.ApplyResources(this.GrdStyles, "GrdStyles");
            this.GrdStyles.Name = "GrdStyles";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SplMain);
            this.Controls.Add(this.StpFilter);
            this.Controls.Add(this.StpNavigation);
            this.Controls.Add(this.MnuMain);
            this.MainMenuStrip = this.MnuMain;
            this.Name = "MainForm";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MnuMain.ResumeLayout(false);
            this.MnuMain.PerformLayout();
            this.StpNavigation.ResumeLayout(false);
            this.StpNavigation.PerformLayout();
            this.StpFilter.ResumeLayout(false);
            this.StpFilter.PerformLayout();
            this.SplMain.Panel1.ResumeLayout(false);
            this.SplMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplMain)).EndInit();
            this.SplMain.ResumeLayout(false);
            this.PnlGroups.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MnuMain;
        private System.Windows.Forms.ToolStrip StpNavigation;
        private System.Windows.Forms.ToolStrip StpFilter;
        private System.Windows.Forms.SplitContainer SplMain;
        private Norvovex.View.Grids.TrackGrid TrgTrack;
        private System.Windows.Forms.Panel PnlGroups;
        private Norvovex.View.Grids.LanguageGroupGrid GrdLanguages;
        private Norvovex.View.Grids.RegionGroupGrid GrdRegions;
        private Norvovex.View.Grids.SpeakerGroupGrid GrdSpeakers;
        private Norvovex.View.Grids.StyleGroupGrid GrdStyles;
        private System.Windows.Forms.ToolStripMenuItem ItmFile;
        private System.Windows.Forms.ToolStripMenuItem ItmEdit;
        private System.Windows.Forms.ToolStripMenuItem ItmProject;
        private System.Windows.Forms.ToolStripMenuItem ItmTools;
        private System.Windows.Forms.ToolStripMenuItem ItmView;
        private System.Windows.Forms.ToolStripMenuItem ItmNew;
        private System.Windows.Forms.ToolStripMenuItem ItmOpen;
        private System.Windows.Forms.ToolStripMenuItem ItmSave;
        private System.Windows.Forms.ToolStripMenuItem ItmSaveAs;
        private System.Windows.Forms.ToolStripMenuItem ItmSaveAsNewVersion;
        private System.Windows.Forms.ToolStripSeparator SepFile1;
        private System.Windows.Forms.ToolStripMenuItem ItmImport;
        private System.Windows.Forms.ToolStripMenuItem ItmImportText;
        private System.Windows.Forms.ToolStripMenuItem ItmImportRegionsAndStyles;
        private System.Windows.Forms.ToolStripMenuItem ItmExport;
        private System.Windows.Forms.ToolStripSeparator SepFile2;
        private System.Windows.Forms.ToolStripMenuItem ItmExit;
        private System.Windows.Forms.ToolStripMenuItem ItmUndo;
        private System.Windows.Forms.ToolStripMenuItem ItmRedo;
        private System.Windows.Forms.ToolStripSeparator SepEdit1;
        private System.Windows.Forms.ToolStripMenuItem ItmCut;
        private System.Windows.Forms.ToolStripMenuItem ItmCopy;
        private System.Windows.Forms.ToolStripMenuItem ItmPaste;
        private System.Windows.Forms.ToolStripMenuItem ItmDelete;
        private System.Windows.Forms.ToolStripSeparator SepEdit2;
        private System.Windows.Forms.ToolStripMenuItem ItmInsertCue;
        private System.Windows.Forms.ToolStripMenuItem ItmEditCue;
        private System.Windows.Forms.ToolStripSeparator SepEdit3;
        private System.Windows.Forms.ToolStripMenuItem ItmFindAndReplace;
        private System.Windows.Forms.ToolStripMenuItem ItmInsertText;
        private System.Windows.Forms.ToolStripMenuItem ItmInsertAudio;
        private System.Windows.Forms.ToolStripMenuItem ItmInsertImage;
        private System.Windows.Forms.ToolStripMenuItem ItmInsertCapture;
        private System.Windows.Forms.ToolStripMenuItem ItmProperties;
        private System.Windows.Forms.ToolStripMenuItem ItmAnalyze;
        private System.Windows.Forms.ToolStripMenuItem ItmValidate;
        private System.Windows.Forms.ToolStripMenuItem ItmReset;
        private System.Windows.Forms.ToolStripMenuItem ItmGroupSounds;
        private System.Windows.Forms.ToolStripMenuItem ItmImportContent;
        private System.Windows.Forms.ToolStripMenuItem ItmPrepare;
        private System.Windows.Forms.ToolStripMenuItem ItmSpellCheck;
        private System.Windows.Forms.ToolStripMenuItem ItmOptions;
        private System.Windows.Forms.ToolStripMenuItem ItmWorkingLanguage;
        private System.Windows.Forms.ToolStripMenuItem ItmFilterBar;
        private System.Windows.Forms.ToolStripMenuItem ItmDisplayWindows;
        private System.Windows.Forms.ToolStripMenuItem ItmPlayerWindow;
        private System.Windows.Forms.ToolStripMenuItem ItmImmediateWindow;
        private System.Windows.Forms.ToolStripMenuItem ItmShowRegions;
        private System.Windows.Forms.ToolStripMenuItem ItmHideBorders;
        private System.Windows.Forms.ToolStripButton BtnFirstPage;
        private System.Windows.Forms.ToolStripButton BtnPreviousPage;
        private System.Windows.Forms.ToolStripTextBox TbxCurrent;
        private System.Windows.Forms.ToolStripLabel LblOf;
        private System.Windows.Forms.ToolStripTextBox TbxCount;
        private System.Windows.Forms.ToolStripButton BtnNextPage;
        private System.Windows.Forms.ToolStripButton BtnLastPage;
        private System.Windows.Forms.ToolStripSeparator SepNavigation;
        private System.Windows.Forms.ToolStripTextBox TbxFinder;
        private System.Windows.Forms.ToolStripButton BtnFind;
        private System.Windows.Forms.ToolStripLabel LblFilter;
        private System.Windows.Forms.ToolStripComboBox CbxType;
        private System.Windows.Forms.ToolStripComboBox CbxSpeaker;
        private System.Windows.Forms.ToolStripComboBox CbxRegion;
    }
}

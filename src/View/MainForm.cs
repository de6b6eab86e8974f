using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norvovex.Commands;
using Norvovex.Components.Playback.View;
using Norvovex.Components.Playing;
using Norvovex.Components.Playing.Video;
using Norvovex.Playback;
using Norvovex.Properties;
using Norvovex.View.Grids;

namespace Norvovex.View
{
    /// <summary>
    /// The main window: the track grid with its navigation bar, the four group panels and the
    /// menus that start the project commands.
    /// </summary>
    internal sealed partial class MainForm : Form
    {
        #region Fields

        private static MainForm instance;

        private BackgroundForm background;

        private readonly PlaybackForm playbackForm;
        private FindAndReplaceForm findAndReplaceForm;
        private readonly ImmediateForm immediateForm;

        private readonly string undoText;
        private readonly string redoText;

        #endregion

        #region Properties

        /// <summary>
        /// The window is built on first use, and again once a closed one has been disposed. It is
        /// set before any project is bound, since TrackGrid reads FilterEnabled from here.
        /// </summary>
        public static MainForm Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                    instance = new MainForm();
                return instance;
            }
        }

        /// <summary>
        /// The project file opened when the window loads; without one a new project is created.
        /// </summary>
        public string StartupFilename { get; set; }

        /// <summary>
        /// True while the filter bar is shown; the track grid then keeps its rows filtered.
        /// </summary>
        public bool FilterEnabled
        {
            get { return ItmFilterBar.Checked; }
        }

        #endregion

        #region Construction

        private MainForm()
        {
            InitializeComponent();

            undoText = ItmUndo.Text;
            redoText = ItmRedo.Text;

            // Mono sizes a tool strip text box to its text, so the boxes are held at their width.
            TbxCurrent.TextBox.MinimumSize = TbxCurrent.TextBox.MaximumSize = new System.Drawing.Size(50, 0);
            TbxCount.TextBox.MinimumSize = TbxCount.TextBox.MaximumSize = new System.Drawing.Size(50, 0);
            TbxFinder.TextBox.MinimumSize = TbxFinder.TextBox.MaximumSize = new System.Drawing.Size(200, 0);

            // The grid writes to these boxes as soon as a track is bound.
            TrgTrack.SetNavigationElements(TbxCurrent, TbxCount, TbxFinder);
            BtnFirstPage.Click += TrgTrack.OnFirstPageButtonPressed;
            BtnPreviousPage.Click += TrgTrack.OnPreviousPageButtonPressed;
            BtnNextPage.Click += TrgTrack.OnNextPageButtonPressed;
            BtnLastPage.Click += TrgTrack.OnLastPageButtonPressed;
            TbxCurrent.KeyPress += TrgTrack.OnCurrentCueTextBoxKeyPressed;
            TbxFinder.KeyPress += TrgTrack.OnFinderTextBoxKeyPress;
            TbxFinder.TextChanged += TrgTrack.OnFinderTextBoxTextChanged;
            BtnFind.Click += TrgTrack.OnFinderButtonClicked;

            InitializeGroupGrids();

            // The player window follows the project as the grid does. The immediate window is made
            // now, since every project dispose clears its fields.
            playbackForm = new PlaybackForm();
            immediateForm = new ImmediateForm();

            ProjectManager.Instance.ViewProjectLoaded += ProjectManager_ViewProjectLoaded;
            ProjectManager.Instance.ProjectDiposed += ProjectManager_ProjectDiposed;
            ProjectManager.Instance.ProjectModified += ProjectManager_ProjectChanged;
            ProjectManager.Instance.ProjectSaved += ProjectManager_ProjectChanged;
            ProjectManager.Instance.Clipboard.ContentChanged += Clipboard_ContentChanged;

            CbxType.SelectedIndex = 0;
            UpdateTitle();
            UpdateMenus();
        }

        private void InitializeGroupGrids()
        {
            GrdLanguages.ItemAdding += (s, e) => CommandManager.Instance.Do(new CreateLanguageCmd(this));
            GrdRegions.ItemAdding += (s, e) => CommandManager.Instance.Do(new CreateRegionCmd(this));
            GrdSpeakers.ItemAdding += (s, e) => CommandManager.Instance.Do(new CreateSpeakerCmd(this));
            GrdStyles.ItemAdding += (s, e) => CommandManager.Instance.Do(new CreateStyleCmd(this));

            GrdLanguages.ItemEditing += GrdLanguages_ItemEditing;
            GrdRegions.ItemEditing += (s, e) => EditGroupItem(GrdRegions, ProjectManager.Instance.Project.Regions);
            GrdSpeakers.ItemEditing += (s, e) => EditGroupItem(GrdSpeakers, ProjectManager.Instance.Project.Speakers);
            GrdStyles.ItemEditing += (s, e) => EditGroupItem(GrdStyles, ProjectManager.Instance.Project.Styles);

            GrdLanguages.ItemRemoving += (s, e) => CommandManager.Instance.Do(new RemoveLanguageCmd(this, GrdLanguages.SelectedIndexes[0]));
            GrdRegions.ItemRemoving += (s, e) => CommandManager.Instance.Do(new RemoveRegionCmd(this, GrdRegions.SelectedIndexes[0]));
            GrdSpeakers.ItemRemoving += (s, e) => CommandManager.Instance.Do(new RemoveSpeakerCmd(this, GrdSpeakers.SelectedIndexes[0]));
            GrdStyles.ItemRemoving += (s, e) => CommandManager.Instance.Do(new RemoveStyleCmd(this, GrdStyles.SelectedIndexes[0]));

            foreach (IGroupGrid grid in GroupGrids)
            {
                grid.Expanded += GroupGrid_SizeChanged;
                grid.Contracted += GroupGrid_SizeChanged;
                grid.Contract();
            }

            GrdLanguages.ItemUpdating += GroupGrid_ItemUpdating;
            GrdRegions.ItemUpdating += GroupGrid_ItemUpdating;
            GrdSpeakers.ItemUpdating += GroupGrid_ItemUpdating;
            GrdStyles.ItemUpdating += GroupGrid_ItemUpdating;

            GrdLanguages.onChangesMadeCallback = OnGroupChangesMade;
            GrdRegions.onChangesMadeCallback = OnGroupChangesMade;
            GrdSpeakers.onChangesMadeCallback = OnGroupChangesMade;
            GrdStyles.onChangesMadeCallback = OnGroupChangesMade;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the black backdrop, then the caption window of each language.
        /// </summary>
        public void ShowDisplayWindows()
        {
            if (background == null || background.IsDisposed)
                background = new BackgroundForm();
            background.Show();
            PlayerManager.Instance.ShowViews();
        }

        /// <summary>
        /// Shows the live operator window; closing it only hides it.
        /// </summary>
        public void ShowPlayerWindow()
        {
            playbackForm.Show();
            playbackForm.BringToFront();
        }

        /// <summary>
        /// Shows the window of captions typed and played at once; closing it only hides it.
        /// </summary>
        public void ShowImmediateWindow()
        {
            immediateForm.Show();
            immediateForm.BringToFront();
        }

        /// <summary>
        /// The running video player, or null.
        /// </summary>
        private static VideoPlayer GetVideoPlayer()
        {
            return PlayerManager.Instance.RunningPlayers.OfType<VideoPlayer>().FirstOrDefault();
        }

        /// <summary>
        /// Opens a project file in place of the current project.
        /// </summary>
        public void OpenFile(string filename)
        {
            CommandManager.Instance.Do(new LoadProjectCmd(this, filename));
        }

        private IGroupGrid[] GroupGrids
        {
            get { return new IGroupGrid[] { GrdLanguages, GrdRegions, GrdSpeakers, GrdStyles }; }
        }

        /// <summary>
        /// The panels are stacked in order, each as wide as the side panel.
        /// </summary>
        private void LayoutGroupGrids()
        {
            int top = PnlGroups.AutoScrollPosition.Y;
            foreach (IGroupGrid grid in GroupGrids)
            {
                grid.Location = new System.Drawing.Point(0, top);
                grid.Size = new System.Drawing.Size(PnlGroups.DisplayRectangle.Width, grid.Size.Height);
                top += grid.Size.Height;
            }
        }

        private void ApplyFont()
        {
            var font = Settings.Default.UI_Font;
            TrgTrack.Font = font;
            playbackForm.Font = font;
            GrdLanguages.Font = font;
            GrdRegions.Font = font;
            GrdSpeakers.Font = font;
            GrdStyles.Font = font;
        }

        private void UpdateTitle()
        {
            ProjectManager manager = ProjectManager.Instance;
            if (manager.Project == null)
            {
                Text = Application.ProductName;
                return;
            }

            string name = string.IsNullOrEmpty(manager.FileName)
                ? manager.Project.Info.Id
                : Path.GetFileName(manager.FileName);
            Text = string.Format("{0} - {1}{2}", name, Application.ProductName, manager.Modified ? " *" : string.Empty);
        }

        /// <summary>
        /// Undo and redo only reach the commands this window ran, as in the other windows.
        /// </summary>
        private void UpdateMenus()
        {
            bool open = ProjectManager.Instance.Project != null;
            int selected = open ? TrgTrack.SelectedIndexes.Count : 0;

            LoggableCommand last = CommandManager.Instance.LastCommand;
            bool canUndo = last != null && last.Owner == this;
            ItmUndo.Enabled = canUndo;
            ItmUndo.Text = canUndo ? string.Format(Resources.CommandManager_UndoMessage, last.Name) : undoText;

            LoggableCommand next = CommandManager.Instance.NextCommand;
            bool canRedo = next != null && next.Owner == this;
            ItmRedo.Enabled = canRedo;
            ItmRedo.Text = canRedo ? string.Format(Resources.CommandManager_RedoMessage, next.Name) : redoText;

            ItmCut.Enabled = selected > 0;
            ItmCopy.Enabled = selected > 0;
            ItmDelete.Enabled = selected > 0;
            ItmEditCue.Enabled = selected > 0;
            ItmPaste.Enabled = open && !ProjectManager.Instance.Clipboard.IsEmpty;
        }

        /// <summary>
        /// Speakers and regions are listed after "none", so an item's index is the 1-based number
        /// TrackGrid.RunFilter takes. A choice that is still listed stays chosen.
        /// </summary>
        private void FillFilterLists()
        {
            Project project = ProjectManager.Instance.Project;
            FillFilterList(CbxSpeaker, project == null ? new string[0] : project.Speakers.Select(i => i.Id).ToArray());
            FillFilterList(CbxRegion, project == null ? new string[0] : project.Regions.Select(i => i.Id).ToArray());
        }

        private static void FillFilterList(ToolStripComboBox combo, string[] ids)
        {
            int selected = combo.SelectedIndex;
            combo.Items.Clear();
            combo.Items.Add(Resources.None_Text);
            combo.Items.AddRange(ids);
            combo.SelectedIndex = selected > 0 && selected < combo.Items.Count ? selected : 0;
        }

        private void RunFilter()
        {
            TrgTrack.RunFilter(CbxType.SelectedIndex, CbxSpeaker.SelectedIndex, CbxRegion.SelectedIndex);
        }

        /// <summary>
        /// A new row goes after the current one, or at the end when none is selected.
        /// </summary>
        private void InsertCue(string type)
        {
            int current = TrgTrack.CurrentIndex;
            int index = current < 0 ? ProjectManager.Instance.Project.Track.Count : current + 1;
            CommandManager.Instance.Do(new CreateCueCmd(this, type, index));
        }

        private void EditGroupItem<T>(GroupGrid<T> grid, Group<T> group) where T : Groupable
        {
            CommandManager.Instance.Do(new EditCommand<Groupable>(this, group[grid.SelectedIndexes[0]]));
        }

        /// <summary>
        /// One selected row opens the cue editor, several open the editor of many cues.
        /// </summary>
        private void EditCues()
        {
            var indexes = TrgTrack.SelectedIndexes;
            if (indexes.Count == 0)
                return;

            if (indexes.Count == 1)
            {
                using (var form = new EditionForm(indexes[0], TrgTrack.Language))
                    form.ShowDialog(this);
            }
            else
            {
                using (var form = new EditionFormMultipleCues(indexes, TrgTrack))
                    form.ShowDialog(this);
            }

            UpdateMenus();
        }

        /// <summary>
        /// The window stays open beside this one; a second request brings it forward.
        /// </summary>
        private void ShowFindAndReplace()
        {
            if (findAndReplaceForm == null || findAndReplaceForm.IsDisposed)
                findAndReplaceForm = new FindAndReplaceForm(TrgTrack);
            findAndReplaceForm.Show(this);
            findAndReplaceForm.Activate();
        }

        #endregion

        #region Project events

        private void ProjectManager_ViewProjectLoaded(object s, EventArgs e)
        {
            Project project = ProjectManager.Instance.Project;
            TrgTrack.LoadProject(project);
            GrdLanguages.LoadProject(project);
            GrdRegions.LoadProject(project);
            GrdSpeakers.LoadProject(project);
            GrdStyles.LoadProject(project);
            playbackForm.LoadProject(project);
            // Builds the preview columns of the other languages.
            TrgTrack.Refresh();

            FillFilterLists();
            UpdateTitle();
            UpdateMenus();
        }

        private void ProjectManager_ProjectDiposed(object s, EventArgs e)
        {
            TrgTrack.ClearProject();
            GrdLanguages.ClearProject();
            GrdRegions.ClearProject();
            GrdSpeakers.ClearProject();
            GrdStyles.ClearProject();
            playbackForm.ClearProject();

            // The next project starts unfiltered, so no stale speaker or region is looked up.
            CbxType.SelectedIndex = 0;
            FillFilterLists();
            UpdateTitle();
            UpdateMenus();
        }

        private void ProjectManager_ProjectChanged(object s, EventArgs e)
        {
            UpdateTitle();
            UpdateMenus();
        }

        private void Clipboard_ContentChanged(object s, EventArgs e)
        {
            UpdateMenus();
        }

        #endregion

        #region Form events

        private void MainForm_Load(object s, EventArgs e)
        {
            ApplyFont();
            TrgTrack.RefreshInterfaceMode();
            playbackForm.RefreshInterfaceMode();
            LayoutGroupGrids();

            if (string.IsNullOrEmpty(StartupFilename))
                CommandManager.Instance.Do(new CreateProjectCmd(this));
            else
                CommandManager.Instance.Do(new LoadProjectCmd(this, StartupFilename));
        }

        /// <summary>
        /// Commands run in other windows change what undo and redo reach from here.
        /// </summary>
        private void MainForm_Activated(object s, EventArgs e)
        {
            UpdateMenus();
        }

        private void MainForm_FormClosing(object s, FormClosingEventArgs e)
        {
            if (!CommandManager.Instance.Do(new DisposeProjectCmd(this, true)))
                e.Cancel = true;
        }

        private void MainForm_FormClosed(object s, FormClosedEventArgs e)
        {
            ProjectManager.Instance.ViewProjectLoaded -= ProjectManager_ViewProjectLoaded;
            ProjectManager.Instance.ProjectDiposed -= ProjectManager_ProjectDiposed;
            ProjectManager.Instance.ProjectModified -= ProjectManager_ProjectChanged;
            ProjectManager.Instance.ProjectSaved -= ProjectManager_ProjectChanged;
            ProjectManager.Instance.Clipboard.ContentChanged -= Clipboard_ContentChanged;

            // The player window's clock stops with playback before the window goes.
            PlaybackManager.Instance.Stop();
            playbackForm.Dispose();
            immediateForm.Dispose();
        }

        #endregion

        #region Track grid events

        private void TrgTrack_ItemEditing(object s, EventArgs e)
        {
            EditCues();
        }

        private void TrgTrack_ItemDragging(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new MoveCmd(this, TrgTrack.DraggingIndex, TrgTrack.DroppingIndex));
        }

        private void TrgTrack_ItemRemoving(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new RemoveCueCmd(this, TrgTrack.SelectedIndexes));
        }

        private void TrgTrack_SelectionChanged(object s, EventArgs e)
        {
            UpdateMenus();
        }

        #endregion

        #region Group grid events

        /// <summary>
        /// The editor hides its main-language box for the main language, and a language set as
        /// main moves first, since a group's first item is its default.
        /// </summary>
        private void GrdLanguages_ItemEditing(object s, EventArgs e)
        {
            LanguageGroup languages = ProjectManager.Instance.Project.Languages;
            Language language = languages[GrdLanguages.SelectedIndexes[0]];

            LanguageEditor.CurrentlyEditingLanguageIsMain = language == languages.Default;
            if (!CommandManager.Instance.Do(new EditCommand<Groupable>(this, language)))
                return;

            if (LanguageEditor.ShouldSetLanguageAsMain && language != languages.Default)
            {
                languages.Remove(language);
                languages.Insert(0, language);
            }
        }

        private void GroupGrid_ItemUpdating(object s, StateEventArgs e)
        {
            CommandManager.Instance.Do(new UpdateCmd<Groupable>(this, (Groupable)e.Item, e.Property, e.Value));
        }

        private void GroupGrid_SizeChanged(object s, EventArgs e)
        {
            LayoutGroupGrids();
        }

        private void PnlGroups_Layout(object s, LayoutEventArgs e)
        {
            LayoutGroupGrids();
        }

        /// <summary>
        /// Group items show in the cues' previews and in the filter lists.
        /// </summary>
        private void OnGroupChangesMade()
        {
            TrgTrack.Refresh();
            FillFilterLists();
        }

        #endregion

        #region Menu events

        private void ItmNew_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new CreateProjectCmd(this));
        }

        private void ItmOpen_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new LoadProjectCmd(this));
        }

        private void ItmSave_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new SaveProjectCmd(this));
        }

        private void ItmSaveAs_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new SaveProjectAsCmd(this, false));
        }

        private void ItmSaveAsNewVersion_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new SaveProjectAsCmd(this, true));
        }

        private void ItmImportText_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new ParseCmd(this));
        }

        private void ItmImport_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new ImportCmd(this));
        }

        private void ItmImportRegionsAndStyles_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new ImportRegionsAndStylesCmd(this));
        }

        /// <summary>
        /// One language of the project is written to a subtitle or presentation file.
        /// </summary>
        private void ItmExport_Click(object s, EventArgs e)
        {
            Project project = ProjectManager.Instance.Project;
            Language language;

            using (var form = new ListForm(project.Languages.Select(l => l.Id)) { Text = Resources.CmdExport_Name })
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                language = project.Languages.Find(form.SelectedValue);
            }

            using (var dialog = new SaveFileDialog { Filter = Resources.CmdExport_DialogFilter, Title = Resources.CmdExport_DialogTitle })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                ProjectManager.Instance.ExportProject(dialog.FileName, language);
            }
        }

        /// <summary>
        /// Closing the window asks about unsaved changes.
        /// </summary>
        private void ItmExit_Click(object s, EventArgs e)
        {
            Close();
        }

        private void ItmEdit_DropDownOpening(object s, EventArgs e)
        {
            UpdateMenus();
        }

        private void ItmUndo_Click(object s, EventArgs e)
        {
            LoggableCommand last = CommandManager.Instance.LastCommand;
            if (last == null || last.Owner != this)
                return;
            CommandManager.Instance.Undo();
            UpdateMenus();
        }

        private void ItmRedo_Click(object s, EventArgs e)
        {
            LoggableCommand next = CommandManager.Instance.NextCommand;
            if (next == null || next.Owner != this)
                return;
            CommandManager.Instance.Redo();
            UpdateMenus();
        }

        private void ItmCut_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new CutCmd(this, TrgTrack.SelectedIndexes));
        }

        private void ItmCopy_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new CopyCmd(this, TrgTrack.SelectedIndexes));
        }

        /// <summary>
        /// Pastes after the current row, or at the start when there is none.
        /// </summary>
        private void ItmPaste_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new PasteCmd(this, TrgTrack.CurrentIndex));
        }

        private void ItmDelete_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new RemoveCueCmd(this, TrgTrack.SelectedIndexes));
        }

        private void ItmInsertText_Click(object s, EventArgs e)
        {
            InsertCue(TextCue.TagName);
        }

        private void ItmInsertAudio_Click(object s, EventArgs e)
        {
            InsertCue(AudioCue.TagName);
        }

        private void ItmInsertImage_Click(object s, EventArgs e)
        {
            InsertCue(ImageCue.TagName);
        }

        private void ItmInsertCapture_Click(object s, EventArgs e)
        {
            InsertCue(AudioCaptureCue.TagName);
        }

        private void ItmEditCue_Click(object s, EventArgs e)
        {
            EditCues();
        }

        private void ItmFindAndReplace_Click(object s, EventArgs e)
        {
            ShowFindAndReplace();
        }

        private void ItmProperties_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new EditCommand<ProjectInfo>(this, ProjectManager.Instance.Project.Info));
        }

        private void ItmAnalyze_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new AnalyzeCmd(this));
        }

        private void ItmValidate_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new ValidateCmd(this));
        }

        private void ItmReset_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new ResetCmd(this));
        }

        private void ItmGroupSounds_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new GroupSoundsCmd(this));
        }

        private void ItmImportContent_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new ImportContentCmd(this));
        }

        private void ItmPrepare_Click(object s, EventArgs e)
        {
            CommandManager.Instance.Do(new PrepareCmd(this));
        }

        /// <summary>
        /// Its replacements are undone from the spell checker itself.
        /// </summary>
        private void ItmSpellCheck_Click(object s, EventArgs e)
        {
            using (var form = new SpellCheckerForm(TrgTrack))
                form.ShowDialog(this);
        }

        /// <summary>
        /// The settings are saved as they change; the grids then take the font, the highlight
        /// colours and the interface mode.
        /// </summary>
        private void ItmOptions_Click(object s, EventArgs e)
        {
            using (var form = new SettingsForm())
                form.ShowDialog(this);

            ApplyFont();
            TrgTrack.RefreshInterfaceMode();
            TrgTrack.Refresh();
            foreach (IGroupGrid grid in GroupGrids)
                ((Control)grid).Refresh();
        }

        private void ItmDisplayWindows_Click(object s, EventArgs e)
        {
            ShowDisplayWindows();
        }

        private void ItmPlayerWindow_Click(object s, EventArgs e)
        {
            ShowPlayerWindow();
        }

        private void ItmImmediateWindow_Click(object s, EventArgs e)
        {
            ShowImmediateWindow();
        }

        private void ItmShowRegions_CheckedChanged(object s, EventArgs e)
        {
            VideoPlayer player = GetVideoPlayer();
            if (player != null)
                player.ShowRegions(ItmShowRegions.Checked);
        }

        private void ItmHideBorders_CheckedChanged(object s, EventArgs e)
        {
            VideoPlayer player = GetVideoPlayer();
            if (player != null)
                player.ShowBorder(ItmHideBorders.Checked);
        }

        /// <summary>
        /// The form sets the grid's and the player window's language as soon as one is picked.
        /// </summary>
        private void ItmWorkingLanguage_Click(object s, EventArgs e)
        {
            using (var form = new SelectLanguageForm(language =>
            {
                TrgTrack.Language = language;
                TrgTrack.Refresh();
                playbackForm.Language = language;
            }))
            {
                form.ShowDialog(this);
            }
        }

        private void ItmFilterBar_CheckedChanged(object s, EventArgs e)
        {
            StpFilter.Visible = ItmFilterBar.Checked;
            if (ItmFilterBar.Checked)
            {
                FillFilterLists();
                RunFilter();
            }
            else
            {
                TrgTrack.ClearFilter();
            }
        }

        private void CbxFilter_SelectedIndexChanged(object s, EventArgs e)
        {
            if (FilterEnabled)
                RunFilter();
        }

        #endregion
    }
}

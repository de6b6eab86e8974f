using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Norvovex.View;
using Norvovex.View.Grids;
using Xunit;
using Resources = Norvovex.Properties.Resources;

/// <summary>
/// The main window, driven through its menus, grids and dialogs as a user drives it.
/// </summary>
public class MainFormTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "norvovex-main-" + Guid.NewGuid().ToString("N"));
    readonly MainForm form;

    static ProjectManager Manager { get { return ProjectManager.Instance; } }

    Project Project { get { return Manager.Project; } }

    TrackGrid Grid { get { return (TrackGrid)form.Controls.Find("TrgTrack", true)[0]; } }

    DataGridView Rows { get { return Dialogs.Find<DataGridView>(Grid); } }

    public MainFormTests()
    {
        TestProgram.Start();
        Directory.CreateDirectory(dir);
        // No unsaved changes, so the window's new project asks nothing.
        Manager.Modified = false;
        form = MainForm.Instance;
        form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        Manager.Modified = false;
        if (!form.IsDisposed)
            form.Close();
        Directory.Delete(dir, true);
    }

    ToolStripMenuItem Item(string name)
    {
        return Menu(form.MainMenuStrip.Items).Single(i => i.Name == name);
    }

    static System.Collections.Generic.IEnumerable<ToolStripMenuItem> Menu(ToolStripItemCollection items)
    {
        foreach (var item in items.OfType<ToolStripMenuItem>())
        {
            yield return item;
            foreach (var inner in Menu(item.DropDownItems))
                yield return inner;
        }
    }

    void Click(string name)
    {
        Item(name).PerformClick();
        Application.DoEvents();
    }

    void Select(params int[] rows)
    {
        Rows.ClearSelection();
        foreach (int row in rows)
            Rows.Rows[row].Selected = true;
    }

    Project Abcd()
    {
        foreach (var text in new[] { "a", "b", "c", "d" })
            EditingCommandsTests.Caption(Project, text);
        return Project;
    }

    T Group<T>() where T : Control
    {
        var grid = Dialogs.Find<T>(form);
        ((IGroupGrid)grid).Expand();
        return grid;
    }

    static Action<Form> Type(string box, string text)
    {
        return f => f.Controls.Find(box, true)[0].Text = text;
    }

    static Action<Form> Then(params Action<Form>[] steps)
    {
        return f => { foreach (var step in steps) step(f); };
    }

    /// <summary>
    /// Runs the answer after the timer tick that found the dialog, so a message box it opens can
    /// be answered in turn.
    /// </summary>
    static Action<Form> Later(Action<Form> answer)
    {
        return f => f.BeginInvoke(new Action(() => answer(f)));
    }

    /// <summary>
    /// Checks the text of a message box and closes it.
    /// </summary>
    static Action<Form> Message(string text)
    {
        return f =>
        {
            var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(text, (string)field.GetValue(f));
            Dialogs.Click("OK")(f);
        };
    }

    [Fact]
    public void OpensWithANewProjectAndShowsItsCues()
    {
        form.Close();
        var old = TestProject.New();
        EditingCommandsTests.Caption(old, "old");

        var window = MainForm.Instance;
        window.Show();
        Application.DoEvents();

        Assert.NotSame(old, Project);
        Assert.Empty(Project.Track);
        Assert.StartsWith(Project.Info.Id, window.Text);
        Abcd();
        Assert.Equal(4, Dialogs.Find<DataGridView>(window.Controls.Find("TrgTrack", true)[0]).RowCount);
        Assert.Equal("4", window.Controls.Find("StpNavigation", true).Cast<ToolStrip>().Single().Items["TbxCount"].Text);
        window.Close();
    }

    [Fact]
    public void CutThenPasteMovesCues()
    {
        Abcd();

        Select(0, 1);
        Click("ItmCut");
        Assert.Equal("c,d", EditingCommandsTests.Texts(Project));
        Select(1);
        Click("ItmPaste");
        Assert.Equal("c,d,a,b", EditingCommandsTests.Texts(Project));

        Assert.Equal(string.Format(Resources.CommandManager_UndoMessage, Resources.CmdPaste_Name), Item("ItmUndo").Text);
        Click("ItmUndo");
        Assert.Equal("c,d", EditingCommandsTests.Texts(Project));
        Click("ItmRedo");
        Assert.Equal("c,d,a,b", EditingCommandsTests.Texts(Project));

        // A command another window ran is not undone from here.
        CommandManager.Instance.Do(new CreateCueCmd(this, TextCue.TagName, 0));
        Item("ItmEdit").ShowDropDown();
        Assert.False(Item("ItmUndo").Enabled);
        Item("ItmEdit").HideDropDown();
    }

    [Fact]
    public void DeleteRemovesTheSelectedCues()
    {
        Abcd();

        Select(1, 3);
        Click("ItmDelete");
        Assert.Equal("a,c", EditingCommandsTests.Texts(Project));
        Assert.Equal(2, Rows.RowCount);

        // The Del key in the grid does the same.
        Select(0);
        CueEditorsTests.Raise(Rows, "OnKeyDown", new KeyEventArgs(Keys.Delete));
        Assert.Equal("c", EditingCommandsTests.Texts(Project));
        Assert.Equal(1, Rows.RowCount);
    }

    [Fact]
    public void DraggingARowMovesACue()
    {
        Abcd();
        var rows = Rows;
        var from = rows.GetRowDisplayRectangle(0, false);
        var to = rows.GetRowDisplayRectangle(2, false);
        // The lower half of the third row: the cue lands after it.
        var drop = rows.PointToScreen(new System.Drawing.Point(to.Left + 10, to.Bottom - 5));
        var data = new DataObject(rows.Rows[0]);

        CueEditorsTests.Raise(rows, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.Left + 10, from.Top + 10, 0));
        CueEditorsTests.Raise(rows, "OnDragEnter", new DragEventArgs(data, 1, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
        CueEditorsTests.Raise(rows, "OnDragOver", new DragEventArgs(data, 1, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
        CueEditorsTests.Raise(rows, "OnDragDrop", new DragEventArgs(data, 1, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));

        Assert.Equal("b,c,a,d", EditingCommandsTests.Texts(Project));
        Click("ItmUndo");
        Assert.Equal("a,b,c,d", EditingCommandsTests.Texts(Project));
    }

    /// <summary>
    /// The page buttons move the rows shown, not the selection.
    /// </summary>
    [Fact]
    public void ThePageButtonsShowTheNextPreviousLastAndFirstPage()
    {
        for (int i = 0; i < 100; i++)
            EditingCommandsTests.Caption(Project, "c" + i);
        var rows = Rows;
        Select(1);
        int page = rows.DisplayedRowCount(false);
        var bar = form.Controls.Find("StpNavigation", true).Cast<ToolStrip>().Single();
        Func<string, int> press = button =>
        {
            bar.Items[button].PerformClick();
            Application.DoEvents();
            // The row drawn first under the column headers.
            return rows.HitTest(rows.RowHeadersWidth + 5, rows.ColumnHeadersHeight + 5).RowIndex;
        };

        Assert.Equal(0, press("BtnFirstPage"));
        Assert.Equal(page, press("BtnNextPage"));
        Assert.Equal(2 * page, press("BtnNextPage"));
        Assert.Equal(page, press("BtnPreviousPage"));
        Assert.Equal(100 - page, press("BtnLastPage"));
        Assert.Equal(100 - 2 * page, press("BtnPreviousPage"));
        Assert.Equal(new[] { 1 }, Grid.SelectedIndexes);
    }

    [Fact]
    public void TheNavigationBarJumpsFindsAndLogsABadNumber()
    {
        Abcd();
        var bar = form.Controls.Find("StpNavigation", true).Cast<ToolStrip>().Single();
        var current = (ToolStripTextBox)bar.Items["TbxCurrent"];
        var log = Path.Combine(dir, "log", "incidents.txt");

        current.Text = "3";
        CueEditorsTests.Raise(current.TextBox, "OnKeyPress", new KeyPressEventArgs('\r'));
        Assert.Equal(new[] { 2 }, Grid.SelectedIndexes);

        bar.Items["TbxFinder"].Text = "d";
        bar.Items["BtnFind"].PerformClick();
        Assert.Equal(new[] { 3 }, Grid.SelectedIndexes);

        // Before the log is created, an incident is dropped.
        current.Text = "x";
        CueEditorsTests.Raise(current.TextBox, "OnKeyPress", new KeyPressEventArgs('\r'));
        Norvovex.Utils.IncidentManager.Instance.Create(log);
        CueEditorsTests.Raise(current.TextBox, "OnKeyPress", new KeyPressEventArgs('\r'));
        Norvovex.Utils.IncidentManager.Instance.Dispose();
        Assert.Contains("Error TrackGrid:", File.ReadAllLines(log).Single());
    }

    [Fact]
    public void InsertCueAddsOneOfEachKindAfterTheCurrentOne()
    {
        EditingCommandsTests.Caption(Project, "a");
        EditingCommandsTests.Caption(Project, "b");

        Select(0);
        Click("ItmInsertText");
        Click("ItmInsertAudio");
        Click("ItmInsertImage");
        Click("ItmInsertCapture");

        Assert.Equal(new[] { "Text", "Text", "Audio", "Image", "Capture", "Text" }, Project.Track.Select(c => c.Name));
        Assert.Equal(6, Rows.RowCount);
    }

    [Fact]
    public void GroupPanelsAddEditInCellAndRemove()
    {
        AddEditRemove(Group<LanguageGroupGrid>(), Project.Languages);
        AddEditRemove(Group<RegionGroupGrid>(), Project.Regions);
        AddEditRemove(Group<SpeakerGroupGrid>(), Project.Speakers);
        AddEditRemove(Group<StyleGroupGrid>(), Project.Styles);
    }

    /// <summary>
    /// Clicks the middle of a control, or of an area of it, through the X server, then lets the
    /// click come back.
    /// </summary>
    static void RealClick(Control control, System.Drawing.Rectangle? area = null)
    {
        var at = area ?? control.ClientRectangle;
        X11.Click(control.PointToScreen(new System.Drawing.Point(at.X + at.Width / 2, at.Y + at.Height / 2)));
        for (int i = 0; i < 20; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(25);
        }
    }

    [Fact]
    public void AGroupPanelTakesRealClicksOnItsHeaderAddAndRemove()
    {
        var panel = Dialogs.Find<LanguageGroupGrid>(form);
        RealClick(Dialogs.Find<Button>(panel, b => b.Name == "BtnHeader"));
        RealClick(Dialogs.Find<Button>(panel, b => b.Name == "BtnAdd"));
        Assert.Equal(2, Project.Languages.Count);
        RealClick(Dialogs.Find<Button>(panel, b => b.Name == "BtnRemove"));
        Assert.Single(Project.Languages);
    }

    [Fact]
    public void ANewProjectWhileAPanelRowIsCurrentEmptiesThePanelAndRefillsIt()
    {
        var rows = Dialogs.Find<DataGridView>(Group<LanguageGroupGrid>());
        RealClick(rows, rows.GetCellDisplayRectangle(0, 0, false));
        RealClick(rows, rows.GetCellDisplayRectangle(0, 0, false));
        var old = Project;

        // A dialog would fail the answer, and be closed; with none, the answer is left unused.
        var error = Record.Exception(() => Dialogs.Answer(() => Click("ItmNew"), f => { throw new Exception("a dialog: " + f.Text); }));
        Assert.Equal("0 of 1 dialogs answered", error.Message);
        Assert.NotSame(old, Project);
        Assert.Equal(1, rows.RowCount);
    }

    /// <summary>
    /// Mono's grid pushes a cell's value at the end of every edit.
    /// </summary>
    [Fact]
    public void AnEditInAPanelThatChangesNothingLeavesTheProjectUnmodified()
    {
        var rows = Dialogs.Find<DataGridView>(Group<RegionGroupGrid>());
        rows.CurrentCell = rows[0, 0];
        rows.BeginEdit(true);
        rows.EndEdit();
        Assert.False(Manager.Modified);
    }

    void AddEditRemove<T>(Control panel, Group<T> group) where T : Groupable
    {
        int count = group.Count;
        var rows = Dialogs.Find<DataGridView>(panel);

        Dialogs.Find<Button>(panel, b => b.Name == "BtnAdd").PerformClick();
        Assert.Equal(count + 1, group.Count);
        Assert.Equal(count + 1, rows.RowCount);

        rows.CurrentCell = rows[0, count];
        rows.BeginEdit(true);
        rows.EditingControl.Text = "Renamed";
        rows.EndEdit();
        Assert.Equal("Renamed", group[count].Id);

        rows.ClearSelection();
        rows.Rows[count].Selected = true;
        Dialogs.Find<Button>(panel, b => b.Name == "BtnRemove").PerformClick();
        Assert.Equal(count, group.Count);
        Assert.Equal(count, rows.RowCount);
    }

    [Fact]
    public void ALanguageSetAsMainMovesFirst()
    {
        CommandManager.Instance.Do(new CreateLanguageCmd(this));
        var second = Project.Languages[1];
        // A culture the editor does not list, as a new language's own may be; it is kept.
        second.Culture = new System.Globalization.CultureInfo("en-US");
        var panel = Group<LanguageGroupGrid>();
        var rows = Dialogs.Find<DataGridView>(panel);
        rows.ClearSelection();
        rows.Rows[1].Selected = true;

        Dialogs.Answer(() => Dialogs.Find<Button>(panel, b => b.Name == "BtnEdit").PerformClick(),
            Then(Type("nameTextbox", "Second"), f => Dialogs.Find<CheckBox>(f).Checked = true, Dialogs.Click("OK")));

        Assert.Same(second, Project.Languages.Default);
        Assert.Equal("Second", second.Id);
        Assert.Equal("en-US", second.Culture.Name);
    }

    /// <summary>
    /// The culture column's combo box hands the grid the CultureInfo picked.
    /// </summary>
    [Fact]
    public void ACulturePickedInTheLanguagePanelIsTheLanguages()
    {
        var rows = Dialogs.Find<DataGridView>(Group<LanguageGroupGrid>());
        var french = CultureManager.List.Single(c => c.Name == "fr");

        CueEditorsTests.Raise(rows, "OnCellValuePushed", new DataGridViewCellValueEventArgs(rows.Columns["CbxCulture"].Index, 0) { Value = french });

        Assert.Equal("fr", Project.Languages[0].Culture.Name);
        Assert.True(Manager.Modified);
    }

    /// <summary>
    /// With captions only shown, a selection of the hidden audio cue alone leaves nothing
    /// selected and no current number.
    /// </summary>
    [Fact]
    public void CuesTheFilterHidesLeaveTheSelection()
    {
        Abcd();
        Project.Track.Add(Cue.Create(AudioCue.TagName));
        Click("ItmFilterBar");
        var type = form.Controls.Find("StpFilter", true).Cast<ToolStrip>().Single().Items["CbxType"] as ToolStripComboBox;
        type.SelectedIndex = 1;
        Application.DoEvents();
        Assert.False(Rows.Rows[4].Visible);

        Rows.ClearSelection();
        Rows.Rows[4].Selected = true;
        Assert.Empty(Grid.SelectedIndexes);
        Assert.Equal("", form.Controls.Find("StpNavigation", true).Cast<ToolStrip>().Single().Items["TbxCurrent"].Text);
        Click("ItmFilterBar");
    }

    [Fact]
    public void AnEmptyIdInAnItemEditorIsRefused()
    {
        var region = Project.Regions[0];
        string id = region.Id;
        var panel = Group<RegionGroupGrid>();
        var rows = Dialogs.Find<DataGridView>(panel);
        rows.ClearSelection();
        rows.Rows[0].Selected = true;

        Dialogs.Answer(() => Dialogs.Find<Button>(panel, b => b.Name == "BtnEdit").PerformClick(),
            Later(Then(Type("TbxId", ""), Dialogs.Click("OK"))),
            Message(Resources.Region_Id_Empty),
            Dialogs.Click("Cancel"));

        Assert.Equal(id, region.Id);
        Assert.False(Manager.Modified);
    }

    /// <summary>
    /// The editor checks the copy it edits: an empty title is refused, an empty author only
    /// warned of.
    /// </summary>
    [Fact]
    public void ProjectPropertiesRefuseAnEmptyTitleAndTakeAValidOne()
    {
        Dialogs.Answer(() => Click("ItmProperties"),
            Later(Then(Type("TbxId", ""), Dialogs.Click("OK"))),
            Message(Resources.Project_Id_Empty),
            Later(Then(Type("TbxId", "Gala Night"), Type("TbxAuthor", ""), Dialogs.Click("OK"))),
            Message(Resources.Project_Author_Empty));

        Assert.Equal("Gala Night", Project.Info.Id);
        Assert.Equal("", Project.Info.Author);
    }

    [Fact]
    public void AnImportedTextScriptIsAChangeThatNewAsksToSave()
    {
        var file = Path.Combine(dir, "script.txt");
        File.WriteAllText(file, "JOHN: Hello.");
        Dialogs.Answer(() => Click("ItmImportText"), ImportExportTests.OpenFile(file), Dialogs.Click("OK"));
        Assert.EndsWith("*", form.Text);

        Dialogs.Answer(() => Click("ItmNew"), Dialogs.Click("Cancel"));
        Assert.Single(Project.Track);
    }

    [Fact]
    public void ProjectPropertiesEditTheProjectInfo()
    {
        Dialogs.Answer(() => Click("ItmProperties"),
            Then(Type("TbxId", "Evening show"), Type("TbxAuthor", "Ann"), Dialogs.Click("OK")));

        Assert.Equal("Evening show", Project.Info.Id);
        Assert.Equal("Ann", Project.Info.Author);
        Assert.StartsWith("Evening show", form.Text);

        Click("ItmUndo");
        Assert.Equal(Resources.Project_Id, Project.Info.Id);
    }

    [Fact]
    public void TheFilterBarShowsOnlyOneSpeakersCues()
    {
        CommandManager.Instance.Do(new CreateSpeakerCmd(this));
        var other = Project.Speakers[1];
        Abcd();
        ((TextCue)Project.Track[1])[0].Speaker = other;
        ((TextCue)Project.Track[3])[0].Speaker = other;

        Click("ItmFilterBar");
        Assert.True(form.FilterEnabled);
        var filter = form.Controls.Find("StpFilter", true).Cast<ToolStrip>().Single();
        ((ToolStripComboBox)filter.Items["CbxSpeaker"]).SelectedItem = other.Id;

        Assert.Equal(new[] { false, true, false, true }, Rows.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));

        Click("ItmFilterBar");
        Assert.All(Rows.Rows.Cast<DataGridViewRow>(), r => Assert.True(r.Visible));
    }

    [Fact]
    public void WorkingLanguageSwitchesTheGridsLanguage()
    {
        CommandManager.Instance.Do(new CreateLanguageCmd(this));
        form.Activate();
        var first = Project.Languages[0];
        var second = Project.Languages[1];
        Assert.Same(first, Grid.Language);

        Dialogs.Answer(() => Click("ItmWorkingLanguage"),
            Then(f => Dialogs.Find<ComboBox>(f).SelectedItem = second.Id, Dialogs.Click("OK")));

        Assert.Same(second, Grid.Language);
        // The other language gets its own preview column.
        Assert.Contains(Rows.Columns.Cast<DataGridViewColumn>(), c => c.DataPropertyName == "Preview" + first.Id);
    }

    [Fact]
    public void FileSaveAsAndOpenReachTheirCommands()
    {
        Abcd();
        var file = Path.Combine(dir, "show.xml");

        Dialogs.Answer(() => Click("ItmSaveAs"), Dialogs.File(file));
        Assert.Equal(file, Manager.FileName);
        Assert.StartsWith("show.xml", form.Text);

        Click("ItmNew");
        Assert.Empty(Project.Track);

        Dialogs.Answer(() => Click("ItmOpen"), Dialogs.File(file));
        Assert.Equal(file, Manager.FileName);
        Assert.Equal("a,b,c,d", EditingCommandsTests.Texts(Project));
        Assert.Equal(4, Rows.RowCount);
    }

    [Fact]
    public void ExportIsRefusedWithoutALicence()
    {
        Abcd();
        var file = Path.Combine(dir, "show.srt");

        Dialogs.Answer(() => Click("ItmExport"),
            EditingCommandsTests.Pick(Project.Languages[0].Id),
            Dialogs.File(file),
            Message(Resources.License_Required));

        Assert.False(File.Exists(file));
    }

    [Fact]
    public void ClosingWithUnsavedChangesCanBeCancelled()
    {
        Abcd();
        Select(0);
        Click("ItmDelete");
        Assert.True(Manager.Modified);

        Dialogs.Answer(() => form.Close(), Dialogs.Click("Cancel"));
        Assert.False(form.IsDisposed);
        Assert.NotNull(Project);

        Dialogs.Answer(() => form.Close(), Dialogs.Click("No"));
        Assert.True(form.IsDisposed);
        Assert.Null(Project);
    }
}

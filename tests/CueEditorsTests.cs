using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Norvovex.Properties;
using Norvovex.View;
using Xunit;

/// <summary>
/// The cue editor (EditionForm and its cue controls), opened as the track grid opens it. No
/// licence is valid, so every cue opens disabled: after the refusal, each edit is made on the
/// control the form lays out and reaches the form through that control's own event (the one
/// focus, a click or a key would raise), which runs the handler that builds the command.
/// </summary>
public class CueEditorsTests
{
    /// <summary>
    /// Opens the editor on the cue at index, answers the disabled-cue message and hands the form
    /// to edit; the form is closed afterwards. Returns the message's text.
    /// </summary>
    internal static string Edit(int index, Action<Form> edit)
    {
        string message = null;
        var language = ProjectManager.Instance.Project.Languages.Default;
        Dialogs.Answer(() => new EditionForm(index, language).ShowDialog(),
            form => { message = MessageText(form); Dialogs.Click("OK")(form); },
            form => { try { edit(form); } finally { form.Close(); } });
        return message;
    }

    /// <summary>
    /// The text of a message box, which Mono's message box draws itself.
    /// </summary>
    internal static string MessageText(Form box)
    {
        return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
    }

    internal static T Get<T>(Control form, string name) where T : Control
    {
        return Dialogs.Find<T>(form, c => c.Name == name);
    }

    /// <summary>
    /// Raises a control's event through its protected On method, e.g. "OnValidated".
    /// </summary>
    internal static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
            .Invoke(control, new object[] { e });
    }

    /// <summary>
    /// Types into a box and leaves it.
    /// </summary>
    static void Type(Control form, string name, string text)
    {
        var box = Get<TextBox>(form, name);
        box.Text = text;
        Raise(box, "OnValidating", new CancelEventArgs());
        Raise(box, "OnValidated", EventArgs.Empty);
    }

    static void CtrlZ(Form form)
    {
        Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
    }

    static string Temp(string name)
    {
        var path = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllBytes(path, new byte[0]);
        return path;
    }

    [Fact]
    public void ADisabledCueOpensReadOnlyWithItsMessage()
    {
        var project = TestProject.New();
        var cue = EditingCommandsTests.Caption(project, "Hello");

        bool editable = true, controlEditable = true;
        var message = Edit(0, form =>
        {
            editable = Get<TextBox>(form, "TbxStart").Enabled;
            controlEditable = Get<CheckBox>(form, "ChxOff").Enabled;
        });

        Assert.False(cue.Enabled);
        Assert.Equal(Resources.Cue_Disabled, message);
        Assert.False(editable);
        Assert.False(controlEditable);
    }

    [Fact]
    public void CaptionEditorEditsStartEndAndALineAndUndoesOnlyItsOwnCommands()
    {
        var project = TestProject.New();
        var cue = EditingCommandsTests.Caption(project, "Hello world", "bye");
        cue.Start = 1000;
        cue.End = 3500;
        // A command of another window, which the editor's undo must leave alone.
        CommandManager.Instance.Do(new UpdateCmd<Cue>(this, cue, "Comment", "note"));

        Edit(0, form =>
        {
            Type(form, "TbxStart", "0:00:02.000");
            Type(form, "TbxEnd", "0:00:04.250");
            var grid = Get<DataGridView>(form, "GrdLines");
            Raise(grid, "OnCellValuePushed", new DataGridViewCellValueEventArgs(0, 0) { Value = "Good morning" });

            Assert.Equal(2000, cue.Start);
            Assert.Equal(4250, cue.End);
            Assert.Equal("Good morning|bye", EditingCommandsTests.Text(cue));

            for (int i = 0; i < 4; i++)
                CtrlZ(form);
        });

        Assert.Equal(1000, cue.Start);
        Assert.Equal(3500, cue.End);
        Assert.Equal("Hello world|bye", EditingCommandsTests.Text(cue));
        Assert.Equal("note", cue.Comment);
    }

    [Fact]
    public void MoveFirstLineButtonMovesTheLineToThePreviousCue()
    {
        var project = TestProject.New();
        EditingCommandsTests.Caption(project, "a");
        EditingCommandsTests.Caption(project, "b", "c");

        Edit(1, form => Raise(Get<Button>(form, "BtnMoveFirstLine"), "OnClick", EventArgs.Empty));

        Assert.Equal("a|b,c", EditingCommandsTests.Texts(project));
    }

    [Fact]
    public void AudioEditorSetsSpeedLevelLoopThenTextAndFile()
    {
        var project = TestProject.New();
        var cue = (AudioCue)Cue.Create(AudioCue.TagName);
        project.Track.Add(cue);
        var file = Temp("cue-editor.wav");

        Edit(0, form =>
        {
            Get<TrackBar>(form, "TbrSpeed").Value = 150;
            Get<TrackBar>(form, "TbrVolume").Value = -20;
            Get<CheckBox>(form, "ChxLoop").Checked = true;
            // The cue's new state came with new contents: the text must reach the cue's own.
            Type(form, "TbxText", "Applause");
            Dialogs.Answer(() => Raise(Get<Button>(form, "BtnBrowse"), "OnClick", EventArgs.Empty), Dialogs.File(file));
        });

        var content = (AudioContent)cue.GetContent(project.Languages.Default);
        Assert.Equal(1.5, cue.Speed);
        Assert.Equal(-20, cue.Level);
        Assert.True(cue.Loop);
        Assert.Equal("Applause", content.Text);
        Assert.Equal(file, content.Location.LocalPath);
    }

    [Fact]
    public void ImageEditorSetsTextFileAndRegion()
    {
        var project = TestProject.New();
        var cue = (ImageCue)Cue.Create(ImageCue.TagName);
        project.Track.Add(cue);
        var region = Region.Create();
        region.Id = "Top";
        project.Regions.Add(region);
        var file = Temp("cue-editor.png");

        Edit(0, form =>
        {
            Type(form, "TbxText", "Logo");
            Dialogs.Answer(() => Raise(Get<Button>(form, "BtnBrowse"), "OnClick", EventArgs.Empty), Dialogs.File(file));
            var regions = Get<ComboBox>(form, "CbxRegion");
            regions.SelectedItem = "Top";
            Raise(regions, "OnSelectionChangeCommitted", EventArgs.Empty);
        });

        var content = (ImageContent)cue.GetContent(project.Languages.Default);
        Assert.Equal("Logo", content.Text);
        Assert.Equal(file, content.Location.LocalPath);
        Assert.Same(region, cue.Region);
        // The region change is a step of its own to undo.
        CommandManager.Instance.Undo();
        Assert.Same(project.Regions[0], cue.Region);
        Assert.Equal(file, content.Location.LocalPath);
    }

    [Fact]
    public void TheCompareLanguageCarriesOverToTheNextCaptionOnlyWhereTheProjectHasIt()
    {
        var project = TestProject.New();
        CommandManager.Instance.Do(new CreateLanguageCmd(this));
        EditingCommandsTests.Caption(project, "a");
        EditingCommandsTests.Caption(project, "b");
        // The next caption, disabled too, gives its message again.
        Dialogs.Answer(() => new EditionForm(0, project.Languages.Default).ShowDialog(),
            Dialogs.Click("OK"),
            form =>
            {
                Get<ComboBox>(form, "CbxCompare").SelectedIndex = 1;
                form.BeginInvoke(new Action(() => { Raise(Get<Button>(form, "BtnNext"), "OnClick", EventArgs.Empty); form.Close(); }));
            },
            Dialogs.Click("OK"));

        project = TestProject.New();
        EditingCommandsTests.Caption(project, "c");
        int compare = 0;
        Edit(0, form => compare = Get<ComboBox>(form, "CbxCompare").SelectedIndex);
        Assert.Equal(-1, compare);
    }

    [Fact]
    public void CaptureEditorSetsTheCueFields()
    {
        var project = TestProject.New();
        var cue = Cue.Create(AudioCaptureCue.TagName);
        project.Track.Add(cue);

        Edit(0, form =>
        {
            Get<CheckBox>(form, "ChxMute").Checked = true;
            Get<CheckBox>(form, "ChxMarker").Checked = true;
            Type(form, "TbxComment", "mic 2");
            Type(form, "TbxEnd", "0:00:05");
        });

        Assert.True(cue.Mute);
        Assert.True(cue.Marker);
        Assert.Equal("mic 2", cue.Comment);
        Assert.Equal(5000, cue.End);
    }
}

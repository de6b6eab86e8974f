using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Norvovex.Components.Playback.View;
using Norvovex.Playback;
using Norvovex.View;
using Xunit;

/// <summary>
/// The immediate captions window, opened from the main window's View menu. A typed caption is
/// handed to PlaybackManager.PlayCue, which refuses it without a licence; while recording, the
/// manager stamps it into the track, which is where these tests read it.
/// </summary>
public class ImmediateWindowTests : IDisposable
{
    readonly MainForm main;
    readonly ImmediateForm form;

    static Project Project { get { return ProjectManager.Instance.Project; } }

    public ImmediateWindowTests()
    {
        TestProgram.Start();
        ProjectManager.Instance.Modified = false;
        main = MainForm.Instance;
        main.Show();
        Application.DoEvents();
        PlaybackManager.Instance.Reset();

        PlayerWindowTests.Menu(main, "ItmImmediateWindow").PerformClick();
        Application.DoEvents();
        form = Application.OpenForms.OfType<ImmediateForm>().Single();
    }

    public void Dispose()
    {
        ProjectManager.Instance.Modified = false;
        main.Close();
    }

    T Find<T>(string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    TextBox Input { get { return Find<TextBox>("TbxText"); } }

    TextBox Preview { get { return Find<TextBox>("TbxPreview"); } }

    /// <summary>
    /// The window lists the project's groups when it comes to the front.
    /// </summary>
    void Activate()
    {
        CueEditorsTests.Raise(form, "OnActivated", EventArgs.Empty);
    }

    void Choose(string combo, int index)
    {
        var box = Find<ComboBox>(combo);
        box.SelectedIndex = index;
        CueEditorsTests.Raise(box, "OnSelectionChangeCommitted", EventArgs.Empty);
    }

    /// <summary>
    /// A key pressed in the text box, as the window receives it before the box.
    /// </summary>
    void Key(Keys key)
    {
        form.ActiveControl = Input;
        var msg = Message.Create(Input.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        Input.PreProcessMessage(ref msg);
        Application.DoEvents();
    }

    static string Lines(Cue cue, Language language)
    {
        return string.Join("|", ((TextContent)cue.GetContent(language)).Select(l => l.Text));
    }

    [Fact]
    public void TypedTextBecomesATextCueInTheChosenLanguageRegionAndSpeaker()
    {
        CommandManager.Instance.Do(new CreateLanguageCmd(this));
        CommandManager.Instance.Do(new CreateRegionCmd(this));
        CommandManager.Instance.Do(new CreateSpeakerCmd(this));
        Activate();
        Choose("CbxLanguage", 1);
        Choose("CbxRegion", 1);
        Choose("CbxSpeaker", 1);
        PlaybackManager.Instance.Record();
        try
        {
            Input.Text = "Good evening\r\nand welcome";
            Assert.Equal(Input.Text, Preview.Text);
            Key(Keys.Tab);
        }
        finally
        {
            PlayerWindowTests.StopPlayback();
        }

        var cue = (TextCue)Project.Track.Single();
        Assert.Equal("Good evening|and welcome", Lines(cue, Project.Languages[1]));
        Assert.Same(Project.Regions[1], cue.Region);
        Assert.All(cue, line => Assert.Same(Project.Speakers[1], line.Speaker));
        Assert.False(cue.isRollonCue);
        Assert.Empty(PlaybackManager.Instance.Handlers);
        Assert.Equal("", Input.Text);
    }

    [Fact]
    public void RollOnSendsTheCaptionAtEachWord()
    {
        Activate();
        Find<ComboBox>("modeCombobox").SelectedIndex = 1;
        PlaybackManager.Instance.Record();
        try
        {
            foreach (var typed in new[] { "Good", "Good ", "Good eve", "Good evening", "Good evening\r\n", "Good evening\r\nall" })
                Input.Text = typed;
        }
        finally
        {
            PlayerWindowTests.StopPlayback();
        }

        var language = Project.Languages.Default;
        Assert.Equal(new[] { "Good ", "Good evening<br>" }, Project.Track.Select(c => Lines(c, language)));
        Assert.All(Project.Track, c => Assert.True(((TextCue)c).isRollonCue));
        Assert.Equal("Good evening\r\nall", Input.Text);
    }

    [Fact]
    public void EscClearsTheText()
    {
        Activate();
        Input.Text = "A mistake";
        Key(Keys.Escape);
        Assert.Equal("", Input.Text);
        Assert.Equal("", Preview.Text);
    }

    [Fact]
    public void FitTextBreaksTheLastLineThatRunsPastTheLimit()
    {
        Activate();
        Find<NumericUpDown>("charactersPerLine").Value = 16;
        Find<CheckBox>("ChxFitText").Checked = true;
        Input.Text = "Good evening everybody";
        Assert.Equal("Good evening\r\neverybody", Preview.Text);
        Find<CheckBox>("ChxFitText").Checked = false;
    }

    [Fact]
    public void SaveWritesThePreviewToATextFile()
    {
        var file = Path.Combine(Path.GetTempPath(), "norvovex-immediate-" + Guid.NewGuid().ToString("N") + ".txt");
        Activate();
        Input.Text = "Good evening\r\nand welcome";

        Dialogs.Answer(() => Find<Button>("saveTextButton").PerformClick(), Dialogs.File(file));
        Assert.Equal("Good evening\r\nand welcome", File.ReadAllText(file));
        File.Delete(file);
    }

    /// <summary>
    /// Made with the main window, so the clearing that Program hooks to every project dispose has
    /// a window to clear.
    /// </summary>
    [Fact]
    public void ANewProjectClearsTheWindow()
    {
        ProjectManager.onProjectDisposedCallback += ImmediateForm.ClearFields;
        try
        {
            Activate();
            Find<CheckBox>("autoPlayCheckbox").Checked = true;
            Input.Text = "Left over";

            PlayerWindowTests.Menu(main, "ItmNew").PerformClick();
            Assert.Equal("", Input.Text);
            Assert.False(Find<CheckBox>("autoPlayCheckbox").Checked);
        }
        finally
        {
            ProjectManager.onProjectDisposedCallback -= ImmediateForm.ClearFields;
        }
    }

    [Fact]
    public void ItsMenuShowsThePlayerAndDisplayWindowsAndClosingOnlyHides()
    {
        PlayerWindowTests.Menu(form, "reproductorToolStripMenuItem").PerformClick();
        Assert.True(Application.OpenForms.OfType<PlaybackForm>().Single().Visible);
        PlayerWindowTests.Menu(form, "showDisplayWindowsToolStripMenuItem").PerformClick();
        var background = Application.OpenForms.OfType<BackgroundForm>().Single();
        Assert.True(background.Visible);
        // An application exit, unlike the user, closes each of them.
        foreach (Form window in new Form[] { background, form, Application.OpenForms.OfType<PlaybackForm>().Single() })
        {
            var exit = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
            CueEditorsTests.Raise(window, "OnFormClosing", exit);
            Assert.False(exit.Cancel);
        }
        background.Dispose();

        form.Close();
        Assert.False(form.Visible);
        Assert.False(form.IsDisposed);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Norvovex.Components.Playback.View;
using Norvovex.Playback;
using Norvovex.View;
using Xunit;

/// <summary>
/// The player window, opened from the main window's View menu and driven through its buttons and
/// keys. Without a licence no cue plays, so no cue is ever active through PlaybackManager.
/// </summary>
public class PlayerWindowTests : IDisposable
{
    readonly MainForm main;
    readonly PlaybackForm form;

    static PlaybackManager Manager { get { return PlaybackManager.Instance; } }

    static Project Project { get { return ProjectManager.Instance.Project; } }

    public PlayerWindowTests()
    {
        TestProgram.Start();
        ProjectManager.Instance.Modified = false;
        main = MainForm.Instance;
        main.Show();
        Application.DoEvents();
        Manager.Reset();

        Menu(main, "ItmPlayerWindow").PerformClick();
        Application.DoEvents();
        form = Application.OpenForms.OfType<PlaybackForm>().Single();
    }

    public void Dispose()
    {
        ProjectManager.Instance.Modified = false;
        // The main window stops playback and disposes the player window as it closes.
        main.Close();
    }

    internal static ToolStripMenuItem Menu(Form form, string name)
    {
        return All(form.MainMenuStrip.Items).Single(i => i.Name == name);
    }

    static IEnumerable<ToolStripMenuItem> All(ToolStripItemCollection items)
    {
        foreach (var item in items.OfType<ToolStripMenuItem>())
        {
            yield return item;
            foreach (var inner in All(item.DropDownItems))
                yield return inner;
        }
    }

    T Find<T>(string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    DataGridView Grid { get { return Find<DataGridView>("GrdData"); } }

    void Press(string button)
    {
        Find<Button>(button).PerformClick();
        Application.DoEvents();
    }

    string Time { get { return Find<TextBox>("TbxTime").Text; } }

    static void Raise(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    static bool PumpUntil(Func<bool> condition)
    {
        var until = DateTime.Now.AddSeconds(5);
        while (!condition())
        {
            if (DateTime.Now > until)
                return false;
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return true;
    }

    /// <summary>
    /// Playback started in a test ends in it, even when the test fails, since xunit waits for the
    /// player window's clock worker before the test is over.
    /// </summary>
    internal static void StopPlayback()
    {
        Manager.Stop();
        var form = typeof(MainForm).GetField("playbackForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MainForm.Instance);
        var worker = typeof(PlaybackForm).GetField("clockWorker", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.True(PumpUntil(() => worker.GetValue(form) == null));
    }

    static void Cues(params long[] times)
    {
        for (int i = 0; i < times.Length; i += 2)
        {
            var cue = EditingCommandsTests.Caption(Project, "cue " + (i / 2 + 1));
            cue.Start = times[i];
            cue.End = times[i + 1];
        }
        // The grid fills only the rows it shows.
        Application.DoEvents();
    }

    [Fact]
    public void ListsTheTracksCuesWithTheirPreviewsAndTimesInTheWorkingLanguage()
    {
        Cues(1000, 2000, 3000, 4000);

        Assert.Equal(2, Grid.RowCount);
        Assert.Equal("2", Find<TextBox>("TbxCount").Text);
        var row = Grid.Rows[1];
        Assert.Equal("0:00:03.000", row.Cells["TbxStart"].FormattedValue);
        Assert.Equal("0:00:04.000", row.Cells["TbxEnd"].FormattedValue);
        Assert.Contains("cue 2", (string)row.Cells["TbxInfo"].Value);
        Assert.Same(Project.Track[1].GetPreview(Project.Languages.Default), row.Cells["PbxPreview"].Value);

        // The main window's working language is the player's too.
        CommandManager.Instance.Do(new CreateLanguageCmd(this));
        var second = Project.Languages[1];
        Dialogs.Answer(() => Menu(main, "ItmWorkingLanguage").PerformClick(),
            f => { Dialogs.Find<ComboBox>(f).SelectedItem = second.Id; Dialogs.Click("OK")(f); });
        Assert.Same(second, form.Language);
        Assert.DoesNotContain("cue 2", (string)Grid.Rows[1].Cells["TbxInfo"].Value);
    }

    [Fact]
    public void ButtonsActOnThePlaybackManagerAndTheClockShowsTheTime()
    {
        Cues(1000, 2000, 3000, 4000, 5000, 6000);
        var current = Find<TextBox>("TbxCurrent");

        Press("BtnNext");
        Assert.Equal(1, Manager.Index);
        Assert.Equal("2", current.Text);
        Assert.Equal("0:00:03.000", Time);
        Press("BtnPrevious");
        Assert.Equal("0:00:01.000", Time);

        // A cue number typed in the box, then Enter.
        current.Text = "3";
        Raise(current, "OnKeyPress", new KeyPressEventArgs('\r'));
        Assert.Equal(2, Manager.Index);
        Assert.Equal("0:00:05.000", Time);
        Grid.Rows[1].Selected = true;
        Press("BtnJump");
        Assert.Equal(1, Manager.Index);
        Press("BtnBegin");
        Assert.Equal(0, Manager.Index);

        // The cue is handed on and refused, and the position moves past it all the same.
        Press("BtnAction");
        Assert.Equal(1, Manager.Index);
        Assert.Empty(Manager.Handlers);

        try
        {
            Press("BtnPlay");
            Assert.Equal(PlaybackStatus.Playing, Manager.PlaybackStatus);
            Assert.True(PumpUntil(() => string.CompareOrdinal(Time, "0:00:03.100") > 0));
            Press("BtnStop");
            Assert.Equal(PlaybackStatus.Stopped, Manager.PlaybackStatus);
            Assert.True(PumpUntil(() => Time == PlaybackFormTime(Clock.Instance.Time)));

            Press("BtnRecord");
            Assert.Equal(PlaybackStatus.Recording, Manager.PlaybackStatus);
            Assert.True(Clock.Instance.IsRunning);
            Press("BtnReset");
            Assert.Equal(PlaybackStatus.Stopped, Manager.PlaybackStatus);
            Assert.Equal(0, Manager.Index);
            Assert.True(PumpUntil(() => Time == "0:00:00.000"));
        }
        finally
        {
            StopPlayback();
        }
    }

    static string PlaybackFormTime(long ms)
    {
        var t = TimeSpan.FromMilliseconds(ms);
        return string.Format("{0}:{1:00}:{2:00}.{3:000}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);
    }

    /// <summary>
    /// No cue becomes active without a licence, so the manager's slots are filled by hand with
    /// handlers that can't play, and one slot is left empty: a key that reaches it fails there.
    /// </summary>
    [Fact]
    public void NumberKeysStopTheActiveCueInTheirSlotAndZeroStopsThemAll()
    {
        Cues(1000, 2000, 3000, 4000);
        var handlers = (List<PlaybackHandler>)typeof(PlaybackManager)
            .GetField("handlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Manager);
        var idle = new PlaybackHandler(Project.Track[0], Enumerable.Empty<Norvovex.Components.Playing.Player>());
        handlers.AddRange(new[] { idle, idle, null });
        try
        {
            Grid.Focus();
            var key = new KeyEventArgs(Keys.D2);
            Raise(form, "OnKeyDown", key);
            Assert.True(key.Handled);
            Assert.Equal(0, Manager.Index);
            Assert.IsType<NullReferenceException>(Assert.Throws<TargetInvocationException>(
                () => Raise(form, "OnKeyDown", new KeyEventArgs(Keys.NumPad3))).InnerException);
            Assert.IsType<NullReferenceException>(Assert.Throws<TargetInvocationException>(
                () => Raise(form, "OnKeyDown", new KeyEventArgs(Keys.D0))).InnerException);

            // In the position box digits are typed, not taken as stop keys.
            Find<TextBox>("TbxCurrent").Focus();
            key = new KeyEventArgs(Keys.D3);
            Raise(form, "OnKeyDown", key);
            Assert.False(key.Handled);
        }
        finally
        {
            handlers.Clear();
        }
    }

    /// <summary>
    /// Past the last cue, the dispatcher's thread stops playback; the window shows it on its own
    /// thread.
    /// </summary>
    [Fact]
    public void PlaybackThatRunsPastTheLastCueStopsAndThePlayButtonShowsIt()
    {
        Cues(0, 200);
        var play = Find<Button>("BtnPlay");
        var threads = new List<int>();
        play.BackColorChanged += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
        try
        {
            Press("BtnPlay");
            Assert.True(PumpUntil(() => threads.Count == 2));
        }
        finally
        {
            StopPlayback();
        }
        Assert.Equal(PlaybackStatus.Stopped, Manager.PlaybackStatus);
        Assert.Equal(System.Drawing.Color.Black, play.BackColor);
        Assert.All(threads, t => Assert.Equal(Thread.CurrentThread.ManagedThreadId, t));
    }

    [Fact]
    public void ClosingHidesTheWindowAndDisposingItWhileTheClockRunsReturns()
    {
        Cues(1000, 2000);
        form.Close();
        Assert.False(form.Visible);
        Assert.False(form.IsDisposed);

        Menu(main, "ItmPlayerWindow").PerformClick();
        string time = Time;
        Press("BtnRecord");
        try
        {
            Assert.True(PumpUntil(() => Time != time));
        }
        finally
        {
            form.Dispose();
        }
        Assert.True(form.IsDisposed);
        Assert.True(Clock.Instance.IsRunning);
        Manager.Stop();
    }

    [Fact]
    public void ItsMenuShowsTheDisplayWindowsAndTheImmediateWindow()
    {
        Menu(form, "inmediatoToolStripMenuItem").PerformClick();
        Assert.True(Application.OpenForms.OfType<ImmediateForm>().Single().Visible);

        Menu(form, "showDisplayWindowsToolStripMenuItem").PerformClick();
        var background = Application.OpenForms.OfType<BackgroundForm>().Single();
        Assert.True(background.Visible);
        background.Dispose();
    }
}

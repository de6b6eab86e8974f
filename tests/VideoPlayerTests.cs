using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Norvovex.Components.Playback.View;
using Norvovex.Components.Playing;
using Norvovex.Components.Playing.Video;
using Norvovex.Components.Playing.View;
using Xunit;

/// <summary>
/// The caption player: one display window per language with a text area per region, as the
/// players find and start them with each project. Cues are played behind the licence check, at
/// the player, as the playback handler calls it.
/// </summary>
public class VideoPlayerTests : IDisposable
{
    static CommandManager Commands { get { return CommandManager.Instance; } }

    static VideoPlayer Player
    {
        get { return PlayerManager.Instance.RunningPlayers.OfType<VideoPlayer>().Single(); }
    }

    /// <summary>
    /// A new project with a second language, its display windows shown.
    /// </summary>
    Project TwoLanguages()
    {
        if (PlayerManager.Instance.Proxies.Count == 0)
            PlayerManager.Instance.Load();

        var project = TestProject.New();
        Commands.Do(new CreateLanguageCmd(this));
        PlayerManager.Instance.ShowViews();
        Pump();
        return project;
    }

    /// <summary>
    /// The display windows shown now, in the order of the project's languages.
    /// </summary>
    static List<VideoForm> Windows(Project project)
    {
        var shown = Application.OpenForms.OfType<VideoForm>().Where(f => f.Visible).ToList();
        return project.Languages.Select(l => shown.Single(f => f.Text == l.Id)).ToList();
    }

    static List<TextRegionControl> Areas(VideoForm form)
    {
        return form.Controls.OfType<TextRegionControl>().ToList();
    }

    static void Pump()
    {
        for (int i = 0; i < 10; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// How many pixels of the area on screen differ from the window's background.
    /// </summary>
    static int Drawn(VideoForm form, Control area)
    {
        form.BringToFront();
        Pump();
        using (var bmp = Screenshot(area.RectangleToScreen(area.ClientRectangle)))
        {
            int count = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() != form.BackColor.ToArgb())
                        count++;
            return count;
        }
    }

    static Bitmap Screenshot(Rectangle rect)
    {
        var bmp = new Bitmap(rect.Width, rect.Height);
        using (var g = Graphics.FromImage(bmp))
            g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
        return bmp;
    }

    public void Dispose()
    {
        // Closes the windows on the thread that made them.
        ProjectManager.Instance.DisposeProject();
    }

    [Fact]
    public void LoadingAProjectWithTwoLanguagesOpensAWindowPerLanguageWithATextAreaPerRegion()
    {
        var project = TwoLanguages();
        Commands.Do(new CreateRegionCmd(this));
        var file = Path.Combine(Path.GetTempPath(), "nvx-video-" + Guid.NewGuid().ToString("N") + ".xml");
        Assert.True(ProjectManager.Instance.SaveProject(file, false));
        ProjectManager.Instance.DisposeProject();
        Assert.DoesNotContain(Application.OpenForms.OfType<VideoForm>(), f => f.Visible);

        Assert.True(Commands.Do(new LoadProjectCmd(this, file)));
        project = ProjectManager.Instance.Project;
        PlayerManager.Instance.ShowViews();
        Pump();

        var windows = Windows(project);
        Assert.Equal(2, windows.Count);
        foreach (var window in windows)
        {
            var areas = Areas(window);
            Assert.Equal(project.Regions.Select(r => new Rectangle(r.Left, r.Top, r.Width, r.Height)),
                areas.Select(a => a.Bounds));
        }
        File.Delete(file);
    }

    [Fact]
    public void APlayedCaptionShowsInItsRegionOfEachWindowAndItsStopClearsIt()
    {
        var project = TwoLanguages();
        var cue = EditingCommandsTests.Caption(project, "Hello there");
        ((TextContent)cue.GetContent(project.Languages[1]))[0].Text = "Hola";
        cue.Prepare();

        var set = new List<TextContent>();
        var removed = new List<int>();
        Action<TextContent> onSet = c => set.Add(c);
        Action<int> onRemoved = i => removed.Add(i);
        TextRegionControl.onTextContentSetCallback += onSet;
        TextRegionControl.onTextContentRemovedCallback += onRemoved;
        try
        {
            var windows = Windows(project);
            Player.Play(cue);
            Pump();
            foreach (var window in windows)
                Assert.True(Drawn(window, Areas(window).Single()) > 20);
            Assert.Equal(project.Languages.Select(l => cue.GetContent(l)), set);

            Player.Stop(cue);
            Pump();
            foreach (var window in windows)
                Assert.Equal(0, Drawn(window, Areas(window).Single()));
            Assert.Equal(new[] { cue.Index, cue.Index }, removed);
        }
        finally
        {
            TextRegionControl.onTextContentSetCallback -= onSet;
            TextRegionControl.onTextContentRemovedCallback -= onRemoved;
        }
    }

    [Fact]
    public void AWindowClosedByTheUserIsShownAgain()
    {
        var project = TwoLanguages();
        var window = Windows(project)[1];

        window.Close();
        Pump();
        Assert.False(window.Visible);

        PlayerManager.Instance.ShowViews();
        Pump();
        Assert.Same(window, Windows(project)[1]);

        ProjectManager.Instance.DisposeProject();
        Assert.True(window.IsDisposed);
    }

    [Fact]
    public void AddingARegionAddsATextAreaToEachWindow()
    {
        var project = TwoLanguages();

        Commands.Do(new CreateRegionCmd(this));
        Assert.All(Windows(project), w => Assert.Equal(2, Areas(w).Count));

        Commands.Undo();
        Assert.All(Windows(project), w => Assert.Single(Areas(w)));
    }

    [Fact]
    public void MovingOrResizingAWindowIsSavedInTheProjectAndCanBeUndone()
    {
        var project = TwoLanguages();
        var window = Windows(project)[1];
        var props = project.Properties.Single(p => p.Id == "norvovex.outputs.video.v1" && p.Key == project.Languages[1].Id);

        window.SetBounds(300, 200, 500, 260);
        // The end of a drag, as the system tells the window.
        var end = Message.Create(window.Handle, 0x0232 /* WM_EXITSIZEMOVE */, IntPtr.Zero, IntPtr.Zero);
        typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { end });
        Assert.Equal(new[] { 200, 300, 500, 260 }, new[] { "top", "left", "width", "height" }.Select(props.GetInt32));

        Commands.Undo();
        Assert.Equal(new[] { 100, 100, 640, 480 }, new[] { "top", "left", "width", "height" }.Select(props.GetInt32));
        Assert.Equal(new Rectangle(100, 100, 640, 480), window.Bounds);
    }

    [Fact]
    public void ThePlacementPageOfTheSettingsMovesTheWindow()
    {
        var project = TwoLanguages();
        var proxy = PlayerManager.Instance.Proxies.OfType<VideoPlayerProxy>().Single();
        using (var page = proxy.GetPlayerControl())
        {
            var box = Dialogs.Find<GroupBox>(page, b => b.Text == project.Languages[1].ToString());
            var left = box.Controls.OfType<VideoOutputControl>().Single().Controls.OfType<NumericUpDown>().ElementAt(1);
            left.Value = 250;
            page.SaveProperties();
        }
        Assert.Equal(250, Windows(project)[1].Left);
        Assert.Equal(100, Windows(project)[0].Left);

        Commands.Undo();
        Assert.Equal(100, Windows(project)[1].Left);
    }

    [Fact]
    public void RegionOutlinesAndBordersAreShownAndHidden()
    {
        var project = TwoLanguages();
        var window = Windows(project)[0];
        var area = Areas(window).Single();
        Assert.Equal(0, Drawn(window, area));

        Player.ShowRegions(true);
        Assert.True(Drawn(window, area) > 0);
        Player.ShowRegions(false);
        Assert.Equal(0, Drawn(window, area));

        Player.ShowBorder(true);
        Assert.All(Windows(project), w => Assert.Equal(FormBorderStyle.None, w.FormBorderStyle));
        Player.ShowBorder(false);
        Assert.All(Windows(project), w => Assert.Equal(FormBorderStyle.Sizable, w.FormBorderStyle));
    }

    [Fact]
    public void TheCaptionBackgroundColourReachesEveryWindowAndIsNotRaisedBack()
    {
        var project = TwoLanguages();
        int raised = 0;
        Action<Color> onChange = c => raised++;
        VideoForm.onBackgroundColorChange += onChange;
        try
        {
            // As the general settings set it; the program hands the windows' own changes back to
            // this same method, so raising them here would never end.
            BackgroundColorManager.SetBackgroundColor(Color.Navy);
            Assert.All(Windows(project), w => Assert.Equal(Color.Navy, w.BackColor));
            Assert.Equal(0, raised);
        }
        finally
        {
            VideoForm.onBackgroundColorChange -= onChange;
            BackgroundColorManager.SetBackgroundColor(Color.Black);
        }
    }
}

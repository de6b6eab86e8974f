using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Xunit;

/// <summary>
/// The tool commands: reports, timings, sound grouping and imports, answering their dialogs.
/// </summary>
public class ToolCommandsTests : IDisposable
{
    static CommandManager Commands { get { return CommandManager.Instance; } }

    readonly string folder = Path.Combine(Path.GetTempPath(), "norvovex-tools-" + Guid.NewGuid().ToString("N"));

    public ToolCommandsTests()
    {
        Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Closes the modeless report the command left open and returns its text.
    /// </summary>
    static string TakeReport()
    {
        var report = Application.OpenForms.Cast<Form>().Single(f => f.Name == "ReportForm");
        string text = Dialogs.Find<TextBox>(report).Text;
        report.Close();
        return text;
    }

    [Fact]
    public void AnalyzeReportsOnTheChosenLanguage()
    {
        var project = TestProject.New();
        EditingCommandsTests.Caption(project, "one two", "three");
        EditingCommandsTests.Caption(project, "four");

        bool done = false;
        Dialogs.Answer(() => done = Commands.Do(new AnalyzeCmd(this)), EditingCommandsTests.Pick(project.Languages[0].Id));

        Assert.True(done);
        string report = TakeReport();
        Assert.Contains(string.Format(Norvovex.Properties.Resources.Track_CaptionCount_Format, 2), report);
        Assert.Contains(string.Format(Norvovex.Properties.Resources.Track_LineCount_Format, 3), report);
        // With no audio cues the audio figures are zero.
        Assert.Contains(string.Format(Norvovex.Properties.Resources.Track_AudioMeanDuration_Format, "   0.000"), report);
        Assert.Contains(string.Format(Norvovex.Properties.Resources.Track_AudioMaxDuration_Format, "   0.000"), report);
        Assert.False(ProjectManager.Instance.Modified);
        Assert.Null(Commands.LastCommand);
    }

    [Fact]
    public void ValidateReportsEachFaultyCue()
    {
        var project = TestProject.New();
        EditingCommandsTests.Caption(project, "fine");
        var late = EditingCommandsTests.Caption(project, "late");
        late.Start = 2000;
        late.End = 1000;
        EditingCommandsTests.Caption(project, "");
        // Audio and image files given as file URIs, and a video file outside the working folder, are found.
        var media = Path.Combine(folder, "a b.wav");
        File.WriteAllBytes(media, new byte[0]);
        var audio = (AudioContent)Cue.Create(AudioCue.TagName).Contents[0];
        audio.Location = new Uri(new Uri(media).AbsoluteUri);
        audio.Text = "a b";
        project.Track.Add(audio.Owner);
        var video = (VideoContent)Cue.Create(VideoCue.TagName).Contents[0];
        video.Location = new Uri(media);
        project.Track.Add(video.Owner);
        var image = (ImageContent)Cue.Create(ImageCue.TagName).Contents[0];
        image.Location = new Uri(new Uri(media).AbsoluteUri);
        image.Text = "a b";
        project.Track.Add(image.Owner);

        Assert.True(Commands.Do(new ValidateCmd(this)));

        var report = TakeReport().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(2, report.Length);
        Assert.Equal("     2  Error    The end time is earlier than the start time.", report[0]);
        Assert.StartsWith("     3  ", report[1]);
        Assert.EndsWith(string.Format(Norvovex.Properties.Resources.Caption_Line_Format, 1, Norvovex.Properties.Resources.LineContent_Text_Empty), report[1]);
    }

    [Fact]
    public void ResetClearsAllTimings()
    {
        var project = TestProject.New();
        var cue = EditingCommandsTests.Caption(project, "a");
        cue.Start = 1000;
        cue.End = 2500;
        project.Track.Add(Cue.Create(AudioCue.TagName));
        project.Track[1].End = 300;

        Assert.True(Commands.Do(new ResetCmd(this)));
        Assert.All(project.Track, c => Assert.Equal(0, c.Start + c.End));

        Commands.Undo();
        Assert.Equal(new long[] { 1000, 2500, 0, 300 }, new[] { cue.Start, cue.End, project.Track[1].Start, project.Track[1].End });
        Commands.Redo();
        Assert.Equal(0, cue.End);
    }

    [Fact]
    public void GroupsSoundCuesIntoOneRegion()
    {
        var project = TestProject.New();
        Commands.Do(new CreateRegionCmd(this));
        Region region = project.Regions[0], sounds = project.Regions[1];
        var sound = EditingCommandsTests.Caption(project, "thunder", "rain", "wind");
        sound[0].LineType = LineType.Sound;
        var speech = EditingCommandsTests.Caption(project, "hello", "there");

        Dialogs.Answer(() => Assert.True(Commands.Do(new GroupSoundsCmd(this))), EditingCommandsTests.Pick(sounds.Id));
        Assert.Same(sounds, sound.Region);
        Assert.Equal("thunder", EditingCommandsTests.Text(sound));
        Assert.Same(region, speech.Region);
        Assert.Equal("hello|there", EditingCommandsTests.Text(speech));

        Commands.Undo();
        Assert.Same(region, sound.Region);
        Assert.Equal("thunder|rain|wind", EditingCommandsTests.Text(sound));
        Assert.Equal(LineType.Sound, sound[0].LineType);
        Commands.Redo();
        Assert.Equal("thunder", EditingCommandsTests.Text(sound));
    }

    /// <summary>
    /// A short silent WAV file.
    /// </summary>
    static void WriteWav(string path)
    {
        using (var w = new BinaryWriter(File.Create(path)))
        {
            w.Write("RIFF".ToCharArray()); w.Write(36 + 8); w.Write("WAVEfmt ".ToCharArray());
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            w.Write("data".ToCharArray()); w.Write(8); w.Write(new byte[8]);
        }
    }

    /// <summary>
    /// Picks the folder in Mono's folder browser by walking its tree from My Computer, then OK.
    /// </summary>
    static Action<Form> Browse(string path)
    {
        return form =>
        {
            var tree = Dialogs.Find<TreeView>(form);
            var computer = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
            computer.Expand();
            var node = computer.Nodes.Cast<TreeNode>().First(n => "/".Equals(n.Tag));
            foreach (var part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
            }
            tree.SelectedNode = node;
            Dialogs.Click("OK")(form);
        };
    }

    [Fact]
    public void ImportsAudioFilesIntoTheAudioCuesInNameOrder()
    {
        var project = TestProject.New();
        Commands.Do(new CreateLanguageCmd(this));
        var language = project.Languages[1];
        foreach (var name in new[] { "b.wav", "c.wav", "a.wav" })
            WriteWav(Path.Combine(folder, name));
        for (int i = 0; i < 3; i++)
        {
            project.Track.Add(Cue.Create(AudioCue.TagName));
            EditingCommandsTests.Caption(project, "text");
        }
        var audio = project.Track.OfType<AudioCue>().ToList();
        Func<Language, string[]> files = l => audio.Select(c => ((AudioContent)c.GetContent(l)).Location)
            .Select(u => u == null ? null : Path.GetFileName(u.LocalPath)).ToArray();
        ProjectManager.Instance.Modified = false;

        bool done = false;
        Dialogs.Answer(() => done = Commands.Do(new ImportContentCmd(this)), EditingCommandsTests.Pick(language.Id), Browse(folder));

        Assert.True(done);
        Assert.Equal(new[] { "a.wav", "b.wav", "c.wav" }, files(language));
        Assert.Equal(new string[3], files(project.Languages[0]));
        Assert.True(ProjectManager.Instance.Modified);
    }

    /// <summary>
    /// Answers the message a task's worker shows, whether or not the task dialog was seen first.
    /// </summary>
    static Action<Form> AfterTask(Action<Form> answer)
    {
        return form =>
        {
            if (form.GetType().Name != "TaskForm")
            {
                answer(form);
                return;
            }
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var message = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f != form);
                if (message == null) return;
                timer.Dispose();
                answer(message);
            };
            timer.Start();
        };
    }

    [Fact]
    public void ImportingAudioFilesReportsACountMismatchAndDoesNothing()
    {
        var project = TestProject.New();
        WriteWav(Path.Combine(folder, "a.wav"));
        project.Track.Add(Cue.Create(AudioCue.TagName));
        project.Track.Add(Cue.Create(AudioCue.TagName));
        ProjectManager.Instance.Modified = false;

        bool done = true;
        string message = null;
        Action<Form> ok = form => { message = form.Text; Dialogs.Click("OK")(form); };
        Dialogs.Answer(() => done = Commands.Do(new ImportContentCmd(this)),
            EditingCommandsTests.Pick(project.Languages[0].Id), Browse(folder), AfterTask(ok));

        Assert.False(done);
        Assert.Equal("ImportContentCmd", message);
        Assert.All(project.Track, c => Assert.Null(((AudioContent)c.GetContent(project.Languages[0])).Location));
        Assert.False(ProjectManager.Instance.Modified);
    }

    [Fact]
    public void ImportsRegionsAndStylesFromAnotherProject()
    {
        var project = TestProject.New();
        Commands.Do(new CreateStyleCmd(this));
        project.Regions[0].Description = "from the other file";
        string file = Path.Combine(folder, "other.xml");
        Assert.True(ProjectManager.Instance.SaveProject(file, false));

        project = TestProject.New();
        Dialogs.Answer(() => Assert.True(Commands.Do(new ImportRegionsAndStylesCmd(this))),
            Dialogs.File(file),
            Dialogs.Click("OK"));

        Assert.Equal(new[] { project.Styles[0].Id, "ImportedStyle0", "ImportedStyle1" }, project.Styles.Select(s => s.Id));
        Assert.Equal(new[] { project.Regions[0].Id, "ImportedRegion0" }, project.Regions.Select(r => r.Id));
        Assert.Equal("from the other file", project.Regions[1].Description);
        Assert.True(ProjectManager.Instance.Modified);
    }
}

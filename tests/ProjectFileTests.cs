using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Norvovex;
using Norvovex.Commands;
using Xunit;
using Region = Norvovex.Region;
using ErrorEventArgs = Norvovex.ErrorEventArgs;

public class ProjectFileTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "nvx-" + Guid.NewGuid().ToString("N"));
    readonly object owner = new object();
    static ProjectManager Manager { get { return ProjectManager.Instance; } }

    public ProjectFileTests() { Directory.CreateDirectory(dir); }
    public void Dispose() { Directory.Delete(dir, true); }

    string Save(string name)
    {
        var file = Path.Combine(dir, name);
        Assert.True(Manager.SaveProject(file, false));
        return file;
    }

    [Fact]
    public void NewProjectReplacesTheOpenOne()
    {
        var old = TestProject.New();
        Assert.True(CommandManager.Instance.Do(new CreateProjectCmd(owner)));
        Assert.NotSame(old, Manager.Project);
        Assert.False(Manager.Modified);
    }

    [Fact]
    public void OpenSaveAndSaveAsWithVersionBump()
    {
        TestProject.New().Info.Id = "show";
        var file = Save("a.xml");
        Assert.True(CommandManager.Instance.Do(new LoadProjectCmd(owner, file)));
        Assert.Equal("show", Manager.Project.Info.Id);
        Assert.Equal(file, Manager.FileName);

        Manager.Project.Info.Author = "me";
        Manager.Modified = true;
        Assert.True(CommandManager.Instance.Do(new SaveProjectCmd(owner)));
        Assert.False(Manager.Modified);
        Assert.Contains("author=\"me\"", File.ReadAllText(file));

        var bumped = Path.Combine(dir, "b.xml");
        Dialogs.Answer(() => CommandManager.Instance.Do(new SaveProjectAsCmd(owner, true)), Dialogs.File(bumped));
        Assert.Equal(2, Manager.Project.Info.Version);
        var plain = Path.Combine(dir, "c.xml");
        Dialogs.Answer(() => CommandManager.Instance.Do(new SaveProjectAsCmd(owner, false)), Dialogs.File(plain));
        Assert.Equal(1, Manager.Project.Info.Version);
        Assert.Equal(plain, Manager.FileName);
        Assert.True(File.Exists(bumped));
    }

    [Fact]
    public void CloseAsksToSaveAndCanBeCancelled()
    {
        TestProject.New();
        Manager.Modified = true;
        Dialogs.Answer(() => Assert.False(CommandManager.Instance.Do(new DisposeProjectCmd(owner, true))), Dialogs.Click("Cancel"));
        Assert.NotNull(Manager.Project);
        // Saving, but cancelling the save's file dialog, keeps the project too.
        Dialogs.Answer(() => Assert.False(CommandManager.Instance.Do(new DisposeProjectCmd(owner, true))),
            Dialogs.Click("Yes"), Dialogs.Click("Cancel"));
        Assert.NotNull(Manager.Project);
        Assert.True(Manager.Modified);

        var file = Path.Combine(dir, "closed.xml");
        Dialogs.Answer(() => Assert.True(CommandManager.Instance.Do(new DisposeProjectCmd(owner, true))),
            Dialogs.Click("Yes"), Dialogs.File(file));
        Assert.Null(Manager.Project);
        Assert.True(File.Exists(file));
    }

    [Fact]
    public void UndoAndRedoOfUpdates()
    {
        var project = TestProject.New();
        var cue = Cue.Create("Text");
        project.Track.Add(cue);
        Assert.True(CommandManager.Instance.Do(new UpdateCmd<Cue>(owner, cue, "Start", 1500L)));
        var region = project.Regions.Default;
        Assert.True(CommandManager.Instance.Do(new UpdateCmd<Groupable>(owner, region, "Width", 400)));
        Assert.True(Manager.Modified);
        Assert.Equal(1500, cue.Start);
        Assert.Equal(400, region.Width);

        CommandManager.Instance.Undo();
        Assert.Equal(240, region.Width);
        CommandManager.Instance.Undo();
        Assert.Equal(0, cue.Start);
        CommandManager.Instance.Redo();
        Assert.Equal(1500, cue.Start);
        Assert.Same(region, project.Regions.Default);
    }

    [Fact]
    public void EveryCueTypeSurvivesSaveAndOpen()
    {
        var project = TestProject.New();
        var es = Language.Create();
        es.Culture = new System.Globalization.CultureInfo("es-ES");
        project.Languages.Add(es);
        var style = Style.Create();
        style.Color = Color.FromArgb(10, 20, 30);
        style.Font = new Font("Arial", 20, FontStyle.Bold, GraphicsUnit.Pixel);
        project.Styles.Add(style);
        var region = Region.Create();
        region.Alignment = TextAlignment.Right;
        region.Top = 300;
        project.Regions.Add(region);
        var speaker = Speaker.Create();
        speaker.SideStyle = style;
        speaker.Mode = SpeakingMode.Dash;
        speaker.Short = "B";
        project.Speakers.Add(speaker);
        project.Info.Description = "a show";

        var text = (TextCue)Cue.Create("Text");
        text.Region = region;
        text.Start = 1000; text.End = 2500; text.Marker = true; text.Comment = "first";
        text.CreateLine().Speaker = speaker;
        text.CreateLine().LineType = LineType.Music;
        ((TextContent)text.GetContent(es))[1].Text = "hola";
        ((TextContent)text.GetContent(es))[1].Intonation = "sings";
        var audio = (AudioCue)Cue.Create("Audio");
        audio.Level = -10; audio.Loop = true;
        ((AudioContent)audio.GetContent(es)).Location = new Uri(Path.Combine(dir, "a.wav"));
        ((AudioContent)audio.GetContent(es)).Text = "thunder";
        var video = (VideoCue)Cue.Create("Video");
        var image = (ImageCue)Cue.Create("Image");
        image.Region = region;
        var picture = Path.Combine(dir, "img", "p.png");
        ((ImageContent)image.GetContent(es)).Location = new Uri(picture);
        var capture = (AudioCaptureCue)Cue.Create("Capture");
        capture.Codec = "pcmu";
        var input = LocInputCue.Create(true);
        input.Id = "devices.local.audio.v1"; input.DoRecording = true;
        var remote = Cue.Create("Remote");
        foreach (var cue in new Cue[] { text, audio, video, image, capture, input, remote })
            project.Track.Add(cue);
        var file = Save("all.xml");

        Assert.True(CommandManager.Instance.Do(new LoadProjectCmd(owner, file)));
        var read = Manager.Project;
        Assert.NotSame(project, read);
        Assert.Equal(new[] { "Text", "Audio", "Video", "Image", "Capture", "Capture", "Remote" }, read.Track.Select(c => c.Name));
        Assert.IsType<LocInputCue>(read.Track[5]);
        Assert.Equal("a show", read.Info.Description);
        var readEs = read.Languages.Find(es.Id);
        Assert.Equal("es-ES", readEs.Culture.Name);
        var readStyle = read.Styles.Find(style.Id);
        Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), readStyle.Color.ToArgb());
        Assert.True(readStyle.Font.Bold);
        Assert.Equal(TextAlignment.Right, read.Regions.Find(region.Id).Alignment);
        var readSpeaker = read.Speakers.Find(speaker.Id);
        Assert.Same(readStyle, readSpeaker.SideStyle);
        Assert.Equal(SpeakingMode.Dash, readSpeaker.Mode);

        var readText = (TextCue)read.Track[0];
        Assert.Equal(1500, readText.Duration);
        Assert.True(readText.Marker);
        Assert.Equal("first", readText.Comment);
        Assert.Same(readSpeaker, readText[0].Speaker);
        Assert.Equal(LineType.Music, readText[1].LineType);
        Assert.Equal("[sings] hola", ((TextContent)readText.GetContent(readEs))[1].FullText);
        var readAudio = (AudioCue)read.Track[1];
        Assert.True(readAudio.Loop);
        Assert.Equal(-10, readAudio.Level);
        Assert.Equal("thunder", ((AudioContent)readAudio.GetContent(readEs)).Text);
        Assert.Equal(picture, ((ImageContent)read.Track[3].GetContent(readEs)).Location.LocalPath);
        Assert.Contains("location=\"img/p.png\"", File.ReadAllText(file));
        Assert.Equal("pcmu", ((AudioCaptureCue)read.Track[4]).Codec);
        Assert.True(((LocInputCue)read.Track[5]).DoRecording);
    }

    [Fact]
    public void OpeningAFileThatIsNotAProjectReportsAndLeavesAProject()
    {
        TestProject.New();
        var file = Path.Combine(dir, "bad.xml");
        File.WriteAllText(file, "<nothing/>");
        ErrorEventArgs error = null;
        EventHandler<ErrorEventArgs> handler = (s, e) => error = e;
        Manager.Error += handler;
        try
        {
            Assert.False(CommandManager.Instance.Do(new LoadProjectCmd(owner, file)));
        }
        finally { Manager.Error -= handler; }
        Assert.NotNull(error);
        Assert.NotNull(Manager.Project);
        Assert.Single(Manager.Project.Languages);
    }
}

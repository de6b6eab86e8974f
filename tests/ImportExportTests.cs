using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Norvovex.IO;
using Xunit;

/// <summary>
/// Subtitle import (.srt, .ass, .vs4) and export (.srt, .ass) of one language.
/// </summary>
public class ImportExportTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "norvovex-io-" + Guid.NewGuid().ToString("N"));

    public ImportExportTests()
    {
        Directory.CreateDirectory(this.dir);
    }

    public void Dispose()
    {
        Directory.Delete(this.dir, true);
    }

    string Write(string name, string text, Encoding encoding = null)
    {
        var file = Path.Combine(this.dir, name);
        File.WriteAllText(file, text, encoding ?? new UTF8Encoding(false));
        return file;
    }

    /// <summary>
    /// Answers Mono's open dialog as a user would: types the file's folder and clicks Open, then
    /// its full name and Open again. The dialog may start in a folder that does not exist (its
    /// "Desktop"), where Open refuses any name; and each step first lets the dialog list its
    /// folder, since Mono deadlocks when it is closed while still drawing thumbnails.
    /// </summary>
    internal static Action<Form> OpenFile(string file)
    {
        return form =>
        {
            var label = form.Controls.OfType<Label>().First(l => l.Text == "File name:");
            var name = form.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First();
            foreach (var text in new[] { Path.GetDirectoryName(file), file })
            {
                var until = DateTime.Now.AddMilliseconds(500);
                while (DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                name.Text = text;
                Dialogs.Click("Open")(form);
            }
        };
    }

    static string[] Texts(Cue cue, int language = 0)
    {
        return ((TextContent)cue.Contents[language]).Select(l => l.Text).ToArray();
    }

    [Fact]
    public void ImportCmdImportsSrtAsNewProject()
    {
        TestProject.New();
        // LF line ends and a ';' in the text.
        var file = this.Write("cues.srt",
            "1\n00:00:01,000 --> 00:00:04,000\nFirst line; with a semicolon\nSecond line\n\n" +
            "2\n00:00:05,500 --> 00:00:07,250\nHola\nMundo\n\n" +
            "3\n01:02:03,450 --> 01:02:05,000\nLast\ncue\n");

        bool done = false;
        Dialogs.Answer(() => done = CommandManager.Instance.Do(new ImportCmd(this)), OpenFile(file));

        Assert.True(done);
        var project = ProjectManager.Instance.Project;
        Assert.True(ProjectManager.Instance.Modified);
        Assert.Single(project.Languages);
        Assert.Single(project.Speakers);
        Assert.Equal(3, project.Track.Count);
        Assert.Equal(new long[] { 1000, 5500, 3723450 }, project.Track.Select(c => c.Start));
        Assert.Equal(new long[] { 4000, 7250, 3725000 }, project.Track.Select(c => c.End));
        Assert.Equal(new[] { "First line; with a semicolon", "Second line" }, Texts(project.Track[0]));
        Assert.Equal(new[] { "Hola", "Mundo" }, Texts(project.Track[1]));
        Assert.All(project.Track.Cast<TextCue>().SelectMany(c => c), l => Assert.Same(project.Speakers.Default, l.Speaker));
    }

    [Fact]
    public void ImportsAssStylesAndDialogue()
    {
        TestProject.New();
        ProjectManager.Instance.DisposeProject();
        // A dialogue ending in ']' is followed by more events; LF line ends.
        var file = this.Write("script.ass", string.Join("\n",
            "[Script Info]",
            "Title: Demo",
            "Original Script: Author",
            "",
            "[V4+ Styles]",
            "Format: Name, Fontname, Fontsize, PrimaryColour, SecondaryColour, OutlineColour, BackColour, Bold, Italic, Underline, StrikeOut, ScaleX, ScaleY, Spacing, Angle, BorderStyle, Outline, Shadow, Alignment, MarginL, MarginR, MarginV, Encoding",
            "Style: Default,Arial,20,&H00FFFFFF,&H000000FF,&H00000000,&H00000000,0,0,0,0,100,100,0,0,1,2,2,2,0,0,0,0",
            "Style: Shout,Arial,24,&H000000FF,&H000000FF,&H00000000,&H00000000,-1,-1,0,0,100,100,0,0,1,2,2,2,0,0,0,0",
            "",
            "[Events]",
            "Format: Layer, Start, End, Style, Name, MarginL, MarginR, MarginV, Effect, Text",
            "Dialogue: 0,0:00:01.00,0:00:04.00,Default,,0,0,0,,Hello\\NWorld [laughs]",
            "Dialogue: 0,0:01:02.50,0:01:05.00,Shout,,0,0,0,,Stop, now!",
            ""));

        Assert.True(ProjectManager.Instance.ImportProject(file));

        var project = ProjectManager.Instance.Project;
        Assert.Equal("Demo", project.Info.Id);
        Assert.Equal("Author", project.Info.Author);
        Assert.Equal(new[] { "Default", "Shout" }, project.Styles.Select(s => s.Id));
        var shout = project.Styles.Cast<Style>().Last();
        Assert.Equal(24f, shout.Font.Size);
        Assert.True(shout.Font.Bold);
        Assert.True(shout.Font.Italic);
        Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), shout.Color.ToArgb());
        Assert.Equal(2, project.Track.Count);
        Assert.Equal(new[] { "Hello", "World [laughs]" }, Texts(project.Track[0]));
        Assert.Equal(new[] { "Stop, now!" }, Texts(project.Track[1]));
        Assert.Equal(new long[] { 62500, 65000 }, new[] { project.Track[1].Start, project.Track[1].End });
        Assert.Equal("Shout", ((TextCue)project.Track[1]).First.Speaker.Id);
    }

    [Fact]
    public void ImportsVicomInTwoLanguages()
    {
        TestProject.New();
        ProjectManager.Instance.DisposeProject();
        var file = this.Write("show.vs4", string.Join("\r\n",
            "VICOM SURTITLE 4 FILE", "4", "DejaVu Serif", "24", "c:Yellow", "x", "x", "x", "x",
            "English", "Spanish", "0",
            "--bos", @"Hello\nWorld", "-", "Hola", "-", "first cue", "--eos",
            "--bos", "Bye", "-", @"Adios\namigos", "-", "", "--eos",
            ""));

        Assert.True(ProjectManager.Instance.ImportProject(file));

        var project = ProjectManager.Instance.Project;
        Assert.Equal(new[] { "English", "Spanish" }, project.Languages.Select(l => l.Id));
        var style = project.Styles.Cast<Style>().Single();
        Assert.Equal("DejaVu Serif", style.Font.Name);
        Assert.Equal(24f, style.Font.Size);
        Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), style.Color.ToArgb());
        Assert.Equal(2, project.Track.Count);
        Assert.Equal(new[] { "Hello", "World" }, Texts(project.Track[0], 0));
        Assert.Equal(new[] { "Hola", "" }, Texts(project.Track[0], 1));
        Assert.Equal("first cue", project.Track[0].Comment);
        Assert.Equal(new[] { "Bye", "" }, Texts(project.Track[1], 0));
        Assert.Equal(new[] { "Adios", "amigos" }, Texts(project.Track[1], 1));
    }

    [Fact]
    public void ExportsSrtAndAssThatImportBack()
    {
        var project = TestProject.New();
        var language = project.Languages.Default;
        foreach (var c in new[] { new { Start = 1000L, End = 2500L, Lines = new[] { "One; two", "three" } },
                                  new { Start = 3723450L, End = 3725000L, Lines = new[] { "Last" } } })
        {
            var cue = (TextCue)Cue.Create("Text");
            cue.Start = c.Start;
            cue.End = c.End;
            foreach (var text in c.Lines)
            {
                cue.CreateLine();
                ((TextContent)cue.GetContent(language)).Last.Text = text;
            }
            project.Track.Add(cue);
        }
        project.Info.Id = "Show";
        var srt = Path.Combine(this.dir, "out.srt");
        var ass = Path.Combine(this.dir, "out.ass");

        Exporter.Create(project, srt).Export(language);
        Exporter.Create(project, ass).Export(language);

        Assert.Equal("1", File.ReadLines(srt).First().TrimStart('\uFEFF'));
        foreach (var file in new[] { srt, ass })
        {
            ProjectManager.Instance.DisposeProject();
            Assert.True(ProjectManager.Instance.ImportProject(file));
            var back = ProjectManager.Instance.Project.Track;
            Assert.Equal(new long[] { 1000, 2500, 3723450, 3725000 }, new[] { back[0].Start, back[0].End, back[1].Start, back[1].End });
            Assert.Equal(new[] { "One; two", "three" }, Texts(back[0]));
            Assert.Equal(new[] { "Last" }, Texts(back[1]));
        }
        Assert.Equal("Show", ProjectManager.Instance.Project.Info.Id);
    }

    [Fact]
    public void UnknownExtensionIsReportedNotThrown()
    {
        TestProject.New();
        ProjectManager.Instance.DisposeProject();
        var file = this.Write("notes.doc", "text");
        Norvovex.ErrorEventArgs error = null;
        EventHandler<Norvovex.ErrorEventArgs> onError = (s, e) => error = e;
        ProjectManager.Instance.Error += onError;
        try
        {
            Assert.False(ProjectManager.Instance.ImportProject(file));
        }
        finally
        {
            ProjectManager.Instance.Error -= onError;
        }

        Assert.NotNull(error);
        Assert.Null(ProjectManager.Instance.Project);
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using Norvovex;
using Xunit;

/// <summary>
/// The program started in its own process, as the README starts it, for a new user each time.
/// </summary>
public class ProgramTests
{
    const uint Return = 0xff0d;
    const uint X = 0x78;

    static string NewHome()
    {
        var home = Path.Combine(Path.GetTempPath(), "nvx-home-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        return home;
    }

    /// <summary>
    /// A project with one caption, saved as the program saves it.
    /// </summary>
    static string ProjectFile(string home)
    {
        var file = Path.Combine(home, "show.xml");
        EditingCommandsTests.Caption(TestProject.New(), "Hello");
        Assert.True(ProjectManager.Instance.SaveProject(file, false));
        ProjectManager.Instance.Modified = false;
        return file;
    }

    /// <summary>
    /// A new user is first asked for the language of the program; Go, the default button, keeps
    /// the one offered.
    /// </summary>
    static ProgramProcess Start(string home, params string[] args)
    {
        var program = new ProgramProcess(home, args);
        for (int i = 0; i < 120 && !program.Process.HasExited && !program.Windows().Any(w => w.Value.Contains("Norvovex")); i++)
        {
            foreach (var window in program.Windows().Where(w => w.Value != "mono" && w.Value != "StartupForm"))
                program.Key(window.Key, Return);
            Thread.Sleep(500);
        }
        return program;
    }

    [Fact]
    public void StartShowsTheSplashThenTheMainWindowWithANewProject()
    {
        using (var program = Start(NewHome()))
        {
            program.WaitFor(name => name == "Untitled - Norvovex");
            Assert.Contains("StartupForm", program.Seen);
        }
    }

    [Fact]
    public void ASecondStartWithAFileOpensItInTheFirstWindow()
    {
        var home = NewHome();
        var file = ProjectFile(home);
        using (var first = Start(home))
        {
            first.WaitFor(name => name == "Untitled - Norvovex");
            using (var second = new ProgramProcess(home, file))
            {
                Assert.True(second.Process.WaitForExit(60000));
                first.WaitFor(name => name == "show.xml - Norvovex");
                Assert.Single(first.Windows(), w => w.Value.EndsWith("Norvovex"));
            }
        }
    }

    /// <summary>
    /// The project file given on the command line opens; cutting its caption leaves it modified,
    /// and Yes, the default answer, saves it.
    /// </summary>
    [Fact]
    public void ClosingWithUnsavedChangesAsksToSaveAndTheProcessEnds()
    {
        var home = NewHome();
        var file = ProjectFile(home);
        using (var program = Start(home, file))
        {
            var window = program.WaitFor(name => name == "show.xml - Norvovex");
            program.Key(window, X, control: true);
            program.WaitFor(name => name == "show.xml - Norvovex *");
            program.Close(window);
            var question = program.WaitFor(name => name != "mono" && !name.EndsWith("Norvovex *"));
            program.Key(question, Return);
            Assert.True(program.Process.WaitForExit(60000));
        }
        Assert.DoesNotContain("Hello", File.ReadAllText(file));
    }

    /// <summary>
    /// The media manager cannot make its folder where a file of that name stands.
    /// </summary>
    [Fact]
    public void AManagerThatFailsToLoadIsLoggedAndTheWindowStillOpens()
    {
        var home = NewHome();
        var data = Path.Combine(home, ".local", "share");
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "Media"), string.Empty);
        using (var program = Start(home))
            program.WaitFor(name => name == "Untitled - Norvovex");
        var log = Path.Combine(data, Norvovex.Properties.Settings.Default.Incident_Filepath);
        Assert.Contains("MediaManager", File.ReadAllText(log));
    }
}

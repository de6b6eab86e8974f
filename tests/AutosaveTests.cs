using System;
using System.IO;
using System.Threading;
using Norvovex;
using Norvovex.Components;
using Xunit;
using Settings = Norvovex.Properties.Settings;

/// <summary>
/// Autosave: its own thread saves the project to its file once every interval.
/// </summary>
public class AutosaveTests
{
    /// <summary>
    /// The interval is read from the settings before each wait, in minutes. Zero minutes makes the
    /// rounds follow one another, so the test does not wait minutes; the setting is not saved.
    /// </summary>
    [Fact]
    public void AutosaveWritesTheProjectToItsFileUntilItIsDisabled()
    {
        int interval = Settings.Default.Autosave_TimeInterval;
        var file = Path.Combine(Path.GetTempPath(), "nvx-autosave-" + Guid.NewGuid().ToString("N") + ".xml");
        var project = TestProject.New();
        Assert.True(ProjectManager.Instance.SaveProject(file, false));
        EditingCommandsTests.Caption(project, "Saved by itself");
        DateTime saved = project.Info.LastSaveTime;
        try
        {
            Settings.Default.Autosave_TimeInterval = 0;
            AutosaveController.Enable();
            for (int i = 0; i < 500 && project.Info.LastSaveTime == saved; i++)
                Thread.Sleep(10);

            // Disable wakes the thread at its next wait and ends it; the round under way finishes
            // first, so the file is whole. Nothing writes it afterwards.
            AutosaveController.Disable();
            Assert.Contains("Saved by itself", File.ReadAllText(file));
            File.Delete(file);
            Thread.Sleep(50);
            Assert.False(File.Exists(file));
        }
        finally
        {
            Settings.Default.Autosave_TimeInterval = interval;
            AutosaveController.Disable();
            File.Delete(file);
            ProjectManager.Instance.Modified = false;
        }
    }
}

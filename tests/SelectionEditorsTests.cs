using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norvovex;
using Norvovex.View;
using Norvovex.View.Grids;
using Xunit;

/// <summary>
/// The editors that work on the track grid's selection: several cues at once, and find and
/// replace. They take the grid the main window hosts; here it is set up as the main window sets
/// it up.
/// </summary>
public class SelectionEditorsTests
{
    /// <summary>
    /// The main window's track grid, showing the project.
    /// </summary>
    static TrackGrid Grid()
    {
        TestProgram.Start();
        // No unsaved changes, so the window's new project asks nothing.
        ProjectManager.Instance.Modified = false;
        var form = MainForm.Instance;
        form.Show();
        Application.DoEvents();
        return (TrackGrid)form.Controls.Find("TrgTrack", true)[0];
    }

    [Fact]
    public void SeveralCuesGetMuteMarkerSpeakerAndRegion()
    {
        var grid = Grid();
        var project = ProjectManager.Instance.Project;
        var cues = new[] { "a|b", "c", "d" }.Select(t => EditingCommandsTests.Caption(project, t.Split('|'))).ToList();
        var bob = Speaker.Create();
        bob.Id = "Bob";
        project.Speakers.Add(bob);
        var top = Region.Create();
        top.Id = "Top";
        project.Regions.Add(top);

        try
        {
            Dialogs.Answer(() => new EditionFormMultipleCues(new List<int> { 0, 2 }, grid).ShowDialog(), form =>
            {
                CueEditorsTests.Get<CheckBox>(form, "muteCheckbox").Checked = true;
                CueEditorsTests.Get<CheckBox>(form, "markerCheckbox").Checked = true;
                CueEditorsTests.Get<ComboBox>(form, "speakerCombobox").SelectedItem = "Bob";
                CueEditorsTests.Get<ComboBox>(form, "regionCombobox").SelectedItem = "Top";
                form.Close();
            });
        }
        finally { ProjectManager.Instance.Modified = false; grid.FindForm().Close(); }

        foreach (var cue in new[] { cues[0], cues[2] })
        {
            Assert.True(cue.Mute);
            Assert.True(cue.Marker);
            Assert.All(cue, line => Assert.Same(bob, line.Speaker));
            Assert.Same(top, cue.Region);
        }
        Assert.False(cues[1].Mute || cues[1].Marker);
        Assert.NotSame(bob, cues[1].First().Speaker);
        Assert.NotSame(top, cues[1].Region);
    }

    [Fact]
    public void FindAndReplaceInOneCueThenInAllAndUndo()
    {
        var grid = Grid();
        var project = ProjectManager.Instance.Project;
        foreach (var text in new[] { "the cat sat", "a dog", "cat food" })
            EditingCommandsTests.Caption(project, text);
        var form = new FindAndReplaceForm(grid);

        try
        {
            form.Show();
            CueEditorsTests.Get<TextBox>(form, "findTextbox").Text = "cat";
            CueEditorsTests.Get<TextBox>(form, "replaceTextbox").Text = "dog";

            CueEditorsTests.Get<Button>(form, "Find").PerformClick();
            Assert.Equal(new List<int> { 0 }, grid.SelectedIndexes);
            CueEditorsTests.Get<Button>(form, "replaceButton").PerformClick();
            Assert.Equal("the dog sat,a dog,cat food", EditingCommandsTests.Texts(project));

            string message = null;
            Dialogs.Answer(() => CueEditorsTests.Get<Button>(form, "replaceAllButton").PerformClick(),
                box => { message = CueEditorsTests.MessageText(box); Dialogs.Click("OK")(box); });
            Assert.Equal("the dog sat,a dog,dog food", EditingCommandsTests.Texts(project));
            Assert.Equal(string.Format(Norvovex.Properties.Resources.OcurrencesReplaced_Message, 1), message);

            CueEditorsTests.Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
            Assert.Equal("the dog sat,a dog,cat food", EditingCommandsTests.Texts(project));
        }
        finally
        {
            form.Close();
            ProjectManager.Instance.Modified = false;
            grid.FindForm().Close();
        }
    }
}

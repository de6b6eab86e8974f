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
public class CueEditorsPendingTests
{
    /// <summary>
    /// A track grid bound to the project, in a shown window. Dispose the grid's form afterwards.
    /// </summary>
    static TrackGrid Grid(Project project)
    {
        var grid = new TrackGrid { Dock = DockStyle.Fill };
        grid.SetNavigationElements(new ToolStripTextBox(), new ToolStripTextBox(), new ToolStripTextBox());
        var host = new Form();
        host.Controls.Add(grid);
        host.Show();
        grid.LoadProject(project);
        return grid;
    }

    [Fact]
    public void SeveralCuesGetMuteMarkerSpeakerAndRegion()
    {
        var project = TestProject.New();
        var cues = new[] { "a|b", "c", "d" }.Select(t => EditingCommandsTests.Caption(project, t.Split('|'))).ToList();
        var bob = Speaker.Create();
        bob.Id = "Bob";
        project.Speakers.Add(bob);
        var top = Region.Create();
        top.Id = "Top";
        project.Regions.Add(top);
        var grid = Grid(project);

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
        finally { grid.FindForm().Dispose(); }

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
        var project = TestProject.New();
        foreach (var text in new[] { "the cat sat", "a dog", "cat food" })
            EditingCommandsTests.Caption(project, text);
        var grid = Grid(project);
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
            grid.FindForm().Dispose();
        }
    }
}

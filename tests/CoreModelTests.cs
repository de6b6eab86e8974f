using System.Linq;
using Norvovex;
using Xunit;

public class CoreModelTests
{
    [Fact]
    public void NewProjectHasDefaultGroups()
    {
        var project = TestProject.New();
        Assert.Single(project.Languages);
        Assert.Single(project.Regions);
        Assert.Single(project.Styles);
        Assert.Single(project.Speakers);
        Assert.Same(project.Styles.Default, project.Speakers.Default.MainStyle);
    }

    [Fact]
    public void CuesOfEachKindFollowTheLanguages()
    {
        var project = TestProject.New();
        foreach (var name in new[] { "Text", "Audio", "Video", "Image", "Capture" })
            project.Track.Add(Cue.Create(name));
        Assert.Equal(new[] { "Text", "Audio", "Video", "Image", "Capture" }, project.Track.Select(c => c.Name));

        var second = Language.Create();
        project.Languages.Add(second);
        project.Track.CreateContent(second);
        Assert.All(project.Track, c => Assert.Equal(2, c.Contents.Count));
        Assert.All(project.Track, c => Assert.Same(c, c.GetContent(second).Owner));

        project.Track.RemoveContent(project.Languages.Default);
        Assert.All(project.Track, c => Assert.Same(second, c.Contents.Single().Language));
    }

    [Fact]
    public void TextLinesStayAlignedThroughEditsAndStates()
    {
        var project = TestProject.New();
        project.Languages.Add(Language.Create());
        var cue = (TextCue)Cue.Create("Text");
        cue.CreateLine();
        cue.CreateLine();
        var state = cue.State;
        cue.Insert(1, Line.Create());
        Assert.All(cue.Contents.Cast<TextContent>(), c => Assert.Equal(3, c.Count));
        cue.RemoveAt(0);
        Assert.All(cue.Contents.Cast<TextContent>(), c => Assert.Equal(2, c.Count));

        ((TextContent)state.Contents[0])[0].Text = "first";
        var changed = 0;
        cue.StateChanged += (s, e) => changed++;
        cue.State = state;
        Assert.Equal(1, changed);
        Assert.Equal(2, cue.Count);
        Assert.All(cue, l => Assert.Same(cue, l.Cue));
        Assert.All(cue.Contents, c => Assert.Same(cue, c.Owner));
        Assert.Equal("first", ((TextContent)cue.Contents[0])[0].Text);
        // The restored cue shares nothing with the snapshot.
        ((TextContent)state.Contents[0])[0].Text = "changed";
        Assert.Equal("first", ((TextContent)cue.Contents[0])[0].Text);
    }

    [Fact]
    public void ValidationReportsTimesIdsAndLength()
    {
        var project = TestProject.New();
        var cue = (TextCue)Cue.Create("Text");
        project.Track.Add(cue);
        cue.CreateLine();
        ((TextContent)cue.DefaultContent)[0].Text = "fine";
        cue.Start = 2000;
        cue.End = 1000;
        Assert.Contains(Norvovex.Properties.Resources.Cue_Time_Error, project.Track.Validate());

        cue.End = 3000;
        ((TextContent)cue.DefaultContent)[0].Text = new string('x', cue.Region.MaxLength + 1);
        cue.Validator.Validate();
        Assert.Equal(ValidationResult.Error, cue.Validator.Result);
        Assert.Contains(Norvovex.Properties.Resources.Caption_Text_Overflow, cue.Validator.Message);

        var style = Style.Create();
        project.Styles.Add(style);
        var copy = (Style)style.State;
        copy.Validator.Validate();
        Assert.Equal(ValidationResult.Ok, copy.Validator.Result);
        copy.Id = project.Styles.Default.Id.ToUpperInvariant();
        copy.Validator.Validate();
        Assert.Equal(Norvovex.Properties.Resources.Style_Id_Duplicated, copy.Validator.Message);
        copy.Id = " ";
        copy.Validator.Validate();
        Assert.Equal(Norvovex.Properties.Resources.Style_Id_Empty, copy.Validator.Message);
    }

    [Fact]
    public void FullTextMarksSpeakersByMode()
    {
        var project = TestProject.New();
        var ana = project.Speakers.Default;
        var bob = Speaker.Create();
        project.Speakers.Add(bob);
        ana.Short = "A";
        bob.Short = "B";
        var first = (TextCue)Cue.Create("Text");
        var second = (TextCue)Cue.Create("Text");
        project.Track.Add(first);
        project.Track.Add(second);
        first.CreateLine().Speaker = ana;
        second.CreateLine().Speaker = ana;
        second.CreateLine().Speaker = bob;
        var text = (TextContent)second.DefaultContent;
        text[0].Text = "hi";
        text[1].Text = "hello";

        ana.Mode = SpeakingMode.Short;
        bob.Mode = SpeakingMode.Short;
        Assert.Equal("(A) hi", text.GetFullText(0));
        Assert.Equal(string.Format("({0} - B) hello", bob.Id), text.GetFullText(1));
        ana.Mode = SpeakingMode.Label;
        Assert.Equal(string.Format("({0}) hi", ana.Id), text.GetFullText(0));
        ana.Mode = SpeakingMode.Dash;
        Assert.Equal("- hi", text.GetFullText(0));
        second[1].LineType = LineType.Music;
        bob.Mode = SpeakingMode.Normal;
        Assert.Equal("♪ hello ♪", text.GetFullText(1));
        second[1].LineType = LineType.Sound;
        Assert.Equal("(hello)", text.GetFullText(1));
    }

    [Fact]
    public void GroupRaisesEventsAndFindsIgnoringCase()
    {
        var project = TestProject.New();
        var events = new System.Collections.Generic.List<string>();
        project.Regions.ItemAdded += (s, e) => events.Add("added " + e.Index);
        project.Regions.ItemRemoved += (s, e) => events.Add("removed " + e.Index);
        project.Regions.ItemStateChanged += (s, e) => events.Add("changed " + e.Index);
        var region = Region.Create();
        project.Regions.Add(region);
        region.State = region.State;
        project.Regions.Remove(region);
        Assert.Equal(new[] { "added 1", "changed 1", "removed 1" }, events);
        Assert.Same(project.Regions.Default, project.Regions.Find(project.Regions.Default.Id.ToUpperInvariant()));
        Assert.Null(region.Group);
    }

    [Fact]
    public void TrackIndexerReplacesACueAsARemovalAndAnAddition()
    {
        var project = TestProject.New();
        var old = Cue.Create("Text");
        project.Track.Add(old);
        var events = new System.Collections.Generic.List<string>();
        project.Track.ItemAdded += (s, e) => events.Add("added " + e.Index);
        project.Track.ItemRemoved += (s, e) => events.Add("removed " + e.Index);
        project.Track.ItemStateChanged += (s, e) => events.Add("changed " + e.Index);
        var cue = Cue.Create("Audio");

        project.Track[0] = cue;
        cue.State = cue.State;
        old.State = old.State;

        Assert.Equal(new[] { "removed 0", "added 0", "changed 0" }, events);
        Assert.Same(project.Track, cue.Track);
        Assert.Null(old.Track);
    }

    [Fact]
    public void ErrorInfoHoldsForNoExceptionAndOneNeverThrown()
    {
        Assert.Equal(string.Empty, ErrorEventArgs.Empty.ErrorInfo);
        var info = new ErrorEventArgs(new System.IO.IOException("Disk full"), ErrorLevel.Error).ErrorInfo;
        Assert.Equal(":0;IOException;Disk full", info);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Xunit;

/// <summary>
/// The editing commands, each run through CommandManager as the program runs them.
/// </summary>
public class EditingCommandsTests
{
    static CommandManager Commands { get { return CommandManager.Instance; } }

    /// <summary>
    /// A text cue with one line per text, in the project's first language, added to the track.
    /// </summary>
    internal static TextCue Caption(Project project, params string[] texts)
    {
        var cue = (TextCue)Cue.Create(TextCue.TagName);
        var content = (TextContent)cue.GetContent(project.Languages.Default);
        foreach (var text in texts)
            cue.CreateLine();
        for (int i = 0; i < texts.Length; i++)
            content[i].Text = texts[i];
        project.Track.Add(cue);
        return cue;
    }

    /// <summary>
    /// The first language's text of each cue, lines joined by "|", cues by ",".
    /// </summary>
    internal static string Texts(Project project)
    {
        return string.Join(",", project.Track.Select(c => Text(c as TextCue)));
    }

    internal static string Text(TextCue cue)
    {
        var content = (TextContent)cue.GetContent(ProjectManager.Instance.Project.Languages.Default);
        return string.Join("|", content.Select(l => l.Text));
    }

    /// <summary>
    /// Picks the item in the ListForm and accepts it.
    /// </summary>
    internal static Action<Form> Pick(string item)
    {
        return form =>
        {
            Dialogs.Find<ComboBox>(form).SelectedItem = item;
            Dialogs.Click("OK")(form);
        };
    }

    Project Abcd()
    {
        var project = TestProject.New();
        foreach (var text in new[] { "a", "b", "c", "d" })
            Caption(project, text);
        return project;
    }

    [Fact]
    public void CopyFillsTheClipboardAndLeavesTrackAndUndoAlone()
    {
        var project = Abcd();

        Assert.True(Commands.Do(new CopyCmd(this, new List<int> { 2, 0 })));

        Assert.Equal(new[] { "a", "c" }, ProjectManager.Instance.Clipboard.Content.Select(c => Text((TextCue)c)));
        Assert.Equal("a,b,c,d", Texts(project));
        Assert.Null(Commands.LastCommand);
        Assert.False(ProjectManager.Instance.Modified);

        // Pasting twice gives copies, not the same cues again.
        Commands.Do(new PasteCmd(this, -1));
        Commands.Do(new PasteCmd(this, -1));
        Assert.Equal("a,c,a,c,a,b,c,d", Texts(project));
        Assert.Equal(8, project.Track.Distinct().Count());
    }

    [Fact]
    public void DeleteRemovesCuesAndUndoPutsThemBack()
    {
        var project = Abcd();
        var cues = project.Track.ToList();

        Assert.True(Commands.Do(new RemoveCueCmd(this, new List<int> { 3, 1 })));
        Assert.Equal("a,c", Texts(project));

        Commands.Undo();
        Assert.Equal(cues, project.Track.ToList());
        Commands.Redo();
        Assert.Equal("a,c", Texts(project));
    }

    [Fact]
    public void InsertsACueOfEachKind()
    {
        var project = Abcd();
        var kinds = new[] { "Text", "Audio", "Video", "Image", "Capture" };

        foreach (var kind in kinds)
            Assert.True(Commands.Do(new CreateCueCmd(this, kind, 1)));
        // Past the end appends.
        Assert.True(Commands.Do(new CreateCueCmd(this, "Text", 99)));

        Assert.Equal(new[] { "Text", "Capture", "Image", "Video", "Audio", "Text", "Text", "Text", "Text", "Text" },
            project.Track.Select(c => c.Name));
        Assert.Equal(2, ((TextCue)project.Track[5]).Count);
        Assert.Equal(2, ((TextCue)project.Track[9]).Count);

        for (int i = 0; i < 6; i++)
            Commands.Undo();
        Assert.Equal("a,b,c,d", Texts(project));
        Commands.Redo();
        Assert.Equal("Text", project.Track[1].Name);
        Assert.Equal(5, project.Track.Count);
    }

    [Fact]
    public void GroupItemsAreAddedRenamedAndRemoved()
    {
        var project = Abcd();
        var cue = project.Track[0];

        AddRenameRemove(project.Languages, new CreateLanguageCmd(this), i => new RemoveLanguageCmd(this, i));
        AddRenameRemove(project.Regions, new CreateRegionCmd(this), i => new RemoveRegionCmd(this, i));
        AddRenameRemove(project.Speakers, new CreateSpeakerCmd(this), i => new RemoveSpeakerCmd(this, i));
        AddRenameRemove(project.Styles, new CreateStyleCmd(this), i => new RemoveStyleCmd(this, i));

        // A language brings its content to every cue, and takes it away again.
        Commands.Do(new CreateLanguageCmd(this));
        var language = project.Languages.Last();
        Assert.All(project.Track, c => Assert.NotNull(c.GetContent(language)));
        Commands.Undo();
        Assert.All(project.Track, c => Assert.Null(c.GetContent(language)));

        // Removing a language and undoing gives the cues their own text back.
        Assert.True(Commands.Do(new RemoveLanguageCmd(this, 0)));
        Assert.Empty(cue.Contents);
        Commands.Undo();
        Assert.Equal("a", Text((TextCue)cue));
    }

    void AddRenameRemove<T>(Group<T> group, Command create, Func<int, Command> remove) where T : Groupable
    {
        int count = group.Count;

        Assert.True(Commands.Do(create));
        Assert.Equal(count + 1, group.Count);
        T item = group[count];
        string id = item.Id;

        Assert.True(Commands.Do(new UpdateCmd<Groupable>(this, item, "Id", "Renamed")));
        Assert.Equal("Renamed", item.Id);
        Commands.Undo();
        Assert.Equal(id, item.Id);
        Commands.Redo();

        // Not in use, so no replacement is asked for.
        Assert.True(Commands.Do(remove(count)));
        Assert.Equal(count, group.Count);
        Commands.Undo();
        Assert.Same(item, group[count]);
        Commands.Undo();
        Commands.Undo();
        Assert.Equal(id, item.Id);
        Assert.Equal(count, group.Count);
    }

    [Fact]
    public void RemovingASpeakerInUseMovesItsLinesToTheReplacement()
    {
        var project = Abcd();
        Commands.Do(new CreateSpeakerCmd(this));
        Commands.Do(new CreateSpeakerCmd(this));
        Speaker first = project.Speakers[0], maria = project.Speakers[1], third = project.Speakers[2];
        var lines = project.Track.Cast<TextCue>().Take(2).Select(c => c.First).ToList();
        lines.ForEach(l => l.Speaker = maria);

        // Cancel changes nothing.
        bool done = true;
        Dialogs.Answer(() => done = Commands.Do(new RemoveSpeakerCmd(this, 1)), Dialogs.Click("Cancel"));
        Assert.False(done);
        Assert.Equal(3, project.Speakers.Count);

        // The removed speaker is not offered.
        Dialogs.Answer(() => done = Commands.Do(new RemoveSpeakerCmd(this, 1)), form =>
        {
            Assert.Equal(new[] { first.Id, third.Id }, Dialogs.Find<ComboBox>(form).Items.Cast<string>());
            Pick(third.Id)(form);
        });
        Assert.True(done);
        Assert.Equal(new[] { first, third }, project.Speakers.ToArray());
        Assert.All(lines, l => Assert.Same(third, l.Speaker));

        Commands.Undo();
        Assert.Same(maria, project.Speakers[1]);
        Assert.All(lines, l => Assert.Same(maria, l.Speaker));
    }

    [Fact]
    public void RemovingARegionOrStyleInUseAsksForTheReplacement()
    {
        var project = Abcd();
        Commands.Do(new CreateRegionCmd(this));
        Commands.Do(new CreateStyleCmd(this));
        Region region = project.Regions[0], other = project.Regions[1];
        Style style = project.Styles[0], otherStyle = project.Styles[1];
        var speaker = project.Speakers[0];

        Dialogs.Answer(() => Assert.True(Commands.Do(new RemoveRegionCmd(this, 0))), Pick(other.Id));
        Assert.All(project.Track.Cast<TextCue>(), c => Assert.Same(other, c.Region));
        Dialogs.Answer(() => Assert.True(Commands.Do(new RemoveStyleCmd(this, 0))), Pick(otherStyle.Id));
        Assert.Same(otherStyle, speaker.MainStyle);
        Assert.Same(otherStyle, speaker.SideStyle);

        Commands.Undo();
        Commands.Undo();
        Assert.All(project.Track.Cast<TextCue>(), c => Assert.Same(region, c.Region));
        Assert.Same(style, speaker.MainStyle);
        Assert.Equal(new[] { region, other }, project.Regions.ToArray());
    }

    [Fact]
    public void InsertsEditsAndRemovesLines()
    {
        var project = TestProject.New();
        var cue = Caption(project, "one", "two");

        Assert.True(Commands.Do(new CreateLineCmd(this, cue, 1)));
        Assert.Equal("one||two", Text(cue));
        Assert.True(Commands.Do(new UpdateLineContentCmd(this, cue, project.Languages.Default, 1, "Text", "new")));
        Assert.Equal("one|new|two", Text(cue));
        Assert.True(Commands.Do(new RemoveLineCmd(this, cue, 0)));
        Assert.Equal("new|two", Text(cue));

        Commands.Undo();
        Assert.Equal("one|new|two", Text(cue));
        Commands.Undo();
        Assert.Equal("one||two", Text(cue));
        Commands.Undo();
        Assert.Equal("one|two", Text(cue));
        Commands.Redo();
        Commands.Redo();
        Assert.Equal("one|new|two", Text(cue));
    }

    [Fact]
    public void MovesLinesBetweenCuesSkippingOtherKinds()
    {
        var project = TestProject.New();
        var first = Caption(project, "one", "two");
        project.Track.Add(Cue.Create(AudioCue.TagName));
        var second = Caption(project, "three");
        first[1].LineType = LineType.Sound;

        Assert.True(Commands.Do(new MoveLineCmd(this, first, true)));
        Assert.Equal("one", Text(first));
        Assert.Equal("two|three", Text(second));
        Assert.Equal(LineType.Sound, second[0].LineType);

        Assert.True(Commands.Do(new MoveLineCmd(this, second, false)));
        Assert.Equal("one|two", Text(first));
        Assert.Equal("three", Text(second));

        Commands.Undo();
        Commands.Undo();
        Assert.Equal("one|two", Text(first));
        Assert.Equal("three", Text(second));
        Commands.Redo();
        Assert.Equal("two|three", Text(second));

        // No text cue before the first one: nothing to do.
        Assert.False(Commands.Do(new MoveLineCmd(this, first, false)));
    }

    [Fact]
    public void MovesWordsBetweenLinesAndCues()
    {
        var project = TestProject.New();
        var first = Caption(project, "one two", "three four");
        var second = Caption(project, "five");
        var language = project.Languages.Default;
        var content = (TextContent)first.GetContent(language);

        Assert.True(Commands.Do(new MoveWordCmd(this, content, 0, true)));
        Assert.Equal("one|two three four", Text(first));
        Assert.True(Commands.Do(new MoveWordCmd(this, content, 1, true)));
        Assert.Equal("one|two three", Text(first));
        Assert.Equal("four five", Text(second));
        Assert.True(Commands.Do(new MoveWordCmd(this, (TextContent)second.GetContent(language), 0, false)));
        Assert.Equal("one|two three four", Text(first));
        Assert.Equal("five", Text(second));

        Commands.Undo();
        Commands.Undo();
        Assert.Equal("one|two three four", Text(first));
        Assert.Equal("five", Text(second));
        Commands.Undo();
        Assert.Equal("one two|three four", Text(first));
    }

    [Fact]
    public void AppliesALinesFormatToTheOthers()
    {
        var project = TestProject.New();
        Commands.Do(new CreateSpeakerCmd(this));
        var maria = project.Speakers[1];
        var cue = Caption(project, "one", "two", "three");
        cue[1].Speaker = maria;
        cue[1].Off = true;
        cue[1].LineType = LineType.Sound;

        Assert.True(Commands.Do(new ApplyFormatCmd(this, cue, 1)));
        Assert.All(cue, l => Assert.Same(maria, l.Speaker));
        Assert.All(cue, l => Assert.True(l.Off));
        Assert.All(cue, l => Assert.Equal(LineType.Sound, l.LineType));
        Assert.Equal("one|two|three", Text(cue));

        Commands.Undo();
        Assert.Same(project.Speakers[0], cue[0].Speaker);
        Assert.False(cue[2].Off);
        Assert.Same(maria, cue[1].Speaker);
    }

    [Fact]
    public void PastesTheWindowsClipboardIntoTheLinesOfOneSpeaker()
    {
        var project = TestProject.New();
        Commands.Do(new CreateSpeakerCmd(this));
        var first = Caption(project, "", "");
        var second = Caption(project, "", "");
        second[1].Speaker = project.Speakers[1];
        System.Windows.Forms.Clipboard.SetText("Hello there my friend how are you doing today on this fine and sunny morning");

        Assert.True(Commands.Do(new ImportTextCmd(this, (TextContent)first.GetContent(project.Languages.Default))));
        Assert.Equal("Hello there my friend how are you|doing today on this fine and sunny", Text(first));
        Assert.Equal("morning|", Text(second));

        Commands.Undo();
        Assert.Equal("|", Text(first));
    }

    [Fact]
    public void ReplacesAWordInOneCueTakingBothWordsAsText()
    {
        var project = TestProject.New();
        var cue = Caption(project, "Is it (maybe) a cat?", "the cat, cat");
        var other = Caption(project, "cat");

        Assert.True(Commands.Do(new ReplaceWordInCue(this, 0, "(maybe)", "$1st", project.Languages.Default)));
        Assert.Equal("Is it $1st a cat?|the cat, cat", Text(cue));
        Assert.True(Commands.Do(new ReplaceWordInCue(this, 0, "CAT", "dog", project.Languages.Default, true)));
        Assert.Equal("Is it $1st a dog?|the dog, dog", Text(cue));
        Assert.Equal("cat", Text(other));
        Assert.Equal("Replace word", Commands.LastCommand.Name);

        Commands.Undo();
        Commands.Undo();
        Assert.Equal("Is it (maybe) a cat?|the cat, cat", Text(cue));
    }

    [Fact]
    public void ReplacesAWordInAllCuesOfALanguage()
    {
        var project = TestProject.New();
        Commands.Do(new CreateLanguageCmd(this));
        var first = Caption(project, "a (cat)", "no cat");
        var second = Caption(project, "(cat)? (cat)");
        var audio = (AudioCue)Cue.Create(AudioCue.TagName);
        var audioContent = (AudioContent)audio.GetContent(project.Languages.Default);
        audioContent.Text = "the (cat) purrs";
        project.Track.Add(audio);
        var other = (TextContent)first.GetContent(project.Languages[1]);
        other[0].Text = "a (cat)";

        // Each occurrence is replaced and counted, a repeat right after another too.
        string message = null;
        Dialogs.Answer(() => Assert.True(Commands.Do(new ReplaceWordInTrack(this, "(cat)", "dog", project.Languages.Default))),
            f => { message = CueEditorsTests.MessageText(f); Dialogs.Click("OK")(f); });
        Assert.Equal(string.Format(Norvovex.Properties.Resources.OcurrencesReplaced_Message, 4), message);
        Assert.Equal("a dog|no cat,dog? dog", Text(first) + "," + Text(second));
        Assert.Equal("the dog purrs", audioContent.Text);
        Assert.Equal("a (cat)", other[0].Text);

        Commands.Undo();
        Assert.Equal("a (cat)|no cat,(cat)? (cat)", Text(first) + "," + Text(second));
        Assert.Equal("the (cat) purrs", audioContent.Text);
        Dialogs.Answer(() => Commands.Redo(), Dialogs.Click("OK"));
        Assert.Equal("dog? dog", Text(second));
    }
}

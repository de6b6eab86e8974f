using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Commands;
using Norvovex.Components.Parsing.View;
using Norvovex.Parsing;
using Xunit;

/// <summary>
/// The text script import: ParseCmd, its options dialog, the parsers and EditingForm.
/// </summary>
public class TextScriptTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "norvovex-txt-" + Guid.NewGuid().ToString("N"));

    public TextScriptTests()
    {
        Directory.CreateDirectory(this.dir);
    }

    public void Dispose()
    {
        Directory.Delete(this.dir, true);
    }

    string Write(string text, Encoding encoding)
    {
        var file = Path.Combine(this.dir, "script.txt");
        File.WriteAllText(file, text, encoding);
        return file;
    }

    static string[] Texts(Cue cue)
    {
        return ((TextContent)cue.DefaultContent).Select(l => l.Text).ToArray();
    }

    /// <summary>
    /// Runs ParseCmd as the program does: its file and options dialogs answered through their
    /// controls, then each EditingForm by the next of the given answers. The progress form may
    /// show before or after the first EditingForm, and is left to close by itself.
    /// </summary>
    static bool Parse(string file, Action<Form> options, params Action<Form>[] edits)
    {
        bool done = false;
        var queue = new Queue<Action<Form>>(edits);
        Action<Form> next = form =>
        {
            if (form is EditingForm)
                queue.Dequeue()(form);
        };
        Dialogs.Answer(() => done = CommandManager.Instance.Do(new ParseCmd(new object())),
            new[] { ImportExportTests.OpenFile(file), options }.Concat(Enumerable.Repeat(next, edits.Length + 1)).ToArray());
        return done;
    }

    [Fact]
    public void ParseCmdImportsScriptUnderOptions()
    {
        TestProject.New();
        // UTF-16 with a byte order mark, so the encoding is detected.
        var file = this.Write(string.Join("\r\n",
            "#! Scene 1",
            "JOHN: Hello there, how are you today? I am fine thank you very much.",
            "",
            "MARY #s 00:00:05 #e 00:00:09 : [whispering] Quiet, please!",
            "NARRATOR #t-snd : Door slams",
            "#audio #s 00:00:12 #e 00:00:21 Thunder in the distance"), Encoding.Unicode);

        var done = Parse(file, form =>
        {
            Dialogs.Find<NumericUpDown>(form, n => n.Name == "maxCharsPerLineNumberSelector").Value = 20;
            Dialogs.Find<CheckBox>(form, c => c.Name == "fillWithEmptyLinesCheckbox").Checked = false;
            Dialogs.Find<CheckBox>(form, c => c.Name == "smartCueEndCheckbox").Checked = true;
            Dialogs.Click("OK")(form);
        });

        Assert.True(done);
        var project = ProjectManager.Instance.Project;
        var track = project.Track;
        Assert.Equal(5, track.Count);
        // Wrapped at 20 characters; "today?" ends its cue.
        Assert.Equal(new[] { "Hello there, how are", "you today?" }, Texts(track[0]));
        Assert.Equal("Scene 1", track[0].Comment);
        Assert.Equal(new[] { "I am fine thank you", "very much." }, Texts(track[1]));
        Assert.Equal("JOHN", ((TextCue)track[1]).First.Speaker.Id);
        Assert.Equal(new[] { "Quiet, please!" }, Texts(track[2]));
        Assert.Equal("whispering", ((TextContent)track[2].DefaultContent).First.Intonation);
        Assert.Equal(new long[] { 5000, 9000 }, new[] { track[2].Start, track[2].End });
        Assert.Equal(LineType.Sound, ((TextCue)track[3]).First.LineType);
        Assert.Equal("NARRATOR", ((TextCue)track[3]).First.Speaker.Id);
        var audio = (AudioCue)track[4];
        Assert.Equal("Thunder in the distance", ((AudioContent)audio.DefaultContent).Text);
        Assert.Equal(new long[] { 12000, 21000 }, new[] { audio.Start, audio.End });
        Assert.Equal(4, project.Speakers.Count);
    }

    [Fact]
    public void LineThatDoesNotParseOffersEditingForm()
    {
        TestProject.New();
        var file = this.Write(string.Join("\n",
            "JOHN - no colon here",
            "#audio",
            "MARY: Fine.",
            "no colon either"), new UTF8Encoding(false));
        bool unexpected = false;
        string offered = null;

        try
        {
            Parse(file, Dialogs.Click("OK"),
                form =>
                {
                    offered = Dialogs.Find<TextBox>(form).Text;
                    Dialogs.Find<TextBox>(form).Text = "JOHN: now with a colon";
                    Dialogs.Click("Retry")(form);
                },
                Dialogs.Click("Stop asking"),
                form => { unexpected = true; Dialogs.Click("Skip")(form); });
        }
        catch (InvalidOperationException)
        {
            // The last answers are there only for a form that may not open.
        }

        Assert.Equal("JOHN - no colon here", offered);
        Assert.False(unexpected);
        var track = ProjectManager.Instance.Project.Track;
        Assert.Equal(2, track.Count);
        Assert.Equal("now with a colon", Texts(track[0])[0]);
        Assert.Equal("Fine.", Texts(track[1])[0]);
    }

    /// <summary>
    /// The progress dialog stays until the import has stopped, which then counts as not done.
    /// </summary>
    [Fact]
    public void CancellingTheProgressDialogImportsNothing()
    {
        TestProject.New();
        var file = this.Write("JOHN: Hello.\nMARY: Fine.", new UTF8Encoding(false));
        bool done = true, open = false;

        Dialogs.Answer(() => done = CommandManager.Instance.Do(new ParseCmd(new object())),
            ImportExportTests.OpenFile(file), Dialogs.Click("OK"),
            form => { Dialogs.Click("Cancel")(form); open = form.Visible; });

        Assert.True(open);
        Assert.False(done);
        Assert.Empty(ProjectManager.Instance.Project.Track);
    }

    [Fact]
    public void TextParserWrapsByItsOptionsAndReadsIntonation()
    {
        TestProject.New();
        var parser = (TextParser)CueParser.Create("Text");
        const string line = "A: One two. Three four five six seven.";

        // Defaults: 2 lines of 37 characters, padded; the end strings count only with SmartNewLines.
        parser.CueEndDetectionStrings.Add("\\.");
        var cues = parser.Parse(line);
        Assert.Single(cues);
        Assert.Equal(new[] { "One two. Three four five six seven.", "" }, Texts(cues[0]));

        // The intonation is the first bracketed word only.
        cues = parser.Parse("A: [soft] Hi [pause] there");
        Assert.Equal("soft", ((TextContent)cues[0].DefaultContent).First.Intonation);
        Assert.Equal("Hi [pause] there", Texts(cues[0])[0]);

        parser.SmartNewLines = true;
        parser.MaxLinesPerCue = 3;
        cues = parser.Parse(line);
        Assert.Equal(new[] { "One two.", "", "" }, Texts(cues[0]));
        Assert.Equal(new[] { "Three four five six seven.", "", "" }, Texts(cues[1]));

        parser.FillWithEmptyLines = false;
        parser.MaxCharsPerLine = 10;
        cues = parser.Parse(line);
        Assert.Equal(new[] { "One two." }, Texts(cues[0]));
        Assert.Equal(new[] { "Three four", "five six", "seven." }, Texts(cues[1]));
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norvovex;
using Norvovex.View;
using Xunit;

/// <summary>
/// Tools > Spell check, with a small Hunspell dictionary the test makes in the program's ./dicts
/// folder.
/// </summary>
public class SpellCheckerTests : IDisposable
{
    readonly MainForm form;
    readonly bool madeFolder = !Directory.Exists("dicts");

    static ProjectManager Manager { get { return ProjectManager.Instance; } }

    public SpellCheckerTests()
    {
        TestProgram.Start();
        Directory.CreateDirectory("dicts");
        File.WriteAllText("dicts/xx_TEST.aff", "SET UTF-8\nTRY esianrtolcdugmphbyfvkwz\n");
        File.WriteAllText("dicts/xx_TEST.dic", "3\nhello\nthere\nworld\n");
        // The program discards the last session when a project closes.
        SpellCheckerForm.DiscardLastSession();
        Manager.Modified = false;
        form = MainForm.Instance;
        form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        Manager.Modified = false;
        if (!form.IsDisposed)
            form.Close();
        File.Delete("dicts/xx_TEST.aff");
        File.Delete("dicts/xx_TEST.dic");
        if (madeFolder)
            Directory.Delete("dicts");
        SpellCheckerForm.DiscardLastSession();
    }

    static T Field<T>(Form f, string name) where T : Control
    {
        return (T)f.Controls.Find(name, true)[0];
    }

    static void Key(Form f, Keys keys)
    {
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new KeyEventArgs(keys) });
    }

    [Fact]
    public void AMisspeltWordIsFoundWithSuggestionsAndReplacedOnceOrEverywhereUndoably()
    {
        var project = Manager.Project;
        EditingCommandsTests.Caption(project, "helo there");
        EditingCommandsTests.Caption(project, "wrold helo");
        var tools = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "ItmTools");

        Dialogs.Answer(() => tools.DropDownItems["ItmSpellCheck"].PerformClick(),
            f => f.BeginInvoke(new Action(() =>
            {
                Field<ComboBox>(f, "dictionaryCombobox").SelectedItem = "xx_TEST";
                Assert.Equal("1 / 3", Field<Label>(f, "currentErrorLabel").Text);
                Assert.Equal("helo", Field<Label>(f, "currentWordLabel").Text);
                var suggestions = Field<ListBox>(f, "suggestionsListBox");
                Assert.Equal("hello", suggestions.Items[0]);

                suggestions.SelectedIndex = 0;
                Field<Button>(f, "replaceWithSuggestionButton").PerformClick();
                Assert.Equal("hello there,wrold helo", EditingCommandsTests.Texts(project));
                Assert.Equal("wrold", Field<Label>(f, "currentWordLabel").Text);
                Key(f, Keys.Control | Keys.Z);
                Assert.Equal("helo there,wrold helo", EditingCommandsTests.Texts(project));

                Assert.Equal("helo", Field<Label>(f, "currentWordLabel").Text);
                suggestions.SelectedIndex = 0;
                // It tells how many were replaced, and again when redone.
                Field<Button>(f, "replaceAllWithSuggestionButton").PerformClick();
                Assert.Equal("hello there,wrold hello", EditingCommandsTests.Texts(project));
                Key(f, Keys.Control | Keys.Z);
                Assert.Equal("helo there,wrold helo", EditingCommandsTests.Texts(project));
                Key(f, Keys.Control | Keys.Y);
                Assert.Equal("hello there,wrold hello", EditingCommandsTests.Texts(project));
                Assert.Equal("1 / 1", Field<Label>(f, "currentErrorLabel").Text);
                Key(f, Keys.Escape);
            })),
            Dialogs.Click("OK"),
            Dialogs.Click("OK"));
    }

    /// <summary>
    /// No dictionary starts with the language's culture, so none is chosen; a file without an
    /// extension lies in the dictionaries folder.
    /// </summary>
    [Fact]
    public void WithNoDictionaryForTheLanguageTheErrorButtonsFindNone()
    {
        Manager.Project.Languages.Default.Culture = new CultureInfo("de");
        EditingCommandsTests.Caption(Manager.Project, "helo");
        File.WriteAllText("dicts/README", "");
        var tools = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "ItmTools");
        Form spell = null;
        try
        {
            Dialogs.Answer(() => tools.DropDownItems["ItmSpellCheck"].PerformClick(),
                f => (spell = f).BeginInvoke(new Action(() =>
                {
                    Assert.Null(Field<ComboBox>(f, "dictionaryCombobox").SelectedItem);
                    Field<Button>(f, "previousErrorButton").PerformClick();
                    Field<Button>(f, "nextErrorButton").PerformClick();
                })),
                m => { Assert.Equal(Norvovex.Properties.Resources.SpellCheck_ReachEnd, CueEditorsTests.MessageText(m)); Dialogs.Click("OK")(m); spell.BeginInvoke(new Action(() => Key(spell, Keys.Escape))); });
        }
        finally
        {
            File.Delete("dicts/README");
        }
    }
}

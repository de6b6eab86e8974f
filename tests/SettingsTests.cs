using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Components.HttpConnect;
using Norvovex.Components.Playing;
using Norvovex.Components.TcpConnect;
using Norvovex.View;
using Norvovex.View.Grids;
using Xunit;
using Settings = Norvovex.Properties.Settings;

/// <summary>
/// Tools > Options, driven through its pages as a user drives them. The settings it saves are the
/// user's own, so each test puts back what it found.
/// </summary>
public class SettingsTests : IDisposable
{
    static readonly string[] Saved =
    {
        "UI_Font", "UI_Highlight", "UI_GridColumnsEnabled", "UI_GridColumnsEnabledPlayer",
        "Autosave_Enabled", "Autosave_TimeInterval", "TcpConnect_SavedConfigs", "HttpConnect_SavedConfigs"
    };

    readonly Dictionary<string, object> saved = new Dictionary<string, object>();
    readonly MainForm form;

    static ProjectManager Manager { get { return ProjectManager.Instance; } }

    TrackGrid Grid { get { return (TrackGrid)form.Controls.Find("TrgTrack", true)[0]; } }

    public SettingsTests()
    {
        TestProgram.Start();
        // The program loads the players at start; the dialog has a page for two of them.
        if (PlayerManager.Instance.Proxies.Count == 0)
            PlayerManager.Instance.Load();
        foreach (var name in Saved)
            saved[name] = Settings.Default[name];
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
        foreach (var name in Saved)
            Settings.Default[name] = saved[name];
        Settings.Default.Save();
        // The general page starts autosave when the user's settings have it on.
        Norvovex.Components.AutosaveController.Disable();
        TcpConnectSettings.configurations = null;
        HttpConnectSettings.configurations = null;
    }

    void Options(Action<Form> answer, params Action<Form>[] more)
    {
        var item = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "ItmTools")
            .DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "ItmOptions");
        Dialogs.Answer(item.PerformClick, new[] { answer }.Concat(more).ToArray());
    }

    /// <summary>
    /// Shows a page of the dialog. Xvfb has no window manager to give the dialog focus, so the
    /// activation the pages load their data on is raised as the desktop would raise it.
    /// </summary>
    static Control Page(Form f, int index)
    {
        typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { EventArgs.Empty });
        var pages = Dialogs.Find<ListView>(f);
        pages.SelectedIndices.Clear();
        pages.Items[index].Selected = true;
        return f.Controls.Find("PnlMain", true)[0].Controls[0];
    }

    static T Field<T>(Control page, string name) where T : Control
    {
        return (T)page.Controls.Find(name, true)[0];
    }

    static void Commit(ComboBox box, object item)
    {
        box.SelectedItem = item;
        typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(box, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Runs the answer after the timer tick that found the dialog, so a dialog it opens can be
    /// answered in turn.
    /// </summary>
    static Action<Form> Later(Action<Form> answer)
    {
        return f => f.BeginInvoke(new Action(() => answer(f)));
    }

    [Fact]
    public void OptionsOpenOnEachPageAndTheGridTakesTheNewColourFontAndInterfaceMode()
    {
        var columns = Dialogs.Find<DataGridView>(Grid).Columns;
        Assert.True(columns[1].Visible);
        Color old = Settings.Default.UI_Highlight;
        string family = null;

        Options(Later(f =>
        {
            var types = new[] { typeof(GeneralSettingsControl), typeof(PlayerControl), typeof(PlayerControl), typeof(HttpConnectSettings), typeof(TcpConnectSettings), typeof(DictionarySettings) };
            var shown = Enumerable.Range(0, 6).Select(i => Page(f, i)).ToList();
            Assert.Equal(types, shown.Select(p => p.GetType()));
            Assert.NotSame(shown[1], shown[2]);

            var general = Page(f, 0);
            Commit(Field<ComboBox>(general, "CbxInterfaceType"), Norvovex.Properties.Resources.InterfaceMode_Simple);
            Commit(Field<ComboBox>(general, "CbxSize"), 14);
            var fonts = Field<ComboBox>(general, "CbxFont");
            var font = fonts.Items.Cast<FontFamily>().First(ff => ff.Name != Settings.Default.UI_Font.FontFamily.Name && ff.IsStyleAvailable(FontStyle.Regular) && ff.IsStyleAvailable(FontStyle.Italic));
            family = font.Name;
            Commit(fonts, font);

            // The colour dialog: a basic colour, then OK.
            Field<Button>(general, "selectMainHighlightColor").PerformClick();
            Dialogs.Click("OK")(f);
        }), PickABasicColour);

        Assert.Equal("5,6", Settings.Default.UI_GridColumnsEnabled);
        Assert.False(columns[1].Visible);
        Assert.True(columns[7].Visible);
        Assert.Equal(family, Grid.Font.FontFamily.Name);
        Assert.Equal(14f, Grid.Font.Size);
        Assert.NotEqual(old, Settings.Default.UI_Highlight);
        Assert.Equal(Settings.Default.UI_Highlight, Dialogs.Find<DataGridView>(Grid).DefaultCellStyle.SelectionBackColor);
    }

    [Fact]
    public void ATcpPresetSavedIsOfferedAgainWhenTheDialogReopens()
    {
        Options(f =>
        {
            var tcp = Page(f, 4);
            Field<ComboBox>(tcp, "languageToConfigureCombobox").SelectedIndex = 0;
            Field<CheckBox>(tcp, "sendTextCheckbox").Checked = true;
            Field<TextBox>(tcp, "hostTextBox").Text = "127.0.0.1";
            Field<NumericUpDown>(tcp, "portNumeric").Value = 4100;
            Field<TextBox>(tcp, "saveConfigTextBox").Text = "Stage";
            Dialogs.Click("Save")(f);
            Dialogs.Click("OK")(f);
        });

        Options(f =>
        {
            var tcp = Page(f, 4);
            var presets = Field<ComboBox>(tcp, "savedConfigCombobox");
            Assert.Contains("Stage", presets.Items.Cast<string>());
            Field<ComboBox>(tcp, "languageToConfigureCombobox").SelectedIndex = 0;
            Field<TextBox>(tcp, "hostTextBox").Text = "";
            presets.Text = "Stage";
            Dialogs.Click("Load")(f);
            Assert.Equal("127.0.0.1", Field<TextBox>(tcp, "hostTextBox").Text);
            Assert.Equal(4100, Field<NumericUpDown>(tcp, "portNumeric").Value);
            Dialogs.Click("Cancel")(f);
        });
    }

    /// <summary>
    /// The catalogue shipped beside the program names where each dictionary's .aff and .dic are
    /// fetched from: Debian's hunspell packages' folder, as file: URLs. The dictionaries folder is
    /// a new user's.
    /// </summary>
    [Fact]
    public void TheDictionariesPageInstallsAShippedDictionaryAndUninstallsIt()
    {
        var config = Path.Combine(Path.GetTempPath(), "norvovex-config-" + Guid.NewGuid().ToString("N"));
        var user = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        var installed = Path.Combine(config, "Norvovex", "dicts", "en_US");
        // A dictionary the user put there, which the catalogue does not name.
        Directory.CreateDirectory(Path.GetDirectoryName(installed));
        File.WriteAllText(Path.Combine(config, "Norvovex", "dicts", "xx_OWN.aff"), "");
        // Where the .dic would go, a folder: its download fails after the .aff's.
        Directory.CreateDirectory(installed + ".dic");
        Exception failure = null;
        try
        {
            // The failed install's message is answered while the page's steps wait.
            Options(Later(f =>
            {
                try
                {
                    var page = Page(f, 5);
                    var offered = Field<ListBox>(page, "availableDictsListbox");
                    Assert.Equal(new[] { "English (United States)", "Spanish (Spain)", "Catalan", "French (France)" }, offered.Items.Cast<string>());
                    Assert.Empty(Field<ListBox>(page, "installedDictsListbox").Items);
                    offered.SelectedIndex = 0;
                    Dialogs.Click("Install")(f);
                    Assert.False(File.Exists(installed + ".aff"));
                    Directory.Delete(installed + ".dic");
                    page = Page(f, 5);
                    Assert.Empty(Field<ListBox>(page, "installedDictsListbox").Items);

                    Field<ListBox>(page, "availableDictsListbox").SelectedIndex = 0;
                    Dialogs.Click("Install")(f);
                    Assert.Equal(File.ReadAllText("/usr/share/hunspell/en_US.dic"), File.ReadAllText(installed + ".dic"));
                    Assert.True(File.Exists(installed + ".aff"));

                    // Listed as installed when the page loads again.
                    page = Page(f, 5);
                    var list = Field<ListBox>(page, "installedDictsListbox");
                    Assert.Equal(new[] { "English (United States)" }, list.Items.Cast<string>());
                    list.SelectedIndex = 0;
                    Dialogs.Click("Uninstall")(f);
                    Assert.Empty(list.Items);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Dialogs.Click("Cancel")(f);
                }
            }), Dialogs.Click("OK"));
            Assert.Null(failure);
            Assert.False(File.Exists(installed + ".aff"));
            Assert.False(File.Exists(installed + ".dic"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", user);
            Directory.Delete(config, true);
        }
    }

    /// <summary>
    /// Clicks the first of the colour dialog's basic colours and accepts it.
    /// </summary>
    static void PickABasicColour(Form dialog)
    {
        var cell = Dialogs.Find<Control>(dialog, c => c.GetType().Name == "SmallColorControl");
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell, new object[] { EventArgs.Empty });
        Dialogs.Click("OK")(dialog);
    }
}

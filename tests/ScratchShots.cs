using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Norvovex;
using Norvovex.View;
using Xunit;

public class ScratchShots
{
    static void Shot(Form f, string name)
    {
        for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        var b = f.Bounds;
        using (var bmp = new Bitmap(b.Width, b.Height))
        {
            using (var g = Graphics.FromImage(bmp)) g.CopyFromScreen(b.Location, Point.Empty, b.Size);
            bmp.Save("/tmp/shots/" + name + ".png");
        }
    }

    [Fact]
    public void Shots()
    {
        var project = TestProject.New();
        var cue = EditingCommandsTests.Caption(project, "Hello world", "second line");
        cue.Start = 1000; cue.End = 3500;
        foreach (var n in new[] { AudioCue.TagName, ImageCue.TagName, AudioCaptureCue.TagName })
            project.Track.Add(Cue.Create(n));
        var lang = project.Languages.Default;
        string[] names = { "text", "audio", "image", "capture" };
        for (int i = 0; i < 4; i++)
        {
            int k = i;
            Dialogs.Answer(() => new EditionForm(k, lang).ShowDialog(), Dialogs.Click("OK"), f => { Shot(f, "edition-" + names[k]); f.Close(); });
        }
    }
}

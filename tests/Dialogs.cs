using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

/// <summary>
/// Answers the modal dialogs an action opens, as a user would: through their own controls.
/// </summary>
static class Dialogs
{
    /// <summary>
    /// Runs the action; each dialog it opens is handed, in turn, to the next answer. An answer
    /// that fails closes its dialog, and its failure is the test's once the action returns.
    /// </summary>
    public static void Answer(Action action, params Action<Form>[] answers)
    {
        int next = 0;
        Form last = null;
        ExceptionDispatchInfo failure = null;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (form == null || form == last) return;
            if (failure != null)
            {
                // After a failed answer, the dialogs that follow are closed unanswered.
                last = form;
                form.Close();
                return;
            }
            if (next >= answers.Length) return;
            last = form;
            try
            {
                answers[next++](form);
            }
            catch (Exception ex)
            {
                failure = failure ?? ExceptionDispatchInfo.Capture(ex);
                form.Close();
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Stop(); timer.Dispose(); }
        if (failure != null)
            failure.Throw();
        if (next < answers.Length)
            throw new InvalidOperationException(string.Format("{0} of {1} dialogs answered", next, answers.Length));
    }

    /// <summary>
    /// Clicks the button whose text is given, wherever it is in the form.
    /// </summary>
    public static Action<Form> Click(string text)
    {
        return form => Find<Button>(form, b => b.Text.Replace("&", "") == text).PerformClick();
    }

    /// <summary>
    /// Types a path into a file dialog's name box and accepts it.
    /// </summary>
    public static Action<Form> File(string path)
    {
        // Mono's file dialogs start on the desktop folder and refuse to go on when it is missing.
        System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
        return form =>
        {
            Find<ComboBox>(form, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Find<Button>(form, b => b.Text == "Save" || b.Text == "Open").PerformClick();
        };
    }

    public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            var t = c as T;
            if (t != null && (match == null || match(t))) return t;
            var inner = Find(c, match);
            if (inner != null) return inner;
        }
        return null;
    }
}

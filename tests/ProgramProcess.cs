using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

/// <summary>
/// The program started as the README starts it, in its own process on this display, with its
/// windows found and driven through the X server as a user's keyboard would.
/// </summary>
sealed class ProgramProcess : IDisposable
{
    static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Norvovex.exe");
    static readonly X11.ErrorHandler IgnoreErrors = (d, e) => 0;
    readonly IntPtr display;
    readonly StringBuilder output = new StringBuilder();
    readonly List<string> seen = new List<string>();
    readonly Thread watcher;
    readonly HashSet<IntPtr> others;
    volatile bool disposed;

    public Process Process { get; private set; }

    /// <summary>
    /// Starts the program for a user whose home is the given folder.
    /// </summary>
    public ProgramProcess(string home, params string[] args)
    {
        X11.XSetErrorHandler(IgnoreErrors);
        display = X11.XOpenDisplay(IntPtr.Zero);
        // The tests' own windows share the display; only windows made after the start count.
        others = new HashSet<IntPtr>(TopLevelWindows());
        var info = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        info.EnvironmentVariables["HOME"] = home;
        info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
        info.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, ".local", "share");
        Process = Process.Start(info);
        Process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        Process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        Process.BeginOutputReadLine();
        Process.BeginErrorReadLine();
        watcher = new Thread(Watch) { IsBackground = true };
        watcher.Start();
    }

    /// <summary>
    /// The names of the windows shown since the start, each once, in the order they came; a
    /// window shown for a moment is caught here when a wait would miss it.
    /// </summary>
    public string[] Seen
    {
        get { lock (seen) return seen.ToArray(); }
    }

    void Watch()
    {
        while (!disposed)
        {
            foreach (var window in Windows())
                lock (seen)
                    if (!seen.Contains(window.Value)) seen.Add(window.Value);
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// The names of the shown top-level windows. Xlib is not set up for threads here, so the
    /// connection is used by one thread at a time.
    /// </summary>
    public IEnumerable<KeyValuePair<IntPtr, string>> Windows()
    {
        lock (this)
            return ShownWindows();
    }

    List<IntPtr> TopLevelWindows()
    {
        IntPtr root, parent, children;
        int count;
        X11.XQueryTree(display, X11.XDefaultRootWindow(display), out root, out parent, out children, out count);
        var result = new List<IntPtr>();
        for (int i = 0; i < count; i++)
            result.Add(Marshal.ReadIntPtr(children, i * IntPtr.Size));
        if (children != IntPtr.Zero) X11.XFree(children);
        return result;
    }

    IEnumerable<KeyValuePair<IntPtr, string>> ShownWindows()
    {
        var result = new List<KeyValuePair<IntPtr, string>>();
        foreach (var window in TopLevelWindows().Where(w => !others.Contains(w)))
        {
            X11.XWindowAttributes attributes;
            IntPtr name;
            if (X11.XGetWindowAttributes(display, window, out attributes) == 0 || attributes.map_state != 2) continue;
            if (X11.XFetchName(display, window, out name) == 0 || name == IntPtr.Zero) continue;
            result.Add(new KeyValuePair<IntPtr, string>(window, Marshal.PtrToStringAnsi(name)));
            X11.XFree(name);
        }
        return result;
    }

    /// <summary>
    /// Waits for a shown window whose name matches, and returns it.
    /// </summary>
    public IntPtr WaitFor(Func<string, bool> match, int seconds = 60)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end && !Process.HasExited)
        {
            var found = Windows().FirstOrDefault(w => match(w.Value));
            if (found.Key != IntPtr.Zero) return found.Key;
            Thread.Sleep(20);
        }
        throw new TimeoutException("no window found; shown: " + string.Join(", ", Windows().Select(w => w.Value)) + "; output: " + output);
    }

    /// <summary>
    /// Asks the window to close, as its title bar's close button does.
    /// </summary>
    public void Close(IntPtr window)
    {
        lock (this)
            SendClose(window);
    }

    void SendClose(IntPtr window)
    {
        var e = new X11.XEvent { type = 33, display = display, window = window, format = 32,
            message_type = X11.XInternAtom(display, "WM_PROTOCOLS", false), l0 = X11.XInternAtom(display, "WM_DELETE_WINDOW", false) };
        X11.XSendEvent(display, window, false, IntPtr.Zero, ref e);
        X11.XFlush(display);
    }

    /// <summary>
    /// Types a key, with Control held when asked.
    /// </summary>
    public void Key(IntPtr window, uint keysym, bool control = false)
    {
        if (control) Send(window, 0xffe3, 2, 0);
        Send(window, keysym, 2, control ? 4u : 0);
        Send(window, keysym, 3, control ? 4u : 0);
        if (control) Send(window, 0xffe3, 3, 4);
    }

    void Send(IntPtr window, uint keysym, int type, uint state)
    {
        lock (this)
        {
            var e = new X11.XEvent { type = type, display = display, window = window, root = X11.XDefaultRootWindow(display),
                same_screen = 1, state = state, keycode = X11.XKeysymToKeycode(display, (IntPtr)keysym) };
            X11.XSendEvent(display, window, true, (IntPtr)(type == 2 ? 1 : 2), ref e);
            X11.XFlush(display);
        }
        Thread.Sleep(100);
    }

    public void Dispose()
    {
        disposed = true;
        watcher.Join();
        if (!Process.HasExited) Process.Kill();
        Process.WaitForExit();
        Process.Dispose();
        // The next program may get this one's window ids; they must be gone before it starts.
        for (int i = 0; i < 100 && !TopLevelWindows().All(others.Contains); i++)
            Thread.Sleep(50);
        X11.XCloseDisplay(display);
    }
}

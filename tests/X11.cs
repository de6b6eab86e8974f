using System;
using System.Runtime.InteropServices;

/// <summary>
/// Xlib, for the tests that drive windows through the X server as a user's keyboard and mouse do.
/// </summary>
static class X11
{
    public delegate int ErrorHandler(IntPtr display, IntPtr error);
    [DllImport("libX11.so.6")] public static extern IntPtr XSetErrorHandler(ErrorHandler handler);
    [DllImport("libX11.so.6")] public static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11.so.6")] public static extern int XCloseDisplay(IntPtr display);
    [DllImport("libX11.so.6")] public static extern IntPtr XDefaultRootWindow(IntPtr display);
    [DllImport("libX11.so.6")] public static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
    [DllImport("libX11.so.6")] public static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
    [DllImport("libX11.so.6")] public static extern int XGetWindowAttributes(IntPtr display, IntPtr window, out XWindowAttributes attributes);
    [DllImport("libX11.so.6")] public static extern int XFree(IntPtr data);
    [DllImport("libX11.so.6")] public static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
    [DllImport("libX11.so.6")] public static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XEvent e);
    [DllImport("libX11.so.6")] public static extern int XFlush(IntPtr display);
    [DllImport("libX11.so.6")] public static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
    [DllImport("libX11.so.6")] public static extern int XTranslateCoordinates(IntPtr display, IntPtr from, IntPtr to, int x, int y, out int toX, out int toY, out IntPtr child);

    /// <summary>
    /// Presses and releases the left button at a point of the screen, on the window that the X
    /// server gives a real click there: the deepest shown window under the point.
    /// </summary>
    public static void Click(System.Drawing.Point screen)
    {
        IntPtr display = XOpenDisplay(IntPtr.Zero), root = XDefaultRootWindow(display), window = root, child;
        int x, y;
        while (XTranslateCoordinates(display, root, window, screen.X, screen.Y, out x, out y, out child) != 0 && child != IntPtr.Zero)
            window = child;
        foreach (int type in new[] { 4, 5 })
        {
            var e = new XEvent { type = type, display = display, window = window, root = root, time = (IntPtr)Environment.TickCount,
                x = x, y = y, x_root = screen.X, y_root = screen.Y, state = type == 4 ? 0u : 0x100, button = 1, same_screen = 1 };
            XSendEvent(display, window, true, (IntPtr)(type == 4 ? 4 : 8), ref e);
        }
        XFlush(display);
        XCloseDisplay(display);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct XWindowAttributes
    {
        public int x, y, width, height, border_width, depth;
        public IntPtr visual, root;
        public int c_class, bit_gravity, win_gravity, backing_store;
        public IntPtr backing_planes, backing_pixel;
        public int save_under;
        public IntPtr colormap;
        public int map_installed, map_state;
        public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
        public int override_redirect;
        public IntPtr screen;
    }

    /// <summary>
    /// The fields of XKeyEvent, XButtonEvent and XClientMessageEvent that are set here, at their
    /// 64-bit offsets.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 192)]
    public struct XEvent
    {
        [FieldOffset(0)] public int type;
        [FieldOffset(24)] public IntPtr display;
        [FieldOffset(32)] public IntPtr window;
        [FieldOffset(40)] public IntPtr root;
        [FieldOffset(40)] public IntPtr message_type;
        [FieldOffset(48)] public int format;
        [FieldOffset(56)] public IntPtr l0;
        [FieldOffset(56)] public IntPtr time;
        [FieldOffset(64)] public int x;
        [FieldOffset(68)] public int y;
        [FieldOffset(72)] public int x_root;
        [FieldOffset(76)] public int y_root;
        [FieldOffset(80)] public uint state;
        [FieldOffset(84)] public uint keycode;
        [FieldOffset(84)] public uint button;
        [FieldOffset(88)] public int same_screen;
    }
}

using System.Drawing;
using Norvovex.Components.Playing.View;

namespace Norvovex.Components
{
    public static class PreviewController
    {
        /// <summary>
        /// Init must be called first to initiate the props
        /// </summary>
        public static void Init()
        {
            customWebBrowser.Width = 600;
            customWebBrowser.Height = 70;
            customWebBrowser.ScrollBarsEnabled = false;
        }

        public static int ViewHeight { get => customWebBrowser.Height; }

        private static CustomWebBrowser customWebBrowser = new CustomWebBrowser();
        public static Bitmap GeneratePreview(string html)
        {
            customWebBrowser.UpdateContent(html);
            Bitmap bmp = new Bitmap(customWebBrowser.Width, customWebBrowser.Height);
            Rectangle rect = new Rectangle(new Point(0, 0), customWebBrowser.Size);
            customWebBrowser.DrawToBitmap(bmp, rect);
            return bmp;
        }
    }
}

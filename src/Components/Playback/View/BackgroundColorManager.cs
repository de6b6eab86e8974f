/*
 * Keeps the current caption background color and, when it is set, passes it to the video form and
 * saves it to user settings.
 */
using Norvovex.Components.Playing.Video;
using System.Drawing;

namespace Norvovex.Components.Playback.View
{
	internal static class BackgroundColorManager
	{
		public static Color CurrentColor { get; private set; } = Color.Black;

		public static void SetBackgroundColor(Color color)
		{
			CurrentColor = color;
			VideoForm.SetBackgroundColor(color);
			Properties.Settings.Default.CaptionBackgroundColor = color;
			Properties.Settings.Default.Save();
		}
	}
}

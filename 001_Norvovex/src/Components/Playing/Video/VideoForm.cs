using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Norvovex.Components.Playing.Video
{
	/// <summary>
	/// The display window of one language's captions.
	/// </summary>
	public partial class VideoForm : Form
	{
		private static Color backgroundColor = Color.Black;

		public VideoForm()
		{
			BackColor = backgroundColor;
		}

		/// <summary>
		/// Applies the colour to every open display window and keeps it for the ones opened later.
		/// </summary>
		public static void SetBackgroundColor(Color color)
		{
			backgroundColor = color;
			foreach (VideoForm form in Application.OpenForms.OfType<VideoForm>().ToList())
				form.BackColor = color;
		}
	}
}

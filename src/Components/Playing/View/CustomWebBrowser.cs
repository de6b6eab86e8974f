using System.Windows.Forms;

namespace Norvovex.Components.Playing.View
{
	/// <summary>
	/// A browser that shows the HTML preview of a content.
	/// </summary>
	public class CustomWebBrowser : WebBrowser
	{
		string html;

		/// <summary>
		/// Shows the page, unless it is the one already shown: a reload would raise
		/// DocumentCompleted again, and its handlers call this method.
		/// </summary>
		public void UpdateContent(string html)
		{
			if (html == this.html)
				return;

			this.html = html;
			this.DocumentText = html;
		}
	}
}

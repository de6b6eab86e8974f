using System.Windows.Forms;

namespace Norvovex.Components.Playing.View
{
	/// <summary>
	/// The settings page of a part that has no settings.
	/// </summary>
	public class EmptyControl : UserControl
	{
		/// <summary>
		/// It shows nothing, so where it is stacked above other editors it takes no room.
		/// </summary>
		public EmptyControl()
		{
			this.Height = 0;
		}
	}
}

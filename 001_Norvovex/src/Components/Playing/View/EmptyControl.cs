using System.Windows.Forms;

namespace Norvovex.Components.Playing.View
{
	/// <summary>
	/// The settings page of a part that has no settings.
	/// </summary>
	public class EmptyControl : UserControl
	{
	}
}

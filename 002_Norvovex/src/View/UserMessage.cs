using System.Windows.Forms;
using Norvovex.Properties;

namespace Norvovex.View
{
	/// <summary>
	/// The program's message boxes.
	/// </summary>
	public static class UserMessage
	{
		public static void ShowInfo(string message)
		{
			MessageBox.Show(message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void ShowError(string message)
		{
			ShowError(Resources.AppName, message);
		}

		public static void ShowError(string caption, string message)
		{
			MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowWarning(string caption, string message)
		{
			MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Yes or No.
		/// </summary>
		public static DialogResult ShowQuestion1(string message)
		{
			return MessageBox.Show(message, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Yes, No or Cancel.
		/// </summary>
		public static DialogResult ShowQuestion2(string message)
		{
			return MessageBox.Show(message, Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}

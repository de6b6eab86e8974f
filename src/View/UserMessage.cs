using System.Windows.Forms;

namespace Norvovex.View
{
	/// <summary>
	/// The program's message boxes.
	/// </summary>
	public static class UserMessage
	{
		public static void ShowInfo(string message)
		{
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void ShowError(string message)
		{
			ShowError(Application.ProductName, message);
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
		public static DialogResult ShowYesNoQuestion(string message)
		{
			return MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Yes, No or Cancel.
		/// </summary>
		public static DialogResult ShowYesNoCancelQuestion(string message)
		{
			return MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}

/*
 * Shows a modal message box with an OK button and the error icon, blocking until it is dismissed.
 */
using System.Windows.Forms;

namespace HJCommon.Helper
{
	/// <summary>
	/// 错误提示窗口
	/// </summary>
	public sealed class HJErrorWindow
	{
		private HJErrorWindow()
		{
		}

		public static void ShowErrorWindow(string message)
		{
			MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}

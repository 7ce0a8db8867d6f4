/*
 * Shows the About form as a modal dialog; sender is not used.
 */
using HJSystemParams;

namespace HJMainUI.Pattens.HelpCommand
{
	/// <summary>
	/// 显示关于窗口
	/// </summary>
	public class AboutFrmCommand : ICommand
	{
		public void Execute(object sender)
		{
			FrmAbout frm = new FrmAbout();
			
			frm.ShowDialog();
		}
	}
}

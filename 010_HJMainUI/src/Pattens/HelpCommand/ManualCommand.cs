/*
 * Opens the user manual, a PDF in the manual folder under the program's startup directory, by
 * passing its path to iexplore.exe.
 */
using HJCommon.Helper;
using Infragistics.Win.UltraWinStatusBar;
using System.Diagnostics;

namespace HJMainUI.Pattens.HelpCommand
{
	/// <summary>
	/// 用户手册打开类
	/// </summary>
	public class ManualCommand : ICommand
	{

		#region 打开用户手册命令
		/// <summary>
		/// 打开用户手册命令
		/// </summary>
		/// <param name="sender">用户手册菜单按钮</param>
		public void Execute(object sender)
		{
			try
			{
				string strFile = System.Windows.Forms.Application.StartupPath;
                strFile = System.IO.Path.Combine(strFile, "manual", "5107网站伴侣用户手册.pdf");

				// Any failure to start the process, such as iexplore.exe not being found, shows an
				// error message asking the user to install a PDF reader.
				Process.Start("iexplore.exe",strFile);
			}
			catch
			{
				HJCommon.Helper.MsgBoxHelper.ShowErrorMessage("请确保你的计算机上已安装*.pdf文档阅读器！"); 
			}
		}
		#endregion
	}
}

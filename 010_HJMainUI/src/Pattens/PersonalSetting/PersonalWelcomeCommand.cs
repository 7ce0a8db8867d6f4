/*
 * Opens FrmPersonalSettingMain modally with SettingType.Welcome, and returns when the form is
 * closed. sender is not read.
 */
using System.Windows.Forms;
using HJMainUI.SectionPersonalSetting;

namespace HJMainUI.Pattens.PersonalSetting
{
	/// <summary>
	/// PersonalWelcomeCommand 的摘要说明
	/// </summary>
	public class PersonalWelcomeCommand : ICommand
	{
		#region 欢迎信息设置命令
		/// <summary>
		/// 欢迎信息设置命令
		/// </summary>
		/// <param name="sender">欢迎信息设置</param>
		public void Execute(object sender)
		{
			FrmPersonalSettingMain frm =
				new FrmPersonalSettingMain(SettingType.Welcome);
			frm.ShowDialog();
		}
		#endregion
	}
}

/*
 * Opens FrmPersonalSettingMain modally with SettingType.SmsSetting, and returns when the form is
 * closed. sender is not read.
 */
using System.Windows.Forms;
using HJMainUI.SectionPersonalSetting;

namespace HJMainUI.Pattens.PersonalSetting
{
	/// <summary>
	/// SMSSettingCommand 的摘要说明。
	/// </summary>
	public class SMSSettingCommand : ICommand
	{
		#region 短信收发设置命令
		/// <summary>
		/// 短信收发设置命令
		/// </summary>
		/// <param name="sender">短信收发设置菜单按钮</param>
		public void Execute(object sender)
		{
			FrmPersonalSettingMain frm =
				new FrmPersonalSettingMain(SettingType.SmsSetting);
			frm.ShowDialog();
		}
		#endregion

	}
}

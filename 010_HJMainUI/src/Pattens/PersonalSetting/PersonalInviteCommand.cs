/*
 * Opens FrmPersonalSettingMain modally with SettingType.Invite, and returns when the form is
 * closed. sender is not read.
 */
using System.Windows.Forms;
using HJMainUI.SectionPersonalSetting;


namespace HJMainUI.Pattens.PersonalSetting
{
	/// <summary>
	/// PersonalInviteCommand 的摘要说明。
	/// </summary>
	public class PersonalInviteCommand : ICommand
	{
		#region 邀请设置命令
		/// <summary>
		/// 邀请设置命令
		/// </summary>
		/// <param name="sender">邀请设置菜单按钮</param>
		public void Execute(object sender)
		{
			FrmPersonalSettingMain frm =
				new FrmPersonalSettingMain(SettingType.Invite);
			frm.ShowDialog();
		}
		#endregion

	}
}

/*
 * Opens FrmPersonalSettingMain modally with SettingType.PersonalInfor. The other PersonalSetting
 * commands differ only in the SettingType they pass.
 */
using System.Windows.Forms;
using HJMainUI.SectionPersonalSetting;

namespace HJMainUI.Pattens.PersonalSetting
{
	/// <summary>
	/// PersonalInforCommand 的摘要说明。
	/// </summary>
	public class PersonalInforCommand : ICommand
	{
		#region 信息更改命令
		/// <summary>
		/// 信息更改命令
		/// </summary>
		/// <param name="sender">信息更改菜单按钮</param>
		public void Execute(object sender)
		{
			FrmPersonalSettingMain frm =
				new FrmPersonalSettingMain(SettingType.PersonalInfor);
			frm.ShowDialog();
		}
		#endregion
	}
}

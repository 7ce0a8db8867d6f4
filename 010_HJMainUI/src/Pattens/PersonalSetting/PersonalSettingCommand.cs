/*
 * Opens FrmPersonalSettingMain modally with SettingType.Setting, and returns when the form is
 * closed. sender is not read.
 */
using System.Windows.Forms;
using HJMainUI.SectionPersonalSetting;

namespace HJMainUI.Pattens.PersonalSetting
{
	/// <summary>
	/// PersonalSettingCommand 的摘要说明。
	/// </summary>
	public class PersonalSettingCommand : ICommand
	{
		#region 个性化设置命令
		/// <summary>
		/// 个性化设置命令
		/// </summary>
		/// <param name="sender">个性化设置菜单按钮</param>
		public void Execute(object sender)
		{
			FrmPersonalSettingMain frm =
				new FrmPersonalSettingMain(SettingType.Setting);
			frm.ShowDialog();
		}
		#endregion

	}
}

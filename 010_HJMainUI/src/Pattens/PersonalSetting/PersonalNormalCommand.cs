/*
 * Opens FrmPersonalSettingMain modally with SettingType.Noraml, and returns when the form is
 * closed. sender is not read.
 */
using System.Windows.Forms;
using HJMainUI.SectionPersonalSetting;

namespace HJMainUI.Pattens.PersonalSetting
{
	/// <summary>
	/// PersonalNormalCommand 的摘要说明
	/// </summary>
	public class PersonalNormalCommand : ICommand
	{
		#region 正常资讯收发命令
		/// <summary>
		/// 正常资讯收发命令
		/// </summary>
		/// <param name="sender">正常资讯收发菜单按钮</param>
		public void Execute(object sender)
		{
			FrmPersonalSettingMain frm =
				new FrmPersonalSettingMain(SettingType.Noraml);
			frm.ShowDialog();
		}
		#endregion
	}
}

using System.Windows.Forms;
using HJMainUI.SectionPersonalSetting;

namespace HJMainUI.Pattens.PersonalSetting
{
	/// <summary>
	/// PersonalSignCommand 的摘要说明。
	/// </summary>
	public class PersonalSignCommand : ICommand
	{
		#region 签名设置命令
		/// <summary>
		/// 签名设置命令
		/// </summary>
		/// <param name="sender">签名设置菜单按钮</param>
		public void Execute(object sender)
		{
            // This opens the same signature dialog as the OtherCommands version, modally.
            HJMainUI.HJOthers.FrmSign frm = new HJOthers.FrmSign();
			frm.ShowDialog();
		}
		#endregion
	}
}

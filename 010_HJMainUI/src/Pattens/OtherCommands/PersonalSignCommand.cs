/*
 * Opens the signature form FrmSign modally and returns when it closes; sender is not used.
 */
using HJCommon;
using HJCommon.Helper;
using HJMainUI.HJOthers;

using HJSystemParams;
using System.Windows.Forms;

namespace HJMainUI.Pattens.OtherCommands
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
            // A class of the same name in HJMainUI.Pattens.PersonalSetting opens the same form;
            // the two namespaces keep them apart.
            HJMainUI.HJOthers.FrmSign frm = new FrmSign();
            frm.ShowDialog();
		}
		#endregion

    }
}

/*
 * Shows FrmSettingConfirm as a modal dialog; Execute returns once it closes.
 */
using System.Windows.Forms;
using HJCommon.Helper;
using HJMainUI.HJOthers;

namespace HJMainUI.Pattens.HelpCommand
{
	/// <summary>
	/// SetConfirmCommand 的摘要说明。
	/// </summary>
	public class SetConfirmCommand : ICommand
	{
		public void Execute(object sender)
		{
			FrmSettingConfirm frm = new FrmSettingConfirm();
			frm.ShowDialog(); 

		}
	}
}

/*
 * Opens the data grid column settings form modally; sender is not used and nothing is read back
 * after it closes.
 */
using System.Windows.Forms;

namespace HJMainUI.Pattens.OtherCommands
{
	/// <summary>
	/// DataGridColumnSettingCommand 的摘要说明。
	/// </summary>
	public class DataGridColumnSettingCommand : ICommand
	{
		public void Execute(object sender)
		{
			HJMainUI.HJOthers.FrmDataGridColumnSetting frm = new HJOthers.FrmDataGridColumnSetting();
			frm.ShowDialog();
		}
	}
}

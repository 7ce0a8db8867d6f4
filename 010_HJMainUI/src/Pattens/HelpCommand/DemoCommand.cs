/*
 * Opens SystemParams.DemoUrl through FunctionUtility.StartExplore; sender is not used.
 */
using System.Windows.Forms;
using HJCommon;
using HJSystemParams;

namespace HJMainUI.Pattens.HelpCommand
{
	/// <summary>
	/// DemoCommand 的摘要说明。
	/// </summary>
    public class DemoCommand : ICommand
	{
		public void Execute(object sender)
		{
			FunctionUtility.Instance.StartExplore(SystemParams.Instance.DemoUrl);
		}
	}
}

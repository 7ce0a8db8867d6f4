/*
 * Opens the quick test page whose address is SystemParams.SQuickXPurl with the session's company
 * id appended.
 */
using System.Windows.Forms;
using HJCommon.Helper;
using HJSystemParams;
using HJCommon;


namespace HJMainUI.Pattens.HelpCommand
{
	/// <summary>
	/// 页面测试
	/// </summary>
	public class QuicklyTestCommand : ICommand
	{
		/// <summary>
		/// 打开快速测试页面
		/// </summary>
		/// <param name="sender"></param>		
		public void Execute(object sender)
		{
			// No separator is inserted, so the configured base must already end where the id
			// belongs.
			string url=SystemParams.Instance.SQuickXPurl+HJSession.Instance.Credential.CompanyId;
			FunctionUtility.Instance.StartExplore(url);

		}
	
	}
}

/*
 * Drives the main form's explorer bar through the MainUIManageCenter singleton: ShowGroup selects
 * a section by key, and ExecuteLinkLabel passes a parameter string to the active section's
 * control.
 */
using System.Windows.Forms;
using HJMainUI;
using HJCommon;
using Infragistics.Win.UltraWinExplorerBar;
using HJSystemParams;
using HJCommon.Helper;

namespace HJMainUI.Pattens
{
	/// <summary>
	/// CommonMenuManager 的摘要说明。
	/// </summary>
	public class CommonMenuManager
	{
		public CommonMenuManager()
		{

		}

		#region 显示组
		/// <summary>
		/// 显示组
		/// </summary>
		/// <param name="groupKey">组的KEY</param>
		public void ShowGroup(string groupKey)
		{
			MainUIManageCenter.Instance.MainForm.MainExplorerBar.SelectSection(groupKey);
		}
		#endregion

		#region 执行超链接
		/// <summary>
		/// 执行超链接
		/// </summary>
		/// <param name="parm">参数</param>
		public void ExecuteLinkLabel(string parm)
		{
			// Goes to whichever section is active at call time; call ShowGroup first to aim at a
			// specific one.
			MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.SectionControl.Execute(parm);
		}
		#endregion
	}
}

/*
 * Opens SystemParams.CompanyUrl through FunctionUtility.StartExplore; sender is not used.
 */
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon;
using HJSystemParams;

using System.Xml.XPath;

namespace HJMainUI.Pattens.HelpCommand
{
	/// <summary>
	/// 访问公司网站
	/// </summary>
	public class CompanySiteCommand : ICommand
	{
        public void Execute(object sender)
		{
			 FunctionUtility.Instance.StartExplore(SystemParams.Instance.CompanyUrl);
		}
	}
}

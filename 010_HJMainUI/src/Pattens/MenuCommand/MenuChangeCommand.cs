/*
 * Maps a toolbar button to an explorer bar section. The button's Key selects a MenuItem node in
 * the main menu XML, and that node's Section attribute is shown through CommonMenuManager.
 */
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinExplorerBar;
using Resource.CalmeVan;
using System.Xml;
using HJMainUI.Pattens;


namespace HJMainUI.Pattens.MenuCommand
{
	/// <summary>
	/// MenuChangeCommand 的摘要说明。
	/// </summary>
	public class MenuChangeCommand : ICommand
	{

		#region 菜单切换命令
		/// <summary>
		/// 菜单切换命令
		/// </summary>
		/// <param name="sender">MenuTool对象</param>
		public void Execute(object sender)
		{
			if (sender is ButtonTool)
			{
				ButtonTool button = sender as ButtonTool;
				if (button != null)
				{
					// Senders that are not buttons, and keys with no matching MenuItem, do
					// nothing. A matching node without a Section attribute throws
					// NullReferenceException.
					XmlNode node = ProjectResource.Instance.MainMenuDocument.SelectSingleNode(
						string.Format("//MenuItem[@Key='{0}']", button.Key.ToString()));

					//如果NODE不为空
					if (node != null)
					{
						CommonMenuManager manager = new CommonMenuManager();

						manager.ShowGroup(node.Attributes["Section"].Value.ToString()); 
					}
				}
			}
		}
		#endregion
	}
}

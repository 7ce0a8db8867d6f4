/*
 * Opens a system-management page for a clicked toolbar button. The button's Key is looked up among
 * the MenuItem entries of the main menu XML. A new CommonMenuManager then shows that item's
 * Section group and runs the link named by the item's Key.
 */
using Infragistics.Win.UltraWinToolbars;
using HJMainUI;

namespace HJMainUI.Pattens.SystemManageCommand
{
    /// <summary>
    /// 系统管理中心命令
    /// </summary>
    public class ManageCommand:ICommand
    {
        #region ICommand 成员
        /// <summary>
        /// 执行
        /// </summary>
        public void Execute(object sender)
        {
            if (sender is ButtonTool)
            {
                ButtonTool MenuToolButton = sender as ButtonTool;
                if (MenuToolButton != null)
                {
                    System.Xml.XmlNode mainMenuIteminfo = Resource.CalmeVan.ProjectResource.Instance.MainMenuDocument.SelectSingleNode(string.Format("//MenuItem[@Key='{0}']", MenuToolButton.Key.ToString()));
                    // A sender that is not a ButtonTool, or a Key with no matching MenuItem, makes
                    // the command do nothing.
                    if (mainMenuIteminfo != null)
                    {
                        CommonMenuManager commonMenu = new CommonMenuManager();
                        commonMenu.ShowGroup(mainMenuIteminfo.Attributes["Section"].Value.ToString());
                        commonMenu.ExecuteLinkLabel(mainMenuIteminfo.Attributes["Key"].Value.ToString());
                    }
                }
            }
        }
        #endregion 
    }
}

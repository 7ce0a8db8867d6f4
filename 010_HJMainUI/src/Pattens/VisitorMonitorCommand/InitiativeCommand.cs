/*
 * Handles the invite toolbar button. Like ManageCommand, it finds the button's MenuItem by Key and
 * shows its Section group, but it runs no link. Instead, it passes the button's caption to the
 * visitor monitor centre.
 */
using System;
using Infragistics.Win.UltraWinToolbars;
using HJMainUI;

namespace HJMainUI.Pattens.VisitorMonitorCommand
{
    /// <summary>
    /// 主动邀请
    /// </summary>
    public class InitiativeCommand:ICommand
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
                    if (mainMenuIteminfo != null)
                    {
                        CommonMenuManager commonMenu = new CommonMenuManager();
                        commonMenu.ShowGroup(mainMenuIteminfo.Attributes["Section"].Value.ToString());
                    }
                }
            }

            // Clicked runs even when no MenuItem matched or when sender is not a ButtonTool, in
            // which case it receives an empty string; a caption of " Invite " arrives as "Invite".
            string clickTxt = "";
            if(sender is ButtonTool)
                clickTxt=(sender as ButtonTool).SharedProps.Caption.Trim();
            //操作邀请
            SectionVisitorMonitor.VisitorMonitorCenter.Instanc.Clicked(clickTxt);
        }
        #endregion 
    }
}

/*
 * Passes the clicked button's trimmed caption to the visitor monitor centre's Clicked method, the
 * same entry point InitiativeCommand uses.
 */
using System;
using Infragistics.Win.UltraWinToolbars;
using HJMainUI;

namespace HJMainUI.Pattens.VisitorMonitorCommand
{
    /// <summary>
    /// 锁定访客
    /// </summary>
    public class LockVisitorCommand:ICommand
    {
        #region ICommand 成员
        /// <summary>
        /// 执行
        /// </summary>
        public void Execute(object sender)
        {

            //操作锁定
            string clickTxt = "";
            // Any sender other than a ButtonTool leaves the text empty, and Clicked is still
            // called with it.
            if (sender is ButtonTool)
                clickTxt = (sender as ButtonTool).SharedProps.Caption.Trim();
            SectionVisitorMonitor.VisitorMonitorCenter.Instanc.Clicked(clickTxt);   
        }
        #endregion 
    }
}

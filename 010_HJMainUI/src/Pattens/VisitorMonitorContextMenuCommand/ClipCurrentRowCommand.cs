/*
 * Context-menu command that ignores its sender and hands the copying of the current row to the
 * visitor monitor centre's ClipCurrent method.
 */
using HJMainUI;

namespace HJMainUI.Pattens.VisitorMonitorContextMenuCommand
{
    /// <summary>
    /// 复制当前行命令
    /// </summary>
    public class ClipCurrentRowCommand:ICommand
    {
        #region ICommand 成员
        /// <summary>
        /// 执行
        /// </summary>
        public void Execute(object sender)
        {
            SectionVisitorMonitor.VisitorMonitorCenter.Instanc.ClipCurrent();
        }
#endregion 
    }
}

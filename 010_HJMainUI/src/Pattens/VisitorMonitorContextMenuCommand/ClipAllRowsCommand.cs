/*
 * Context-menu command that ignores its sender and asks the visitor monitor centre to copy all
 * rows through ClipAll.
 */
using HJMainUI;

namespace HJMainUI.Pattens.VisitorMonitorContextMenuCommand
{
    /// <summary>
    /// 复制全部行命令
    /// </summary>
    public class ClipAllRowsCommand:ICommand
    {
        #region ICommand 成员
        /// <summary>
        /// 执行
        /// </summary>
        public void Execute(object sender)
        {
            SectionVisitorMonitor.VisitorMonitorCenter.Instanc.ClipAll();
        }
#endregion 
    }
}

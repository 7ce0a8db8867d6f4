/*
 * Command objects for the main window's toolbar. Six of them set the shared session's
 * WorkingStateCode to "C", "B" or "D" from a state button. One closes the application, and one
 * toggles the main form between minimized and maximized. The last sets the code to "A", closes the
 * application and starts HJLiveChat.exe from the startup folder. Each implements
 * ICommand.Execute(sender), where sender is the clicked tool, and none holds state of its own: all
 * work through the HJSession and MainUIManageCenter singletons.
 */
namespace HJMainUI.Pattens
{
    /// <summary>
    /// 坐席在线状态命令
    /// </summary>
    public class OnLineStateCommand : ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="sender"></param>
        public void Execute(object sender)
        {
            // An unchecked state button is only checked here and the state code is left as it is;
            // the code is written only when sender is already checked or is not a StateButtonTool
            // at all, which includes a null sender.
            if (sender is Infragistics.Win.UltraWinToolbars.StateButtonTool && 
                !((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked)
            {
                ((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked = true;
            }
            else
            {
                // The online command writes "C"; the other two state commands differ only in the
                // letter they write.
                HJCommon.HJSession.Instance.WorkingStateCode = "C";
            }
        }

        #endregion
    }

    /// <summary>
    /// 坐席忙碌状态命令
    /// </summary>
    public class HiddenStateCommand : ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="sender"></param>
        public void Execute(object sender)
        {
            // Same rule as OnLineStateCommand: an unchecked button is checked without touching the
            // code, otherwise the code becomes "B".
            if (sender is Infragistics.Win.UltraWinToolbars.StateButtonTool && !((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked)
            {
                ((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked = true;
            }
            else
            {
                HJCommon.HJSession.Instance.WorkingStateCode = "B";
            }
        }

        #endregion
    }

    /// <summary>
    /// 坐席免打扰状态命令
    /// </summary>
    public class NoTalkStateCommand : ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="sender"></param>
        public void Execute(object sender)
        {
            // Same rule again, ending in "D".
            if (sender is Infragistics.Win.UltraWinToolbars.StateButtonTool && !((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked)
            {
                ((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked = true; 
            }
            else
            {
                HJCommon.HJSession.Instance.WorkingStateCode = "D";
            }
        }

        #endregion
    }

    /// <summary>
    /// 退出系统命令
    /// </summary>
    public class ExitSystemCommand:ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// 执行
        /// </summary>
        public void Execute(object sender)
        {
            // The main form is closed first, then ExitThread ends the message loop on the calling
            // thread and Exit asks the remaining loops and open forms to close.
            MainUIManageCenter.Instance.MainForm.Close();
            System.Windows.Forms.Application.ExitThread();
            System.Windows.Forms.Application.Exit();
        }

        #endregion 
    }

    /// <summary>
    /// 底部坐席在线状态命令
    /// </summary>
    public class BottomOnLineStateCommand : ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="sender"></param>
        public void Execute(object sender)
        {
            // Same logic and the same "C" as OnLineStateCommand, used from the bottom bar; the two
            // are separate copies, so an edit to one is not picked up by the other.
            if (sender is Infragistics.Win.UltraWinToolbars.StateButtonTool && 
                !((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked)
            {
                ((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked = true;
            }
            else
            {
                HJCommon.HJSession.Instance.WorkingStateCode = "C";
            }
        }

        #endregion
    }

    /// <summary>
    /// 底部坐席忙碌状态命令
    /// </summary>
    public class BottomHiddenStateCommand : ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="sender"></param>
        public void Execute(object sender)
        {
            // Bottom-bar copy of HiddenStateCommand, writing "B" once the button is already
            // checked.
            if (sender is Infragistics.Win.UltraWinToolbars.StateButtonTool && !((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked)
            {
                ((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked = true;
            }
            else
            {
                HJCommon.HJSession.Instance.WorkingStateCode = "B";
            }
        }

        #endregion
    }

    /// <summary>
    /// 底部坐席免打扰状态命令
    /// </summary>
    public class BottomNoTalkStateCommand : ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="sender"></param>
        public void Execute(object sender)
        {
            // Bottom-bar copy of NoTalkStateCommand, writing "D" once the button is already
            // checked.
            if (sender is Infragistics.Win.UltraWinToolbars.StateButtonTool && !((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked)
            {
                ((Infragistics.Win.UltraWinToolbars.StateButtonTool)sender).Checked = true;
            }
            else
            {
                HJCommon.HJSession.Instance.WorkingStateCode = "D";
            }
        }

        #endregion
    }

    /// <summary>
    /// 还原悬浮条命令
    /// </summary>
    public class ZoomInToBottom : ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// 执行
        /// </summary>
        public void Execute(object sender)
        {
            // Acts as a toggle: a Minimized form is shown and maximized, while a Normal or
            // Maximized form goes to Minimized, so Normal is never the result.
            if (MainUIManageCenter.Instance.MainForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                // Visible is set before the window state so that a form that was also hidden comes
                // back on screen, not just out of the minimized state.
                MainUIManageCenter.Instance.MainForm.Visible = true;
                MainUIManageCenter.Instance.MainForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
            else
            {
                MainUIManageCenter.Instance.MainForm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            }
        }

        #endregion
    }

    /// <summary>
    /// 切换坐席命令
    /// </summary>
    public class ChangeUserCommand:ICommand
    {
        #region ICommand 成员
        
        /// <summary>
        /// 执行
        /// </summary>
        public void Execute(object sender)
        {
            // The code is written before Close, so it is already "A" while the main form shuts
            // down.
            HJCommon.HJSession.Instance.WorkingStateCode = "A";
            MainUIManageCenter.Instance.MainForm.Close();
            System.Windows.Forms.Application.ExitThread();
            System.Windows.Forms.Application.Exit();
            // Application.Exit returns rather than ending the process, so this line still runs and
            // launches HJLiveChat.exe from the folder the current executable started in; if that
            // file is absent, Process.Start throws.
            System.Diagnostics.Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "HJLiveChat.exe"));
        }
        #endregion 
    }
}

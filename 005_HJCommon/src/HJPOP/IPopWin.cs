/*
 * Describes a popup window whose text can be set and that can be closed.
 */
using System.Windows.Forms;

namespace HJCommon.HJPOP
{
    /// <summary>
    /// The window passes itself as sender, so one handler can serve several popups.
    /// </summary>
    public delegate void ClosePopWinHandler(IPopWin sender);
    public delegate void LinkClickedHandler(IPopWin sender, LinkLabelLinkClickedEventArgs e);

    public interface IPopWin
    {
        event LinkClickedHandler LinkClicked;
        event ClosePopWinHandler ClosePopWin;

        string Text
        {
            get;
            set;
        }
        /// <summary>
        /// 关闭菜单
        /// </summary>
        void Closeme();
    }
}

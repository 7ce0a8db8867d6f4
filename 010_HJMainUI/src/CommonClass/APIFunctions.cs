/*
 * Declares P/Invoke signatures for a few window, cursor and process-memory calls, plus the
 * ShowWindow state codes and a point struct for the cursor position.
 */
using System;
using System.Runtime.InteropServices;

namespace HJMainUI.CommonClass
{
    /// <summary>
    /// 调用的Windows API(user32、kernel32)。
    /// 在Mono下由程序配置文件中的dllmap映射到stubs下的本地替代库
    /// </summary>
    public class APIFunctions
    {
        /// <summary>
        /// ShowWindow的显示方式
        /// </summary>
        public enum ShowState : int
        {
            /// <summary>
            /// Values are the Win32 SW_ codes; ShowWindow takes a short, so a member must be cast,
            /// for example (short)ShowState.SW_RESTORE passes 9.
            /// </summary>
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9
        }

        /// <summary>
        /// 鼠标位置
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LpPoint
        {
            /// <summary>
            /// Sequential layout of two ints matches the native point, so GetCursorPos can fill
            /// this struct through ref.
            /// </summary>
            public int x;
            public int y;
        }

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, short nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(ref LpPoint lpPoint);

        [DllImport("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
    }
}

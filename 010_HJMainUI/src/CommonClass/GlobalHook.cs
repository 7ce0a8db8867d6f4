/*
 * Keeps the idle timer current by writing the time of any keyboard or mouse activity into
 * MainUIManageCenter.Instance.BeginDate. Both low-level hooks share one callback; if either fails
 * to install, the object registers itself as an application message filter, which only sees
 * messages sent to this program's windows. The constructor calls Start, and Stop or StopMouseHook
 * each remove one hook while both drop the filter.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HJMainUI.CommonClass
{
    /// <summary>
    /// 全局键盘、鼠标钩子：有键盘或鼠标操作时把空闲计时的开始时间（MainUIManageCenter.BeginDate）
    /// 设为当前时间，HJMainForm 的 timer1 据此把状态在 C（在线）与 D（在线不交谈）之间自动切换。
    /// 装不上 Windows 钩子时（非 Windows 桌面下 user32 的替代库返回 0），改为用消息筛选器
    /// 监视本程序窗口收到的键盘、鼠标消息。
    /// </summary>
    public class GlobalHook : IMessageFilter
    {
        private delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// These are the hook type ids for low-level keyboard and mouse hooks, which see input for
        /// the whole desktop when installed with thread id 0.
        /// </summary>
        private const int WH_KEYBOARD_LL = 13;
        private const int WH_MOUSE_LL = 14;

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern bool UnhookWindowsHookEx(IntPtr idHook);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern int CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);

        private IntPtr keyboardHook = IntPtr.Zero;
        private IntPtr mouseHook = IntPtr.Zero;
        //钩子回调要一直被引用，否则会被回收
        private HookProc keyboardProc;
        private HookProc mouseProc;
        private bool filterAdded = false;

        /// <summary>
        /// 创建即开始监视键盘和鼠标
        /// </summary>
        public GlobalHook()
        {
            Start();
        }

        /// <summary>
        /// 安装键盘和鼠标钩子
        /// </summary>
        public void Start()
        {
            // Low-level hooks need the handle of the module that holds the callback.
            IntPtr hInstance = Marshal.GetHINSTANCE(typeof(GlobalHook).Module);
            // Only missing hooks are installed, so calling Start again after a stop reinstalls
            // just what was removed.
            if (keyboardHook == IntPtr.Zero)
            {
                keyboardProc = new HookProc(HookCallback);
                keyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, keyboardProc, hInstance, 0);
            }
            if (mouseHook == IntPtr.Zero)
            {
                mouseProc = new HookProc(HookCallback);
                mouseHook = SetWindowsHookEx(WH_MOUSE_LL, mouseProc, hInstance, 0);
            }
            // The filter is added at most once, guarded by filterAdded, and only when at least one
            // hook handle is still zero.
            if ((keyboardHook == IntPtr.Zero || mouseHook == IntPtr.Zero) && !filterAdded)
            {
                Application.AddMessageFilter(this);
                filterAdded = true;
            }
        }

        /// <summary>
        /// 卸载键盘钩子（消息筛选器一并移除）
        /// </summary>
        public void Stop()
        {
            if (keyboardHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(keyboardHook);
                keyboardHook = IntPtr.Zero;
            }
            RemoveFilter();
        }

        /// <summary>
        /// 卸载鼠标钩子
        /// </summary>
        public void StopMouseHook()
        {
            if (mouseHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(mouseHook);
                mouseHook = IntPtr.Zero;
            }
            RemoveFilter();
        }

        private void RemoveFilter()
        {
            if (filterAdded)
            {
                Application.RemoveMessageFilter(this);
                filterAdded = false;
            }
        }

        private int HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // A negative code must be passed on untouched, so only non-negative codes count as
            // activity; the chain call lets other hooks still see the input.
            if (nCode >= 0)
                MainUIManageCenter.Instance.BeginDate = DateTime.Now;
            return CallNextHookEx(IntPtr.Zero, nCode, wParam, lParam);
        }

        /// <summary>
        /// 键盘消息 WM_KEYFIRST..WM_KEYLAST（0x100-0x109），鼠标消息 WM_MOUSEFIRST..WM_MOUSELAST（0x200-0x20E）
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg >= 0x100 && m.Msg <= 0x109) || (m.Msg >= 0x200 && m.Msg <= 0x20E))
                MainUIManageCenter.Instance.BeginDate = DateTime.Now;
            // Returning false lets every message reach its window, so the filter only watches and
            // never swallows input.
            return false;
        }
    }
}

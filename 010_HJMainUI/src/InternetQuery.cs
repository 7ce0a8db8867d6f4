/*
 * Sets and reads the WinINet proxy option through P/Invoke, with a null internet handle.
 * RefreshIESettings copies a proxy string and a bypass list into unmanaged memory laid out as the
 * proxy-info struct, passes it to InternetSetOption, then frees all three allocations. GetSet
 * first asks for the needed size with no buffer, then allocates a buffer of that size and queries
 * again. It returns the last space-separated token of the proxy string.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace HJMainUI
{
    public class InternetQuery
    {
        /// <summary>
        /// Sequential layout keeps the int and the two pointers in declared order, so marshalling
        /// matches the native struct that WinINet reads and writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Struct_INTERNET_PROXY_INFO //定义结构体
        {
            public int dwAccessType; //连接类型
            public IntPtr proxy; //代理服务器
            public IntPtr proxyBypass; //忽略代理服务器列表
        }

        const int ERROR_INSUFFICIENT_BUFFER = 122;
        const int INTERNET_OPTION_PROXY = 38;

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption,
            IntPtr lpBuffer, int lpdwBufferLength);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetQueryOption(IntPtr hInternet, int dwOption,
            IntPtr lpBuffer, ref int lpdwBufferLength);

        /// <summary>
        /// 修改IE属性
        /// </summary>
        /// <param name="strProxy"></param>
        public static void RefreshIESettings(string strProxy)
        {
            Struct_INTERNET_PROXY_INFO struct_IPI;
            //存放Proxy-Server的IP地址及端口号
            struct_IPI.dwAccessType = 3;  //3为代理码
            // Both strings are copied into unmanaged ANSI memory owned by this method and are
            // freed only after the set call has returned.
            struct_IPI.proxy = Marshal.StringToHGlobalAnsi(strProxy);
            struct_IPI.proxyBypass = Marshal.StringToHGlobalAnsi("local");
            IntPtr intptrStruct = Marshal.AllocCoTaskMem(Marshal.SizeOf(struct_IPI));
            Marshal.StructureToPtr(struct_IPI, intptrStruct, true);
            bool iReturn = InternetSetOption(IntPtr.Zero, INTERNET_OPTION_PROXY, intptrStruct, Marshal.SizeOf(struct_IPI));
            Marshal.FreeCoTaskMem(intptrStruct);
            Marshal.FreeHGlobal(struct_IPI.proxy);
            Marshal.FreeHGlobal(struct_IPI.proxyBypass);
        }
        public static string GetSet()
        {
            string proxy=string.Empty;
            Struct_INTERNET_PROXY_INFO struct_IPI;
            IntPtr intptrStruct = IntPtr.Zero;
            int cbSize = 0;
            try
            {
                // With no buffer, WinINet writes the required byte count into cbSize, so failing
                // with ERROR_INSUFFICIENT_BUFFER is the expected result here.
                bool bReturn = InternetQueryOption(IntPtr.Zero, INTERNET_OPTION_PROXY, 
                    IntPtr.Zero, ref cbSize);
                // Reading the error code is meaningful only because the import declares
                // SetLastError = true.
                if (Marshal.GetLastWin32Error() == ERROR_INSUFFICIENT_BUFFER
                    || bReturn == true)
                {
                    intptrStruct = Marshal.AllocCoTaskMem((int)cbSize); //分配缓冲
                    if (intptrStruct != IntPtr.Zero)
                    {
                        bReturn = InternetQueryOption(IntPtr.Zero, INTERNET_OPTION_PROXY,
                            intptrStruct, ref cbSize); //查询IE
                        if (bReturn)
                        {
                            struct_IPI = (Struct_INTERNET_PROXY_INFO)Marshal.
                                PtrToStructure(intptrStruct, typeof(Struct_INTERNET_PROXY_INFO));
                            if (struct_IPI.proxy != IntPtr.Zero)
                            {
                                string str = Marshal.PtrToStringAnsi(struct_IPI.proxy);
                                // Only the last token survives, so "a:80 b:81" gives "b:81".
                                foreach (string s in str.Split(' '))
                                    proxy = s;
                                // A last token shorter than five characters is replaced by the
                                // last token of the bypass list.
                                if (proxy.Length < 5)
                                {
                                    string str1 = Marshal.PtrToStringAnsi(struct_IPI.proxyBypass);
                                    foreach (string s in str1.Split(' '))
                                        proxy = s;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other failure of the size query leaves proxy empty.
                    MessageBox.Show("ErrorCode=" + Marshal.GetLastWin32Error());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // The buffer is freed on every path, including after an exception.
                if (intptrStruct != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(intptrStruct); //分配的结构必须释放
            }
            return proxy;
        }
    }
}

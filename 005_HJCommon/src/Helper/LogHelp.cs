/*
 * Lazily created singleton whose trace overloads write to the console in DEBUG builds only.
 */
using System;
using System.Diagnostics;

namespace HJCommon.Helper
{
    /// <summary>
    /// 控制台打印单例
    /// </summary>
    public class LogHelp
    {  
        /// <summary>
        /// 控制台打印帮助类
        /// </summary>
        /// <example>
        /// 示例:
        /// 
        /// 调用方法:
        /// LogHelp.Loghelp.trace("测试信息！!!!");
        /// 
        /// 输出：
        /// 测试信息！!!
        /// 
        /// 先决条件：开启调试！
        /// #define DEBUG
        /// </example>
        private static LogHelp loghelp;
        public static LogHelp Loghelp
        {
            get
            {
                if (loghelp == null)
                {
                    loghelp = new LogHelp();
                }
                return loghelp;
            }
        }
        private LogHelp()
        {
        }

        /// <summary>
        /// Because of the Conditional attribute, calls are removed at compile time when DEBUG is
        /// undefined in the calling code, and so is the evaluation of their arguments.
        /// </summary>
        [Conditional("DEBUG")]
        public void trace(object msg)
        {
            Console.WriteLine(msg);
        }
        /// <summary>
        /// A string argument binds to this overload rather than the object one; the output is the
        /// same.
        /// </summary>
        [Conditional("DEBUG")]
        public void trace(String message)
        {
            Console.WriteLine(message);
        }

    }
}

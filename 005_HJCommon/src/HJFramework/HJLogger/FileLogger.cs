/*
 * Appends messages, each followed by a newline, to a text file resolved against the application
 * base directory. The static lock serialises writes from every FileLogger in the process, whatever
 * file each one targets.
 */
using System;
using System.IO;

namespace HJFramework.HJLogger
{
    /// <summary>
    /// 追加写入程序目录下的文本日志（默认 trace.txt）
    /// </summary>
    public class FileLogger
    {
        private static object lockObj = new object();
        private string fileName;

        public FileLogger() : this("trace.txt")
        {
        }

        public FileLogger(string fileName)
        {
            this.fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }

        public void Write(string message)
        {
            lock (lockObj)
            {
                File.AppendAllText(fileName, message + Environment.NewLine);
            }
        }
    }
}

/*
 * Appends error reports to a daily log file in an ErrorLog folder beside the executable. The
 * string overload puts a header before the message: current time, machine name, domain and user,
 * and OS platform and version. It then hands the text to the StringBuilder overload, which opens
 * the file for append and writes it. Both overloads swallow every exception, so a logging failure
 * never reaches the caller.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
namespace HJLiveChat
{
    public class WriteLog
    {
        /// <summary>
        /// 语境
        /// </summary>
        public WriteLog()
        {
            
        }

        /// <summary>
        /// 写入异常日志
        /// </summary>
        /// <param name="errorMsg"></param>
        public void AppendErrorLog(string errorMsg)
        {
            try
            {
                StringBuilder strB = new StringBuilder();
                strB.Append(DateTime.Now.ToString());
                strB.Append("   ");
                strB.Append(System.Environment.MachineName.ToString());
                strB.Append("   ");
                strB.Append(System.Environment.UserDomainName.ToString() + @"\" + System.Environment.UserName);
                strB.Append("   ");
                strB.Append(System.Environment.OSVersion.Platform.ToString() + @"\" + System.Environment.OSVersion.Version.ToString());
                // Two line breaks separate the header from the message, and two more after it
                // separate entries in the file.
                strB.Append(Environment.NewLine);
                strB.Append(Environment.NewLine);
                strB.Append(errorMsg);
                strB.Append(Environment.NewLine);
                strB.Append(Environment.NewLine);
                this.AppendErrorLog(strB);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 写入异常日志
        /// </summary>
        /// <param name="strB"></param>
        public void AppendErrorLog(StringBuilder strB)
        {
            try
            {
                string strFileName="";
                strFileName = CreateErrorLogFile();
                //注:用FileMode.Append一次性，多次读取方式
                FileStream fs = File.Open(strFileName, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(strB.ToString());
                sw.Flush();
                sw.Close();
                fs.Close();
                fs = null;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 创建记录日志的目录及每天的年月日.Log相应的文件
        /// </summary>
        /// <returns></returns>
        private string CreateErrorLogFile()
        {
            string stDir = Application.StartupPath + "\\ErrorLog";
            // The file name is Error followed by the year, a two-digit month and a two-digit day,
            // so month 3 becomes 03 and all entries from one day share a file.
            string strFile = string.Empty;
            if (!Directory.Exists(stDir)) Directory.CreateDirectory(stDir);//如果目录不存在则创建

            //以日志记录的日期为文件名创建文件
            strFile = stDir + @"\" + "Error" + string.Format("{0:D2}",Convert.ToString(DateTime.Today.Year))  + string.Format("{0:D2}", DateTime.Today.Month) + string.Format("{0:D2}", DateTime.Today.Day) + ".log";
           //如果没有该文件则创建新文件
            if (!File.Exists(strFile))
            {
                // The empty file is created and closed at once so the caller's append opens an
                // existing file.
                System.IO.FileStream fs = System.IO.File.Create(strFile);
                fs.Close();
                fs = null;
            }
            return strFile;
        }
    }
}

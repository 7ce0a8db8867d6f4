/*
 * Appends error text to a per-day log file in an ErrorLog folder beside the executable, through a
 * lazily created singleton. The string overload adds a header of time, machine, domain and user,
 * and OS platform and version, then passes the text to the StringBuilder overload. That overload
 * gets the path from CreateErrorLogFile, opens it in append mode and writes. Both overloads
 * swallow every exception, so logging failures stay silent.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace HJCommon
{	
	/// <summary>
	/// WriteLog 操作日志类
	/// </summary>
	public class WriteLog
	{
		private static WriteLog instance;
		public static WriteLog Instance
		{
			get
			{
				if (instance == null )
					instance = new WriteLog();
				return instance;
			}
		}

		private WriteLog() {}

		#region GUI
		public void AppendErrorLog(string errorMsg)
		{
			try
			{
				StringBuilder strErrorLog = new StringBuilder();
				strErrorLog.Append(DateTime.Now.ToString());
				strErrorLog.Append("   ");
				strErrorLog.Append(Environment.MachineName.ToString());
				strErrorLog.Append("   ");
				strErrorLog.Append(Environment.UserDomainName.ToString() + @"\" + Environment.UserName);
				strErrorLog.Append("   ");
				strErrorLog.Append(Environment.OSVersion.Platform.ToString() + @"\" + Environment.OSVersion.Version.ToString());
				// Two line breaks separate the header from the message, and two more end the entry
				// so the next entry starts after a blank line.
				strErrorLog.Append(Environment.NewLine + Environment.NewLine);

				strErrorLog.Append(errorMsg);
				strErrorLog.Append(Environment.NewLine + Environment.NewLine);
				
				AppendErrorLog(strErrorLog);
			}
			catch {}
		}
		#endregion

		#region GUI
		public void AppendErrorLog(StringBuilder strB)
		{
			try
			{
				//打开或创建Log文件
				string path = "";
				path = CreateErrorLogFile();
				FileStream fs = File.Open(path, FileMode.Append, FileAccess.Write);

				//写入内容
				StreamWriter sw = new StreamWriter(fs);
				sw.Write(strB.ToString());
				
				//关闭文件释放资源
				sw.Flush();
				sw.Close();
				fs.Close();
				fs = null;
			}
			catch {}
		}
		#endregion

		#region GUI
        private string CreateErrorLogFile()
		{
			//在执行程序目录下创建ErrorLog目录
			string path = Application.StartupPath + "\\ErrorLog";
			string filePath =string.Empty;

			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
			//ErrorYYYYMMDD.log
			filePath = path + @"\" + "Error" + string.Format("{0:D2}",DateTime.Today.Year) + string.Format("{0:D2}",DateTime.Today.Month) + string.Format("{0:D2}",DateTime.Today.Day)+ ".log";
			// The name built above pads month and day to two digits with D2, so month 3 and day 5
			// give a name ending in 0305.log, and the files sort by day.
			if (!File.Exists(filePath))
			{
				//创建Log文件
				FileStream fs = File.Create(filePath);
				fs.Close();
			}
			return filePath;
		}
		#endregion
	}
}

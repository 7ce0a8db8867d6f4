/*
 * Reads a single value from an ini file by scanning it line by line on every call, with no
 * caching, so edits to the file are seen at once.
 */
using System;
using System.IO;
using System.Text;

namespace HJMainUI.CommonClass
{
    /// <summary>
    /// 读取 ini 文件（HJLiveChat.ini 的 [HJLiveChat] 节：LocalServerVersion、ProgrameVersion）
    /// </summary>
    public class IniManager
    {
        private string path;

        public IniManager(string iniPath)
        {
            path = iniPath;
        }

        /// <summary>
        /// 读取节 section 中键 key 的值；文件、节或键不存在时返回空字符串
        /// </summary>
        public string IniReadvalue(string section, string key)
        {
            if (!File.Exists(path))
                return "";
            string currSection = "";
            foreach (string rawLine in File.ReadAllLines(path, Encoding.Default))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                // Keys before any section header belong to an empty section name; section and key
                // names compare case-insensitively, and the first match wins.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    currSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                // The check pos > 0 skips lines that start with '='; for "Version = 2.1" the key
                // is Version and the value is 2.1.
                int pos = line.IndexOf('=');
                if (pos > 0 && String.Compare(currSection, section, true) == 0
                    && String.Compare(line.Substring(0, pos).Trim(), key, true) == 0)
                    return line.Substring(pos + 1).Trim();
            }
            return "";
        }
    }
}

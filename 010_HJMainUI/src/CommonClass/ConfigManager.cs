/*
 * Reads one appSettings entry from the application configuration, mapping a missing key to an
 * empty string so callers need no null checks.
 */
using System.Configuration;

namespace HJMainUI.CommonClass
{
    /// <summary>
    /// 读取程序配置文件(HJLiveChat.exe.config)的appSettings
    /// </summary>
    public class ConfigManager
    {
        public ConfigManager()
        {
        }

        /// <summary>
        /// 取配置项的值，没有该项时返回空串
        /// </summary>
        public string GetKeyString(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            return value == null ? "" : value;
        }
    }
}

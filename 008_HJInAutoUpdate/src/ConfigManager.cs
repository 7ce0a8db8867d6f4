/*
 * Reads and writes appSettings entries of the running application's configuration file. Reads go
 * through the configuration API, while writes load the file as XML, change or add an add element,
 * then save it back.
 */
using System;
using System.Xml;
using System.Configuration;

namespace HJInAutoUpdate
{
	public class ConfigManager
	{
		public ConfigManager()
		{
		}

		public string GetKeyString(string key)
        {
			try
			{
                // Any failure, including a missing key whose null lookup throws on ToString, gives
                // an empty string.
                return ConfigurationSettings.AppSettings[key].ToString();
			}
			catch
			{
				return "";
			}
        }

        public void SetKeyValue(string key, string keyValue)
        {
            //打开配置文件
            XmlDocument doc = new XmlDocument();

            doc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

            XmlNode node = doc.SelectSingleNode(string.Format("//add[@key='{0}']", key));
            // A found entry keeps its other attributes and gets only its value replaced.
            if (node == null)
            {
                node = doc.CreateElement("add");
                XmlAttribute xmlAttribute1 = doc.CreateAttribute("key");
                XmlAttribute xmlAttribute2 = doc.CreateAttribute("value");
                xmlAttribute1.Value = key;
                xmlAttribute2.Value = keyValue;
                node.Attributes.Append(xmlAttribute1);
                node.Attributes.Append(xmlAttribute2);
                // New entries go under the first appSettings element, so the file must already
                // contain one.
                XmlNode n = doc.GetElementsByTagName("appSettings")[0];
                n.AppendChild(node);
            }
            else
                node.Attributes["value"].Value = keyValue;

            // The whole document is written back over the same file.
            doc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

            doc = null;
        }


	}
}

/*
 * Reads appSettings values through the .NET configuration API and writes them back by editing the
 * application's config file as XML. GetKeyString turns a missing or unreadable key into an empty
 * string. SetKeyValue loads the file, changes the value of the first add element with a matching
 * key or appends a new add element under appSettings, and saves the file in place.
 */
using System;
using System.Xml;
using System.Configuration;
namespace HJLiveChat
{
    public class ConfigManager
    {
        //获取Key值
        //Key: 相应参数的名称
        #region 得到config中的值
        public ConfigManager()
        {
         
        }
        public string GetKeyString(string key)
        {
            try
            {
                // A missing key makes the indexer return null, so ToString throws and the catch
                // returns an empty string instead.
                return ConfigurationSettings.AppSettings[key].ToString();
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 更新config中的值
        public void SetKeyValue(string key, string keyValue)
        {
            //获取文件配置路径
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            // The XPath searches the whole document, not only appSettings, so the first add
            // element anywhere with this key is the one changed.
            XmlNode xNode = xDoc.SelectSingleNode(string.Format("//add[@key='{0}']", key));
            if (xNode == null)
            {   //如果此节点不存在添加xml节点
                xNode = xDoc.CreateElement("add");
                XmlAttribute xkeyAttribute = xDoc.CreateAttribute("key");
                XmlAttribute xvalueAttribute = xDoc.CreateAttribute("value");

                xkeyAttribute.Value = key;
                xvalueAttribute.Value = keyValue;
                xNode.Attributes.Append(xkeyAttribute);
                xNode.Attributes.Append(xvalueAttribute);

                XmlNode xNodeApp = xDoc.GetElementsByTagName("appSettings")[0];
                xNodeApp.AppendChild(xNode);
            }
            else
            {
                xNode.Attributes["value"].Value = keyValue;
            }
            //保存文件
            xDoc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            xDoc = null;            
        }
        #endregion

    }
}

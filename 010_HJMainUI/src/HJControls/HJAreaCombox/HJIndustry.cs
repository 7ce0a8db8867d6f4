/*
 * An industry drop-down filled from the nodes of the shared industry XML document at a fixed path,
 * but only when InitializeIndustry is called. Nothing loads it automatically. Its items hold only
 * an id and a name, with no XPath, so no dependent combo is chained from them.
 */
using System.Windows.Forms;
using HJCommon.Helper;

namespace HJMainUI.HJControls.HJAreaCombox
{
    public class HJIndustry : HJAreaComboxbase
    {
        private string industryPath = "/Industrys/industry";
        /// <summary>
        /// 构造函数
        /// </summary>
        public HJIndustry()
        {

        }

        /// <summary>
        /// The list is not cleared before loading, so repeated calls add duplicate industries.
        /// </summary>
        public void InitializeIndustry()
        {
            if (this.IncludeEmpty)
                this.Items.Add("", this.EmptyString);
            System.Xml.XmlNodeList countryNodeList = HJCommon.Helper.XmlHelper.Instance.XmlIndustry.SelectNodes(this.industryPath);
            foreach (System.Xml.XmlNode countryNode in countryNodeList)
            {
                XmlComboxItem industryItem = new XmlComboxItem();
                industryItem.Id = countryNode.Attributes["id"].Value;
                industryItem.Name = countryNode.Attributes["name"].Value;
                this.Items.Add(industryItem, industryItem.Name);
            }
        }
    }
}

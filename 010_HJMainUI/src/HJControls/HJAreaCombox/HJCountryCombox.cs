/*
 * A country drop-down that loads the nodes at the inherited countryPath from the shared country
 * XML once its control is created at run time. Each item stores an id, a name and an XPath that
 * HJProvinceCombox extends to find that country's areas.
 */
using System.Windows.Forms;
using System.ComponentModel;
using HJCommon.Helper;

namespace HJMainUI.HJControls.HJAreaCombox
{
    [DefaultEvent("CountrySelectedChanged")]
    public class HJCountryCombox : HJAreaComboxbase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public HJCountryCombox()
        {

        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The XML lookup runs only at run time, not inside the forms designer.
            if(!DesignMode)
                InitializeCountry();
        }

        /// <summary>
        /// The items are not cleared first, so calling this again on a filled list adds a second
        /// copy of every country.
        /// </summary>
        public void InitializeCountry()
        {
            if (this.IncludeEmpty)
                this.Items.Add("", this.EmptyString);
            System.Xml.XmlNodeList countryNodeList = HJCommon.Helper.XmlHelper.Instance.XmlCountry.SelectNodes(this.countryPath);
            foreach (System.Xml.XmlNode countryNode in countryNodeList)
            {
                XmlComboxItem countryItem = new XmlComboxItem();
                countryItem.Id = countryNode.Attributes["id"].Value;
                countryItem.Name = countryNode.Attributes["name"].Value;
                // This XPath is what the linked province combo appends "/area" to.
                countryItem.Xpath = countryPath + "[@id = '" + countryItem.Id + "']";
                this.Items.Add(countryItem, countryItem.Name);
            }
        }
    }
}

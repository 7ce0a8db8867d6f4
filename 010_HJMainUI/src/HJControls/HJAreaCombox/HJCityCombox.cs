/*
 * A city drop-down that follows a linked province combo and reads its cities from the shared
 * country XML document. Assigning ProvinceCombox hooks two province events. Each province
 * selection rebuilds this list from the "city" children of the province item's XPath. The
 * province's InitItems event clears this list back to its optional empty entry when the country
 * changes. Each city item carries its own XPath, built the same way as the parent levels.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using HJCommon.Helper;

namespace HJMainUI.HJControls.HJAreaCombox
{
    public class HJCityCombox : HJAreaComboxbase
    {
        private HJProvinceCombox provinceCombox;
        /// <summary>
        /// 构造函数
        /// </summary>
        public HJCityCombox()
        {
        }
        [Browsable(true)]
        public HJProvinceCombox ProvinceCombox
        {
            get { return provinceCombox; }
            set
            {
                // Only the first non-null assignment is taken. Later assignments, including null,
                // are ignored, so the handlers are attached exactly once and the link cannot be
                // moved to another combo.
                if (provinceCombox == null && value != null)
                {
                    provinceCombox = value;
                    provinceCombox.SelectionChanged += new EventHandler(provinceCombox_ValueChanged);
                    provinceCombox.InitItems += new InitItemsEventHandler(provinceCombox_InitItems);
                }
            }
        }

        private void provinceCombox_ValueChanged(object sender, EventArgs e)
        {
            this.Items.Clear();
            if (this.IncludeEmpty)
                this.Items.Add("", this.EmptyString);
            // The list is rebuilt only when a real province is selected. The province's empty
            // entry has "" as its value, so choosing it leaves just the optional empty city entry.
            if (provinceCombox.SelectedIndex > -1 && !FunctionUtility.Instance.IsNullOrEmpty((object)provinceCombox.Value.ToString()))
            {
                XmlComboxItem xmlComboxItem = provinceCombox.Value as XmlComboxItem;
                string cityPath = xmlComboxItem.Xpath + "/city";
                System.Xml.XmlNodeList cityNodeList = HJCommon.Helper.XmlHelper.Instance.XmlCountry.SelectNodes(cityPath);
                foreach (System.Xml.XmlNode cityNode in cityNodeList)
                {
                    XmlComboxItem cityItem = new XmlComboxItem();
                    cityItem.Id = cityNode.Attributes["id"].Value;
                    cityItem.Name = cityNode.Attributes["name"].Value;
                    // For example, a province item with XPath P gives the city with id 5 the XPath
                    // "P/city[@id = '5']".
                    cityItem.Xpath = cityPath + "[@id = '" + cityItem.Id + "']";
                    this.Items.Add(cityItem, cityItem.Name);
                }
            }
        }

        /// <summary>
        /// Called from the province combo before it reloads, so the city list is emptied even when
        /// the new country has no provinces. The empty entry here is shown as "" rather than
        /// EmptyString.
        /// </summary>
        private void provinceCombox_InitItems()
        {
            this.Items.Clear();
            if (this.IncludeEmpty)
                this.Items.Add("", "");
        }
    }
}

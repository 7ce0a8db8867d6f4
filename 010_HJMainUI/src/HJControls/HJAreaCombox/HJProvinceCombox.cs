/*
 * The province level of the country, province and city chain. Assigning CountryCombox once
 * subscribes to the country's selection changes. Each change clears this list, raises InitItems so
 * a linked city combo empties itself, and then loads the "area" children of the selected country's
 * XPath from the shared country XML. Each area item gets its own XPath, which the city combo
 * extends with "/city".
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using HJCommon.Helper;

namespace HJMainUI.HJControls.HJAreaCombox
{
    public class HJProvinceCombox : HJAreaComboxbase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public HJProvinceCombox()
        {
        }

        [Browsable(true)]
        public HJCountryCombox CountryCombox
        {
            get { return countryCombox; }
            set 
            {
                // Only the first non-null country combo is accepted. Later assignments are
                // ignored, so the handler is never attached twice.
                if (countryCombox == null && value != null)
                {
                    countryCombox = value;
                    countryCombox.SelectionChanged += new EventHandler(countryCombox_ValueChanged);
                }
            }
        }
        private InitItemsEventHandler _initItems;
        /// <summary>
        /// The explicit accessors store subscribers in _initItems, which countryCombox_ValueChanged
        /// invokes directly.
        /// </summary>
        public event InitItemsEventHandler InitItems
        {
            add { _initItems += value; }
            remove { _initItems -= value; }
        }
        
        private HJCountryCombox countryCombox;
        private void countryCombox_ValueChanged(object sender, EventArgs e)
        {
            this.Items.Clear();
            // Raised before the reload so the dependent city list is reset even when no country is
            // selected or the country has no areas.
            if (_initItems != null)
                _initItems();
            if (this.IncludeEmpty)
                this.Items.Add("", this.EmptyString);
            // The country's empty entry has "" as its value, so selecting it leaves only the
            // optional empty entry here.
            if (countryCombox.SelectedIndex > -1 && !FunctionUtility.Instance.IsNullOrEmpty((object)countryCombox.Value.ToString()))
            {
                XmlComboxItem xmlComboxItem = countryCombox.Value as XmlComboxItem;
                string areaPath = xmlComboxItem.Xpath + "/area";
                System.Xml.XmlNodeList areaNodeList = HJCommon.Helper.XmlHelper.Instance.XmlCountry.SelectNodes(areaPath);
                foreach (System.Xml.XmlNode areaNode in areaNodeList)
                {
                    XmlComboxItem areaItem = new XmlComboxItem();
                    areaItem.Id = areaNode.Attributes["id"].Value;
                    areaItem.Name = areaNode.Attributes["name"].Value;
                    // For example, a country with XPath C and an area with id 2 give "C/area[@id =
                    // '2']".
                    areaItem.Xpath = areaPath + "[@id = '" + areaItem.Id + "']";
                    this.Items.Add(areaItem, areaItem.Name);
                }
            }
        }
    }
}

/*
 * A base for area drop-downs whose items carry XmlComboxItem values. It converts between the
 * selected item and that item's Id, and treats no value, or a value showing the EmptyString
 * placeholder, as no area.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace HJMainUI.HJControls.HJAreaCombox
{
    /// <summary> 地区comboxbase
    /// </summary> 
    public class HJAreaComboxbase : HJComBox
    {
        protected string countryPath = "/world/country";
        private bool includeEmpty = true;
        private string emptyString = " ";

        [Description("是否包含空列"), Browsable(true)]
        public bool IncludeEmpty {
            get { return includeEmpty; }
            set { includeEmpty = value; }
        }

        [Browsable(true), Description("空列显示名")]
        public string EmptyString {
            get { return emptyString; }
            // Empty text is stored as a single space, matching the default, so the placeholder is
            // never the empty string.
            set {
                if (value == "")
                    emptyString = " ";
                else emptyString = value;
            }
        }
        public HJAreaComboxbase() {
            this.Text = "";
        }
        public string AreaCode {
            get {
                // Returns "" for no value and for a value whose text equals EmptyString. It also
                // returns "" below when Value is not an XmlComboxItem.
                if (this.Value == null || this.Value.ToString() == EmptyString)
                    return "";
                XmlComboxItem item = this.Value as XmlComboxItem;
                if (item != null)
                    return item.Id;
                else return "";
            }
        }
        public void SelectedComboxItem(string ID) {
            // A null or empty ID clears the selection. Otherwise the first item with a matching Id
            // is chosen; if no item matches, for example ID "X" absent from the list,
            // SelectedIndex becomes -1.
            if (FunctionUtility.Instance.IsNullOrEmpty(ID))
                this.SelectedIndex = -1;
            else {
                bool Flag = false;
                for (int i = 0; i < this.Items.Count; i++) {
                    XmlComboxItem item = this.Items[i].DataValue as XmlComboxItem;
                    if (item != null && item.Id == ID) {
                        this.SelectedIndex = i;
                        Flag = true;
                        break;
                    }
                }
                if (!Flag)
                    this.SelectedIndex = -1;
            }
        }
    }
}

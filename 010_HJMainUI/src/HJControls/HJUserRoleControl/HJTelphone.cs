/*
 * A phone drop-down whose items use the 800 number as the value and the phone as the shown text,
 * loaded from the local VoIP Telphone table. InitializeTelphone rebuilds the whole list each time.
 * On the first call it also subscribes to FunctionUtility's phone-change event, after which single
 * additions, edits and deletions are applied to the existing items without a full reload.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon.DataAccess;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace HJMainUI.HJControls.HJUserRoleControl
{
    /// <summary>
    /// 显示话机号码的下拉列表
    /// </summary>
    public class HJTelphone :HJComBox
    {

        /// <summary>
        /// Configure these before the first InitializeTelphone call. An empty DefaultRowText
        /// becomes a single space then.
        /// </summary>
        public bool HasDefaultRow = true;
        public string DefaultRowText = "";

        private bool isInitialized = false;

        public HJTelphone()
        {

        }

        /// <summary>
        /// 生成下拉列表
        /// </summary>
        public void InitializeTelphone()
        {
            if (!isInitialized)
            {
                if (DefaultRowText == "") DefaultRowText = " ";
                FunctionUtility.Instance.CurrentTelphoneChanged += new FunctionUtility.CurrentTelphoneChangedEventHandler(Instance_CurrentTelphoneChanged);
            }
            isInitialized = true;

            // Each call rebuilds the list from scratch, and the previous selection is not kept.
            Items.Clear();
            foreach (DataSetVoipPhone.TelphoneRow tel in HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Rows)
            {
                Items.Add(tel.Number800, tel.Telphone);
            }
            if (HasDefaultRow)
                Items.Insert(0, HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID, DefaultRowText);
            // Always selects index 0, which is the default entry when HasDefaultRow is set and
            // otherwise the first phone.
            SelectedIndex = 0;
        }

        /// <summary>
        /// The flag "0" adds an item, "1" changes the shown phone of the matching item, and "2"
        /// removes it. Any other flag changes nothing.
        /// </summary>
        void Instance_CurrentTelphoneChanged(string operFlag, DataSetVoipPhone.TelphoneRow telRow)
        {
            if (operFlag == "0")//添加
                this.Items.Add(telRow.Number800, telRow.Telphone);
            else if(operFlag =="1")//修改
            {
                foreach (ValueListItem item in Items)
                {
                    // As in removal, the match uses DataValue (the 800 number); only the shown phone changes.
                    if (item.DataValue.ToString() == telRow.Number800)
                    {
                        item.DisplayText = telRow.Telphone;
                        // Only the first item with a matching 800 number is updated.
                        break;
                    }
                }
            }
            else if (operFlag == "2")//删除
            {
                foreach (ValueListItem item in Items)
                {
                    if (item.DataValue.ToString() == telRow.Number800)
                    {
                        // Removing the item and leaving the loop at once means at most one item is
                        // removed and the enumeration does not go on over a collection that has
                        // just changed.
                        this.Items.Remove(item);
                        break;
                    }
                }
            }
        }
    }
}

/*
 * Shows the locally cached client table in a grid, loads the active client into a detail control
 * for editing, and saves or deletes through an asynchronous business service whose completion
 * events update the local table and a status label. Moving the grid selection rebinds the detail
 * control and, when the second tab is open, sets the history control's SNID so that client's chat
 * history loads. Each save or delete disables the section control and opens a progress bar with a
 * limit of 120. The matching completion handler or the over-time event unlocks it again.
 * ChangeButtonEnabled recomputes the button states from the row count and the active row's
 * position.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using HJCommon.DataAccess;
using Infragistics.Win.UltraWinGrid;
using HJMainUI.CommonClass;
using HJMainUI.HJOutLook;
using HJCommon;
using HJCommon.Helper;
using HJMainUI.HJControls;
using System.IO;

namespace HJMainUI.SectionClientManage
{
    /// <summary>
    /// 客户列表Form
    /// </summary>
    public partial class FrmClientList : OutLookViewbase
    {
        /// <summary>
        /// 构造一个新的客户列表窗体实体
        /// </summary>
        public FrmClientList()
        {
            // The grid, tabs and detail control are built here, so this call has to run before
            // anything below touches them.
            InitializeComponent();

            Caption = ResourceHelper.Instance.GetString(
                "SMainUIClientListForm");
            //创建可删除的数据表
            this.hjRichDataGrid1.Create();

            // The grid binds straight to the shared local client table. Rows removed or
            // overwritten in the completion handlers therefore show up in the grid without
            // rebinding.
            this.hjRichDataGrid1.DataSource = DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor;

            // These service events are shared. The modify handler acts only on replies tagged with
            // the module name "ClientList".
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DeleteClientInforCompleted += new HJCommon.HJBusiness.DeleteClientInforCompletedEventHandler(IhjBusinessControl_DeleteClientInforCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyClientInforCompleted += new HJCommon.HJBusiness.ModifyClientInforCompletedEventHandler(IhjBusinessControl_ModifyClientInforCompleted);
            historyChatRecord1.BeginRequest += new BeginRequestInformationFromServerEventHandler(historyChatRecord1_BeginRequest);
            historyChatRecord1.EndRequest += new EndRequestInformationFromServerEventHandler(historyChatRecord1_EndRequest);

            

            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[0], ControlStateEnum.Enabled, 165);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[1], ControlStateEnum.Enabled, 166);

            
            
        }

        //服务器返回删除客户消息
        private void IhjBusinessControl_DeleteClientInforCompleted(string errMsg, string id)
        {
            // The progress bar is closed and the section unlocked before the over-time check. The
            // UI is released even when a late result is thrown away.
            ClosePrograssBar();
            this.Section.SectionControl.Enabled = true;
            //如果已经超时，结果撤销不做
            if (IsOverTime) return;
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                // The active position is taken before the row is removed, and the same index is
                // activated afterwards. Deleting the active row at index 3 of 5 leaves the former
                // index 4 row active at index 3. With no active row the index stays 0.
                int index = 0;
                //得到当前激活行
                if (hjRichDataGrid1.ActiveRow != null) index = hjRichDataGrid1.ActiveRow.Index;
                // This is a linear search by ID, and only the first match is removed. The stored
                // ID is trimmed before comparing, but the returned id is not.
                for (int i = 0; i < DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows.Count; i++)
                {
                    DataSetClientInfor.ClientInforRow dbr = DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows[i] as DataSetClientInfor.ClientInforRow;
                    if (dbr.ID.Trim().Equals(id))
                    {
                        DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows.RemoveAt(i);
                        break;
                    }
                }
                //重新激活原位置的行
                if (index >= 0) hjRichDataGrid1.ActiveCurrentRow(index);

                errMsg = ResourceHelper.Instance.GetString("SDeleteClientInforSuccess");
                hjRemindLabel1.IsError = false;
                hjRemindLabel1.AwokeFeed = false;
                hjRemindLabel1.Text = errMsg;

                //如果当前没有激活的行
                if ((object)this.hjRichDataGrid1.ActiveRow == null ||
                    this.hjRichDataGrid1.Rows.Count == 0)
                    this.clientInfor1.Reset();


                // Disabling save also disables cancel through hjBaseButton1_EnabledChanged.
                this.hjBaseButton1.Enabled = false;
            }
            else
            {
                hjRemindLabel1.AwokeFeed = false;
                hjRemindLabel1.IsError = true;
                hjRemindLabel1.Text = errMsg;
            }
        }

        //服务器返回书否修改客户信息命令
        private void IhjBusinessControl_ModifyClientInforCompleted(string errMsg, DataSetClientInfor.ClientInforRow modifyRow, string module)
        {
            if (module.Equals("ClientList"))
            {
                ClosePrograssBar();
                this.Section.SectionControl.Enabled = true;

                if (!FunctionUtility.Instance.IsNullOrEmpty(errMsg))
                {
                    hjRemindLabel1.AwokeFeed = false;
                    hjRemindLabel1.IsError = true;
                    hjRemindLabel1.Text = errMsg;
                }
                else
                {
                    //更新客户信息
                    for (int i = 0; i < DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows.Count; i++)
                    {
                        DataSetClientInfor.ClientInforRow dbr = DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows[i] as DataSetClientInfor.ClientInforRow;
                        // The row is matched by exact ID. Copying ItemArray overwrites the bound
                        // row in place, so the grid refreshes, and the detail control is then
                        // rebound to that same row.
                        if (dbr.ID.Equals(modifyRow.ID))
                        {
                            dbr.ItemArray = modifyRow.ItemArray;
                            this.clientInfor1.ClientInforRow = dbr;
                            break;
                        }
                    }

                    errMsg = ResourceHelper.Instance.GetString("SModifyClientInforSuccess");
                    hjRemindLabel1.IsError = false;
                    hjRemindLabel1.AwokeFeed = false;
                    hjRemindLabel1.Text = errMsg;
                    this.hjBaseButton1.Enabled = false;
                }
            }
        }


        #region 窗体事件处理函数区
        private void FrmClientList_Load(object sender, EventArgs e)
        {
            ChangeButtonEnabled();
        }

        #endregion
        #region 重载处理函数区
        /// <summary>
        /// The CheckValueChanged handler is detached while the new row loads and reattached at the
        /// end. Any change notice raised while loading therefore cannot turn the save button on.
        /// </summary>
        public override void DataGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            
            base.DataGrid_AfterSelectChange(sender, e);
            this.clientInfor1.CheckValueChanged -= new CheckValueChangedEventHandler(clientInfor1_CheckValueChanged);
            this.hjBaseButton1.Enabled = false;
            if (this.hjRichDataGrid1.ActiveRow != null)
            {
                // This looks up the typed data row behind the active grid row by its ID column.
                // The as-cast yields null if no ClientInforRow is found.
                DataSetClientInfor.ClientInforRow dbr = this.hjRichDataGrid1.FindRowFromDataTable("ID") as DataSetClientInfor.ClientInforRow;
                if (dbr != null)
                {
                    this.clientInfor1.ClientInforRow = dbr;
                    // History is loaded only while the history tab (index 1) is showing. Otherwise
                    // hjTabControl1_SelectedTabChanged loads it when that tab is opened.
                    if (this.hjTabControl1.SelectedTab.Index == 1)
                        historyChatRecord1.SNID = dbr.SNID;
                }
            }
            ChangeButtonEnabled();
            hjRemindLabel1.Reset();
            this.clientInfor1.CheckValueChanged += new CheckValueChangedEventHandler(clientInfor1_CheckValueChanged);
        }

        #endregion  



        /// <summary>
        /// Cancel rebinds the stored row to the detail control, which discards unsaved edits, and
        /// turns save (and with it cancel) off.
        /// </summary>
        private void hjCancelButton1_Click(object sender, EventArgs e)
        {
            if (this.hjRichDataGrid1.ActiveRow != null)
            {
                DataSetClientInfor.ClientInforRow dbr = this.hjRichDataGrid1.FindRowFromDataTable("ID") as DataSetClientInfor.ClientInforRow;
                if (dbr != null)
                {
                    this.clientInfor1.ClientInforRow = dbr;
                    this.hjBaseButton1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 根据当前数据行数及激活行设置客户信息控件和按钮的可用状态
        /// </summary>
        private void ChangeButtonEnabled()
        {
            // With an empty grid the detail control is cleared and disabled, and all five buttons
            // are turned off.
            if (this.hjRichDataGrid1.Rows.Count == 0)
            {
                clientInfor1.Reset();
                this.clientInfor1.Enabled = false;
            }
            else this.clientInfor1.Enabled = true;
            if (this.hjRichDataGrid1.Rows.Count == 0)
            {
                this.hjPrivouseButton1.Enabled = false;
                this.hjNextButton1.Enabled = false;
                this.hjBaseButton1.Enabled = false;
                this.hjCancelButton1.Enabled = false;
                this.hjDeleteButton1.Enabled = false;
                return;
            }
            if (this.hjRichDataGrid1.ActiveRow == null)
            {
                this.hjPrivouseButton1.Enabled = false;
                this.hjNextButton1.Enabled = false;
                this.hjCancelButton1.Enabled = false;
                this.hjDeleteButton1.Enabled = false;
                this.hjBaseButton1.Enabled = false;
            }
            else
            {
                this.hjDeleteButton1.Enabled = true;
                // With a single row both navigation buttons are off. Save and cancel keep whatever
                // state they already have.
                if (this.hjRichDataGrid1.Rows.Count == 1)
                {
                    this.hjPrivouseButton1.Enabled = false;
                    this.hjNextButton1.Enabled = false;
                    return;
                }
                if (this.hjRichDataGrid1.ActiveRow == null) return;
                // With 5 rows: active index 4 turns next off and previous on, index 0 turns
                // previous off and next on, and index 2 falls through so both are on.
                if (this.hjRichDataGrid1.ActiveRow.Index == this.hjRichDataGrid1.Rows.Count - 1)
                {
                    this.hjNextButton1.Enabled = false;
                    this.hjPrivouseButton1.Enabled = true;
                    return;
                }
                if (this.hjRichDataGrid1.ActiveRow.Index == 0)
                {
                    this.hjPrivouseButton1.Enabled = false;
                    this.hjNextButton1.Enabled = true;
                    return;
                }

                this.hjNextButton1.Enabled = true;
                this.hjPrivouseButton1.Enabled = true;
            }
        }

        /// <summary>
        /// The detail control sends the modify request. The section stays locked until
        /// ModifyClientInforCompleted or the over-time event re-enables it.
        /// </summary>
        private void hjBaseButton1_Click(object sender, EventArgs e)
        {
            if (this.hjRichDataGrid1.ActiveRow != null)
            {
                DataSetClientInfor.ClientInforRow dbr = this.hjRichDataGrid1.FindRowFromDataTable("ID") as DataSetClientInfor.ClientInforRow;
                this.clientInfor1.ModityClientInfor(dbr);
                this.Section.SectionControl.Enabled = false;
                OpenUpdatePrograssBar(120);
            }
        }

        /// <summary>
        /// Every row the grid initializes gets its ShorSNID cell derived from its SNID cell. Update
        /// commits that value back to the row.
        /// </summary>
        private void hjRichDataGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row == null) return;

            e.Row.Cells["ShorSNID"].Value = FunctionUtility.Instance.GetShortSNID(e.Row.Cells["SNID"].Value.ToString());
            e.Row.Update();
        }

        /// <summary>
        /// The user must confirm first. The request carries the client ID and the create date in
        /// short format, and the result arrives in IhjBusinessControl_DeleteClientInforCompleted.
        /// </summary>
        private void hjDeleteButton1_Click(object sender, EventArgs e)
        {
            if (this.hjRichDataGrid1.ActiveRow != null)
            {
                string msg = ResourceHelper.Instance.GetString("SClientDeleteQuestion");
                if (MsgBoxHelper.ShowYesNoQuestion(msg) == DialogResult.No) return;
                DataSetClientInfor.ClientInforRow dbr = this.hjRichDataGrid1.FindRowFromDataTable("ID") as DataSetClientInfor.ClientInforRow;
                //发送删除客户命令
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DeleteClientInfor( dbr.ID,  FunctionUtility.Instance.FormatShortDateTime(dbr.CreateDate.ToString()));
                this.Section.SectionControl.Enabled = false;
                OpenDeletePrograssBar(120);
            }
        }
        /// <summary>
        /// Resets the detail control, the status label and the history SNID, recomputes the
        /// buttons, then selects the first row if there is one. History is reloaded only when the
        /// history tab is open.
        /// </summary>
        public override void ResumeSelf()
        {
            base.ResumeSelf();
            this.clientInfor1.Reset();
            hjRemindLabel1.Reset();
            ChangeButtonEnabled();
            historyChatRecord1.SNID = "";

            if (this.hjRichDataGrid1.Rows.Count > 0)
            {
                this.hjRichDataGrid1.ActiveRow = this.hjRichDataGrid1.Rows[0];
                this.hjRichDataGrid1.Rows[0].Selected = true;
                if (this.hjTabControl1.SelectedTab.Index == 1)
                { 
                    DataSetClientInfor.ClientInforRow dbr = this.hjRichDataGrid1.FindRowFromDataTable("ID") as DataSetClientInfor.ClientInforRow;
                    historyChatRecord1.SNID = dbr.SNID.ToString();
                }
                 
            }
        }

        /// <summary>
        /// The progress bar style depends on the command. Any other command type opens no bar, but
        /// the section is still locked.
        /// </summary>
        private void historyChatRecord1_BeginRequest(string workName, RequestCommandType commandType, int timeOutSecond)
        {
            historyChatRecord1.IsOverTime = false;
            switch (commandType)
            {
                case RequestCommandType.下载数据:
                    OpenDownLoadPrograssBar(timeOutSecond);
                    break;
                case RequestCommandType.删除数据:
                    OpenDeletePrograssBar(timeOutSecond);
                    break;
            }
            Section.SectionControl.Enabled = false;
        }

        /// <summary>
        /// This runs whatever errMsg holds, so the bar always closes and the section unlocks.
        /// </summary>
        private void historyChatRecord1_EndRequest(string errMsg)
        {
            historyChatRecord1.IsOverTime = false;
            ClosePrograssBar();
            Section.SectionControl.Enabled = true;
        }

        /// <summary>
        /// Switching to the history tab loads history for the active client. Switching away leaves
        /// the SNID unchanged.
        /// </summary>
        private void hjTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Index == 1 && this.hjRichDataGrid1.ActiveRow != null)
            {
                DataSetClientInfor.ClientInforRow dbr = this.hjRichDataGrid1.FindRowFromDataTable("ID") as DataSetClientInfor.ClientInforRow;
                historyChatRecord1.SNID = dbr.SNID.ToString() ;
            }
        }

        /// <summary>
        /// On over time the section is unlocked and the history control is flagged, and its next
        /// BeginRequest or EndRequest clears the flag.
        /// </summary>
        private void FrmClientList_PrograssBarOverTime(Control control)
        {
            Section.SectionControl.Enabled = true;
            historyChatRecord1.IsOverTime = true;
        }

        /// <summary>
        /// 客户信息控件绑定的实际改变事件
        /// </summary>
        /// <param name="flag"></param>
        private void clientInfor1_CheckValueChanged(bool flag)
        {
            hjRemindLabel1.Reset();
            this.hjBaseButton1.Enabled = flag;
        }

        /// <summary>
        /// Cancel mirrors save, so every place that sets save's state also sets cancel's.
        /// </summary>
        private void hjBaseButton1_EnabledChanged(object sender, EventArgs e)
        {
            this.hjCancelButton1.Enabled = hjBaseButton1.Enabled;
        }

        /// <summary>
        /// The Delete key in the grid acts like the delete button, but only while that button is
        /// enabled. The null arguments are fine because the click handler never reads them.
        /// </summary>
        private void hjRichDataGrid1_DeletePressKeyUp(KeyEventArgs e)
        {
            if(this.hjDeleteButton1.Enabled) hjDeleteButton1_Click(null, null);
        }
        
    }
}

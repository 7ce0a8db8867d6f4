/*
 * Shows the chat history of one customer in a grid and lets the user view, export or delete the
 * selected record. Setting SNID filters a DataView over the local history table and, when nothing
 * matches, asks the server for that customer's records, which the download callback merges into
 * the same table so the grid fills. View and export first download a record's file when its
 * UIFileContent is empty, and the file callback then shows or saves it. Three Hashtables link each
 * asynchronous callback to the request this control started, since the business and web helpers
 * are shared and raise every completion event.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJMainUI.CommonClass;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 历史会话记录查看控件。
    /// </summary>
    public partial class HistoryChatRecord : HJControlbase
    {
        /// <summary>
        /// The constructor passes each button to ChangeControlState with its own code;
        /// SetButtonEnabled repeats these three calls after every Enabled change.
        /// </summary>
        public HistoryChatRecord()
        {
            InitializeComponent();
            //权限控制
            ControlCommandCenter.Instance.ChangeControlState(this.btnViewHistory, ControlStateEnum.Enabled, 11);
            ControlCommandCenter.Instance.ChangeControlState(this.btnSaveHistory, ControlStateEnum.Enabled, 12);
            ControlCommandCenter.Instance.ChangeControlState(this.btnDelHistory, ControlStateEnum.Enabled, 13);
        }

        /// <summary>
        /// A field initializer runs before the constructor body, so the sort column name is known
        /// before BindDataSource uses it.
        /// </summary>
        private string defaultSort = DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.cr_req_timeColumn.ColumnName;
        private DataView dataSource;
        /// <summary>
        /// Keys are the SNIDs sent for download; entries are added and not removed in this class,
        /// so each SNID starts at most one server download while the control exists.
        /// </summary>
        private Hashtable hashDownloadingSnid = new Hashtable();
        /// <summary>
        /// Keys are the cr_id values with a delete in flight; the delete callback ignores any ID
        /// that is not here.
        /// </summary>
        private Hashtable hashDelRecords = new Hashtable();
        /// <summary>
        /// Maps a cr_id with a file download in flight to "0" (show it after download) or "1" (save
        /// it after download).
        /// </summary>
        private Hashtable hashDownFileRecords = new Hashtable();
        private string snIDColumnName = "";
        private string memberColumnName = "";
        private string memberNo = "";
        private DataSetChatRecords.ChatRecordsRow selectedHistoryRow = null;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The guard keeps the designer from touching the data singletons and the business
            // helpers.
            if (!this.DesignMode)
            {
                //初始化按钮
                SetButtonEnabled(false);
                snIDColumnName = DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.cr_snidColumn.ColumnName;
                // Holds the same cr_snid column name as snIDColumnName, so the SNID filter matches
                // on that column.
                memberColumnName =   DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.cr_snidColumn.ColumnName;
                //绑定数据源
                BindDataSource();
                // The three handlers are attached to shared helper instances, so they also receive
                // completions of requests started elsewhere; each handler filters them by its
                // Hashtable.
                BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadHistoryChatRecordsCompleted += new HJCommon.HJBusiness.WebDownloadHistoryChatRecordsCompletedEventHandler(IhjBusinessWeb_WebDownloadHistoryChatRecordsCompleted);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DeleteChatRecordCompleted += new HJCommon.HJBusiness.DeleteChatRecordCompletedEventHandler(IhjBusinessControl_DeleteChatRecordCompleted);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadChatFileCompleted += new HJCommon.HJBusiness.DownloadChatFileCompletedEventHandler(IhjBusinessControl_DownloadChatFileCompleted);
            }
        }

        /// <summary>
        /// 超时后解除按钮限制
        /// </summary>
        public override void AfterProgressTimeOut()
        {
            // Turns all three buttons back on whether or not a row is selected; the permission
            // calls inside SetButtonEnabled then run after these assignments.
            SetButtonEnabled(true);
        }
        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void BindDataSource()
        {
            // The grid is built here rather than in InitializeComponent; TableName is set before
            // Create() is called.
            this.dataGridChatHistory = new HJRichDataGrid();
            this.panelMain.Controls.Add(this.dataGridChatHistory);
            this.dataGridChatHistory.Dock = DockStyle.Fill;
            this.dataGridChatHistory.TableName = "DataGridHistoryChatRecord";
            this.dataGridChatHistory.Create();
            this.dataGridChatHistory.DeletePressKeyUp += new DeletePressKeyUpEventHandler(dataGridChatHistory_DeletePressKeyUp);

            dataSource = new DataView(DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords);
            // "0 > 1" is false for every row, so the grid stays empty until SNID is set to a
            // non-empty value.
            dataSource.RowFilter = "0 > 1";
            this.dataGridChatHistory.DataSource = dataSource;
            // Rows are ordered by the cr_req_time column.
            dataSource.Sort = defaultSort;
            this.dataGridChatHistory.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(dataGridChatHistory_AfterSelectChange);
        }

        private void dataGridChatHistory_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            GetHistoryChatRecordRow();
        }
        /// <summary>
        /// 获取选中行
        /// </summary>
        private void GetHistoryChatRecordRow()
        {
            // Reset first so a missing active row, or a found row that is not a ChatRecordsRow
            // (the "as" cast gives null), leaves no stale selection.
            selectedHistoryRow = null;
            if (this.dataGridChatHistory.ActiveRow != null)
                selectedHistoryRow = this.dataGridChatHistory.FindRowFromDataView(new string[] { DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.cr_idColumn.ColumnName }) as DataSetChatRecords.ChatRecordsRow;
            // Buttons are on only while a record is selected.
            SetButtonEnabled(selectedHistoryRow != null);
            // Runs after SetButtonEnabled so that, for the 普通客服 role, Delete stays off even when a
            // row is selected.
            if (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.普通客服)
                btnDelHistory.Enabled = false;
        }

        /// <summary>
        /// 删除对话记录回调
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="delRecordID"></param>
        private void IhjBusinessControl_DeleteChatRecordCompleted(string errMsg, string delRecordID)
        {
            // Hashtable returns null for a missing key, so deletes not started by this control end
            // here.
            if (hashDelRecords[delRecordID] == null)
                return;
            hashDelRecords.Remove(delRecordID);
            if (errMsg == "")
            {
                // The record is removed from both the history table and the live chat table, so
                // neither copy outlives a successful server delete.
                DataSetChatRecords.ChatRecordsRow deleteRow = DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.FindBycr_id(delRecordID);
                if (deleteRow != null)
                    deleteRow.Delete();
                deleteRow = DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.FindBycr_id(delRecordID);
                if (deleteRow != null)
                    deleteRow.Delete();
                // The deleted row drops out of the grid, so the selection and button states are
                // read again.
                GetHistoryChatRecordRow();
            }
            // OnEndRequest is skipped once IsOverTime is true; otherwise it receives errMsg, which
            // is empty on success.
            if (!IsOverTime)
                OnEndRequest(errMsg);
        }
        /// <summary>
        /// 下载文件回调
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="isHistory"></param>
        /// <param name="chatID"></param>
        /// <param name="fileContent"></param>
        void IhjBusinessControl_DownloadChatFileCompleted(string errMsg, bool isHistory, string chatID, string fileContent)
        {
            // Returns only when chatID is untracked and isHistory is false; untracked history
            // downloads still reach the row updates below, but are neither shown nor saved.
            if (hashDownFileRecords[chatID] == null && !isHistory)
                return;
            // 9156 gives the record page's address: the page is the record's content.
            if (errMsg == "")
                try { fileContent = HJMainUI.SectionChatRecord.ChatRecordFile.ReadContent(fileContent); } catch (System.Net.WebException ex) { errMsg = ex.Message; }
            // A WebException from ReadContent has already become errMsg above, so a failed read
            // skips the row updates but still ends the request below.
            if (errMsg == "")
            {
                string chatIDColumn = DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.cr_idColumn.ColumnName;
                // EscapeFilterValue doubles quotes so the ID stays one string literal in the
                // Select expression.
                DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.Select(chatIDColumn + " = '" + EscapeFilterValue(chatID) + "'");
                foreach (DataRow dr in drs)
                {
                    DataSetChatRecords.ChatRecordsRow r = (DataSetChatRecords.ChatRecordsRow)dr;
                    r.UIFileContent = fileContent;
                }
                // Both tables get the content, so a later view or export of this record in either
                // table finds UIFileContent non-empty and makes no new download.
                drs = DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.Select(chatIDColumn + " = '" + EscapeFilterValue(chatID) + "'");
                foreach (DataRow dr in drs)
                {
                    DataSetChatRecords.ChatRecordsRow r = (DataSetChatRecords.ChatRecordsRow)dr;
                    r.UIFileContent = fileContent;
                }
                if (hashDownFileRecords[chatID] != null)
                {
                    // "0" came from btnViewHistory_Click and "1" from btnSaveHistory_Click;
                    // nothing is shown or saved after a timeout.
                    if (hashDownFileRecords[chatID].ToString() == "0" && !IsOverTime)
                        ShowContentInFile(fileContent);
                    else if (hashDownFileRecords[chatID].ToString() == "1" && !IsOverTime)
                        SaveFile(fileContent);
                }
            }
            // Removed on success and on failure, so the same record can be requested again.
            hashDownFileRecords.Remove(chatID);

            if (!IsOverTime)
                OnEndRequest(errMsg);
        }
        #region 按钮事件
        /// <summary>
        /// 查看对话记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewHistory_Click(object sender, System.EventArgs e)
        {
            // Reads the grid's active row again instead of trusting the last selection event.
            GetHistoryChatRecordRow();
            if (selectedHistoryRow != null)
                if (selectedHistoryRow.UIFileContent.Length == 0 && hashDownFileRecords[selectedHistoryRow.cr_id] == null)
                {
                    hashDownFileRecords.Add(selectedHistoryRow.cr_id, "0");
                    OnBeginRequest(ResourceHelper.Instance.GetString("SMainUIDownloadChatRecordDetails"), RequestCommandType.下载数据);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadChatFile(true, selectedHistoryRow.cr_id, selectedHistoryRow.cr_chat_file);
                }
                else
                    ShowContentInFile(selectedHistoryRow.UIFileContent);

        }

        /// <summary>
        /// 保存对话记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveHistory_Click(object sender, System.EventArgs e)
        {
            // Same flow as viewing, but the "1" tag makes the callback open the save dialog
            // instead.
            GetHistoryChatRecordRow();
            if (selectedHistoryRow != null)
                if (selectedHistoryRow.UIFileContent.Length == 0 && hashDownFileRecords[selectedHistoryRow.cr_id] == null)
                {
                    hashDownFileRecords.Add(selectedHistoryRow.cr_id, "1");
                    OnBeginRequest(ResourceHelper.Instance.GetString("SMainUIDownloadChatRecordDetails"), RequestCommandType.下载数据);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadChatFile(true, selectedHistoryRow.cr_id, selectedHistoryRow.cr_chat_file);
                }
                else
                    SaveFile(selectedHistoryRow.UIFileContent);
        }

        /// <summary>
        /// 删除对话记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelHistory_Click(object sender, System.EventArgs e)
        {
            GetHistoryChatRecordRow();
            // The server request is sent only after the user answers Yes.
            if (selectedHistoryRow != null && MsgBoxHelper.ShowYesNoQuestion(ResourceHelper.Instance.GetString("SMainUIDelChatRecordQuestion")) == DialogResult.Yes)
            {
                OnBeginRequest("", RequestCommandType.删除数据);
                // Hashtable.Add throws ArgumentException if a delete for this cr_id is already
                // pending.
                hashDelRecords.Add(selectedHistoryRow.cr_id, selectedHistoryRow.cr_id);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DeleteChatRecord(selectedHistoryRow.cr_id, selectedHistoryRow.UIDate.ToString());
            }
        }
        #endregion
        /// <summary>
        /// 设置按钮有效性
        /// </summary>
        /// <param name="enabled"></param>
        private void SetButtonEnabled(bool enabled)
        {
            // The plain assignments come first and the ChangeControlState calls after them, in
            // that order on every call.
            btnDelHistory.Enabled = enabled;
            btnViewHistory.Enabled = enabled;
            btnSaveHistory.Enabled = enabled;

            //权限控制
            ControlCommandCenter.Instance.ChangeControlState(this.btnViewHistory, ControlStateEnum.Enabled, 11);
            ControlCommandCenter.Instance.ChangeControlState(this.btnSaveHistory, ControlStateEnum.Enabled, 12);
            ControlCommandCenter.Instance.ChangeControlState(this.btnDelHistory, ControlStateEnum.Enabled, 13);
        }
        /// <summary>
        /// 返回或设置是否允许删除历史聊天记录
        /// </summary>
        public bool CanDelete
        {
            // Hiding the button does not change its Enabled state, so the Delete-key path still
            // checks only Enabled.
            get { return btnDelHistory.Visible; }
            set { btnDelHistory.Visible = value; }
        }
        /// <summary>
        /// 只写属性，用于设定相应的客户的SNID
        /// </summary>
        public string SNID
        {
            set
            {
                // dataSource is created in OnCreateControl, so values set before that are dropped.
                if (dataSource == null)
                    return;
                if (value == "")
                {
                    dataSource.RowFilter = "0 > 1";
                    SetButtonEnabled(false);
                }
                else
                {
                    // For a value such as O'Neil the filter becomes cr_snid='O''Neil'.
                    dataSource.RowFilter = memberColumnName + "='" + EscapeFilterValue(value) + "'";
                    //如果数据集中没有相关的记录的话，就要到服务器上去查询
                    if (dataSource.Count == 0 && hashDownloadingSnid[value] == null)
                    {
                        // Recorded before the request is sent, so setting the same SNID again
                        // while the grid is still empty sends no second download.
                        hashDownloadingSnid.Add(value, value);
                        OnBeginRequest(HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIDownloadChatRecord"), RequestCommandType.下载数据);
                        HJCommon.Helper.BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadHistoryChatRecords(value, value);
                    }
                }
            }
        }
        /// <summary>
        /// 转义筛选表达式中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // Each single quote is doubled: a'b becomes a''b; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        #region Web回调
        /// <summary>
        /// 下载历史记录回调
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="chatRecords"></param>
        /// <param name="snid"></param>
        void IhjBusinessWeb_WebDownloadHistoryChatRecordsCompleted(string errMsg, DataSetChatRecords chatRecords, string snid)
        {
            if (errMsg == "")
                DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.Merge(chatRecords);
            if (!IsOverTime)
                OnEndRequest(errMsg);
        }
        #endregion
        /// <summary>
        /// 输出内容
        /// </summary>
        /// <param name="strContent"></param>
        private void ShowContentInFile(string strContent)
        {
            #region 替换基础版标准版中无聊天文件无用的信息
            //如果为基础版资料和标准版资料，则去掉浏览次数、访客系统信息和访客浏览轨迹的信息
            if (HJCommon.HJSession.Instance.VersionNo.Equals( VersionInfor.Instance.基础版) || HJCommon.HJSession.Instance.VersionNo.Equals( VersionInfor.Instance.标准版))
            {
                // Each cut below needs both markers and keeps the text before the first and from
                // the second marker on; e.g. with "浏览次数" at 10 and the heading at 50, characters
                // 10 to 49 are replaced by "<br>".
                int inteStart = 0;
                int intEnd = 0;
                string NewContent = "";
                string NewContent1 = "";
                //浏览次数至访客系统信息
                inteStart = strContent.IndexOf("浏览次数");
                intEnd = strContent.IndexOf("<span style='font-family:SIMSUN; font-style:normal; font-size:16px; text-decoration:none; font-weight:bold; color:#000000'>访客系统信息");
                if (inteStart >= 0 && intEnd >= 0)
                {
                    NewContent = strContent.Substring(0, inteStart);
                    NewContent1 = strContent.Substring(intEnd);
                    strContent = NewContent + "<br>" + NewContent1;
                }

                //访客浏览轨迹至对话内容
                inteStart = strContent.IndexOf("<span style='font-family:SIMSUN; font-style:normal; font-size:16px; text-decoration:none; font-weight:bold; color:#000000'>访客浏览轨迹");
                intEnd = strContent.IndexOf("<span style='font-family:SIMSUN; font-style:normal; font-size:16px; text-decoration:none; font-weight:bold; color:#000000'>对话内容");
                if (inteStart >= 0 && intEnd >= 0)
                {
                    NewContent = strContent.Substring(0, inteStart);
                    NewContent1 = strContent.Substring(intEnd);

                    strContent = NewContent + NewContent1;
                }
            }
            #endregion
            
            // One fixed file in the startup folder is reused for every view, so each view
            // overwrites the last.
            string path = System.Windows.Forms.Application.StartupPath + "\\ChatRecord.html";
            // Deleting first matters because FileMode.OpenOrCreate does not truncate, and a
            // shorter page would otherwise keep the old file's trailing bytes.
            if (File.Exists(path))
                File.Delete(path);
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            // Each "^&*" sequence is written as a single space; SaveFile does the same
            // replacement.
            sw.Write(strContent.Replace("^&*", " "));
            sw.Flush();
            sw.Close();
            fs.Close();
            // The file is fully written and closed before StartExplore opens it.
            FunctionUtility.Instance.StartExplore(path);
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="content"></param>
        private void SaveFile(string content)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "HTML (*.html, *.htm)|*.html;*.htm";
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            sfd.RestoreDirectory = false;
            // Reads selectedHistoryRow, so a row must be selected when this runs, including when
            // it is called from the download callback.
            sfd.FileName = selectedHistoryRow.cr_chat_file;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create truncates an existing file, and the content is written as UTF-8.
                FileStream fs = new FileStream(sfd.FileName, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                sw.Write(content.Replace("^&*", " "));
                sw.Flush();
                sw.Close();
                fs.Close();
            }
        }

        private void dataGridChatHistory_DeletePressKeyUp(KeyEventArgs e)
        {
            // The Delete key goes through the same Enabled state as the button, so the selection
            // and role rules apply to it too.
            if (this.btnDelHistory.Enabled)
                btnDelHistory_Click(null, null);
        }
    }
}

/*
 * Turns web-service replies about chat records into typed DataSetChatRecords rows or into counts,
 * and hands each result to a completion callback on the shared HjBusinessWebInstance. Each reply
 * is an array of records, and each record is an array of key/value map entries. The three list
 * methods copy each entry into the row column named by the lowercased key, keep only rows with a
 * non-empty cr_id, and enrich those rows through FillChatRecordsRow. That helper fills the display
 * columns from the chat-record XML, the locally cached operator and department tables, and
 * resource strings. The two count methods only read the value of a "count" entry.
 */
using System;
using System.Text;
using System.Web;
using System.Xml;
using System.Data;
using HJCommon;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJCommunicationWeb.WebReference;
using static HJBusinessWeb.HJBusinessWeb;
using HJCommunicationWeb;
using System.Windows.Forms;


namespace HJBusinessWeb.HJBusinessWebFunLab
{
    /// <summary>
    /// 负责下载服务器系统中的聊天记录
    /// </summary>
    public class ChatRecord
    {
        #region 构造方法

        public ChatRecord() 
        {

        }
        #endregion

        /// <summary>
        /// 下载历史记录
        /// </summary>
        /// <param name="obj"></param>
        public void WebDownloadHistroyChatRecords(object obj)
        {
            DataSetChatRecords ds = new DataSetChatRecords();

            string id = string.Empty;
            string errorMessage = "";
            // If the reply is not an array, parsing is skipped and the callback still fires with
            // an empty dataset and no error.
            if (obj is System.Array)
            {
                foreach (System.Array aryObj in (obj as System.Array))
                {
                    DataSetChatRecords.ChatRecordsRow newRow = ds.ChatRecords.NewChatRecordsRow();
                    foreach (object o in aryObj)
                    {
                        string2anyTypeMapEntry entry = o as string2anyTypeMapEntry;
                        // An "error" entry records the server text and abandons the rest of this
                        // record. The check after the inner loop then ends the whole download.
                        if (entry.key == "error")
                        {
                            errorMessage = entry.value.ToString();
                            break;
                        }
                        
                        try
                        {
                            // Keys are lowercased to match the dataset's column names, so "CR_ID"
                            // fills column cr_id. A key with no matching column, or a value the
                            // column rejects, throws.
                            newRow[entry.key.ToLower()] = entry.value;
                        }
                        catch
                        {
                            // In this method an unmatched key ends the reading of the current
                            // record, so its later entries stay unset. The row is still kept if
                            // cr_id was already filled.
                            break;
                        }
                        
                    }
                    // Rows added before the error stay in ds, so the callback gets the error text
                    // together with a partial dataset. For example, two good records followed by
                    // an error record give two rows.
                    if (errorMessage != "")
                    {
                        break;
                    }
                    // Only records that carry a server id are enriched and stored. A record whose
                    // cr_id never arrived is dropped.
                    if (newRow.cr_id != null && newRow.cr_id != string.Empty)
                    {
                        FillChatRecordsRow(ref newRow);
                        ds.ChatRecords.Rows.Add(newRow);
                    }
                    
                }
            }
            // id is still empty here and is passed on as is.
            HjBusinessWebInstance.OnWebDownloadHistoryChatRecordsCompleted(errorMessage, ds, id);
        }
        /// <summary>
        /// 下载聊天记录
        /// </summary>
        /// <param name="obj"></param>
        public void WebDownloadChatRecordList(object obj)
        {
            string errorMessage2 = string.Empty;
            DataSetChatRecords ds = new DataSetChatRecords();

            string id = string.Empty;
            string departmentid = string.Empty;
            string errorMessage = "";
            if (obj is System.Array) 
            {
                foreach (System.Array aryObj in (obj as System.Array))
                {
                    DataSetChatRecords.ChatRecordsRow newRow = ds.ChatRecords.NewChatRecordsRow();
                    foreach (object o in aryObj)
                    {
                        string2anyTypeMapEntry entry = o as string2anyTypeMapEntry;
                        if (entry.key == "error")
                        {
                            errorMessage = entry.value.ToString();
                            break;
                        }
                        
                        try
                        {
                            newRow[entry.key.ToLower()] = entry.value;
                        }
                        catch
                        {
                            // Here an unknown key is only logged, and parsing goes on with the
                            // record's next entry instead of abandoning the record.
                            LogHelp.Loghelp.trace("WebDownloadHistroyChatRecords :此项" + entry.key + "在DataSetRecords中不存在！");
                        }
                        
                    }
                    if (errorMessage != "")
                    {
                        break;
                    }
                    if (newRow.cr_id != null && newRow.cr_id != string.Empty)
                    {
                        FillChatRecordsRow(ref newRow);
                        ds.ChatRecords.Rows.Add(newRow);
                    }

                }
            }
            // Passes the error text, the rows collected so far, the empty id and the empty second
            // message to the list-completed callback.
            HjBusinessWebInstance.OnWebDownloadChatRecordsCompleted(errorMessage,ds, id, errorMessage2);
        }


        /// <summary>
        ///根据客服的SNID , 获取指定类型附加信息
        /// </summary>
        /// <param newRow="DataSetChatRecords.ChatRecordsRow"></param>
        private void FillChatRecordsRow(ref DataSetChatRecords.ChatRecordsRow newRow)
        {
            /// <summary>
            /// 获取客户8位客户编号
            /// </summary>

            newRow.UIShortSNID = FunctionUtility.Instance.GetShortSNID(newRow.cr_snid);
            // The server sends the operator remark URL-encoded. Decoding turns "a%20b" into "a b".
            newRow.cr_op_remark = HttpUtility.UrlDecode(newRow.cr_op_remark);
            
            /// <summary>
            /// 保存聊天类型
            /// </summary>
            try
            {
                // Each lookup has its own empty catch, so a missing XML document, node or Name
                // attribute leaves only that display column unset and the remaining lookups still
                // run. Here the matching Item is the one whose id attribute equals cr_chat_type.
                XmlNode node = XmlHelper.Instance.XmlChatRecords.SelectSingleNode(string.Format("//UIChatType/Item[@id='{0}']", newRow.cr_chat_type));
                if (node != null)
                    newRow.UIChatType = node.Attributes["Name"].Value.ToString();
                
            }
            catch 
            {
                
            }
            /// <summary>
            /// 接待客服的名称
            /// </summary>
            try
            {
                // The operator name comes from the locally cached operator list, keyed by
                // cr_op_id. If no operator is found, UIOpName stays unset.
                DataSetOperator.OperatorRow operatorRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(newRow.cr_op_id);
                if (operatorRow != null)
                    newRow.UIOpName = operatorRow.Name;
            }
            catch 
            {                
            }
            /// <summary>
            /// 聊天来源
            /// </summary>
            try
            {
                XmlNode node = XmlHelper.Instance.XmlChatRecords.SelectSingleNode(string.Format("//UIFromType/Item[@id='{0}']", newRow.cr_from_type));
                if (node != null)
                    newRow.UIFromType = node.Attributes["Name"].Value.ToString();
            }
            catch 
            {
                
            }
            /// <summary>
            /// 聊天离开类型
            /// </summary>
            try
            {
                XmlNode node = XmlHelper.Instance.XmlChatRecords.SelectSingleNode(string.Format("//UIExitType/Item[@id='{0}']", newRow.cr_exit_type));
                if (node != null)
                    newRow.UIExitType = node.Attributes["Name"].Value.ToString();
            }
            catch 
            {
                
            }
            DataSetDepartment.DepartmentRow deprow;
            
            /// <summary>
            /// 客服部门名称
            /// </summary>
            if (newRow.cr_op_dep_id != string.Empty)
            {
                try
                {
                    deprow = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(newRow.cr_op_dep_id);
                    if (deprow != null)
                        newRow.UIOpDepName = deprow.DepartmentName;
                }
                catch { }
                
            }
            // A blank or whitespace-only user id falls back to the SNID, so the user column is not
            // left blank.
            if (newRow.cr_user_id.Trim() == string.Empty)
                newRow.cr_user_id = newRow.cr_snid;

            /// <summary>
            /// 客户部门名称
            /// </summary>
            if (newRow.cr_req_dep_id != string.Empty)
            {
                try
                {
                    DataSetDepartment.DepartmentRow row = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(newRow.cr_req_dep_id);
                    if (row != null)
                        newRow.UIDepName = row.DepartmentName;
                }
                catch { }
            }
            // This parse is outside any try. An unparsable start time therefore throws out of
            // FillChatRecordsRow and out of the calling download method before its callback runs.
            // A valid time is shown as year-month-day.
            newRow.UIDate = DateTime.Parse(newRow.cr_chat_start_time).ToString("yyyy-MM-dd");

            /// <summary>
            /// 访客性别
            /// </summary>
            try
            {
                XmlNode node = XmlHelper.Instance.XmlChatRecords.SelectSingleNode(string.Format("//UISexText/Item[@id='{0}']", newRow.vi_sex));
                if (node != null)
                    newRow.UISexText = node.Attributes["Name"].Value.ToString();
            }
            catch 
            {
                
            }
            // A row with any note text gets a fixed remark string from resources. The note itself
            // is not copied into UIRemark.
            if (newRow.cr_note.Length > 0)
            {
                newRow.UIRemark = ResourceHelper.Instance.GetString("SMainUIChatRecordRemark");
            }
            /// <summary>
            /// 未知用途
            /// </summary>
            try
            {
                XmlNode node = XmlHelper.Instance.XmlChatRecords.SelectSingleNode(string.Format("//UIChatType/Item[@id='{0}']", newRow.cr_chat_type));
                if (node != null)
                    newRow.UIChatType = node.Attributes["Name"].Value.ToString();
            }
            catch 
            {
                
            }

            // The nickname also arrives URL-encoded and is decoded in place.
            newRow.cr_nickname = HttpUtility.UrlDecode(newRow.cr_nickname);

            /// <summary>
            /// 会话持续时间
            /// </summary>
            try
            {
                // The duration is end minus start, with hours, minutes and seconds each padded to
                // width 2. A chat from 10:00:00 to 11:05:07 gives " 1小时 5分钟 7秒". TimeSpan.Hours
                // drops whole days, and a missing or unparsable end time lands in the catch, which
                // leaves the column empty.
                TimeSpan howlong = DateTime.Parse(newRow.cr_chat_end_time.ToString()) - DateTime.Parse(newRow.cr_chat_start_time);
                newRow.UIHowlong = string.Format("{0,2}小时{1,2}分钟{2,2}秒", howlong.Hours, howlong.Minutes, howlong.Seconds);
            }
            catch
            {
                newRow.UIHowlong="";
            }

        }
        /// <summary>
        /// 下载聊天记录数
        /// </summary>
        /// <param name="obj"></param>
        public void WebGetChatRecordCount(object obj)
        {
            
            // Stays 0 when the reply is not an array or holds no "count" entry.
            int chatRecordCount = 0;
            if (obj is System.Array)
            {
                foreach (System.Array aryObj in (obj as System.Array))
                {
                    foreach (object o in aryObj)
                    {
                        string2anyTypeMapEntry entry = o as string2anyTypeMapEntry;
                        // Every entry of every record is scanned, so if several "count" entries
                        // arrive, the last one wins. A non-numeric value makes int.Parse throw out
                        // of this method before the callback runs.
                        if (entry.key == "count")
                        {
                            chatRecordCount = int.Parse(entry.value.ToString());
                            LogHelp.Loghelp.trace("WebGetChatRecordCount =="+chatRecordCount);
                            
                        }
                    }
                }
            }
            // The error argument is always empty because only "count" keys are read, even if the
            // server sent an "error" entry.
            HjBusinessWebInstance.OnWebGetChatRecordCountCompleted("", chatRecordCount);
        }

        /// <summary>
        /// 导出聊天记录到Excel中
        /// </summary>
        /// <param name="obj"></param>
        public void WebChatRecordToExcel(object obj)
        {
            DataSetChatRecords ds = new DataSetChatRecords();
            string errorMessage = "";

            if (obj is System.Array)
            {
                foreach (System.Array aryObj in (obj as System.Array))
                {
                    DataSetChatRecords.ChatRecordsRow newRow = ds.ChatRecords.NewChatRecordsRow();
                    foreach (object o in aryObj)
                    {
                        string2anyTypeMapEntry entry = o as string2anyTypeMapEntry;
                        if (entry.key == "error")
                        {

                            errorMessage = entry.value.ToString();
                            break;
                        }
                        
                        try
                        {
                            // Unknown keys are skipped silently and parsing continues with the
                            // record's next entry.
                            newRow[entry.key.ToLower()] = entry.value;
                        }
                        catch
                        {
                        }
                       
                    }
                    if (errorMessage != "")
                    {
                        break;
                    }
                    if (newRow.cr_id != null && newRow.cr_id != string.Empty)
                    {
                        FillChatRecordsRow(ref newRow);
                        ds.ChatRecords.Rows.Add(newRow);
                    }
                    
                }
            }
            // This callback gets no id, only the error text and the rows collected before any
            // error.
            HjBusinessWebInstance.OnWebChatRecordToExcelCompeted(errorMessage, ds);
        }

        /// <summary>
        /// 返回客户端导出聊天记录总数
        /// </summary>
        /// <param name="obj"></param>
        public void WebGetHistoryChatRecordsCount(object obj)
        {
            int chatRecordCount = 0;
            if (obj is System.Array)
            {
                foreach (System.Array aryObj in (obj as System.Array))
                {
                    foreach (object o in aryObj)
                    {
                        string2anyTypeMapEntry entry = o as string2anyTypeMapEntry;
                        // Same scan as WebGetChatRecordCount: the last "count" wins, a missing one
                        // leaves 0, and a non-numeric one throws.
                        if (entry.key == "count")
                        {
                            chatRecordCount = int.Parse(entry.value.ToString());
                            LogHelp.Loghelp.trace("WebGetHistoryChatRecordsCount ==" + chatRecordCount);
                           
                        }
                    }
                }
            }
            HjBusinessWebInstance.OnWebGetHistoryChatRecordsCountCompleted("", chatRecordCount);
        }
    }
}

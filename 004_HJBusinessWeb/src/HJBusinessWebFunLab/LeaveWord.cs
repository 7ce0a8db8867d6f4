/*
 * Converts a web-service reply that lists leave-word messages into a DataSetLeaveWord and reports
 * it, or reads a message count from a similar reply. Each record is an array of key/value map
 * entries. Known "li_" keys are copied into renamed columns, the content and URL fields are
 * URL-decoded, and any other key is tried against a column with exactly that name. Rows with a
 * non-empty ID get a display status from the leave-word XML before they are stored. Both public
 * methods end by calling a completion callback on the shared HjBusinessWebInstance.
 */
using System;
using System.Web;
using System.Xml;
using System.Windows.Forms;
using HJCommon;
using HJCommon.DataAccess;
using HJCommunicationWeb;
using HJCommunicationWeb.WebReference;
using static HJBusinessWeb.HJBusinessWeb;
using HJCommon.Helper;


namespace HJBusinessWeb.HJBusinessWebFunLab
{
    /// <summary>
    /// 负责下载服务器系统中属于该客服的留言
    /// </summary>
    public class LeaveWord
    {
        #region 构造方法

        public LeaveWord() 
        {

        }
             
        #endregion

        /// <summary>
        /// 下载该客服的留言
        /// </summary>
        /// <param name="obj"></param>
        public void WebDownloadLeaveWord(object obj)
        {
            DataSetLeaveWord ds = new DataSetLeaveWord();
            // A reply that is not an array leaves aryResult null, and the method then reports
            // success with an empty dataset.
            Array aryResult = obj as Array;
            try
            {
                if (aryResult != null)
                {
                    foreach (System.Array aryObj in aryResult)
                    {
                        DataSetLeaveWord.LeaveWordRow leaveRow = ds.LeaveWord.NewLeaveWordRow();
                        foreach (object o in aryObj)
                        {
                            string2anyTypeMapEntry entry = o as string2anyTypeMapEntry;
                            switch (entry.key)
                            {
                                case "error":
                                    // Throwing jumps to the outer catch, which discards every row
                                    // parsed so far and reports a null dataset instead of a
                                    // partial one.
                                    throw new Exception(entry.value.ToString());
                                case "li_id":
                                    leaveRow.ID = entry.value.ToString();
                                    break;
                                case "li_snid":
                                    leaveRow.SNID = entry.value.ToString();
                                    break;
                                case "li_dep_id":
                                    leaveRow.DeptID = entry.value.ToString();
                                    break;
                                case "li_op_id":
                                    leaveRow.ReceiveOPID = entry.value.ToString();
                                    break;
                                case "li_class":
                                    leaveRow.ReceiveType = entry.value.ToString();
                                    break;
                                case "li_name":
                                    leaveRow.VisitorName = entry.value.ToString();
                                    break;
                                case "li_tel":
                                    leaveRow.ContactTel = entry.value.ToString();
                                    break;
                                case "li_email":
                                    leaveRow.Email = entry.value.ToString();
                                    break;
                                case "li_title":
                                    leaveRow.Subject = entry.value.ToString();
                                    break;
                                case "li_content":
                                    // The content and the URL fields arrive URL-encoded and are
                                    // decoded. The plain fields are stored as given.
                                    leaveRow.Content = HttpUtility.UrlDecode(entry.value.ToString());
                                    break;
                                case "li_audio_file_url":
                                    leaveRow.SoundURL = HttpUtility.UrlDecode(entry.value.ToString());
                                    break;
                                case "li_attach_url":
                                    leaveRow.AttachUrl = HttpUtility.UrlDecode(entry.value.ToString());
                                    break;
                                case "li_send_time":
                                    leaveRow.LeaveDate = entry.value.ToString();
                                    break;
                                case "li_file_url":
                                    leaveRow.FileURL = HttpUtility.UrlDecode(entry.value.ToString());
                                    break;
                                case "li_memo":
                                    leaveRow.LeaveRemark = entry.value.ToString();
                                    break;
                                case "li_view_op_id":
                                    leaveRow.ReaderOPID = entry.value.ToString();
                                    break;
                                case "li_company_name":
                                    leaveRow.LeaveCompany = entry.value.ToString();
                                    break;
                                case "li_replydate":
                                    leaveRow.ResponseDate = entry.value.ToString();
                                    break;
                                default:
                                    try
                                    {
                                        // The key is used exactly as sent, with no lowercasing.
                                        // This is the only path that can fill li_status, which
                                        // FillLeaveWordRow reads. A key with no such column is
                                        // dropped without error.
                                        leaveRow[entry.key] = entry.value;
                                    }
                                    catch { }
                                    break;
                            }
                        }                                                            
                        // Records without an ID are dropped and are not enriched.
                        if (leaveRow.ID != null && leaveRow.ID != string.Empty)
                        {
                            FillLeaveWordRow(leaveRow);
                            ds.LeaveWord.Rows.Add(leaveRow);
                        }
                    }
                }
                // Success is reported with an empty error string and the full dataset.
                HjBusinessWebInstance.OnWebDownloadLeaveWordCompleted("", ds);
            }
            catch(Exception e)
            {
                // e.ToString() carries the exception type and stack trace, not only the server's
                // error text.
                HjBusinessWebInstance.OnWebDownloadLeaveWordCompleted(e.ToString(), null);
            }
            
        }
        #region 下载完成后需要对留言数据进行处理
        /// <summary>
        /// 留言下载完成后为留言显示添加附加的信息
        /// </summary>
        /// <param newRow="DataSetMessage.MessageRow"></param>
        private void FillLeaveWordRow(DataSetLeaveWord.LeaveWordRow newRow)
        {
            #region 填充留言状态
            try
            {
                // Finds the State item whose id attribute equals li_status and shows its Name. A
                // missing node leaves LeaveStatus unset, and any lookup exception is swallowed so
                // the row is still stored.
                XmlNode node = XmlHelper.Instance.XmlLeaveword.SelectSingleNode(string.Format("//State/Item[@id='{0}']", newRow.li_status));
                if (node != null)
                    newRow.LeaveStatus = node.Attributes["Name"].Value.ToString();
            }
            catch 
            {
                
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// 下载留言数
        /// </summary>
        /// <param name="obj"></param>
        public void WebDownloadLeaveWordCount(object obj)
        {
            // Stays 0 without a "count" entry, and the last "count" entry wins. A non-numeric
            // value makes int.Parse throw out of this method before the callback runs.
            int leaveWordCount = 0;
            if (obj is System.Array)
            {
                foreach (System.Array aryObj in (obj as System.Array))
                {
                    foreach (object o in aryObj)
                    {
                        string2anyTypeMapEntry entry = o as string2anyTypeMapEntry;
                        if (entry.key == "count")
                        {
                            leaveWordCount = int.Parse(entry.value.ToString());
                            LogHelp.Loghelp.trace("WebDownloadLeaveWordCount ==" + leaveWordCount);
                            
                        }
                    }
                }
            }
            // The error argument is always empty, since only "count" keys are read.
            HjBusinessWebInstance.OnWebGetLeaveWordCountCompleted("", leaveWordCount);
        }

    }
}

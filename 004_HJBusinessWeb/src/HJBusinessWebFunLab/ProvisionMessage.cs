/*
 * Rebuilds the locally cached preset messages from a web-service reply, then removes desktop
 * shortcuts that point at presets no longer present. Each record is an array of key/value map
 * entries, mapped into a DataSetProvisionMessage row with URL decoding, a status remark, file-size
 * splitting and an owner label. The new rows replace the whole LocalProvisionMessage table through
 * Clear then Merge. CheckShortCutRow has to run after that so its ID lookups see the new data, and
 * it then saves the shortcut table. No completion callback is raised, and a reply that is not an
 * array changes nothing.
 */
using System;
using System.Web;
using System.Windows.Forms;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJCommunicationWeb;
using HJCommunicationWeb.WebReference;
using System.Data;

namespace HJBusinessWeb.HJBusinessWebFunLab
{
    /// <summary>
    /// 负责下载预存信息
    /// </summary>
    public class ProvisionMessage
    {
        #region 构造方法
        public ProvisionMessage() 
        {

        }
        #endregion

        private DataRow findrow;
        #region 下载预存信息事件
        /// <summary>
        /// 下载预存信息
        /// </summary>
        /// <param name="obj"></param>
        public void WebDownloadProvisionMessage(object obj)
        {
            DataSetProvisionMessage ds = new DataSetProvisionMessage();
            Array aryResult = obj as Array;
            string errmsg = string.Empty;
            if (aryResult != null)
            {
                LogHelp.Loghelp.trace("WebDownloadProvisionMessage length==="+aryResult.Length);
                foreach (System.Array rowElement in aryResult)
                {
                    // Each record has its own try. A bad record, such as one with an "error" entry
                    // or an unparsable date, is logged and skipped while the other records still
                    // load.
                    try{
                        DataSetProvisionMessage.ProvisionMessageRow newRow = ds.ProvisionMessage.NewProvisionMessageRow();
                        foreach (object o in rowElement)
                        {
                            string2anyTypeMapEntry entry = o as string2anyTypeMapEntry;
                            // Keys without a case are ignored; there is no fallback by column
                            // name.
                            switch (entry.key)
                            {
                                case "error":
                                    throw new Exception(entry.value.ToString());
                                case "ca_msg":
                                    newRow.MsgContent = HttpUtility.UrlDecode(entry.value.ToString());
                                    break;
                                case "ca_status":
                                    newRow.Status = entry.value.ToString();
                                    // Status "B" gets the draft remark text from resources. Any
                                    // other status, including an empty one, gets the saved remark.
                                    if (newRow.Status == "B")
                                        newRow.UIRemark = ResourceHelper.Instance.GetString("SMainUIProvisionMessageDraft");
                                    else
                                        newRow.UIRemark = ResourceHelper.Instance.GetString("SMainUIProvisionMessageSaved");//为了给fromDataTable放置状态
                                    break;
                                case "ca_department":
                                    newRow.DeptID = entry.value.ToString();
                                    break;
                                case "ca_operator":
                                    newRow.OpID = entry.value.ToString();
                                    break;
                                case "ca_count":
                                    newRow.UsedCount = entry.value.ToString();
                                    break;
                                case "ca_type":
                                    newRow.MsgType = entry.value.ToString();
                                    break;
                                case "ca_docurl":
                                    newRow.DocURL = HttpUtility.UrlDecode(entry.value.ToString());
                                    break;
                                case "ca_date_mt":
                                    newRow.ModifyDate = entry.value.ToString();
                                    // Convert.ToDateTime throws on an unparsable value, and the
                                    // per-row catch then discards the record. A valid value is
                                    // shown as year年month月day日.
                                    newRow.UIModifyDate = Convert.ToDateTime(newRow.ModifyDate).ToString("yyyy年MM月dd日");
                                    break;
                                case "ca_subject":
                                    newRow.Subject = HttpUtility.UrlDecode(entry.value.ToString());
                                    break;
                                case "ca_company":
                                    newRow.CompanyID = entry.value.ToString();
                                    break;
                                case "ca_id":
                                    newRow.ID = entry.value.ToString();
                                    break;
                            }
                        }
                        if (newRow.MsgType == "2") //当为文件文件时,将文件的大小从其中分离
                        {
                            // Type "2" content of the form name@size, such as "report.doc@120KB",
                            // is split into MsgContent "report.doc" and FileSize "120KB". The
                            // split needs an '@' that is not the last character and a suffix
                            // containing "KB"; otherwise the content stays whole.
                            int ch = newRow.MsgContent.LastIndexOf('@');
                            if (ch != -1 && ch != newRow.MsgContent.Length - 1) 
                            {
                                if (newRow.MsgContent.Substring(ch+1).IndexOf("KB") != -1)
                                {
                                    newRow.FileSize = newRow.MsgContent.Substring(ch+1);
                                    newRow.MsgContent = newRow.MsgContent.Substring(0, ch);
                                }
                            }
                        }                                          
                        // The owner label depends on which of OpID and DeptID is set, as resolved
                        // by GetTypeStringByCategory.
                        newRow.UIProvisionType = GetTypeStringByCategory(newRow.OpID, newRow.DeptID);
                        //存储数据集
                        if (newRow.ID != string.Empty)
                            ds.ProvisionMessage.Rows.Add(newRow);
                    }
                    catch(Exception e)
                    {
                        LogHelp.Loghelp.trace(e.ToString());
                    }
                }
                // Clearing first makes the reply the complete set, so presets absent from it
                // disappear locally. This holds even when every record failed and ds is empty.
                DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.Clear();
                DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.Merge(ds);
                // Runs after the merge so that shortcuts are checked against the new preset IDs.
                CheckShortCutRow();
            }
        }
        #endregion

        private void ChangeMessageVersion(string newVersion)
        {

        }

        #region 检查各个快捷桌面元素是否都有对应的关联

        private void CheckShortCutRow()
        {
            // Picks the shortcuts whose ReferenceObject column is "0". Their ReferenceKey is then
            // checked against preset IDs.
            string strFilter = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.ReferenceObjectColumn.ColumnName + " = '" + "0" + "'";
            DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.Select(strFilter);
            // DataTable.Select returns an array of the matching rows, so removing rows from the
            // table inside this loop does not disturb the iteration.
            foreach (DataRow row in rows)
            {
                DataSetShortcut.ShortcutRow sRow = (DataSetShortcut.ShortcutRow)row;
                // A shortcut whose ReferenceKey matches no cached preset ID is removed.
                if (DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.FindByID(sRow.ReferenceKey) == null)
                    DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.RemoveShortcutRow(sRow);
            }
            // The shortcut table is saved even when no row was removed.
            DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
        }
        #endregion

        #region 获取预存类型对应的具体对象
        /// <summary>
        /// 
        /// </summary>
        /// <param newRow="categoryID"></param>
        /// <returns></returns>
        private string GetTypeStringByCategory(string opID, string DeptID)
        {
            // A non-"0" operator id takes precedence over the department. For example, opID "0"
            // with DeptID "12" yields that department's name, or the fixed department-preset label
            // if the department is not cached. Both ids being "0" gives the system-preset label.
            if (opID != "0")
            {
                // If the operator id is not in the local operator list, the fixed personal-preset
                // label is returned instead of a name.
                DataSetOperator.OperatorRow findRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(opID);
                if (findRow != null)
                {
                    return findRow.Name;
                }
                else
                    return "个人预存";
            }
            else if (DeptID != "0")
            {
                DataSetDepartment.DepartmentRow findRow = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(DeptID);
                if (findRow != null)
                {
                    return findRow.DepartmentName;
                }
                else
                    return "部门预存";
            }
            else
                return "系统预存";
        }
        #endregion
    }
}

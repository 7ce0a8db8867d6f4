/*
 * Builds and holds the per-user state that the UI screens read. After sign-in,
 * GenerateAllUIFilters picks a role from the session credential and the authorization helper. It
 * then writes row filter expressions for the quick-reply screens into public fields, stores
 * currUserRole, and raises CurrentUserRoleChanged through InvokeEvents, so handlers on a Control
 * run on that control's thread. One shared instance, reached through Instance, carries that state,
 * so CanEditProvisionMessage depends on GenerateAllUIFilters having run first. The remaining
 * members are lookups over the local DataSet tables held by DataAccessHelper, upload file name
 * builders, DES string encryption with Base64 text, and a telephone-changed event relay.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Web;
using HJCommon;
using HJCommon.Helper;
using HJCommon.DataAccess;
using System.Security.Cryptography;

using Resource.CalmeVan;

namespace HJMainUI
{
    /// <summary>
    /// 可能会用到UI的功能性方法都放在这里
    /// </summary>
    public class FunctionUtility : HJCommon.FunctionUtilitybase
    {
        #region 角色管理相关

        /// <summary>
        /// 当前角色用户变更时发出的事件
        /// </summary>
        public event CurrentUserRoleChangedEventHandler CurrentUserRoleChanged;

        /// <summary>
        /// 角色变更代理
        /// </summary>
        /// <param name="newRole"></param>
        public delegate void CurrentUserRoleChangedEventHandler(EnumCurrUserRole newRole);

        /// <summary>
        /// 所有用户角色枚举对象
        /// </summary>
        public enum EnumCurrUserRole
        {
            /// <summary>
            /// The three roles take the values 1, 2 and 3 in this order; the code in this class
            /// compares them only for equality, never by size.
            /// </summary>
            普通客服 = 1,
            类别管理员,
            系统管理员
        }

        /// <summary>
        /// 当前所处的用户角色，默认为最小权限的客服角色
        /// 人员权限也是根据角色判断的
        /// 小写开头的变量名一直这么用
        /// </summary>
        public EnumCurrUserRole currUserRole = EnumCurrUserRole.普通客服;

        /// <summary>
        /// 部门ID的字段名
        /// </summary>
        private string colDepartmentIDName = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.DepartmentIdColumn.ColumnName;
        /// <summary>
        /// These column names and defaultID are read from DataAccessHelper when the single instance
        /// is constructed, so the access center's local tables must already be reachable before
        /// Instance is first used.
        /// </summary>
        private string colOperatorIDName = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn.ColumnName;
        /// <summary>
        /// defaultID is the access center's DefaultRowID; the filters below put it into IN lists so
        /// that rows carrying that ID stay visible next to the user's own departments and
        /// operators.
        /// </summary>
        private string defaultID = DataAccessHelper.Instance.AccessCenter.DefaultRowID;
        /// <summary>
        /// Only the path string is built here: a folder named tempfolder under the application's
        /// startup directory; the folder itself is not created in this class.
        /// </summary>
        public string tempfolder = Application.StartupPath + "\\tempfolder";

        /// <summary>
        /// 快捷回复显示过滤
        /// </summary>
        public string ProvisionControlDepartmentBindingSourceFilter;
        /// <summary>
        /// 快捷回复显示过滤
        /// </summary>
        public string ProvisionControlOperatorBindingSourceFilter;
        /// <summary>
        /// 快捷回复管理界面显示过滤
        /// </summary>
        public string FrmProvisionMessageMainDepartmentBindingSourceFilter;

        /// <summary>
        /// 设置快捷回复各个界面的数据显示过滤条件
        /// </summary>
        public void GenerateAllUIFilters()
        {
            // These are the departments the signed-in user manages. A non-empty result selects the
            // 类别管理员 branch, unless the credential already marks a system administrator, which is
            // checked first.
            string[] departIDs = AuthorizationHelper.Instance.GetManagedDepartments(HJSession.Instance.Credential.UserId);
            int temp;

            #region 权限过滤
            // Branch order fixes the role: 系统管理员 wins over any managed departments, then 类别管理员
            // when departIDs is non-empty, else 普通客服. Each branch sets all three filter fields
            // before storing currUserRole and raising the event, so handlers see filters and role
            // that agree.
            if (HJSession.Instance.Credential.IsSystemAdministrator)//系统管理员
            {
                #region 控制栏的两个下拉框
                temp = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Count;
                // With only one department row, the control filter shows just the defaultID rows
                // and the management filter shows every row except them.
                if (temp == 1)
                {
                    ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " = '" + defaultID + "'";
                    FrmProvisionMessageMainDepartmentBindingSourceFilter = colDepartmentIDName + " <>  '" + defaultID + "'";
                }
                else if (temp == 2)
                {
                    // With two rows, the control filter picks whichever row is not defaultID,
                    // falling back to Department[1] when Department[0] is the default one.
                    if (DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department[0].DepartmentId != defaultID)
                        ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " = '" + DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department[0].DepartmentId + "'";
                    else
                        ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " = '" + DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department[1].DepartmentId + "'";
                    FrmProvisionMessageMainDepartmentBindingSourceFilter = colDepartmentIDName + " <>  '" + defaultID + "'";
                }
                else
                {
                    #region 快捷回复主管理界面过滤
                    StringBuilder sb = new StringBuilder();
                    // With three or more rows, this starts "col IN ('D'," with defaultID first,
                    // and the loop appends every department ID followed by a comma.
                    sb.Append(colDepartmentIDName + " IN ('" + defaultID + "',");
                    foreach (DataSetDepartment.DepartmentRow r in DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Rows)
                        sb.Append("'" + r.DepartmentId + "',");
                    // Removes the comma left after the last ID; the loop always ran at least once
                    // here because the table holds more than two rows.
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append(")");
                    ProvisionControlDepartmentBindingSourceFilter = sb.ToString();
                    #endregion

                    #region 快捷回复添加界面过滤
                    // Strips defaultID out of the same list for the management screen. For
                    // example, with defaultID D and rows a, b, c, "col IN ('D','a','b','c')"
                    // becomes "col IN ('a','b','c')". The second Replace covers a default entry
                    // that ends the list with no comma after it.
                    FrmProvisionMessageMainDepartmentBindingSourceFilter = sb.ToString().Replace("'" + defaultID + "',", "").Replace(",'" + defaultID + "'", "");
                    #endregion
                }

                // Operator filter: one row filters to that operator, an empty table to defaultID
                // alone, and more rows to an IN list of defaultID plus every operator ID, built
                // like the department list above.
                if (DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Count == 1)
                    ProvisionControlOperatorBindingSourceFilter = colOperatorIDName + " = '" + DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator[0].ID + "'";
                else if (DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Count == 0)
                    ProvisionControlOperatorBindingSourceFilter = colOperatorIDName + " = '" + defaultID + "'";
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(colOperatorIDName + " IN ('" + defaultID + "',");
                    foreach (DataSetOperator.OperatorRow r in DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Rows)
                        sb.Append("'" + r.ID + "',");
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append(")");
                    ProvisionControlOperatorBindingSourceFilter = sb.ToString();
                }
                #endregion
                // The role is stored before the event is raised, so anything that reads
                // Instance.currUserRole inside a handler, such as CanEditProvisionMessage, already
                // sees the new value.
                currUserRole = FunctionUtility.EnumCurrUserRole.系统管理员;
                OnCurrentUserRoleChanged(EnumCurrUserRole.系统管理员);
            }
            else if (departIDs.Length > 0)//类别组管理员
            {
                #region 控制栏的两个下拉框
                // A single managed department becomes an equality filter on both screens, with no
                // defaultID entry.
                if (departIDs.Length == 1)
                {
                    ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " = '" + departIDs[0] + "'";
                    FrmProvisionMessageMainDepartmentBindingSourceFilter = colDepartmentIDName + " = '" + departIDs[0] + "'";
                }
                else if (departIDs.Length == 0)
                {
                    ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " = '" + defaultID + "'";
                    FrmProvisionMessageMainDepartmentBindingSourceFilter = " 0 > 1";
                }
                else
                {
                    #region 控制和快捷回复主管理界面限制
                    // For several departments, GenerateDeptFilter gives the quoted list. The
                    // control filter prefixes defaultID, while the management filter uses the list
                    // alone. For example, with a, b the filters are "col IN ('D', 'a' , 'b' )" and
                    // "col IN ( 'a' , 'b' )".
                    string strD = GenerateDeptFilter(departIDs);
                    ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " IN ('" + defaultID + "'," + strD + ")";
                    #endregion
                    #region 快捷回复添加界面限制
                    FrmProvisionMessageMainDepartmentBindingSourceFilter = colDepartmentIDName + " IN (" + strD + ")";
                    #endregion
                }
                //快捷回复
                string strO = GeneralOpersFilterByDepartments(departIDs);
                // strO is empty when none of the managed departments has operators; the filter
                // then falls back to defaultID alone rather than an IN list with no operator IDs.
                if (strO.Length == 0)
                    ProvisionControlOperatorBindingSourceFilter = colOperatorIDName + " = '" + defaultID + "'";
                else
                    ProvisionControlOperatorBindingSourceFilter = colOperatorIDName + " IN ('" + defaultID + "'," + strO + ")";
                #endregion
                currUserRole = FunctionUtility.EnumCurrUserRole.类别管理员;
                OnCurrentUserRoleChanged(EnumCurrUserRole.类别管理员);
            }
            else //普通客服
            {
                #region 控制栏的两个下拉框
                // Ordinary staff use the departments they belong to, not managed ones. The
                // management screen filter " 0 > 1" never matches a row, so that screen stays
                // empty for this role.
                string[] deptIds = AuthorizationHelper.Instance.GetDepartments(HJSession.Instance.Credential.UserId);
                FrmProvisionMessageMainDepartmentBindingSourceFilter = " 0 > 1";

                // One department gives an equality filter, none gives defaultID, and several give
                // defaultID plus the GenerateDeptFilter list.
                if (deptIds.Length == 1)
                    ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " = '" + deptIds[0] + "'";
                else if (deptIds.Length == 0)
                    ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " = '" + defaultID + "'";
                else
                {
                    string strD = GenerateDeptFilter(deptIds);

                    ProvisionControlDepartmentBindingSourceFilter = colDepartmentIDName + " IN ('" + defaultID + "'," + strD + ")";
                }

                // Operators are limited to the signed-in user's own ID, without the defaultID
                // entry used for the other roles.
                ProvisionControlOperatorBindingSourceFilter = colOperatorIDName + " = '" + HJSession.Instance.Credential.UserId + "'";
                #endregion
                currUserRole = FunctionUtility.EnumCurrUserRole.普通客服;
                OnCurrentUserRoleChanged(EnumCurrUserRole.普通客服);
            }
            #endregion 权限过滤
        }

        /// <summary>
        /// 执行角色变更事件
        /// </summary>
        /// <param name="newRole"></param>
        private void OnCurrentUserRoleChanged(EnumCurrUserRole newRole)
        {
            // Skips InvokeEvents when nothing is subscribed; InvokeEvents repeats the null check
            // because callers can pass their own delegates.
            if (CurrentUserRoleChanged != null)
                InvokeEvents(CurrentUserRoleChanged, newRole);
        }

        /// <summary>
        /// 执行事件处理
        /// </summary>
        /// <param name="event"></param>
        /// <param name="args"></param>
        public void InvokeEvents(Delegate Event, params object[] args)
        {
            if (Event != null)
            {
                // Each subscriber is called separately, so one handler's target thread or failure
                // does not decide how the others run.
                Delegate[] invokeList = Event.GetInvocationList();
                foreach (Delegate handler in invokeList)
                {
                    // A handler whose target is a Control created on another thread is marshalled
                    // with Control.Invoke, which blocks until the UI thread has run it; exceptions
                    // on that path reach the caller rather than the log below.
                    Control target = handler.Target as System.Windows.Forms.Control;
                    if (target != null && target.InvokeRequired)
                        target.Invoke(handler, args);
                    else
                    {
                        try
                        {
                            // Handlers for the current thread run through DynamicInvoke; any
                            // exception is written to the console log and the loop goes on with
                            // the next handler.
                            handler.DynamicInvoke(args);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHelper.Instance.WriteConsoleLog("发生一次异步调用错误！" + ex.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据部门ID数组拼分部门Filter
        /// </summary>
        /// <param name="deptIDValues"></param>
        /// <returns></returns>
        private string GenerateDeptFilter(string[] deptIDValues)
        {
            // Returns "" for null or empty input. Each ID is wrapped as " 'id' " and joined with
            // ",", so ["a","b"] yields " 'a' , 'b' " with no trailing comma, ready to sit inside
            // IN (...).
            StringBuilder sb = new StringBuilder();
            if (deptIDValues == null || deptIDValues.Length == 0) return "";
            for (int i = 0; i < deptIDValues.Length; i++)
            {
                sb.Append(" '" + deptIDValues[i] + "' ");
                if (i != deptIDValues.Length - 1)
                    sb.Append(",");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 根据部门ID列表判断关联的员工列表
        /// </summary>
        /// <param name="deptIDValues">部门ID列表</param>
        /// <returns></returns>
        public string GeneralOpersFilterByDepartments(string[] deptIDValues)
        {
            // Collects the operator IDs of every given department as 'x','y',... in department
            // order. An operator listed under two departments appears twice, which an IN list
            // accepts. For example, d1 with x, y and d2 with z gives "'x','y','z'".
            StringBuilder sb = new StringBuilder();
            if (deptIDValues == null || deptIDValues.Length == 0) return "";
            foreach (string deptid in deptIDValues)
            {
                string[] opers = AuthorizationHelper.Instance.GetOperatorsByDepartment(deptid);
                if (opers.Length > 0)
                {
                    foreach (string oper in opers)
                        sb.Append("'" + oper + "',");
                }
            }
            // Drops the final comma; when no department had operators, sb stays empty and "" is
            // returned, which GenerateAllUIFilters checks for.
            if (sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }
        #endregion

        #region 单例
        private static FunctionUtility instance;
        public static FunctionUtility Instance
        {
            get
            {
                // The instance is created on first access; every caller shares this one object,
                // and with it the role and filter fields set by GenerateAllUIFilters.
                if (instance == null)
                    instance = new FunctionUtility();
                return instance;
            }
        }
        /// <summary>
        /// The constructor is private, so the only instance comes from Instance.
        /// </summary>
        private FunctionUtility() { }
        #endregion

        #region 服务器交互 文件名獲取

        /// <summary>
        /// 文件在Http服务器保存所用的名称
        /// </summary>
        /// <param name="localFile">本地文件哈数，用于获取文件的扩展名</param>
        /// <returns></returns>
        public string GetHttpPostFileName(string localFile)
        {
            // The name is "prestorefile" + CompanyId + UserId + the date from the "yyyy:MM:dd"
            // format with colons removed + the long time with colons removed + the extension of
            // localFile. For example, "a.png" gives a name ending in ".png". ToLongTimeString
            // follows the current culture, so the time part may hold more than digits.
            string user = HJCommon.HJSession.Instance.Credential.CompanyId + HJCommon.HJSession.Instance.Credential.UserId;
            string time = System.DateTime.Now.ToString("yyyy:MM:dd").Replace(":", "") + System.DateTime.Now.ToLongTimeString().Replace(":", "");
            string post = @"prestorefile" + user + time + Path.GetExtension(localFile);
            return post;
        }

        /// <summary>
        /// 文件在ftp服务器保存所用的名称
        /// </summary>
        /// <param name="localFile">本地文件哈数，用于获取文件的扩展名</param>
        /// <returns></returns>
        public string GetFtpFileName(string localFile)
        {
            // This FTP variant uses the company and user names instead of IDs, and only the time
            // of day, with no date part.
            string user = HJSession.Instance.Credential.CompanyName + HJSession.Instance.Credential.UserName;
            string time = System.DateTime.Now.ToLongTimeString().Replace(":", "");
            string post = @"prestorefile" + user + time + Path.GetExtension(localFile);
            return post;
        }
        #endregion

        #region 全局性方法
        public string GetLanguageNameByID(string languageID)
        {
            // FindByID looks the language row up by key; an unknown ID is returned unchanged, so
            // callers always get something to display.
            DataSetLanguages.LanguagesRow r = DataAccessHelper.Instance.AccessCenter.LocalLanguages.Languages.FindByID(languageID);
            if (r != null)
                return r.Name;
            else
                return languageID;
        }

        public DataSetShortcut.ShortcutRow GetShortCutRow(string referenceFlag, string referenceKeyValue)
        {
            string colMenuRefName = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.ReferenceObjectColumn.ColumnName;
            string colMenuRefKeyName = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.ReferenceKeyColumn.ColumnName;
            // Matches on both the reference object and reference key columns; the first matching
            // row is returned, or null when none matches.
            string filter = colMenuRefName + " = '" + referenceFlag + "' AND " + colMenuRefKeyName + " = '" + referenceKeyValue + "'";
            DataRow[] rs = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.Select(filter);
            if (rs.Length > 0)
                return rs[0] as DataSetShortcut.ShortcutRow;
            return null;
        }

        /// <summary>
        /// 删除本地状态为删除的快捷菜单选项行
        /// </summary>
        /// <param name="referenceFlag"></param>
        /// <param name="referenceKeyValue"></param>
        public void DeleteShortcutRow(string referenceFlag, string referenceKeyValue)
        {
            string colMenuRefName = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.ReferenceObjectColumn.ColumnName;
            string colMenuRefKeyName = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.ReferenceKeyColumn.ColumnName;
            string filter = colMenuRefName + " = '" + referenceFlag + "' AND " + colMenuRefKeyName + " = '" + referenceKeyValue + "'";
            DataRow[] rs = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.Select(filter);
            // Only the first match is marked deleted; SaveLocalShortcut then runs even when
            // nothing matched.
            if (rs.Length > 0)
                rs[0].Delete();
            DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
        }

        /// <summary>
        /// 返回访客状态的Name
        /// </summary>
        /// <param name="stateID"></param>
        /// <returns></returns>
        public string GetVisiterStartName(string stateID)
        {
            // Unknown state IDs, including anything outside "0" to "4", are returned as given.
            string stateName = stateID;
            switch (stateID)
            {
                case "0":
                    stateName = HJResourceManager.Instance.GetString("SStateViewing");//已登录
                    break;
                case "1":
                    stateName = HJResourceManager.Instance.GetString("SStateAsking");//发出咨询
                    break;
                case "2":
                    stateName = HJResourceManager.Instance.GetString("SStateTalking");//正在对话
                    break;
                case "3":
                    stateName = HJResourceManager.Instance.GetString("SStateLeft");//已离开
                    break;
                case "4":
                    stateName = HJResourceManager.Instance.GetString("SStateInvite");//被邀请
                    break;
                default:
                    break;
            }
            return stateName;
        }

        /// <summary>
        /// 获取访问页面对应的页面名称，在设置中配置
        /// </summary>
        /// <param name="url"></param>
        public string GetPageName(string url,string customPageName)
        {
            // maxLength tracks the longest matching PageUrl so far, so the most specific
            // configured page wins.
            int maxLength = 0;
            url = HttpUtility.UrlDecode(url);
            string retName = url;
            customPageName = HttpUtility.UrlDecode(customPageName);
            foreach (DataSetMonitorPage.MonitorPageRow r in DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage)
            {
                // A row matches when its PageUrl occurs anywhere in the decoded url. For url
                // ".../shop/cart.html" with pages "/shop" and "/shop/cart", "/shop/cart" wins
                // because 10 > 5. With equal lengths the earlier row stays, since the comparison
                // is strict. An empty PageUrl never wins, because 0 is not above 0.
                if (url.ToString().IndexOf(r.PageUrl) != -1 && maxLength < r.PageUrl.Length)
                {
                    maxLength = r.PageUrl.Length;
                    retName = r.PageName;
                }
            }
            // If retName still equals url, no configured page matched, so a non-empty
            // customPageName takes over.
            if (retName == url && customPageName != "" && customPageName != null)//如果没有从页面配置获取名称，则采用自定义页面名称
                retName = customPageName;
            // An empty result, such as an empty url with no match and no custom name, falls back
            // to the STalkingPageName resource string.
            if (retName == "")
                retName = HJResourceManager.Instance.GetString("STalkingPageName");
            return retName; ;
        }

        /// <summary>
        /// 获取客服account对应的客服姓名，在客户加载完毕后，会有这个在本地的备份
        /// </summary>
        /// <param name="opid"></param>
        /// <returns></returns>
        public string GetOPname(string opid)
        {
            // Looks the operator up by ID in the local operator table; an unknown ID is returned
            // in place of the name.
            DataRow[] rs = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn.ColumnName + " = '" + opid + "'");
            if (rs.Length > 0)
                return (rs[0] as DataSetOperator.OperatorRow).Name;
            return opid;
        }
        /// <summary>
        /// These lookups come in layers. GetVpmrFLVPMs selects DataRows by SNID, optionally also by
        /// PageId, from the local VisitPageMonitor table or from one the caller passes. The
        /// ...Monitors methods copy those rows into a typed array, and the ...Monitor methods
        /// return its first row or null.
        /// </summary>
        public DataSetVisitPageMonitor.VisitPageMonitorRow GetVPMRfromLocalVisiterPageMonitor(string snid, string pageid)
        {
            DataSetVisitPageMonitor.VisitPageMonitorRow[] rs = GetVPMRfromLocalVisiterPageMonitors(snid, pageid);
            if (rs.Length > 0)
                return rs[0];
            return null;
        }
        public DataSetVisitPageMonitor.VisitPageMonitorRow GetVPMRfromLocalVisiterPageMonitor(string snid)
        {
            DataSetVisitPageMonitor.VisitPageMonitorRow[] rs = GetVPMRfromLocalVisiterPageMonitors(snid);
            if (rs.Length > 0)
                return rs[0];
            return null;
        }
        public DataSetVisitPageMonitor.VisitPageMonitorRow[] GetVPMRfromLocalVisiterPageMonitors(string snid, string pageid)
        {
            ArrayList arr = new ArrayList();
            DataRow[] rs = GetVpmrFLVPMs(snid, pageid);
            for (int i = 0; i < rs.Length; i++)
            {
                arr.Add(rs[i]);
            }
            // ArrayList.ToArray with the row type builds a typed VisitPageMonitorRow array; no
            // match gives an empty array, never null.
            return arr.ToArray(typeof(DataSetVisitPageMonitor.VisitPageMonitorRow)) as DataSetVisitPageMonitor.VisitPageMonitorRow[];
        }

        public DataSetVisitPageMonitor.VisitPageMonitorRow[] GetVPMRfromLocalVisiterPageMonitors(string snid)
        {
            ArrayList arr = new ArrayList();
            DataRow[] rs = GetVpmrFLVPMs(snid);
            for (int i = 0; i < rs.Length; i++)
            {
                arr.Add(rs[i]);
            }
            return arr.ToArray(typeof(DataSetVisitPageMonitor.VisitPageMonitorRow)) as DataSetVisitPageMonitor.VisitPageMonitorRow[];
        }

        /// <summary>
        /// Queries the access center's local table by SNID only.
        /// </summary>
        public DataRow[] GetVpmrFLVPMs(string snid)
        {
            DataRow[] rs = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + snid + "'");
            return rs;
        }

        /// <summary>
        /// Queries the local table, where both SNID and PageId must match.
        /// </summary>
        public DataRow[] GetVpmrFLVPMs(string snid, string pageid)
        {
            DataSetVisitPageMonitor.VisitPageMonitorDataTable dt = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor;
            DataRow[] rs =
                dt.Select(
                DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + snid + "' and "
                + DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.PageIdColumn.ColumnName + " = '" + pageid + "'");
            return rs;
        }
        /// <summary>
        /// Runs the same query as above, but against the caller's table, so it also works on tables
        /// other than the access center's copy.
        /// </summary>
        public DataRow[] GetVpmrFLVPMs(DataSetVisitPageMonitor.VisitPageMonitorDataTable vpmdt, string snid, string pageid)
        {
            DataSetVisitPageMonitor.VisitPageMonitorDataTable dt = vpmdt;
            DataRow[] rs =
                dt.Select(
                vpmdt.SNIDColumn.ColumnName + "= '" + snid + "' and "
                + vpmdt.PageIdColumn.ColumnName + " = '" + pageid + "'");
            return rs;
        }
        public DataRow[] GetVpmrFLVPMs(DataSetVisitPageMonitor.VisitPageMonitorDataTable vpmdt, string snid)
        {
            DataRow[] rs =
                vpmdt.Select(
                vpmdt.SNIDColumn.ColumnName + "= '" + snid + "'");
            return rs;
        }
        /// <summary>
        /// Typed-array form of the caller-table query on SNID and PageId.
        /// </summary>
        public DataSetVisitPageMonitor.VisitPageMonitorRow[] GetVPMRfromLocalVisiterPageMonitors(DataSetVisitPageMonitor.VisitPageMonitorDataTable vpmdt, string snid, string pageid)
        {
            ArrayList arr = new ArrayList();
            DataRow[] rs = GetVpmrFLVPMs(vpmdt, snid, pageid);
            for (int i = 0; i < rs.Length; i++)
            {
                arr.Add(rs[i]);
            }
            return arr.ToArray(typeof(DataSetVisitPageMonitor.VisitPageMonitorRow)) as DataSetVisitPageMonitor.VisitPageMonitorRow[];
        }
        public DataSetVisitPageMonitor.VisitPageMonitorRow[] GetVPMRfromLocalVisiterPageMonitors(DataSetVisitPageMonitor.VisitPageMonitorDataTable vpmdt, string snid)
        {
            ArrayList arr = new ArrayList();
            DataRow[] rs = GetVpmrFLVPMs(vpmdt, snid);
            for (int i = 0; i < rs.Length; i++)
            {
                arr.Add(rs[i]);
            }
            return arr.ToArray(typeof(DataSetVisitPageMonitor.VisitPageMonitorRow)) as DataSetVisitPageMonitor.VisitPageMonitorRow[];
        }

        /// <summary>
        /// Returns the first row of the caller-table query, or null when nothing matched.
        /// </summary>
        public DataSetVisitPageMonitor.VisitPageMonitorRow GetVPMRfromLocalVisiterPageMonitor(DataSetVisitPageMonitor.VisitPageMonitorDataTable vpmdt, string snid, string pageid)
        {
            DataSetVisitPageMonitor.VisitPageMonitorRow[] rs = GetVPMRfromLocalVisiterPageMonitors(vpmdt, snid, pageid);
            if (rs.Length > 0)
                return rs[0];
            return null;
        }
        public DataSetVisitPageMonitor.VisitPageMonitorRow GetVPMRfromLocalVisiterPageMonitor(DataSetVisitPageMonitor.VisitPageMonitorDataTable vpmdt, string snid)
        {
            DataSetVisitPageMonitor.VisitPageMonitorRow[] rs = GetVPMRfromLocalVisiterPageMonitors(vpmdt, snid);
            if (rs.Length > 0)
                return rs[0];
            return null;
        }
        #endregion

        #region 呼叫相关

        /// <summary>
        /// 当前电话改变事件
        /// </summary>
        public event CurrentTelphoneChangedEventHandler CurrentTelphoneChanged;

        /// <summary>
        /// operFlag and telRow are handed to subscribers unchanged; this class does not interpret
        /// them.
        /// </summary>
        public delegate void CurrentTelphoneChangedEventHandler(string operFlag, DataSetVoipPhone.TelphoneRow telRow);

        /// <summary>
        /// 执行当前电话已经变更的事件
        /// </summary>
        public virtual void OnCurrentTelphoneChanged(string operFlag, DataSetVoipPhone.TelphoneRow telRow)
        {
            // Unlike the role event, handlers are called directly on the calling thread without
            // InvokeEvents. A Control handler raised from another thread has to marshal itself,
            // and any exception goes to the caller.
            if (CurrentTelphoneChanged != null)
                CurrentTelphoneChanged(operFlag, telRow);
        }
        #endregion

        #region 加密方法
        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="pToEncrypt">待加密的字符串</param>
        /// <param name="sKey">加密密钥,要求为8位</param>
        /// <returns>加密后的字符串</returns>
        public string Encrypt(string pToEncrypt, string sKey) 
        {
            // UTF-8 text is DES-encrypted and returned as Base64. The same ASCII bytes of sKey
            // serve as both key and IV, so sKey must give exactly 8 bytes; other lengths throw
            // when assigned.
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider()) 
            {
                //把字符串放到byte数组中
                byte[] inputByteArray=Encoding.UTF8.GetBytes(pToEncrypt);
                //建立加密对象的密钥和偏移量
                //原文使用ASCIIEncoding.ASCII方法的GetBytes方法
                //使得输入密码必须输入英文文本
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                MemoryStream ms = new MemoryStream();
                // The CryptoStream writes through into ms; FlushFinalBlock adds the final padded
                // block, which must happen before ms.ToArray reads the bytes.
                using (CryptoStream cs = new CryptoStream(ms, 
                            des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                     //Write  the  byte  array  into  the  crypto  stream
                     //(It  will  end  up  in  the  memory  stream)
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                // ToArray still returns the buffer after closing the CryptoStream has also closed
                // ms.
                string str = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                return str;
            }
        }

         /// <summary>
         /// 解密数据
         /// </summary>
         /// <param name="pToDecrypt"></param>
         /// <param name="sKey"></param>
         /// <returns></returns>
         public string Decrypt(string pToDecrypt, string sKey) 
         {
            // Reverses Encrypt: Base64 to bytes, DES with sKey as key and IV, then UTF-8. Input
            // that is not valid Base64 throws before DES is set up, and the original text comes
            // back only with the same sKey that Encrypt used.
            byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider()) 
            {
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                MemoryStream ms = new MemoryStream();
                using (CryptoStream cs = new CryptoStream(ms, 
                                des.CreateDecryptor(), CryptoStreamMode.Write)) 
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    // FlushFinalBlock processes the last block and removes the padding before the
                    // plain bytes are read out of ms.
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                string str = Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();
                return str;
            }
         }
         #endregion

         #region 快捷回复

         /// <summary>
         /// A null row gives false. A row whose OpID is not "0" is editable by the operator with
         /// that ID or by 系统管理员; any other row, with or without a DeptID, only by 系统管理員. The role
         /// checked is the one last stored by GenerateAllUIFilters, which is 普通客服 until that method
         /// runs.
         /// </summary>
         public bool CanEditProvisionMessage(DataSetProvisionMessage.ProvisionMessageRow row)
        {
            bool canEdit = false;
            if (row != null)
                if (row.OpID != "0")
                {
                    if (row.OpID == HJCommon.HJSession.Instance.Credential.UserId)
                        canEdit = true;
                    if (!canEdit)
                        canEdit = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
                }
                else if (row.DeptID != "0")
                {
                    canEdit = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
                }
                else
                {
                    canEdit = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
                }

            return canEdit;
        }


         #endregion
    }
}

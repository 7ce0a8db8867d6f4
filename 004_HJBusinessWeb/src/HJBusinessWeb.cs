/*
 * Sends web data requests and raises their completion events for the business layer. Each request
 * method packs its arguments into a MsgArrayList of named fields plus a numeric "type" code, then
 * hands it to the shared CommunicationWebHelper instance without waiting for a reply. Replies come
 * back through the HJBusinessWebProcess created in the constructor, which routes them by the same
 * type code. The On... methods raise the matching public event through InvokeEvents, which runs
 * each handler on its control's UI thread when that is needed. One instance is shared through a
 * mutex-guarded static property.
 */
using System;
using HJCommon;
using HJCommon.HJBusiness;
using System.Threading;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJCommon.CommunicationWeb;
namespace HJBusinessWeb
{
    /// <summary>
    /// 网络访问层
    /// </summary>
    public class HJBusinessWeb : IHJBusinessWeb
    {
        /// <summary>
        /// Guards the static instance field. Both the property getter and the constructor take it,
        /// so only the first instance created by either path is stored. As an unnamed Mutex it is
        /// thread-affine, so it must be released on the same thread that acquired it.
        /// </summary>
        private static Mutex mutex = new Mutex();

        #region 单实例和初始化
        private static HJBusinessWeb hjBusinessWebInstance = null;
        /// <summary>
        /// 获取HJBusinessWeb实例
        /// </summary>
        public static HJBusinessWeb HjBusinessWebInstance
        {
            get
            {
                // The getter calls the constructor while it still holds the mutex. The
                // constructor's own WaitOne still succeeds, because a Mutex can be acquired again
                // by the thread that owns it, and each WaitOne here is matched by its own
                // ReleaseMutex.
                mutex.WaitOne();
                if (hjBusinessWebInstance == null)
                    hjBusinessWebInstance = new HJBusinessWeb(); 
                mutex.ReleaseMutex();
                return hjBusinessWebInstance;
            }
        }
        private HJBusinessWebProcess webBusiness;
        
        /// <summary>
        /// Each construction creates its own HJBusinessWebProcess, which subscribes a fresh pair of
        /// reply handlers. The new object registers itself as the shared instance only if none
        /// exists yet, so a later direct construction gives an object that works but is not the one
        /// the property returns.
        /// </summary>
        public HJBusinessWeb()
        {
            webBusiness = new HJBusinessWebProcess();
            mutex.WaitOne();
            if (hjBusinessWebInstance == null)
                hjBusinessWebInstance = this; 
            mutex.ReleaseMutex(); 
        }

        /// <summary>
        /// 停止执行
        /// </summary>
        public void StopHJBusinessWeb()
        {
        }
        #endregion

        /// <summary>
        /// Calls every subscriber of the given event one at a time, passing args as the handler's
        /// parameters. A failure in one handler is logged and does not stop the remaining handlers.
        /// A null event does nothing.
        /// </summary>
        public void InvokeEvents(Delegate Event, params object[] args)
        {
            if (Event != null)
            {
                Delegate[] methods = Event.GetInvocationList();
                System.Windows.Forms.Control control;
                foreach (Delegate method in methods)
                {
                    // Handlers on static methods have a null Target, and handlers on objects that
                    // are not WinForms controls fail this cast, so both run directly in the else
                    // branch.
                    control = method.Target as System.Windows.Forms.Control;
                    if (control != null && control.InvokeRequired)
                    {

                        try
                        {
                            // A control that is being disposed is skipped silently rather than
                            // invoked.
                            if (control.Disposing)
                            {
                                continue;
                            }
                            // Control.Invoke blocks the calling thread until the handler has
                            // finished on the control's UI thread.
                            control.Invoke(method, args);
                        }
                        catch (Exception ex)
                        {
                            // The caught exception is replaced by one whose message is only the
                            // target's text. The email log therefore names the control that
                            // failed, not the original error details.
                            ex = new Exception(method.Target.ToString());
                            ExceptionHelper.Instance.WriteEmailLog(ex, false, "");
                        }

                    }
                    else
                    {
                        try
                        {
                            // DynamicInvoke runs the handler on the current thread. It needs args
                            // to match the delegate's parameter count and types.
                            method.DynamicInvoke(args);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHelper.Instance.WriteConsoleLog("发生一次异步调用错误！" + ex.ToString());
                        }
                    }

                }

            }

        }

        #region IHJBusinessWeb接口实现
        
        public event WebDownloadChatRecordsCompletedEventHandler WebDownloadChatRecordsCompleted;

        
        public event WebDownloadHistoryChatRecordsCompletedEventHandler WebDownloadHistoryChatRecordsCompleted;

        
        public event WebGetChatRecordCountCompletedEventHandler WebGetChatRecordCountCompleted;
       
        public event WebGetHistoryChatRecordsCountCompletedEventHandler WebGetHistoryChatRecordsCountCompleted;

        
        public event WebDownloadProvisionMessageCompletedEventHandler WebDownloadProvisionMessageCompleted;

        
        public event WebDownloadLeaveWordCompletedEventHandler WebDownloadLeaveWordCompleted;

        
        public event WebGetLeaveWordCountCompletedEventHandler WebGetLeaveWordCountCompleted;
        
        public event WebGetVersionCompletedEventHandler WebGetVersionCompleted;
        /// <summary>
        /// 获取聊天记录到excel
        /// </summary>
        public event WebGetChatRecordToExcelEventHandle WebGetChatRecordToExcelCompleted;
        
        /// <summary>
        /// Requests one page of chat records using type "5". startRow and endRow bound the page.
        /// opidList and sort are joined into comma-separated text, so a null array throws before
        /// anything is sent.
        /// </summary>
        public void WebDownloadChatRecordList(string inviteType, string[] opidList, string startTime, string endTime, string satiDegreeList, string[] sort, string chatStartTime, string chatEndTime, string startRow, string endRow,string Keyword,string NickName)
        {
            MsgArrayList msg = new MsgArrayList();
            msg.AddMsgObject("operatorIdList", StringsToString(opidList));
            msg.AddMsgObject("startTime", startTime);
            msg.AddMsgObject("endTime", endTime);
            msg.AddMsgObject("satiDegreeList", satiDegreeList);
            msg.AddMsgObject("sort", StringsToString(sort));
            msg.AddMsgObject("chatStartTime", chatStartTime);
            msg.AddMsgObject("chatEndTime", chatEndTime);
            msg.AddMsgObject("startRow", startRow);
            msg.AddMsgObject("endRow", endRow);
            // The type code selects the reply route in HJBusinessWebProcess. Here "5" goes to the
            // chat record list handler, and each other request method uses its own code from 1 to
            // 8 the same way.
            msg.AddMsgObject("type", "5");
            msg.AddMsgObject("inviteType", inviteType);
            msg.AddMsgObject("keyword", Keyword);
            msg.AddMsgObject("nickname", NickName);

            CommunicationWebHelper.CommunicationInstance.RequestWebData((IMsg)msg);
        }

        /// <summary>
        /// Requests one session's history for a member using type "7", which is routed to the
        /// history chat record handler.
        /// </summary>
        public void WebDownloadHistoryChatRecords(string SNID, string MemberNo)
        {
            MsgArrayList msg = new MsgArrayList();
            msg.AddMsgObject("snid", SNID);
            msg.AddMsgObject("memberId", MemberNo);
            msg.AddMsgObject("type", "7");
            CommunicationWebHelper.CommunicationInstance.RequestWebData((IMsg)msg);
        }

        /// <summary>
        /// Sends the same filter fields as the list request, minus the row range, using type "4" so
        /// that only a count comes back.
        /// </summary>
        public void WebGetChatRecordCount(string inviteType, string[] opidList, string startTime, string endTime, string satiDegreeList, string[] sort, string chatStartTime, string chatEndTime,string Keyword,string NickName)
        {
            MsgArrayList msg = new MsgArrayList();
            msg.AddMsgObject("operatorIdList", StringsToString(opidList));
            msg.AddMsgObject("startTime", startTime);
            msg.AddMsgObject("endTime", endTime);
            msg.AddMsgObject("satiDegreeList", satiDegreeList);
            msg.AddMsgObject("sort", StringsToString(sort));
            msg.AddMsgObject("chatStartTime", chatStartTime);
            msg.AddMsgObject("chatEndTime", chatEndTime);
            msg.AddMsgObject("type", "4");
            msg.AddMsgObject("inviteType", inviteType);
            msg.AddMsgObject("keyword", Keyword);
            msg.AddMsgObject("nickname", NickName);
            CommunicationWebHelper.CommunicationInstance.RequestWebData((IMsg)msg);
        }

        public void WebGetHistoryChatRecordsCount(string SNID, string MemberNo)
        {
        }

        /// <summary>
        /// Type "3" requests provision messages for the departments returned by GetDepartList.
        /// </summary>
        public void WebDownloadProvisionMessage()
        {
            MsgArrayList msg = new MsgArrayList();
            msg.AddMsgObject("departList", GetDepartList());
            msg.AddMsgObject("type", "3");
            CommunicationWebHelper.CommunicationInstance.RequestWebData((IMsg)msg);
        }
        /// <param name="tle">留言标题</param>
        /// <param name="isReply">是否回复</param>
        public void WebDownloadLeaveWord(string findType, string deptID, string beginDate, string endDate, string startRow, string endRow, string tle, string isReply)
        {
            // Type "2" fetches one page of leave words. findType is sent under the field name
            // "downloadStyle", and tle under "title".
            MsgArrayList msg = new MsgArrayList();
            msg.AddMsgObject("departList", GetDepartList());
            msg.AddMsgObject("type", "2");
            msg.AddMsgObject("downloadStyle", findType);
            msg.AddMsgObject("depId", deptID);
            msg.AddMsgObject("startTime", beginDate);
            msg.AddMsgObject("endTime", endDate);
            msg.AddMsgObject("startRow", startRow);
            msg.AddMsgObject("endRow", endRow);
            msg.AddMsgObject("title", tle);
            msg.AddMsgObject("isReply", isReply);

            CommunicationWebHelper.CommunicationInstance.RequestWebData((IMsg)msg);
        }

        public void WebGetLeaveWordCount(string findType, string deptID, string beginDate, string endDate,  string tle, string isReply)
        {

            // The count counterpart of WebDownloadLeaveWord: the same filters without a row range,
            // using type "1".
            MsgArrayList msg = new MsgArrayList();
            msg.AddMsgObject("departList", GetDepartList());
            msg.AddMsgObject("type", "1");
            msg.AddMsgObject("downloadStyle", findType);
            msg.AddMsgObject("depId", deptID);
            msg.AddMsgObject("startTime", beginDate);
            msg.AddMsgObject("endTime", endDate);
            msg.AddMsgObject("title", tle);
            msg.AddMsgObject("isReply", isReply);
            CommunicationWebHelper.CommunicationInstance.RequestWebData((IMsg)msg);
        }

        public void WebGetVersion(string tableName)
        {
            // Type "6" requests the server version for the named table, and the reply goes to the
            // version handler.
            MsgArrayList msg = new MsgArrayList();
            msg.AddMsgObject("type", "6");
            msg.AddMsgObject("tableName", tableName);
            CommunicationWebHelper.CommunicationInstance.RequestWebData((IMsg)msg);
        }

        /// <summary>
        /// 获取聊天记录到excel
        /// </summary>
        public void WebGetChatRecordToExcel(string inviteType, string[] opidList, string startTime, string endTime, string satiDegreeList, string[] sort, string chatStartTime, string chatEndTime, string startRow, string endRow, string Keyword, string NickName)
        {
            // Sends the same fields as WebDownloadChatRecordList but with type "8", so the reply
            // is routed to the Excel export handler instead of the list handler.
            MsgArrayList msg = new MsgArrayList();
            msg.AddMsgObject("operatorIdList", StringsToString(opidList));
            msg.AddMsgObject("startTime", startTime);
            msg.AddMsgObject("endTime", endTime);
            msg.AddMsgObject("satiDegreeList", satiDegreeList);
            msg.AddMsgObject("sort", StringsToString(sort));
            msg.AddMsgObject("chatStartTime", chatStartTime);
            msg.AddMsgObject("chatEndTime", chatEndTime);
            msg.AddMsgObject("startRow", startRow);
            msg.AddMsgObject("endRow", endRow);
            msg.AddMsgObject("type", "8");
            msg.AddMsgObject("inviteType", inviteType);
            msg.AddMsgObject("keyword", Keyword);
            msg.AddMsgObject("nickname", NickName);
            CommunicationWebHelper.CommunicationInstance.RequestWebData((IMsg)msg);  
        
        }

        public void OnWebDownloadChatRecordsCompleted(string errMsg, DataSetChatRecords chatRecords, string inviteType, string chatDate)
        {
            // Each On... method packs its arguments into an object array in the event delegate's
            // parameter order. Reordering or changing these values breaks the handler call at run
            // time, not at compile time.
            InvokeEvents(WebDownloadChatRecordsCompleted, new object[]{
                    errMsg,
                    chatRecords,
                    inviteType,
                chatDate});
        }

        public void OnWebDownloadHistoryChatRecordsCompleted(string errMsg, DataSetChatRecords chatRecords, string snid)
        {
            InvokeEvents(WebDownloadHistoryChatRecordsCompleted, new object[]{
                    errMsg,
                    chatRecords,
                    snid});
        }

        public void OnWebGetChatRecordCountCompleted(string errMsg, int count)
        {
            InvokeEvents(WebGetChatRecordCountCompleted, new object[]{
                    errMsg,
                    count});
        }

        public void OnWebGetHistoryChatRecordsCountCompleted(string errMsg, int count)
        {
            InvokeEvents(WebGetHistoryChatRecordsCountCompleted, new object[]{
                    errMsg,
                    count});
        }

        public void OnWebDownloadProvisionMessageCompleted(string errMsg, DataSetProvisionMessage downMessage)
        {
            InvokeEvents(WebDownloadProvisionMessageCompleted, new object[]{
                    errMsg,
                    downMessage
            });
        }

        public void OnWebDownloadLeaveWordCompleted(string errMsg, DataSetLeaveWord dsLeaveWord)
        {
            InvokeEvents(WebDownloadLeaveWordCompleted, new object[]{
                    errMsg,
                dsLeaveWord});
        }

        public void OnWebGetLeaveWordCountCompleted(string errMsg, int count)
        {
            InvokeEvents(WebGetLeaveWordCountCompleted, new object[]{
                    errMsg,
                    count});
        }

        public void OnWebGetVersionCompleted(string errMsg, string VersionNo)
        {
            InvokeEvents(WebGetVersionCompleted, new object[]{
                    errMsg,
                    VersionNo});
        }

        public void OnWebChatRecordToExcelCompeted(string errMsg, DataSetChatRecords chatRecords)
        {
            InvokeEvents(WebGetChatRecordToExcelCompleted, new object[]{
                    errMsg,
                    chatRecords});  
        }
        #endregion
        #region 类内辅助方法
        /// <summary>
        /// Returns true when provision messages should be fetched again. That is the case when the
        /// version row with ID "9007" is missing, when its local and server versions differ, or
        /// when its stored request parameters differ from args.
        /// </summary>
        private bool IsDownProvisionMes(string args)
        {
            bool ret = false;
            DataSetDataVersion.DataVersionRow verRow = DataAccessHelper.Instance.AccessCenter.LocalDataVersion.DataVersion.FindByID("9007");
            if (verRow == null)
                ret = true;
            else if (verRow.LocalVersion != verRow.ServerVersion || verRow.RequestParams != args)
            {
                // Storing args here means a second call with the same args and matching versions
                // returns false.
                verRow.RequestParams = args;
                ret = true;
            }
            else ret = false;
            return ret;
        }

        /// <summary>
        /// Joins strings with commas. For example, {"a","b"} builds "a,b," and the trailing comma
        /// is then removed to give "a,b". An empty array gives an empty string, and a null array
        /// throws in the foreach.
        /// </summary>
        private string StringsToString(string[] strs)
        {
            string rtn = string.Empty;
            foreach (string str in strs)
                rtn += str + ",";
            // Any non-empty array leaves a trailing comma, so the comma check only fails for an
            // empty array, which is returned as "".
            return (rtn.IndexOf(",") != -1) ? rtn.Remove(rtn.Length - 1, 1) : rtn;
        }

        /// <summary>
        /// Builds the department field for leave word and provision message requests from the
        /// current session's credential.
        /// </summary>
        private string GetDepartList()
        {
            string ret = string.Empty;
            // A system administrator is sent the single value "0" instead of a department list. A
            // user with no departments gets an empty string.
            if (HJSession.Instance.Credential.IsSystemAdministrator)
                ret = "0";
            else if (HJSession.Instance.Credential.Departments.Length > 0)
                ret = StringsToString(HJSession.Instance.Credential.Departments);
            else ret = string.Empty;

            return ret;
        }
        #endregion
    }
}

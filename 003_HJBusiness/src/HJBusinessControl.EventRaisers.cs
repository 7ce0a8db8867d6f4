/*
 * Raises the business controller's events so subscribers hear about chat, login, chat records,
 * provision messages, page monitoring, departments, operators, domain bindings, monitor pages and
 * filters, invite and hello messages, blocked IPs and leave words. Each On... method checks that
 * its event field is not null. If it has subscribers, the method hands the event and its arguments
 * to InvokeEvents, packed into an object array in parameter order. With no subscriber the call
 * does nothing. Handlers receive values by position, so the array order is the contract between
 * callers and subscribers. The event fields are the only state involved.
 */
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.HJBusiness;

namespace HJBusiness
{
    /// <summary>
    /// HJ业务管理器
    /// </summary>
    public partial class HJBusinessControl : IHJBusinessControl
    {
        /// <summary>
        /// 响应：当操作员进入或离开聊天组；
        /// <para>responsed when operator in or out chat group . </para>
        /// </summary>
        /// <param name="groupId">聊天组ID ;<br/> chat group id</param>
        /// <param name="InOrOut">true:进入 false：离开 ;<br/>true:in</param>
        /// <param name="opId">操作员ID ;<br/>operator id</param>
        /// <param name="opName">操作员名称;<br/> operator name</param>
        public void OnOperatorInOrOutChatGroup(string groupId, bool InOrOut, string opId, string opName)
        {
            // With no subscriber the call returns without building the array. InOrOut is boxed
            // into the array as the second of four elements.
            if (OperatorInOrOutChatGroup != null)
                InvokeEvents(OperatorInOrOutChatGroup, new object[] { groupId, InOrOut, opId, opName });
        }
        /// <summary>
        /// 响应：聊天
        /// <para>chatting</para>
        /// </summary>
        /// <param name="groupId">聊天组ID;<br/>groupId</param>
        /// <param name="chatType">聊天类型：HTML、TEXT、FILE、VOICE、VEDIO ，　聊天类型;<br/>chat type</param>
        /// <param name="formId">发送者ID;<br/>formId</param>
        /// <param name="toId">接收者ID ";<br/>toId</param>
        /// <param name="text">内容;<br/>chat content</param>
        public void OnReceiveChatMsgs(string groupId, string chatType, string formId
            , string toId, string text)
        {
            // Arguments are packed in parameter order. For example, ("g1", "TEXT", "a", "b", "hi")
            // becomes {"g1", "TEXT", "a", "b", "hi"}. Because formId and toId are both strings,
            // swapping them here would swap sender and receiver for every handler, and nothing
            // would flag it.
            if (ReceiveChatMsgs != null)
                InvokeEvents(ReceiveChatMsgs, new object[] { groupId, chatType, formId, toId, text });
        }
        /// <summary>
        /// 响应：初始化聊天组，只有小组中的第一个人可以触发这个事件
        /// <para>responsed when init chat group .This event will just be triggered by the first one in the group .</para>
        /// </summary>
        /// <param name="groupId">聊天组ID;<br/>chat group id</param>
        /// <param name="snid">顾客SessionID;<br/>snid</param>
        /// <param name="userId">客人的ID;<br/>user id</param>
        /// <param name="userName">客人的姓名;<br/>user name</param>
        /// <param name="SoundUserIds">聊天组中的所有成员ID,长度应该大于1;<br/>all users in chat group , the length of array must more than 1</param>
        /// <param name="talkHistory">聊天记录;<br/>history talks</param>
        /// <param name="TrackTalk">跟踪聊天，跟踪聊天只参与聊天组；<br/>track talk</param>
        public void OnInitChatGroup(string groupId, string snid, string[] userId
            , string[] userName, string[] SoundUserIds, string[] talkHistory, bool TrackTalk)
        {
            // Each string array goes in as one element, not spread out, so the packed array always
            // holds seven elements. For example, with three user ids, element 2 is that whole
            // three-item array. The arrays, including SoundUserIds, are forwarded exactly as
            // given; nothing here checks their length or null.
            if (InitChatGroup != null)
                InvokeEvents(InitChatGroup, new object[] { groupId, snid
                  , userId, userName, SoundUserIds
                  , talkHistory, TrackTalk });
        }
        /// <summary>
        /// 响应：访客提问通知
        /// <para>Visiter ask message comming</para>
        /// </summary>
        /// <param name="SNID">会话ID ；<br/>session id</param>
        /// <param name="PageId">页面ID ;<br/>page id</param>
        /// <param name="groupId">聊天组ID ;<br/>chat group id</param>
        /// <param name="msg">客人提问信息 ;<br/>ask msg</param>
        public void OnVisiterAskMsgComming(string SNID, string PageId, string groupId, string msg)
        {
            // SNID and PageId come first, then groupId and msg, matching the parameter list.
            if (VisiterAskMsgComming != null)
                InvokeEvents(VisiterAskMsgComming, new object[] { SNID,
                    PageId, groupId, msg });
        }
        /// <summary>
        /// 响应：LS登录结果
        /// </summary>
        /// <param name="loginOk">成功?</param>
        /// <param name="ip">连接信息</param>
        /// <param name="port">连接信息</param>
        /// <param name="checkWord">连接信息</param>
        public void OnLSLoginOK(bool loginOk, string ip, string port,
            string checkWord)
        {
            // loginOk is boxed as the first element. ip, port and checkWord are forwarded whether
            // loginOk is true or false, because nothing here branches on it.
            if (LSLoginOK != null)
                InvokeEvents(LSLoginOK, new object[] { loginOk, ip, port, checkWord });
        }

        /// <summary>
        /// Virtual, so a derived class can override it to react to the login result. An override
        /// that does not call base.OnLoginCompleted stops LoginCompleted from firing.
        /// </summary>
        public virtual void OnLoginCompleted(bool isSuccess, string errMsg, string errID)
        {
            // Unlike most ...Completed raisers here, errMsg is not first. isSuccess leads, then
            // errMsg and errID.
            if (LoginCompleted != null)
                InvokeEvents(LoginCompleted, new object[] { isSuccess, errMsg, errID });
        }

        /// <summary>
        /// Relogin carries no values, and this is the only raiser here that passes InvokeEvents
        /// null instead of an argument array.
        /// </summary>
        public void OnReloginEvent()
        {
            if (ReloginEvent != null)
                InvokeEvents(ReloginEvent, null);
        }

        /// <summary>
        /// Also virtual. Overriding it without calling the base method keeps LoginFSLSRejectMsg
        /// from being raised. serverKey is the sole element.
        /// </summary>
        public virtual void OnLoginFSLSRejectMsg(string serverKey)
        {
            if (LoginFSLSRejectMsg != null)
                InvokeEvents(LoginFSLSRejectMsg, new object[] { serverKey });
        }

        /// <summary>
        /// errMsg leads, as in most ...Completed raisers in this class, followed by delRecordID.
        /// </summary>
        public void OnDeleteChatRecordCompleted(string errMsg, string delRecordID)
        {
            if (DeleteChatRecordCompleted != null)
                InvokeEvents(DeleteChatRecordCompleted, new object[] { errMsg, delRecordID });
        }

        /// <summary>
        /// The three strings are passed in order: errMsg, recordID, remarkDate. remarkDate stays a
        /// string; no parsing or formatting happens here.
        /// </summary>
        public void OnAddRemarkCompleted(string errMsg, string recordID, string remarkDate)
        {
            if (AddRemarkCompleted != null)
                InvokeEvents(AddRemarkCompleted, new object[] { errMsg, recordID, remarkDate });
        }

        /// <summary>
        /// isHistory is boxed as the second element, between errMsg and chatID. fileContent is
        /// forwarded as given, as the fourth element.
        /// </summary>
        public void OnDownloadChatFileCompleted(string errMsg, bool isHistory, string chatID, string fileContent)
        {
            if (DownloadChatFileCompleted != null)
                InvokeEvents(DownloadChatFileCompleted, new object[] { errMsg, isHistory,
                    chatID, fileContent });
        }

        /// <summary>
        /// Only two elements: errMsg and packURL.
        /// </summary>
        public void OnDownloadPackedChatFileCompleted(string errMsg
            , string packURL)
        {
            if (DownloadPackedChatFileCompleted != null)
                InvokeEvents(DownloadPackedChatFileCompleted, new object[] { errMsg
                    , packURL });
        }

        /// <summary>
        /// BroadCast raisers such as this one take no errMsg and carry only the identity or row of
        /// the changed item. Here the single element is id.
        /// </summary>
        public void OnBroadCastChatRecordDeleted(string id)
        {
            if (BroadCastChatRecordDeleted != null)
                InvokeEvents(BroadCastChatRecordDeleted, new object[] { id });
        }

        /// <summary>
        /// The method and the event it raises both use the spelling BroadCastChatRecordAddRemork.
        /// Renaming the event means changing this raiser and every subscriber, because they bind to
        /// the name. Elements are chatID, remarkDate, remarkContent.
        /// </summary>
        public void OnBroadCastChatRecordAddRemork(string chatID, string remarkDate, string remarkContent)
        {
            if (BroadCastChatRecordAddRemork != null)
                InvokeEvents(BroadCastChatRecordAddRemork, new object[] {
                    chatID, remarkDate, remarkContent });
        }

        /// <summary>
        /// Four strings in order: errMsg, msgType, ID, modifyDate.
        /// OnProvisionMessageModifyCompleted uses the same layout for its event.
        /// </summary>
        public void OnProvisionMessageAddCompleted(string errMsg,
            string msgType, string ID, string modifyDate)
        {
            if (ProvisionMessageAddCompleted != null)
                InvokeEvents(ProvisionMessageAddCompleted, new object[] { errMsg,
                    msgType, ID, modifyDate });
        }

        /// <summary>
        /// The DataSetProvisionMessage reference is placed in the array as the second element after
        /// errMsg. Handlers therefore reach the same instance the caller passed, not a copy.
        /// </summary>
        public void OnDownloadProvisionMessageCompleted(string errMsg,
            DataSetProvisionMessage downMessage)
        {
            if (DownloadProvisionMessageCompleted != null)
                InvokeEvents(DownloadProvisionMessageCompleted, new object[] {
                    errMsg, downMessage });
        }

        /// <summary>
        /// Three elements: errMsg, msgType, id. There is no modifyDate, unlike the add and modify
        /// raisers beside it.
        /// </summary>
        public void OnProvisionMessageDeleteCompleted(string errMsg, string msgType, string id)
        {
            if (ProvisionMessageDeleteCompleted != null)
                InvokeEvents(ProvisionMessageDeleteCompleted, new object[] {
                    errMsg, msgType, id });
        }

        /// <summary>
        /// Same four-string layout as the add raiser: errMsg, msgType, ID, modifyDate.
        /// </summary>
        public void OnProvisionMessageModifyCompleted(string errMsg,
            string msgType, string ID, string modifyDate)
        {
            if (ProvisionMessageModifyCompleted != null)
                InvokeEvents(ProvisionMessageModifyCompleted, new object[] {
                    errMsg, msgType, ID, modifyDate });
        }

        /// <summary>
        /// Only the typed row is passed. Handlers can still reach its table through the row's Table
        /// property, as with any DataRow.
        /// </summary>
        public void OnBroadCastProvisionMessageAdded(
            DataSetProvisionMessage.ProvisionMessageRow newRow)
        {
            if (BroadCastProvisionMessageAdded != null)
                InvokeEvents(BroadCastProvisionMessageAdded, new object[] {
                    newRow });
        }

        public void OnBroadCastProvisionMessageDeleted(string id)
        {
            // The single element is the deleted message's id string.
            if (BroadCastProvisionMessageDeleted != null)
                InvokeEvents(BroadCastProvisionMessageDeleted, new object[] { id });
        }

        /// <summary>
        /// Carries only msgType, with no row or id. The shown code does not raise it from the add,
        /// modify or delete raisers.
        /// </summary>
        public void OnProvisionMessageChanged(string msgType)
        {
            if (ProvisionMessageChanged != null)
                InvokeEvents(ProvisionMessageChanged, new object[] { msgType });
        }

        public void OnBroadCastProvisionMessageModified(
            DataSetProvisionMessage.ProvisionMessageRow modifyRow)
        {
            // Same one-row shape as the add broadcast above, with the modified row as the sole
            // element.
            if (BroadCastProvisionMessageModified != null)
                InvokeEvents(BroadCastProvisionMessageModified, new object[] {
                    modifyRow });
        }


        /// <summary>
        /// Passes two elements, in that order: the whole DataSetVisitPageMonitor, then a
        /// VisitPageMonitorRow.
        /// </summary>
        public void OnVisitPageMonitorInComming(
            DataSetVisitPageMonitor DSVPM,
            DataSetVisitPageMonitor.VisitPageMonitorRow vpmr)
        {
            if (VisitPageMonitorInComming != null)
                InvokeEvents(VisitPageMonitorInComming, new object[] { DSVPM, vpmr });
        }

        /// <summary>
        /// Only the row is passed here, without the surrounding data set that the incoming raiser
        /// supplies.
        /// </summary>
        public void OnVisitPageMonitorLeft(DataSetVisitPageMonitor.VisitPageMonitorRow VPMR)
        {
            if (VisitPageMonitorLeft != null)
                InvokeEvents(VisitPageMonitorLeft, new object[] { VPMR });
        }

        /// <summary>
        /// itemsArray becomes a nested third element rather than being flattened, so the packed
        /// array has exactly three elements whatever its length. A null itemsArray arrives as a
        /// null third element.
        /// </summary>
        public void OnVisitPageMonitorChangePageState(string SNID, string PageId, object[] itemsArray)
        {
            if (VisitPageMonitorChangePageState != null)
                InvokeEvents(VisitPageMonitorChangePageState, new object[] {
                    SNID, PageId, itemsArray });
        }

        /// <summary>
        /// Two elements: errMsg and the department id string.
        /// </summary>
        public void OnSysDepartmentAddCompleted(string errMsg, string id)
        {
            if (SysDepartmentAddCompleted != null)
                InvokeEvents(SysDepartmentAddCompleted, new object[] { errMsg,
                    id });
        }

        /// <summary>
        /// The OperDeptRow array goes in as one element after errMsg. It is forwarded as given,
        /// whatever errMsg holds.
        /// </summary>
        public void OnSysDepartmentModifyCompleted(string errMsg,
            DataSetOperDept.OperDeptRow[] relationRows)
        {
            if (SysDepartmentModifyCompleted != null)
                InvokeEvents(SysDepartmentModifyCompleted, new object[] { errMsg,
                    relationRows });
        }

        /// <summary>
        /// Same two-element errMsg, id shape as the add raiser.
        /// </summary>
        public void OnSysDepartmentDeletedCompleted(string errMsg,
            string id)
        {
            if (SysDepartmentDeletedCompleted != null)
                InvokeEvents(SysDepartmentDeletedCompleted, new object[] {
                    errMsg, id });
        }

        /// <summary>
        /// The sole element is the new DepartmentRow.
        /// </summary>
        public void OnBroadCastDepartmentAdded(
            DataSetDepartment.DepartmentRow newRow)
        {
            if (BroadCastDepartmentAdded != null)
                InvokeEvents(BroadCastDepartmentAdded, new object[] { newRow });
        }

        /// <summary>
        /// Two elements: the modified DepartmentRow and its OperDeptRow array, in that order.
        /// </summary>
        public void OnBroadCastDepartmentModified(
            DataSetDepartment.DepartmentRow modifyRow,
            DataSetOperDept.OperDeptRow[] relationRows)
        {
            if (BroadCastDepartmentModified != null)
                InvokeEvents(BroadCastDepartmentModified, new object[] {
                    modifyRow, relationRows });
        }

        /// <summary>
        /// transferID follows id, making a two-string array.
        /// </summary>
        public void OnBroadCastDepartmentDeleted(string id,
            string transferID)
        {
            if (BroadCastDepartmentDeleted != null)
                InvokeEvents(BroadCastDepartmentDeleted, new object[] {
                    id, transferID });
        }

        /// <summary>
        /// Two elements: errMsg, then the DataSetOperator reference.
        /// </summary>
        public void OnDownloadOperatorLoginTimeCompleted(string errMsg,
            DataSetOperator dsOperator)
        {
            if (DownloadOperatorLoginTimeCompleted != null)
                InvokeEvents(
                    DownloadOperatorLoginTimeCompleted, new object[] { errMsg, dsOperator });

        }

        /// <summary>
        /// Three elements: operID sits between errMsg and the OperDeptRow array.
        /// </summary>
        public void OnSysOperatorAddCompleted(string errMsg,
            string operID,
            DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            if (SysOperatorAddCompleted != null)
                InvokeEvents(SysOperatorAddCompleted, new object[] {
                    errMsg, operID, operDeptRow });
        }

        /// <summary>
        /// Unlike the add raiser, no operator id is passed: only errMsg and the OperDeptRow array.
        /// </summary>
        public void OnSysOperatorModifyCompleted(string errMsg,
            DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            if (SysOperatorModifyCompleted != null)
                InvokeEvents(SysOperatorModifyCompleted, new object[] {
                    errMsg, operDeptRow });
        }

        /// <summary>
        /// Forwards nine strings in parameter order, with errMsg first. It raises
        /// PersonalSettingModifyOperatorCompleted, so subscribers attach to that event name.
        /// </summary>
        public void OnPersonalSettingModifyOperator(string errMsg,
            string id, string name, string email, string password,
            string mobile, string tel, string duty, string remark)
        {
            if (PersonalSettingModifyOperatorCompleted != null)
                InvokeEvents(PersonalSettingModifyOperatorCompleted, new object[] {
                    errMsg, id, name, email, password, mobile, tel,
                    duty, remark });
        }

        /// <summary>
        /// Two elements: errMsg and delOperID.
        /// </summary>
        public void OnSysOperatorDeletedCompleted(string errMsg,
            string delOperID)
        {
            if (SysOperatorDeletedCompleted != null)
                InvokeEvents(SysOperatorDeletedCompleted, new object[] {
                    errMsg, delOperID });
        }

        /// <summary>
        /// Two elements: the OperatorRow, then its OperDeptRow array. This is the same shape as the
        /// modify broadcast.
        /// </summary>
        public void OnBroadCastOperatorAdded(
            DataSetOperator.OperatorRow operRow,
            DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            if (BroadCastOperatorAdded != null)
                InvokeEvents(BroadCastOperatorAdded, new object[] {
                    operRow, operDeptRow });
        }

        public void OnBroadCastOperatorModify(
            DataSetOperator.OperatorRow operRow,
            DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            if (BroadCastOperatorModify != null)
                InvokeEvents(BroadCastOperatorModify, new object[] {
                    operRow, operDeptRow });
        }

        /// <summary>
        /// The method and its event both use the spelling BoradCastOperatorDelete. Elements are
        /// delOperID, transferDeptID, transferOperID.
        /// </summary>
        public void OnBoradCastOperatorDelete(string delOperID,
            string transferDeptID, string transferOperID)
        {
            if (BoradCastOperatorDelete != null)
                InvokeEvents(BoradCastOperatorDelete, new object[] {
                    delOperID, transferDeptID, transferOperID });
        }

        /// <summary>
        /// Raises NoteMessageBindedCompleted. processtype precedes errMsg, the reverse of the
        /// errMsg-first order most raisers here use, so handlers must read errMsg from the second
        /// element.
        /// </summary>
        public void OnNodeMessageBind(string processtype, string errMsg)
        {
            if (NoteMessageBindedCompleted != null)
                InvokeEvents(NoteMessageBindedCompleted, new object[] { processtype, errMsg });
        }

        /// <summary>
        /// Raises DownloadNoteMessageCompleted with eight strings: errMsg, then telphone and the
        /// six tip values in parameter order.
        /// </summary>
        public void OnDownloadNodeMessageBind(string errMsg, string telphone,
          string systemtip, string requesttip, string leavewordtip, string questiontip, string logintip, string advantagetip)
        {
            if (DownloadNoteMessageCompleted != null)
                InvokeEvents(DownloadNoteMessageCompleted, new object[] { errMsg, telphone, systemtip
                , requesttip, leavewordtip, questiontip, logintip, advantagetip });
        }

        /// <summary>
        /// Two elements: errMsg and the DataSetDomainBinding reference.
        /// </summary>
        public void OnDownloadDomainBindingCompleted(string errMsg,
            DataSetDomainBinding dsDomain)
        {
            if (DownloadDomainBindingCompleted != null)
                InvokeEvents(DownloadDomainBindingCompleted, new object[] {
                    errMsg, dsDomain });
        }

        /// <summary>
        /// The sole element is the new DomainBindingRow.
        /// </summary>
        public void OnBroadCastDomainBindingAdded(
            DataSetDomainBinding.DomainBindingRow newRow)
        {
            if (BroadCastDomainBindingAdded != null)
                InvokeEvents(BroadCastDomainBindingAdded, new object[] {
                    newRow });
        }

        /// <summary>
        /// The sole element is the modified DomainBindingRow.
        /// </summary>
        public void OnBroadCastDomainBindingModified(
            DataSetDomainBinding.DomainBindingRow modifyRow)
        {
            if (BroadCastDomainBindingModified != null)
                InvokeEvents(BroadCastDomainBindingModified, new object[] {
                    modifyRow });
        }

        /// <summary>
        /// The sole element is the deleted binding's ID string.
        /// </summary>
        public void OnBroadCastDomainBindingDeleted(string ID)
        {
            if (BroadCastDomainBindingDeleted != null)
                InvokeEvents(BroadCastDomainBindingDeleted, new object[] { ID });
        }

        /// <summary>
        /// Raises MonitorPageGetNameTypeChangedCompleted with errMsg as the only element.
        /// </summary>
        public void OnMonitorPagNameTypeModify(string errMsg)
        {
            if (MonitorPageGetNameTypeChangedCompleted != null)
                InvokeEvents(MonitorPageGetNameTypeChangedCompleted, new object[] { errMsg });
        }

        /// <summary>
        /// The add, modify and delete monitor-page raisers all share this errMsg, ID two-element
        /// layout.
        /// </summary>
        public void OnMonitorPageAddCompleted(string errMsg, string ID)
        {
            if (MonitorPageAddCompleted != null)
                InvokeEvents(MonitorPageAddCompleted, new object[] {
                    errMsg, ID });
        }

        public void OnMonitorPageModifyCompleted(string errMsg,
            string ID)
        {
            if (MonitorPageModifyCompleted != null)
                InvokeEvents(MonitorPageModifyCompleted, new object[] {
                    errMsg, ID });
        }

        public void OnMonitorPageDeleteCompleted(string errMsg,
            string ID)
        {
            if (MonitorPageDeleteCompleted != null)
                InvokeEvents(MonitorPageDeleteCompleted, new object[] {
                    errMsg, ID });
        }

        /// <summary>
        /// Broadcast shape for monitor pages: only the row, and no errMsg.
        /// </summary>
        public void OnBroadCastMonitorPageAdded(
            DataSetMonitorPage.MonitorPageRow newRow)
        {
            if (BroadCastMonitorPageAdded != null)
                InvokeEvents(BroadCastMonitorPageAdded, new object[] {
                    newRow });
        }

        public void OnBroadCastMonitorPageModified(
            DataSetMonitorPage.MonitorPageRow modifyRow)
        {
            if (BroadCastMonitorPageModified != null)
                InvokeEvents(BroadCastMonitorPageModified, new object[] {
                    modifyRow });
        }

        /// <summary>
        /// The sole element is the deleted page's ID.
        /// </summary>
        public void OnBroadCastMonitorPageDeleted(string ID)
        {
            if (BroadCastMonitorPageDeleted != null)
                InvokeEvents(BroadCastMonitorPageDeleted, new object[] {
                    ID });
        }

        /// <summary>
        /// Two elements: errMsg and the DataSetMonitorFilter reference.
        /// </summary>
        public void OnDownloadMonitorFilterCompleted(string errMsg,
            DataSetMonitorFilter dsMonitorFilter)
        {
            if (DownloadMonitorFilterCompleted != null)
                InvokeEvents(
                    DownloadMonitorFilterCompleted, new object[] { errMsg,
                    dsMonitorFilter });
        }

        /// <summary>
        /// Like the monitor-page raisers, the filter add, modify and delete raisers pass errMsg and
        /// ID.
        /// </summary>
        public void OnMonitorFilterAddCompleted(string errMsg,
            string ID)
        {
            if (MonitorFilterAddCompleted != null)
                InvokeEvents(MonitorFilterAddCompleted, new object[] { errMsg,
                    ID });
        }

        public void OnMonitorFilterModifyCompleted(string errMsg,
            string ID)
        {
            if (MonitorFilterModifyCompleted != null)
                InvokeEvents(MonitorFilterModifyCompleted, new object[] {
                    errMsg, ID });
        }

        public void OnMonitorFilterDeleteCompleted(string errMsg,
            string ID)
        {
            if (MonitorFilterDeleteCompleted != null)
                InvokeEvents(MonitorFilterDeleteCompleted, new object[] {
                    errMsg, ID });
        }

        /// <summary>
        /// Filter broadcasts carry only the affected row, or the ID for delete.
        /// </summary>
        public void OnBroadCastMonitorFilterAdded(
            DataSetMonitorFilter.MonitorFilterRow newRow)
        {
            if (BroadCastMonitorFilterAdded != null)
                InvokeEvents(BroadCastMonitorFilterAdded, new object[] {
                    newRow });
        }

        public void OnBroadCastMonitorFilterModified(
            DataSetMonitorFilter.MonitorFilterRow modifyRow)
        {
            if (BroadCastMonitorFilterModified != null)
                InvokeEvents(BroadCastMonitorFilterModified, new object[] {
                    modifyRow });
        }

        public void OnBroadCastMonitorFilterDeleted(string ID)
        {
            if (BroadCastMonitorFilterDeleted != null)
                InvokeEvents(BroadCastMonitorFilterDeleted, new object[] {
                    ID });
        }

        /// <summary>
        /// Raises InviteWordModifyCompleted with errMsg followed by the InviteWordRow.
        /// </summary>
        public void OnInviteWordModify(string errMsg,
            DataSetInviteWord.InviteWordRow newRow)
        {
            if (InviteWordModifyCompleted != null)
                InvokeEvents(InviteWordModifyCompleted, new object[] {
                    errMsg, newRow });
        }

        /// <summary>
        /// Raises InviteWordAddedCompleted with errMsg and the single new row.
        /// </summary>
        public void OnInviteWordAdd(string errMsg,
            DataSetInviteWord.InviteWordRow newRow)
        {
            if (InviteWordAddedCompleted != null)
                InvokeEvents(InviteWordAddedCompleted, new object[] {
                    errMsg, newRow });
        }

        /// <summary>
        /// Raises InviteWordSetAddedCompleted. It passes the whole DataSetInviteWord rather than
        /// one row, unlike the two raisers above.
        /// </summary>
        public void OnInviteWordSetAdd(string errMsg,
            DataSetInviteWord ds)
        {
            if (InviteWordSetAddedCompleted != null)
                InvokeEvents(InviteWordSetAddedCompleted, new object[] {
                    errMsg, ds });
        }

        /// <summary>
        /// Raises InviteWordDeletedCompleted with errMsg and ID.
        /// </summary>
        public void OnInviteWordDelete(string errMsg, string ID)
        {
            if (InviteWordDeletedCompleted != null)
                InvokeEvents(InviteWordDeletedCompleted, new object[] {
                    errMsg, ID });
        }

        /// <summary>
        /// Two data sets follow errMsg, in this order: the hello messages, then the invite words.
        /// The array has three elements.
        /// </summary>
        public void OnDownloadLanguageHelloMessage(string errMsg,
            DataSetHelloMessage dsMessage, DataSetInviteWord dsInviteWord)
        {
            if (DownloadLanguageHelloMessageCompleted != null)
                InvokeEvents(
                    DownloadLanguageHelloMessageCompleted, new object[] {
                errMsg, dsMessage, dsInviteWord });
        }

        /// <summary>
        /// Raises LanguageHelloMessageModifyCompleted with errMsg and the modified AutoMessageRow.
        /// </summary>
        public void OnSysLanguageHelloMessageModify(string errMsg,
            DataSetHelloMessage.AutoMessageRow modifyRow)
        {
            if (LanguageHelloMessageModifyCompleted != null)
                InvokeEvents(
                    LanguageHelloMessageModifyCompleted, new object[] {
                    errMsg, modifyRow
                    });
        }

        /// <summary>
        /// The broadcast counterpart takes no errMsg, so its array is just the row.
        /// </summary>
        public void OnBroadCastLanguageHelloMessageModify(
            DataSetHelloMessage.AutoMessageRow modifyRow)
        {
            if (BroadCastLanguageHelloMessageModifyCompleted != null)
                InvokeEvents(
                    BroadCastLanguageHelloMessageModifyCompleted, new object[] {
                    modifyRow });
        }

        /// <summary>
        /// Raises LanguageHelloMessageAddedCompleted with errMsg and the new row.
        /// </summary>
        public void OnSysLanguageHelloMessageAdd(string errMsg,
            DataSetHelloMessage.AutoMessageRow newRow)
        {
            if (LanguageHelloMessageAddedCompleted != null)
                InvokeEvents(LanguageHelloMessageAddedCompleted
                    , new object[] { errMsg, newRow });
        }

        /// <summary>
        /// Raises LanguageHelloMessageDeletedCompleted with errMsg and ID.
        /// </summary>
        public void OnSysLanguageHelloMessageDelete(string errMsg,
            string ID)
        {
            if (LanguageHelloMessageDeletedCompleted != null)
                InvokeEvents(
                    LanguageHelloMessageDeletedCompleted, new object[] {
                    errMsg, ID });
        }

        /// <summary>
        /// Two elements: errMsg and the DataSetBlankIP reference.
        /// </summary>
        public void OnDownloadBlankIPCompleted(string errMsg,
            DataSetBlankIP dsBlank)
        {
            if (DownloadBlankIPCompleted != null)
                InvokeEvents(DownloadBlankIPCompleted, new object[] {
                    errMsg, dsBlank });
        }

        /// <summary>
        /// Three elements: errMsg, ID and unBlockTime, all forwarded as strings.
        /// </summary>
        public void OnBlankIPUnBlankCompleted(string errMsg, string ID,
            string unBlockTime)
        {
            if (BlankIPUnBlankCompleted != null)
                InvokeEvents(BlankIPUnBlankCompleted, new object[] {
                    errMsg, ID, unBlockTime });
        }

        /// <summary>
        /// The broadcast of an unblock carries only the BlankIPRow.
        /// </summary>
        public void OnBroadCastBlankIPUnBlankCompleted(
            DataSetBlankIP.BlankIPRow unBlankRow)
        {
            if (BroadCastBlankIPUnBlankCompleted != null)
                InvokeEvents(BroadCastBlankIPUnBlankCompleted, new object[] {
                    unBlankRow });
        }

        /// <summary>
        /// The broadcast of a block also carries only a BlankIPRow. Handlers tell it apart from the
        /// unblock broadcast only by which event they subscribed to.
        /// </summary>
        public void OnBroadCastBlankIPCompleted(
            DataSetBlankIP.BlankIPRow blankRow)
        {
            if (BroadCastBlankIPCompleted != null)
                InvokeEvents(BroadCastBlankIPCompleted, new object[] {
                blankRow });
        }

        /// <summary>
        /// The non-broadcast block result pairs errMsg with the row.
        /// </summary>
        public void OnBlankIPCompleted(string errMsg,
            DataSetBlankIP.BlankIPRow blankRow)
        {
            if (BlankIPCompleted != null)
                InvokeEvents(BlankIPCompleted, new object[] {
                    errMsg, blankRow });
        }

        /// <summary>
        /// Two elements: errMsg and the DataSetLeaveWord reference.
        /// </summary>
        public void OnDownloadLeaveWordCompleted(string errMsg,
            DataSetLeaveWord dsLeaveWord)
        {
            if (DownloadLeaveWordCompleted != null)
                InvokeEvents(DownloadLeaveWordCompleted, new object[] {
                    errMsg, dsLeaveWord });
        }

        /// <summary>
        /// Two elements: errMsg and the DatasetLeaveWordResponse reference.
        /// </summary>
        public void OnDownloadLeaveWordResponseCompleted(
            string errMsg, DatasetLeaveWordResponse dsLeaveWordResponse)
        {
            if (DownloadLeaveWordResponseCompleted != null)
                InvokeEvents(
                    DownloadLeaveWordResponseCompleted, new object[] {
                    errMsg, dsLeaveWordResponse });
        }

        /// <summary>
        /// Two elements: errMsg and the leave word's ID.
        /// </summary>
        public void OnLeaveWordChangeReaderCompleted(
            string errMsg, string ID)
        {
            if (LeaveWordChangeReaderCompleted != null)
                InvokeEvents(
                    LeaveWordChangeReaderCompleted, new object[] {
                    errMsg, ID });
        }

        /// <summary>
        /// receiveOpID follows ID, making three elements in all.
        /// </summary>
        public void OnLeaveWordMoveCompleted(string errMsg, string ID,
            string receiveOpID)
        {
            if (LeaveWordMoveCompleted != null)
                InvokeEvents(
                    LeaveWordMoveCompleted, new object[] {
                    errMsg, ID, receiveOpID });
        }

        /// <summary>
        /// fileContent is forwarded as a string third element after errMsg and ID.
        /// </summary>
        public void OnLeaveWordFileDownloadCompleted(
            string errMsg, string ID, string fileContent)
        {
            if (LeaveWordFileDownloadCompleted != null)
                InvokeEvents(
                    LeaveWordFileDownloadCompleted, new object[] {
                    errMsg, ID, fileContent });
        }

        /// <summary>
        /// Four elements: errMsg, ID, responseDate, remark.
        /// </summary>
        public void OnLeaveWordResponseCompleted(
            string errMsg, string ID,
            string responseDate, string remark)
        {
            if (LeaveWordResponseCompleted != null)
                InvokeEvents(
                    LeaveWordResponseCompleted, new object[] {
                    errMsg, ID, responseDate, remark });
        }

        /// <summary>
        /// Six elements, in this order: errMsg, ID, leaveWordID, responseDate, responseSubject,
        /// responseContent. ID and leaveWordID are both strings, so a caller swapping them compiles
        /// without complaint.
        /// </summary>
        public void OnLeaveWordNewResponseCompleted(
            string errMsg, string ID, string leaveWordID,
            string responseDate, string responseSubject,
            string responseContent)
        {
            if (LeaveWordNewResponseCompleted != null)
                InvokeEvents(
                    LeaveWordNewResponseCompleted, new object[] {
                    errMsg, ID, leaveWordID, responseDate, responseSubject, responseContent });
        }

        /// <summary>
        /// Two elements: errMsg and ID.
        /// </summary>
        public void OnLeaveWordDeletedCompleted(string errMsg,
            string ID)
        {
            if (LeaveWordDeletedCompleted != null)
                InvokeEvents(
                    LeaveWordDeletedCompleted, new object[] {
                    errMsg, ID });
        }

        /// <summary>
        /// Same errMsg, ID shape as the delete raiser above, but it raises
        /// LeaveWordAddRemarkCompleted.
        /// </summary>
        public void OnLeaveWordAddRemarkCompleted(
            string errMsg, string ID)
        {
            if (LeaveWordAddRemarkCompleted != null)
                InvokeEvents(
                    LeaveWordAddRemarkCompleted, new object[] {
                    errMsg, ID });
        }

        /// <summary>
        /// No errMsg. The broadcast array holds ID, responseOpID, responseDate and remark, in that
        /// order.
        /// </summary>
        public void OnBroadCastLeaveWordResponsed(string ID,
            string responseOpID, string responseDate, string remark)
        {
            if (BroadCastLeaveWordResponsed != null)
                InvokeEvents(
                    BroadCastLeaveWordResponsed, new object[] { ID,
                    responseOpID, responseDate, remark });
        }
    }
}

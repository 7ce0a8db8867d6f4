using System.Collections.Generic;
using System.Windows.Forms;
using HJCommon.Communication;
using HJCommon;
using HJCommon.DataAccess;

namespace HJCommon.HJBusiness
{
    #region 事件消息委托
    /// <summary>
    /// Raised with a single flag whenever the reconnect state flips; handlers must not assume a
    /// matching prior call.
    /// </summary>
    public delegate void OnReConnectFlagsignHandler(bool flag);
    //登录事件

    public delegate void OnConnectedOrReConnectedHander();

    //视频邀请
    public delegate void VideoInviteMsgComingHandler(string groupid, string roomid, string fromId, string toId);
    /// <summary>
    /// The outcome of a video invite arrives as a free-form state string with the same group, room
    /// and endpoints as the invite it answers.
    /// </summary>
    public delegate void VideoInviteResoultMsgHandler(string groupid, string roomid, string fromId, string toId, string state);

    //客户资料添加返回
    public delegate void OnCliectInfoAddResultHandler(string errMsg, string groupid, string RecordID, string CreateDate);
    /// <summary>
    /// The collected form content arrives as one string in infos; parsing it is left to the
    /// handler.
    /// </summary>
    public delegate void VisiterEPaperSubmitHandler(string Snid, string infos, string groupid);

    //登录的消息
    public delegate void LoginCompletedEventHandler(bool isSuccess, string errMsg, string errID);
    /// <summary>
    /// Carries only the server key of the login that was refused.
    /// </summary>
    public delegate void LoginFSLSRejectMSGHandler(string serverKey);
    /// <summary>
    /// Reports the address, port and check word returned by the first login stage, so a handler can
    /// open the next connection with them.
    /// </summary>
    public delegate void LSLoginOKHandler(bool loginOk, string ip, string port, string checkWord);
    /// <summary>
    /// The initial data arrives packed in a CompressedDataFormatter; when isOk is false the
    /// formatter should not be read.
    /// </summary>
    //public delegate void DownloadLoginInitializeDataEventHandler(bool isOk, CompressedDataFormatter cmppackedFormatter);
    public delegate void ReLoginEventHandler();
    /// <summary>
    /// Lists every user already in the audio room when the group is set up.
    /// </summary>
    public delegate void InitAudioChatGroupHandler(string groupid, string roomId, string[] userids);
    //chat list 消息操作

    //public delegate void DeleteChatRecordCompletedEventHandler(string errMsg, string recordID);

    /// <summary>
    /// Completion callbacks in this file report failure through errMsg; a handler should check it
    /// before using the returned ID or date.
    /// </summary>
    //public delegate void AddRemarkCompletedEventHandler(string errMsg, string ID);

    /// <summary>
    /// fileContent carries the chat file body as text, not a path.
    /// </summary>
    //public delegate void DownloadChatFileCompletedEventHandler(string errMsg, string chatID, string fileContent);

    /// <summary>
    /// The packed file is keyed by its pack date rather than by a chat ID.
    /// </summary>
    //public delegate void DownloadPackedChatFileCompletedEventHandler(string errMsg, string packDate, string fileContent);

    /// <summary>
    /// Broadcasts tell other operators about a change made elsewhere, so they name the operator who
    /// made it.
    /// </summary>
    //public delegate void BroadCastChatRecordDeletedEventHandler(string opID, string recordID);

    /// <summary>
    /// Carries the full remark state, so receivers can overwrite their copy instead of merging.
    /// </summary>
    //public delegate void BroadCastChatRecordAddRemorkEventHandler(string chatID, string remark, string filePath, string state, string Puber, string PubTime);

    //预设信息操作事件
    //public delegate void DownloadProvisionMessageCompletedEventHandler(bool isUpToDate);
    /// <summary>
    /// The server returns the new ID and modify date; the local row should take them so later edits
    /// match the server copy.
    /// </summary>
    public delegate void ProvisionMessageAddCompletedEventHandler(string errMsg, string msgType, string ID, string modifyDate);
    public delegate void ProvisionMessageDeleteCompletedEventHandler(string errMsg, string msgType, string id);
    public delegate void ProvisionMessageModifyCompletedEventHandler(string errMsg, string msgType, string ID, string modifyDate);
    //public delegate void BroadCastProvisionMessageAddedEventHandler(string provisionType);
    //public delegate void BroadCastProvisionMessageDeletedEventHandler(string provisionType);
    //public delegate void BroadCastProvisionMessageModifiedEventHandler(string provisionType);
    /// <summary>
    /// Only the message type is passed; listeners reload that type rather than receiving the
    /// changed rows.
    /// </summary>
    public delegate void ProvisionMessageChangedEventHandler(string provisionType);
    //移交提示
    public delegate void MovePromptModifyCompletedEventHandler(string errMsg);
    //部门操作事件
    public delegate void SysDepartmentAddCompletedEventHandler(string errMsg, string id);
    /// <summary>
    /// Returns the operator-department relations as stored after the change.
    /// </summary>
    public delegate void SysDepartmentModifyCompletedEventHandler(string errMsg, DataSetOperDept.OperDeptRow[] relationRows);
    public delegate void SysDepartmentDeletedCompletedEventHandler(string errMsg, string id);
    /// <summary>
    /// Department, operator and page broadcasts pass one raw message string that the handler has to
    /// parse.
    /// </summary>
    //public delegate void BroadCastDepartmentAddedEventHandler(string broadCastMsg);
    //public delegate void BroadCastDepartmentModifiedEventHandler(string broadCastMsg);
    //public delegate void BroadCastDepartmentDeletedEventHandler(string broadCastMsg);

    //在线人员操作事件
    public delegate void SysOperatorAddCompletedEventHandler(string errMsg, string operID, DataSetOperDept.OperDeptRow[] operDeptRow);
    /// <summary>
    /// Returns the operator's department links as stored after the change, as the add callback
    /// does.
    /// </summary>
    public delegate void SysOperatorModifyCompletedEventHandler(string errMsg, DataSetOperDept.OperDeptRow[] operDeptRow);
    public delegate void SysOperatorModifyHelloWordCompletedEventHandler(string errMsg, string ID, string welcomeMsg, string goodByMsg);
    public delegate void SysOperatorDeletedCompletedEventHandler(string errMsg, string delOperID);
    //public delegate void BroadCastOperatorAddedEventHandler(string broadCastMsg);
    //public delegate void BroadCastOperatorModifyEventHandler(string broadCastMsg);
    //public delegate void BoradCastOperatorDeleteEventHandler(string broadCastMsg);
    /// <summary>
    /// Download callbacks that take one bool report whether the local cache was already current;
    /// true means nothing new was loaded.
    /// </summary>
    //public delegate void DownloadOperatorLoginTimeCompletedEventHandler(bool isUptodate);
    //域名绑定
    //public delegate void DownloadDomainBindingCompletedEventHandler(bool isUptoDate);
    //public delegate void BroadCastDomainBindingAddedEventHandler(string cmdMsg);
    //public delegate void BroadCastDomainBindingModifiedEventHandler(string cmdMsg);
    //public delegate void BroadCastDomainBindingDeletedEventHandler(string cmdMsg);
    //系统功能
    //public delegate void DownloadSystemFunctionCompletedEventHandler(bool isUpToDate);
    //监控页面中文名称
    public delegate void MonitorPageGetNameTypeChangedCompletedEventHandler(string errMsg);
    //onlinestatus
    public delegate void MonitorPageAddCompletedEventHandler(string errMsg, string ID);
    public delegate void MonitorPageModifyCompletedEventHandler(string errMsg, string ID);
    public delegate void MonitorPageDeleteCompletedEventHandler(string errMsg, string ID);
    //public delegate void BroadCastMonitorPageAddedEventHandler(string broadCastMsg);
    //public delegate void BroadCastMonitorPageModifiedEventHandler(string broadCastMsg);
    //public delegate void BroadCastMonitorPageDeletedEventHandler(string broadCastMsg);
    //public delegate void DownloadMonitorFilterCompletedEventHandler(bool isUpToDate);
    public delegate void MonitorFilterAddCompletedEventHandler(string errMsg, string ID);
    public delegate void MonitorFilterModifyCompletedEventHandler(string errMsg, string ID);
    public delegate void MonitorFilterDeleteCompletedEventHandler(string errMsg, string ID);
    //public delegate void BroadCastMonitorFilterAddedEventHandler(string broadCastMsg);
    //public delegate void BroadCastMonitorFilterModifiedEventHandler(string broadCastMsg);
    //public delegate void BroadCastMonitorFilterDeletedEventHandler(string broadCastMsg);

    //访客页面监控
    public delegate void VisitPageMonitorChangePageStateHandler(string SNID, string PageId, object[] itemsArray);
    /// <summary>
    /// The whole monitor dataset comes with the new row, so the handler can attach or look up
    /// related rows.
    /// </summary>
    public delegate void VisitPageMonitorInCommingHandler(DataSetVisitPageMonitor DSVPM, DataSetVisitPageMonitor.VisitPageMonitorRow vpmr);
    public delegate void VisitPageMonitorLeftHandler(DataSetVisitPageMonitor.VisitPageMonitorRow VPMR);

    //自动问候设置
    //public delegate void DownloadLanguageHelloMessageCompletedEventHandler(bool isUpToDate);
    //public delegate void BroadCastLanguageHelloMessageModifyCompletedEventHandler(string broadMsg);
    /// <summary>
    /// Add and modify return the row itself, so callers get the server's copy including any ID it
    /// assigned.
    /// </summary>
    public delegate void LanguageHelloMessageAddedCompletedEventHandler(string errMsg, DataSetHelloMessage.AutoMessageRow newRow);
    public delegate void LanguageHelloMessageModifyCompletedEventHandler(string errMsg, DataSetHelloMessage.AutoMessageRow modifyRow);
    public delegate void LanguageHelloMessageDeletedCompletedEventHandler(string errMsg, string ID);

    //邀请语设置
    public delegate void InviteWordAddedCompletedEventHandler(string errMsg, DataSetInviteWord.InviteWordRow newRow);
    /// <summary>
    /// A set add returns the whole dataset because several rows are created at once.
    /// </summary>
    public delegate void InviteWordSetAddedCompletedEventHandler(string errMsg, DataSetInviteWord ds);
    public delegate void InviteWordDeletedCompletedEventHandler(string errMsg, string ID);
    public delegate void InviteWordModifyCompletedEventHandler(string errMsg, DataSetInviteWord.InviteWordRow modifyRow);

    //留言提醒消息绑定
    public delegate void NoteMessageBindedCompletedEventHandler(string processtype, string errMsg);

    //黑名单

    //public delegate void BlankIPCompletedEventHandler(string errMsg, string Id,string SNID);
    /// <summary>
    /// A block is undone by both record ID and SNID, so both have to be kept from the download.
    /// </summary>
    //public delegate void DownloadBlankIPCompletedEventHandler(bool isUpToDate);
    //public delegate void BlankIPUnBlankCompletedEventHandler(string errMsg, string ID, string SNID);
    //public delegate void BroadCastBlankIPUnBlankCompletedEventHandler(string broadCastMsg);
    //public delegate void BroadCastBlankIPCompletedEventHandler(string broadCastMsg);

    //留言管理

    //public delegate void DownloadLeaveWordCompletedEventHandler(string errMsg, DataSetLeaveWord dsLeaveWord,int newLeaveWordCount ,string DownloadType);
    public delegate void LeaveWordChangeReaderCompletedEventHandler(string errMsg, string ID);
    public delegate void LeaveWordMoveCompletedEventHandler(string errMsg, string ID, string receiveOpID);
    public delegate void LeaveWordFileDownloadCompletedEventHandler(string errMsg, string ID, string fileContent);
    public delegate void LeaveWordResponseCompletedEventHandler(string errMsg, string ID, string responseDate, string respsoneRemark);
    public delegate void LeaveWordDeletedCompletedEventHandler(string errMsg, string ID);
    public delegate void LeaveWordAddRemarkCompletedEventHandler(string errMsg, string ID);
    //public delegate void BroadCastLeaveWordResponsedEventHandler(string ID, string responseDate, string respsoneRemark, string state);
    //public delegate void BroadCastLeaveWordMovedEventHandler(string ID, string receiveOpID);
    //public delegate void BroadCastLeaveWordAddedEventHandler(string ID, string toOpID);

    /// <summary>
    /// A new response reports both its own ID and the ID of the message it answers.
    /// </summary>
    public delegate void LeaveWordNewResponseCompletedEventHandler(string errMsg, string ID, string leaveWordID, string responseDate, string responseSubject, string responseContent);
    //public delegate void DownloadLeaveWordResponseCompletedEventHandler(string errMsg, DataSetLeaveWord.LeaveWordResponseDataTable newTable);
    //public delegate void BroadCastLeaveWordResponseAddedEventHandler(string ruleID, string leaveWordID);

    //个人及公司信息

    //public delegate void DownloadCompanyInformationCompletedEventHandler(bool isUpToDate);
    /// <summary>
    /// The company change comes wrapped in AutoModifyEventArgs rather than as a row.
    /// </summary>
    //public delegate void CompanyModifyCompletedEventHandler(string errMsg, AutoModifyEventArgs modifyRow);
    /// <summary>
    /// Echoes every edited personal field, so the handler can update its view without reloading.
    /// </summary>
    public delegate void PersonalSettingModifyOperatorCompletedEventHandler(string errMsg, string id, string name, string email, string password, string mobile, string tel, string duty, string remark);
    //public delegate void DownloadProductUserInfoCompletedEventHandler(string dataXml);

    //排名小助手
    //public delegate void DownloadClientInforCompletedEventHandler(string errMsg, DataSetClientInfor dsClientInfo);
    /// <summary>
    /// module echoes the value passed to ModifyClientInfor so that the caller can tell which view
    /// sent the request.
    /// </summary>
    public delegate void ModifyClientInforCompletedEventHandler(string errMsg, DataSetClientInfor.ClientInforRow modifyRow, string module);
    /// <summary>
    /// sender is passed back so the handler can tell which screen asked for the delete.
    /// </summary>
    //public delegate void DeleteClientInforCompletedEventHandler(string errMsg, string ID, object sender);


    /// <summary>
    /// The count arrives as a string and is not parsed here.
    /// </summary>
    //public delegate void GetNewLeaveWordNumEventHandler(string newNum);


    //VoIP电话
    //public delegate void DownloadVoipPhoneCompletedEventHandler(string errMsg, string serial,string number800, string modifiedTime, string telType);
    public delegate void VoipTelAddCompletedEventHandler(string errMsg, string number800, string modifiedTime);
    public delegate void VoipTelModifyCompletedEventHandler(string errMsg, string modifiedTime);
    public delegate void VoipTelDeleteCompletedEventHandler(string errMsg);

    /// <summary>
    /// VoIP broadcasts identify a number or an operator link only by its key; receivers reload the
    /// details.
    /// </summary>
    //public delegate void BroadCastVoipTelAddEventHandler(string number800);
    //public delegate void BroadCastVoipTelModifyEventHandler(string number800);
    //public delegate void BroadCastVoipTelDeleteEventHandler(string number800);

    public delegate void VoipOperatorAddCompletedEventHandler(string errMsg, string id);
    public delegate void VoipOperatorModifyCompletedEventHandler(string errMsg);
    public delegate void VoipOperatorDeleteCompletedEventHandler(string errMsg, string id);

    //public delegate void BroadCastVoipOperatorAddEventHandler(string id);
    //public delegate void BroadCastVoipOperatorModifyEventHandler(string id);
    //public delegate void BroadCastVoipOperatorDeleteEventHandler(string id);

    public delegate void VoipRecordDownloadCompletedEventHandler(string errMsg, DatasetVoipRecord dsRecord);

    /// <summary>
    /// A bulletin carries its writer and its publisher separately, each with its own time.
    /// </summary>
    public delegate void OnReceiveBulletinEventHandler(string title, string content, string Writer, string WriteTime, 
        string Puber, string PubTime);

    public delegate void OnUpdataBulletinEventHandler(string title, string content, string Writer, string WriteTime,
       string Puber, string PubTime);

    /// <summary>
    /// 修改间隔时间 企业版本中对操作员进行枚举回调入口
    /// </summary>
    /// <param name="errMsg"></param>
    /// <param name="time"></param>
    public delegate void ModifyTipsTimeCompletedHandler(string errMsg, string time);

    /// <summary>
    /// 请求间隔时间 企业版本中对操作员进行枚举回调入口
    /// </summary>
    /// <param name="errMsg"></param>
    /// <param name="cid"></param>
    /// <param name="time"></param>
    public delegate void RequestTipsTimeCompeltedHandler(string errMsg, string cid, string time);

    //弹出消息
    public delegate void PopMessageComingHandler(PopMessage popMsg);

    //聊天界面交互事件处理
    public delegate void VisiterInputProViewHandler(string groupId, string msg);
    /// <summary>
    /// The same event reports both blocking and unblocking; isBlank tells which.
    /// </summary>
    //public delegate void BlankVisiterHandler(string IP, bool isBlank, string msg);
    public delegate void VisiterChangeNameHandler(string SNID, string newName);
    /// <summary>
    /// visterState and errMsg let one event report both a sent file or page and a failed send.
    /// </summary>
    //public delegate void FileAndPageSendingMsgHandler(string groupId, string title, string PageUrl, string filePath, string closeTime, bool visterState, string errMsg);
    public delegate void InviteVisiterResultHandler(bool result, string SNID, string PageId);
    public delegate void OperatorInOrOutChatGroupHandler(string groupId, bool InOrOut, string opId, string opName);
    public delegate void ReceiveChatMsgsHandler(string groupId, string chatType, string formId, string toId, string text);
    /// <summary>
    /// The user ID and user name arrays are parallel and should have the same length; talkHistory
    /// carries earlier lines when the group is rebuilt.
    /// </summary>
    public delegate void InitChatGroupHandler(string groupId, string snid, string[] userId, string[] userName, string[] SoundUserIds, string[] talkHistory, bool TrackTalk);
    public delegate void VisiterAskMsgCommingHandler(string SNID, string PageId, string groupId, string msg);
    #endregion

    /// <summary>
    /// The main business surface of the client: requests are fire-and-forget methods, and results
    /// come back later through the matching Completed or BroadCast events.
    /// </summary>
    public interface IHJBusinessControl
    {
        event VideoInviteMsgComingHandler VideoInviteMsgComing;//视频邀请消息

        event VideoInviteResoultMsgHandler VideoInviteResoultMsg;//视频邀请消息

        event ExitVideoChatHandler ExitVideoChat;//退出视频聊天

        event OnCliectInfoAddResultHandler OnCliectInfoAddResult;//客户资料添加返回

        event OnConnectedOrReConnectedHander OnConnectedOrReConnected;//状态重连监听

        event VisiterEPaperSubmitHandler VisiterEPaperSubmit;//具体研发资料用

        event OnReConnectFlagsignHandler OnReConnectFlagsign;

        /// <summary>
        /// LS登陆返回事件监听（常规版本使用）
        /// </summary>
        event LSLoginOKHandler LSLoginOK;
        event InitAudioChatGroupHandler InitAudioChatGroup;
        event EnterOrOutAudioChatHandler EnterOrOutAudioChat;
        event AudioInviteMsgComingHandler AudioInviteMsgComing;//语音邀请消息


        event InviteVisiterResultHandler InviteVisiterResult;
        event FlashControlResultHandler FlashControResult;
        event VisiterInputProViewHandler VisiterInputProView;
        event BlankVisiterHandler BlankVisiter;
        event VisiterChangeNameHandler VisiterChangeName;
        event FileAndPageSendingMsgHandler FileAndPageSendingMsg;
        event OperatorInOrOutChatGroupHandler OperatorInOrOutChatGroup;
        event ReceiveChatMsgsHandler ReceiveChatMsgs;
        event InitChatGroupHandler InitChatGroup;
        event VisiterAskMsgCommingHandler VisiterAskMsgComming;
        event ClientStateChangedHandler ClientStateChanged;
        event VisitPageMonitorChangePageStateHandler VisitPageMonitorChangePageState;
        event VisitPageMonitorLeftHandler VisitPageMonitorLeft;
        event VisitPageMonitorInCommingHandler VisitPageMonitorInComming;
        event MovePromptModifyCompletedEventHandler MovePromptModifyCompleted;
        event BroadCastMovePromptModifyEventHandler BroadCastMovePromptModify;
        event AutoDistributeModifyCompletedEventHandler AutoDistributeModifyCompleted;
        event BroadCastAutoDistributeModifyEventHandler BroadCastAutoDistributeModify;
        event PopMessageComingHandler PopMessageComing;
        /// <summary>
        /// 登陆相关
        /// </summary>
        event LoginCompletedEventHandler LoginCompleted;
        event LoginFSLSRejectMSGHandler LoginFSLSRejectMsg;
        event DownloadLoginInitializeDataEventHandler DownloadLoginInitializeData;
        /// <summary>
        /// 重新登陆事件
        /// </summary>
        event ReLoginEventHandler ReloginEvent;

        /// <summary>
        /// 聊天记录
        /// </summary>
        event DeleteChatRecordCompletedEventHandler DeleteChatRecordCompleted;
        event AddRemarkCompletedEventHandler AddRemarkCompleted;
        //下载聊天文件事件
        event DownloadChatFileCompletedEventHandler DownloadChatFileCompleted;
        //当在历史聊天下载聊天记录压缩包时触发
        event DownloadPackedChatFileCompletedEventHandler DownloadPackedChatFileCompleted;
        event BroadCastChatRecordDeletedEventHandler BroadCastChatRecordDeleted;
        event BroadCastChatRecordAddRemorkEventHandler BroadCastChatRecordAddRemork;

        /// <summary>
        /// 预设信息
        /// </summary>
        event DownloadProvisionMessageCompletedEventHandler DownloadProvisionMessageCompleted;
        event ProvisionMessageAddCompletedEventHandler ProvisionMessageAddCompleted;
        event ProvisionMessageDeleteCompletedEventHandler ProvisionMessageDeleteCompleted;
        event ProvisionMessageModifyCompletedEventHandler ProvisionMessageModifyCompleted;
        event BroadCastProvisionMessageAddedEventHandler BroadCastProvisionMessageAdded;
        event BroadCastProvisionMessageDeletedEventHandler BroadCastProvisionMessageDeleted;
        event BroadCastProvisionMessageModifiedEventHandler BroadCastProvisionMessageModified;
        event ProvisionMessageChangedEventHandler ProvisionMessageChanged;
        /// <summary>
        /// 部门设置
        /// </summary>
        event SysDepartmentAddCompletedEventHandler SysDepartmentAddCompleted;
        event SysDepartmentModifyCompletedEventHandler SysDepartmentModifyCompleted;
        event SysDepartmentDeletedCompletedEventHandler SysDepartmentDeletedCompleted;
        event BroadCastDepartmentAddedEventHandler BroadCastDepartmentAdded;
        event BroadCastDepartmentModifiedEventHandler BroadCastDepartmentModified;
        event BroadCastDepartmentDeletedEventHandler BroadCastDepartmentDeleted;
        /// <summary>
        /// 在线人员
        /// </summary>
        event SysOperatorAddCompletedEventHandler SysOperatorAddCompleted;
        event SysOperatorModifyCompletedEventHandler SysOperatorModifyCompleted;
        event SysOperatorModifyHelloWordCompletedEventHandler SysOperatorModifyHelloWordCompleted;
        event SysOperatorDeletedCompletedEventHandler SysOperatorDeletedCompleted;
        event BroadCastOperatorAddedEventHandler BroadCastOperatorAdded;
        event BroadCastOperatorModifyEventHandler BroadCastOperatorModify;
        event BoradCastOperatorDeleteEventHandler BoradCastOperatorDelete;
        event DownloadOperatorLoginTimeCompletedEventHandler DownloadOperatorLoginTimeCompleted;
        /// <summary>
        /// 域名绑定
        /// </summary>
        event DownloadDomainBindingCompletedEventHandler DownloadDomainBindingCompleted;
        event BroadCastDomainBindingAddedEventHandler BroadCastDomainBindingAdded;
        event BroadCastDomainBindingModifiedEventHandler BroadCastDomainBindingModified;
        event BroadCastDomainBindingDeletedEventHandler BroadCastDomainBindingDeleted;
        /// <summary>
        /// 系统功能
        /// </summary>
        event DownloadSystemFunctionCompletedEventHandler DownloadSystemFunctionCompleted;

        /// <summary>
        /// 在线状态监控
        /// </summary>
        event MonitorPageGetNameTypeChangedCompletedEventHandler MonitorPageGetNameTypeChangedCompleted;
        event MonitorPageAddCompletedEventHandler MonitorPageAddCompleted;
        event MonitorPageModifyCompletedEventHandler MonitorPageModifyCompleted;
        event MonitorPageDeleteCompletedEventHandler MonitorPageDeleteCompleted;
        event BroadCastMonitorPageAddedEventHandler BroadCastMonitorPageAdded;
        event BroadCastMonitorPageModifiedEventHandler BroadCastMonitorPageModified;
        event BroadCastMonitorPageDeletedEventHandler BroadCastMonitorPageDeleted;
        event DownloadMonitorFilterCompletedEventHandler DownloadMonitorFilterCompleted;
        event MonitorFilterAddCompletedEventHandler MonitorFilterAddCompleted;
        event MonitorFilterModifyCompletedEventHandler MonitorFilterModifyCompleted;
        event MonitorFilterDeleteCompletedEventHandler MonitorFilterDeleteCompleted;
        event BroadCastMonitorFilterAddedEventHandler BroadCastMonitorFilterAdded;
        event BroadCastMonitorFilterModifiedEventHandler BroadCastMonitorFilterModified;
        event BroadCastMonitorFilterDeletedEventHandler BroadCastMonitorFilterDeleted;
        event BlankIPCompletedEventHandler BlankIPCompleted;
        /// <summary>
        /// 自动问候
        /// </summary>
        event DownloadLanguageHelloMessageCompletedEventHandler DownloadLanguageHelloMessageCompleted;
        event BroadCastLanguageHelloMessageModifyCompletedEventHandler BroadCastLanguageHelloMessageModify;
        event LanguageHelloMessageAddedCompletedEventHandler LanguageHelloMessageAddedCompleted;
        event LanguageHelloMessageModifyCompletedEventHandler LanguageHelloMessageModifyCompleted;
        event LanguageHelloMessageDeletedCompletedEventHandler LanguageHelloMessageDeletedCompleted;
        /// <summary>
        /// 邀请语设置
        /// </summary>
        event InviteWordAddedCompletedEventHandler InviteWordAddedCompleted;
        event InviteWordSetAddedCompletedEventHandler InviteWordSetAddedCompleted;
        event InviteWordDeletedCompletedEventHandler InviteWordDeletedCompleted;
        event InviteWordModifyCompletedEventHandler InviteWordModifyCompleted;

        /// <summary>
        /// 留言提醒消息绑定
        /// </summary>
        event NoteMessageBindedCompletedEventHandler NoteMessageBindedCompleted;
        event DownloadNoteMessageCompletedEventHandler DownloadNoteMessageCompleted;

        /// <summary>
        /// 黑名单
        /// </summary>
        event DownloadBlankIPCompletedEventHandler DownloadBlankIPCompleted;
        event BlankIPUnBlankCompletedEventHandler BlankIPUnBlankCompleted;
        event BroadCastBlankIPUnBlankCompletedEventHandler BroadCastBlankIPUnBlankCompleted;
        event BroadCastBlankIPCompletedEventHandler BroadCastBlankIPCompleted;
        /// <summary>
        /// 留言管理
        /// </summary>
        event DownloadLeaveWordCompletedEventHandler DownloadLeaveWordCompleted;
        event LeaveWordChangeReaderCompletedEventHandler LeaveWordChangeReaderCompleted;
        event LeaveWordMoveCompletedEventHandler LeaveWordMoveCompleted;
        event LeaveWordFileDownloadCompletedEventHandler LeaveWordFileDownloadCompleted;
        event LeaveWordResponseCompletedEventHandler LeaveWordResponseCompleted;
        event LeaveWordDeletedCompletedEventHandler LeaveWordDeletedCompleted;
        event LeaveWordAddRemarkCompletedEventHandler LeaveWordAddRemarkCompleted;
        event BroadCastLeaveWordResponsedEventHandler BroadCastLeaveWordResponsed;
        event BroadCastLeaveWordMovedEventHandler BroadCastLeaveWordMoved;
        event BroadCastLeaveWordAddedEventHandler BroadCastLeaveWordAdded;

        event LeaveWordNewResponseCompletedEventHandler LeaveWordNewResponseCompleted;
        event DownloadLeaveWordResponseCompletedEventHandler DownloadLeaveWordResponseCompleted;
        event BroadCastLeaveWordResponseAddedEventHandler BroadCastLeaveWordResponseAdded;

        /// <summary>
        /// 个人信息与公司信息
        /// </summary>
        event DownloadCompanyInformationCompletedEventHandler DownloadCompanyInformationCompleted;
        event CompanyModifyCompletedEventHandler CompanyModifyCompleted;
        event PersonalSettingModifyOperatorCompletedEventHandler PersonalSettingModifyOperatorCompleted;
        event DownloadProductUserInfoCompletedEventHandler DownloadProductUserInfoCompleted;

        /// <summary>
        /// 排名小助手
        /// </summary>
        event DownloadClientInforCompletedEventHandler DownloadClientInfor;
        void DownloadClientListInfor(string country, string province, string city, string creator, string modifyMan, string dateType, string beginDate, string endDate, string module);
        void ModifyClientInfor(string id, string companyId, string recordId, string createDate, string createManId, string createMan, string updateDate, string updateManID, string updateMan,
            string companyName, string realName, string address, string url, string tel, string snId, string sex, string duty, string country, string province,
            string city, string postCode, string tel1, string tel2, string tax, string email, string msn, string qq, string remark, string module);
        event ModifyClientInforCompletedEventHandler ModifyClientInforCompleted;
        void DeleteClientInfor(string id, string createDate);
        event DeleteClientInforCompletedEventHandler DeleteClientInforCompleted;
        /// <summary>
        /// 获得最新留言数量
        /// </summary>
        event GetNewLeaveWordNumEventHandler GetNewLeaveWordNumCompleted;

        /// <summary>
        /// VoIP电话管理
        /// </summary>
        event DownloadVoipPhoneCompletedEventHandler DownloadVoipPhoneCompleted;
        event VoipTelAddCompletedEventHandler VoipTelAddCompleted;
        event VoipTelModifyCompletedEventHandler VoipTelModifyCompleted;
        event VoipTelDeleteCompletedEventHandler VoipTelDeleteCompleted;
        event BroadCastVoipTelAddEventHandler BroadCastVoipTelAdd;
        event BroadCastVoipTelModifyEventHandler BroadCastVoipTelModify;
        event BroadCastVoipTelDeleteEventHandler BroadCastVoipTelDelete;

        event VoipOperatorAddCompletedEventHandler VoipOperatorAddCompleted;
        event VoipOperatorModifyCompletedEventHandler VoipOperatorModifyCompleted;
        event VoipOperatorDeleteCompletedEventHandler VoipOperatorDeleteCompleted;
        event BroadCastVoipOperatorAddEventHandler BroadCastVoipOperatorAdd;
        event BroadCastVoipOperatorModifyEventHandler BroadCastVoipOperatorModify;
        event BroadCastVoipOperatorDeleteEventHandler BroadCastVoipOperatorDelete;
        //VoIP电话客户电话记录
        event VoipRecordDownloadCompletedEventHandler VoipRecordDownloadCompleted;

        event OnReceiveBulletinEventHandler ReceiveBulletin;

        event OnUpdataBulletinEventHandler UpdataBulletin;

        /// <summary>
        /// The state is passed as one coded string, the same form GetOperatorStateLikeABCDById
        /// returns.
        /// </summary>
        void ChangeMyState(string ABCD);
        string GetOperatorStateLikeABCDById(string id);

        /// <summary>
        /// 登录服务器
        /// </summary>
        /// <param name="testIpOrDNS"></param>
        void Login(string testIpOrDNS);



        //预设信息操作方法
        void DownloadMovePrompt();
        /// <summary>
        /// Move-prompt and auto-distribute settings are sent as plain strings.
        /// </summary>
        void ModifyMovePrompt(string prompt);
        void ModifyAutoDistribute(string auto);

        //Chat List 消息操作
        void DownloadChatRecordList(string inviteType, string[] opidList, string chatDate);
        /// <summary>
        /// History lookups are keyed by SNID; that is also the key used by the web interface.
        /// </summary>
        void DownloadHistoryChatRecords(string SNID);
        /// <summary>
        /// The record date is needed alongside the ID, so the caller must keep it from the list
        /// row.
        /// </summary>
        void DeleteChatRecord(string recordID, string recordDate);
        void AddRemark(string chatID, string remark, string filePath, string recordDate);
        //参数是当前用于下载的来访对象临时属性
        //如果是历史列表里选中的，则在属性中获取日期，否则获取当前日期
        void DownloadChatFile(bool isHistory, string chatID, string filePath);
        //下载聊的列表压缩包
        void DownloadPackedChatFile(string packDate);



        /***********预设信息操作***********/
        /// <summary>
        /// 添加预设文本
        /// </summary>
        /// <param name="newRow"></param>
        void ProvisionMessageAdd(DataSetProvisionMessage.ProvisionMessageRow newRow);

        /// <summary>
        /// 修改预设文本
        /// </summary>
        /// <param name="modifyRow"></param>
        void ProvisionMessageModify(DataSetProvisionMessage.ProvisionMessageRow modifyRow);
        /// <summary>
        /// 删除预设文本
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="msgType"></param>
        void ProvisionMessageDelete(string messageID, string msgType);
        //提醒其他操作员对方已下载预设信息
        void OnProvisionMessageChanged(string msgType);

        /***********部门管理操作***********/
        void SysDepartmentAdd(DataSetDepartment.DepartmentRow newRow);
        /// <summary>
        /// Department fields and their operator links are sent together, so they are saved as one
        /// change.
        /// </summary>
        void SysDepartmentModify(DataSetDepartment.DepartmentRow modifyRow, DataSetOperDept.OperDeptRow[] relationRows);
        /// <summary>
        /// Operators of a deleted department are moved to transferDeptID.
        /// </summary>
        void SysDepartmentDelete(string deptID, string transferDeptID);

        /***********在线人员操作***********/
        void SysOperatorAdd(DataSetOperator.OperatorRow operRow, DataSetOperDept.OperDeptRow[] operDeptRow);
        void SysOperatorModify(DataSetOperator.OperatorRow operRow, DataSetOperDept.OperDeptRow[] operDeptRow);
        void SysOperatorModifyHelloWord(string operID, string helloMsg, string goodByMsg);
        /// <summary>
        /// The deleted operator's work is handed to the given department and operator.
        /// </summary>
        void SysOperatorDelete(string operID, string movidDeptID, string moveOperID);
        void DownloadOperatorLoginTime();

        //系统功能
        void DownloadSystemFunction();

        //域名绑定
        void DownloadDomainBinding();
        void SysDomainBindingAdd(DataSetDomainBinding.DomainBindingRow newRow);
        void SysDomainBindingMofify(DataSetDomainBinding.DomainBindingRow modifyRow);
        void SysDomainBindingDelete(string deleteID);

        //监控页面中文名称
        void MonitorPagNameTypeModify(string typeid);
        void SysMonitorPageAdd(DataSetMonitorPage.MonitorPageRow newRow);
        void SysMonitorPageMofify(DataSetMonitorPage.MonitorPageRow modifyRow);
        void SysMonitorPageDelete(string deleteID);
        //人员监控页面设置
        void DownloadMonitorFilter();
        void SysMonitorFilterAdd(DataSetMonitorFilter.MonitorFilterRow newRow);
        void SysMonitorFilterMofify(DataSetMonitorFilter.MonitorFilterRow modifyRow);
        void SysMonitorFilterDelete(string deleteID);

        //自动问候设置
        void DownloadLanguageHelloMessage();
        void SysLanguageHelloMessageAdd(DataSetHelloMessage.AutoMessageRow newRow);
        void SysLanguageHelloMessageModify(DataSetHelloMessage.AutoMessageRow modifyRow);
        void SysLanguageHelloMessageDelete(string deleteID);
        //邀请语设置
        void InviteWordModify(DataSetInviteWord.InviteWordRow inviteRow);
        void InviteWordAdd(DataSetInviteWord.InviteWordRow inviteRow);
        /// <summary>
        /// Adds the invite word together with its list of record items in one request.
        /// </summary>
        void InviteWordSetAdd(DataSetInviteWord.InviteWordRow inviteRow, RecordItem[] items);
        void InviteWordDelete(string deleteID);

        //黑名单
        void DownloadBlankIP();
        /// <summary>
        /// Unblocking needs both the record ID and the SNID, matching the unblock callback.
        /// </summary>
        void SysBlankIPUnBlank(string ID, string SNID);

        //留言信息
        void DownloadLeaveWord(string findType, string deptID, string beginDate, string endDate);
        void LeaveWordReaderChanged(string ID);
        /// <summary>
        /// Moving a message carries a remark and an optional file for the receiving operator.
        /// </summary>
        void LeaveWordMove(string ID, string receiveOpID, string moveRemark, string fileURL);
        void LeaveWordFileDownload(string ID, string fileURL);
        void LeaveWordResponse(string ID, string responseRemark);
        void LeaveWordDelete(string ID);
        void LeaveWordAddRemark(string ID, string remark, string fileURL, string state);
        void DownloadLeaveWordResponse(string ID);
        //留言提醒邮件，短信设置
        void NodeMessageBind(string commandid, string telphone, string systemtip, string requesttip, string leavewordtip, string questiontip, string logintip, string advantagetip);
        void DownloadNodeMessageBind();
        void NodeMessageBindCancel();

        //个人信息和公司信息
        void DownloadCompanyInformation();
        void CompanyModify(DataSetCompany.CompanyRow modifyRow);
        void PersonalSettingModifyOperator(DataSetOperator.OperatorRow modifyRow);
        void DownloadProductUserInfo();

        void DownloadReportData(string reportType, string dateType, string beginDate, string endDate);
        void DownloadWorkingReport(string dateType, string beginDate, string endDate);

        string getSNIDNUM(string snid);

        /// <summary>
        /// This overload sends a full reply with subject and body; the two-argument form records
        /// only a remark.
        /// </summary>
        void LeaveWordResponse(string ID, string operatorName, string responseSubject, string responseContent);

        /// <summary>
        /// Runs a command that was buffered earlier instead of one that has just arrived.
        /// </summary>
        void DoBuffedCommand(MsgPack msg);

        bool PlaySoundFile(string soundPath);

        void StopHJBusinessControl();

        void OnPopWin(PopMessage pm);

        /// <summary>
        /// Converts a string into the named encoding; the name must be one the platform recognises.
        /// </summary>
        string TextEncodeTo(string STR, string EncodeName);

        string URLencode_Partial(string text);

        void GetNewLeaveWordNum();//从服务器中获取最新留言数量

        //VoIP电话管理
        void DownloadVoipPhone();
        void VoipTelAdd(string telNumber, string telType);
        /// <summary>
        /// The 800 number is the key; telNumber and telType are the new values.
        /// </summary>
        void VoipTelModify(string telNumber, string number800, string telType);
        void VoipTelDelete(string number800);

        void DownloadVoipOperator();
        void VoipOperatorAdd(string opid, string number800);
        void VoipOperatorModify(string id, string opid, string number800);
        void VoipOperatorDelete(string id);

        void DownloadOperatorVoipRecord(string queryType, string queryValue, string startTime, string endTime);

        void DownloadCompanyVoipRecord(string startTime, string endTime);

        /// <summary>
        /// 请求最新公告
        /// </summary>
        void RequestBulletin();
        /// <summary>
        /// 请求客户服务代码
        /// </summary>
        void RequestWebServiceCode();
        /// <summary>
        /// 请求客户服务代码完成方法
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="code"></param>
        void OnRequestWebServiceCodeCompleted(string errMsg, string code);

        /// <summary>
        /// 修改弹出窗口的间隔时间
        /// </summary>
        /// <param name="time"></param>
        void ModifyWebTipsTime(string time);


        /// <summary>
        /// 申请列表操作员的间隔时间
        /// </summary>
        void RequestWebTipsTime();

        //修改弹出窗口的间隔时间 回调方法
        event ModifyTipsTimeCompletedHandler ModifyTipTimeEvent;

        //申请列表操作员的间隔时间 回调方法
        event RequestTipsTimeCompeltedHandler RequestTipTimeEvent;
    }
}

/*
 * Exposes one shared business-control object whose public events let the upper layer receive
 * business-layer callbacks, and whose lifetime is tied to HJBusinessMsgProcess's message
 * processing. The static accessor and the constructor guard the static instance field with the
 * same mutex, so whichever object is constructed first becomes the shared instance. Construction
 * starts message processing and StopHJBusinessControl stops it. A caller should therefore
 * construct or fetch the instance before relying on its events, and stop it when finished. General
 * helper functions are reached through a pass-through property rather than stored state.
 */
using HJCommon.HJBusiness;
using HJBusiness.HJBusinessFunLab;

namespace HJBusiness
{
    /// <summary>
    /// 作为系统上层与业务层的结合入口，主要完成资源准备及封装，为SDK提供业务服务的实例：HJBusinessControl
    /// （仅处理业务层需要上层额外处理的回调函数，主动请求后可直接接收，且该回调需要用户调用对应的函数进行关联）
    /// </summary>
    public partial class HJBusinessControl : IHJBusinessControl
    {
        /// <summary>
        /// Each of these is a field-like event, so it holds null until a handler is attached and
        /// becomes null again once every handler is removed.
        /// </summary>
        public event BroadCastMonitorPageDeletedEventHandler BroadCastMonitorPageDeleted;

        public event MonitorPageGetNameTypeChangedCompletedEventHandler MonitorPageGetNameTypeChangedCompleted;

        public event DownloadMonitorFilterCompletedEventHandler DownloadMonitorFilterCompleted;

        public event MonitorFilterAddCompletedEventHandler MonitorFilterAddCompleted;

        public event MonitorFilterModifyCompletedEventHandler MonitorFilterModifyCompleted;

        public event MonitorFilterDeleteCompletedEventHandler MonitorFilterDeleteCompleted;

        public event BroadCastMonitorFilterAddedEventHandler BroadCastMonitorFilterAdded;

        public event BroadCastMonitorFilterModifiedEventHandler BroadCastMonitorFilterModified;

        public event BroadCastMonitorFilterDeletedEventHandler BroadCastMonitorFilterDeleted;

        public event DownloadLanguageHelloMessageCompletedEventHandler DownloadLanguageHelloMessageCompleted;

        public event LanguageHelloMessageModifyCompletedEventHandler LanguageHelloMessageModifyCompleted;

        public event BroadCastLanguageHelloMessageModifyCompletedEventHandler BroadCastLanguageHelloMessageModify;

        public event LanguageHelloMessageAddedCompletedEventHandler LanguageHelloMessageAddedCompleted;

        public event LanguageHelloMessageDeletedCompletedEventHandler LanguageHelloMessageDeletedCompleted;

        public event InviteWordAddedCompletedEventHandler InviteWordAddedCompleted;

        public event InviteWordSetAddedCompletedEventHandler InviteWordSetAddedCompleted;

        public event InviteWordDeletedCompletedEventHandler InviteWordDeletedCompleted;

        public event InviteWordModifyCompletedEventHandler InviteWordModifyCompleted;

        public event DownloadBlankIPCompletedEventHandler DownloadBlankIPCompleted;

        public event BlankIPUnBlankCompletedEventHandler BlankIPUnBlankCompleted;

        public event BroadCastBlankIPUnBlankCompletedEventHandler BroadCastBlankIPUnBlankCompleted;

        public event BroadCastBlankIPCompletedEventHandler BroadCastBlankIPCompleted;

        public event BlankVisiterHandler BlankVisiter;

        public event BlankIPCompletedEventHandler BlankIPCompleted;

        public event DownloadLeaveWordCompletedEventHandler DownloadLeaveWordCompleted;

        public event LeaveWordChangeReaderCompletedEventHandler LeaveWordChangeReaderCompleted;

        public event LeaveWordMoveCompletedEventHandler LeaveWordMoveCompleted;

        public event LeaveWordFileDownloadCompletedEventHandler LeaveWordFileDownloadCompleted;

        public event LeaveWordResponseCompletedEventHandler LeaveWordResponseCompleted;

        public event LeaveWordDeletedCompletedEventHandler LeaveWordDeletedCompleted;

        public event LeaveWordAddRemarkCompletedEventHandler LeaveWordAddRemarkCompleted;

        public event BroadCastLeaveWordResponsedEventHandler BroadCastLeaveWordResponsed;

        public event BroadCastLeaveWordMovedEventHandler BroadCastLeaveWordMoved;

        public event BroadCastLeaveWordAddedEventHandler BroadCastLeaveWordAdded;

        public event LeaveWordNewResponseCompletedEventHandler LeaveWordNewResponseCompleted;

        public event DownloadLeaveWordResponseCompletedEventHandler DownloadLeaveWordResponseCompleted;

        public event BroadCastLeaveWordResponseAddedEventHandler BroadCastLeaveWordResponseAdded;

        public event DownloadCompanyInformationCompletedEventHandler DownloadCompanyInformationCompleted;

        public event CompanyModifyCompletedEventHandler CompanyModifyCompleted;

        public event PersonalSettingModifyOperatorCompletedEventHandler PersonalSettingModifyOperatorCompleted;

        public event DownloadProductUserInfoCompletedEventHandler DownloadProductUserInfoCompleted;

        public event NoteMessageBindedCompletedEventHandler NoteMessageBindedCompleted;

        public event DownloadNoteMessageCompletedEventHandler DownloadNoteMessageCompleted;

        public event VisitPageMonitorInCommingHandler VisitPageMonitorInComming;

        public event VisitPageMonitorLeftHandler VisitPageMonitorLeft;

        public event VisitPageMonitorChangePageStateHandler VisitPageMonitorChangePageState;

        public event PopMessageComingHandler PopMessageComing;

        public event VisiterAskMsgCommingHandler VisiterAskMsgComming;

        public event VisiterChangeNameHandler VisiterChangeName;

        public event OperatorInOrOutChatGroupHandler OperatorInOrOutChatGroup;

        public event InitChatGroupHandler InitChatGroup;

        public event ReceiveChatMsgsHandler ReceiveChatMsgs;

        public event FileAndPageSendingMsgHandler FileAndPageSendingMsg;

        public event ClientStateChangedHandler ClientStateChanged;

        public event VisiterInputProViewHandler VisiterInputProView;

        public event FlashControlResultHandler FlashControResult;

        public event InviteVisiterResultHandler InviteVisiterResult;

        public event AudioInviteMsgComingHandler AudioInviteMsgComing;

        public event EnterOrOutAudioChatHandler EnterOrOutAudioChat;

        public event InitAudioChatGroupHandler InitAudioChatGroup;

        public event VisiterEPaperSubmitHandler VisiterEPaperSubmit;

        /// <summary>
        /// Lazily creates the shared instance under the mutex. The constructor also takes the mutex
        /// and sets the field itself. So creation through this getter acquires the mutex twice on
        /// the same thread, and the field ends up holding the same object either way. After the
        /// first call, every access returns that object.
        /// </summary>
        public static HJBusinessControl HjBusinessControlInstance
        {
            get
            {
                // Taking the mutex before the null check keeps two threads from both seeing null
                // and each building an instance, since each construction would call
                // StartMsgProcess.
                mutex.WaitOne();
                if (hjBusinessControlInstance == null)
                    hjBusinessControlInstance = new HJBusinessControl();
                mutex.ReleaseMutex();
                return hjBusinessControlInstance;
            }
        }

        /// <summary>
        /// Reads BusinessGeneralFunLab.Instance on every access instead of caching it, so callers
        /// get whatever that class currently exposes.
        /// </summary>
        public BusinessGeneralFunLab HjBusinessCeneralFunLabInstance => BusinessGeneralFunLab.Instance;

        public HJBusinessControl()
        {
            // Message processing is started before the singleton check. Every construction calls
            // StartMsgProcess, including a direct one made after the shared instance exists, even
            // though that extra object is never stored.
            HJBusinessMsgProcess.HjBusinessMPinstance.StartMsgProcess();

            // Only the first constructed object is recorded. For example, if code calls new
            // HJBusinessControl() twice and then reads HjBusinessControlInstance, it gets the
            // first object.
            mutex.WaitOne();
            if (hjBusinessControlInstance == null)
                hjBusinessControlInstance = this;
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Connection, reconnection and client-info results are declared alongside the video-chat
        /// events below; like the events above, they stay null until handlers are attached.
        /// </summary>
        public event OnConnectedOrReConnectedHander OnConnectedOrReConnected;
        public event OnCliectInfoAddResultHandler OnCliectInfoAddResult;
        public event OnReConnectFlagsignHandler OnReConnectFlagsign;

        public event VideoInviteMsgComingHandler VideoInviteMsgComing;

        public event VideoInviteResoultMsgHandler VideoInviteResoultMsg;

        public event ExitVideoChatHandler ExitVideoChat;

        /// <summary>
        /// Only stops message processing; the static instance is kept. Later reads of
        /// HjBusinessControlInstance return the stopped object, and no constructor runs to call
        /// StartMsgProcess again.
        /// </summary>
        public void StopHJBusinessControl()
        {
            HJBusinessMsgProcess.HjBusinessMPinstance.StopMsgProcess();
        }
    }
}

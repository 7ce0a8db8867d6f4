/*
 * Receives server messages from the communication layer and from the fake proxy, queues them, and
 * handles them one at a time on a single background thread. The process-wide instance is created
 * lazily under a mutex. StartMsgProcess subscribes the message events and then starts the worker
 * thread. Each event callback wraps the message in a BMsgPack and enqueues it under lock(this).
 * The worker dequeues under the same lock and passes each message to ServerMsgProcess, which
 * switches on the command code and calls the matching module handler. StopMsgProcess clears the
 * run flag, and the worker then unsubscribes the events and marks itself stopped.
 */
#region 引用命名空间
using System;
using System.Collections;
using System.Threading;

using HJCommon;
using HJCommon.Helper;
using HJCommon.Communication;
using HJBusiness;
using HJBusiness.HJBusinessFunLab;
#endregion

namespace HJBusiness
{
    /// <summary>
    /// 服务器端消息处理服务
    /// </summary>
    public class HJBusinessMsgProcess
    {
        /// <summary>
        /// 分发消息及处理断开事件用的就是这个类的实例，
        /// 这个类的实例必须在HJCommunicationSVR类的实例以前构造，
        /// 这样在事件触发的时候才能保证相应的分发消息及处理断开事件能够响应
        /// </summary>
        public static HJBusinessMsgProcess HjBusinessMPinstance
        {
            // Lazily creates the single instance. The mutex makes check-then-create atomic, so
            // callers racing on first access all get the same object.
            get
            {
                // Blocks until no other thread is inside the getter, so two threads cannot both
                // see null and build two instances.
                mutex.WaitOne();
                if (hjBusinessMPinstance == null)
                    hjBusinessMPinstance = new HJBusinessMsgProcess();
                // Released before returning. Once the field is set, later calls only take the
                // mutex to read it.
                mutex.ReleaseMutex();
                return hjBusinessMPinstance;
            }
        }
        /// <summary>
        /// Backing field for the lazily created instance. It is set once and never cleared in this
        /// class.
        /// </summary>
        private static HJBusinessMsgProcess hjBusinessMPinstance;//此类的实例对象
        /// <summary>
        /// Guards only the creation of the instance, not the message queue, which uses lock(this)
        /// instead.
        /// </summary>
        private static Mutex mutex = new Mutex();//用于同步创建此类实例的线程互斥量

        /// <summary>
        /// Built once in the constructor and kept in a field, so delEvents can remove the same
        /// delegate that initEvents added.
        /// </summary>
        private MsgComingEventHandler MsgComingEvent;//接收消息的事件处理
        /// <summary>
        /// Left null here. Adding or removing a null delegate on an event leaves the event's
        /// subscriber list unchanged.
        /// </summary>
        private ErrorComingEventHandler ErrorComingEvent = null;//接收错误的事件处理
        /// <summary>
        /// Non-generic queue of BMsgPack items. Event callbacks enqueue and the worker thread
        /// dequeues, and both do so under lock(this).
        /// </summary>
        private Queue MsgQueue;//消息队列
        /// <summary>
        /// Held only for starting. Stopping is done through the runing flag rather than through
        /// this reference.
        /// </summary>
        private Thread processThread;//消息处理线程
        /// <summary>
        /// Together with stoped this gives three states: idle (false/true), running (true/false),
        /// and stopping (false/false, from StopMsgProcess until the worker's loop ends).
        /// </summary>
        private bool runing;//消息处理线程是否运行
        /// <summary>
        /// Becomes true again only as the last step of the worker thread, after the events have
        /// been removed, so StartMsgProcess cannot start a second worker while the first is still
        /// winding down.
        /// </summary>
        private bool stoped;//消息处理线程是否已停止

        /// <summary>
        /// These handler objects are created once per instance. Because the class is a singleton,
        /// every message of a given kind goes to the same object, and whatever state it keeps
        /// persists across messages.
        /// </summary>
        private ChatRecord chatManager = new ChatRecord();
        private ProvisionMessage promessageManager = new ProvisionMessage();
        private SysDepartmentSetting departmentManager = new SysDepartmentSetting();
        private SysOperatorSetting operatorManager = new SysOperatorSetting();
        private SysDomainBinding domainManager = new SysDomainBinding();
        private SysMonitorFilter monitorFilterManager = new SysMonitorFilter();
        private SysMonitorPageSetting webPageManager = new SysMonitorPageSetting();
        private ProductUseInfor productManager = new ProductUseInfor();
        private NoteMessage noteMessageManager = new NoteMessage();
        private Company companyManager = new Company();
        private HelloMessage languageHelloManager = new HelloMessage();
        private SysBlankIP blankManager = new SysBlankIP();
        private LeaveWord leaveWordManager = new LeaveWord();
        private VoipOper voipOper = new VoipOper();
        private VoipRecord voipRecord = new VoipRecord();
        private VoipTel voipTel = new VoipTel();

        /// <summary>
        /// 此类构造函数
        /// </summary>
        private HJBusinessMsgProcess()
        {
            // Starts in the idle state that StartMsgProcess requires: not running and stopped.
            runing = false;
            stoped = true;
            // Binds the enqueue callback now, so no events are attached until initEvents runs.
            MsgComingEvent = new MsgComingEventHandler(IXmlParse_MsgComing);//用于接受消息
            // 5 is only the initial capacity. Queue grows as needed, so no messages are dropped
            // when more are waiting.
            MsgQueue = new Queue(5);
        }

        /// <summary>
        /// 起动服务端消息处理线程
        /// </summary>
        public void StartMsgProcess()
        {
            // Any failure while starting is treated as fatal. The error is written to the console
            // and email logs, the application is told to exit, and the exception is rethrown to
            // the caller.
            try
            {
                // Skips both steps while already running or still stopping, so a repeated call
                // does not add the event handlers a second time.
                if (!runing && stoped)
                {
                    // Events are attached before the thread starts. Messages arriving in between
                    // are queued and handled once the worker begins.
                    initEvents();
                    startProcessThread();
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Instance.WriteConsoleLog("起动Business服务器消息处理服务时出错！" + e.ToString());
                ExceptionHelper.Instance.WriteEmailLog(e, false, "");
                ExceptionHelper.Instance.ExitApplication();
                throw e;
            }
        }

        /// <summary>
        /// 停止服务端消息处理线程
        /// </summary>
        public void StopMsgProcess()
        {
            // Only clears the flag, without waiting. The loop sees it on its next pass, so a
            // message already being handled completes first. Messages still in the queue are left
            // there.
            if (runing && !stoped)
                runing = false;
        }

        /// <summary>
        /// 此方法是一个一直运行的线程，处理消息队列中的消息
        /// </summary>
        private void ProcessThreadFun()
        {
            // The flags are set on the worker thread itself, so until this line runs the instance
            // still looks idle.
            runing = true;
            stoped = false;

            // Polling loop that runs until StopMsgProcess clears runing.
            while (runing)
            {
                try
                {
                    // Count is read outside the lock. This method is the only dequeuing code
                    // shown, so a positive count stays positive until this same thread takes the
                    // item.
                    if (MsgQueue.Count > 0)
                    {
                        BMsgPack tempBMP;
                        // Same lock as IXmlParse_MsgComing, so an enqueue from an event thread
                        // cannot interleave with this dequeue. Handling happens outside the lock,
                        // so incoming messages are not blocked while a slow handler runs.
                        lock (this)
                        {
                            tempBMP = (BMsgPack)MsgQueue.Dequeue();
                        }

                        // Null entries are skipped. Only entries built by IXmlParse_MsgComing are
                        // enqueued in this class, and those are never null.
                        if (tempBMP != null)
                        {
                            // A handler exception is logged with the full message text and then
                            // dropped, so one bad message does not stop the loop or the messages
                            // after it.
                            try
                            {
                                ServerMsgProcess(tempBMP);
                            }
                            catch (Exception e)
                            {
                                // Logs the message in its serialized form, then the exception,
                                // using the same separator lines as the outer handler.
                                WriteLog.Instance.AppendErrorLog("----------- 消息处理错误 ----------\r\n" + tempBMP.msgPack.toStringPack(CommunicationHelper.IXmlParse) + "\r\n----------------------" + e.ToString() + "\r\n-----------");
                            }
                        }
                    }
                    else
                    {
                        // Sleeps for 1 ms when idle to avoid a busy spin. This limits how quickly
                        // the first message after an idle period is picked up.
                        Thread.Sleep(1);
                    }
                }
                catch (Exception e)
                {
                    // Catches failures outside the per-message handling, such as in the dequeue or
                    // the cast, and the loop continues.
                    WriteLog.Instance.AppendErrorLog("----------- 消息处理错误 ----------\r\n" + e.ToString() + "\r\n-----------");
                }
            };
            // Runs on the worker thread once the loop has ended. Removing the subscriptions here
            // means no new messages are queued after stopping.
            delEvents();//如果Communication类中的事件未删除，则无法Dispose
            // Set last, so StartMsgProcess can only restart once the handlers have been removed.
            stoped = true;//标识消息服务线程成功结束
        }

        
        /// <summary>
        /// 解析消息
        /// </summary>
        /// <param name="bp">收到的消息</param>
        public void ServerMsgProcess(BMsgPack bp)
        {
            // Public entry point that can also be called directly, bypassing the queue. A null
            // wrapper or a null inner message is ignored without logging.
            if (bp == null)
                return;
            if (bp.msgPack == null)
                return;
            // Every handled message is traced in full before dispatch, including ones with an
            // unknown code.
            LogHelp.Loghelp.trace("----------- 收到消息 ----------" + "\r\n" + bp.msgPack.toStringPack(CommunicationHelper.IXmlParse) + "\r\n---------------------------------");
            // Each case forwards the whole wrapper to one handler. Stacked case labels share a
            // handler. For example, all five FSInit codes go to Login.OnReceiveFSInitData, which
            // must distinguish them by commandCode itself.
            switch (bp.msgPack.commandCode)
            {
                // Login codes are handled by static methods of Login, not by one of the
                // per-instance managers.
                case SerCMDId.FSLogin:
                    Login.OnReceiveFSLoginMsg(bp);
                    break;
                case SerCMDId.LSLogin:
                    Login.OnReceiveLSLoginMsg(bp);
                    break;

                // These five codes have no break between them, so each one falls through to the
                // shared init-data handler.
                case SerCMDId.FSInitOperator:
                case SerCMDId.FSInitLanguage:
                case SerCMDId.FSInitCommUser:
                case SerCMDId.FSInitGroup:
                case SerCMDId.FSInitAdmin:
                    Login.OnReceiveFSInitData(bp);
                    break;
                // Chat-record commands go to the chatManager instance created with this object.
                case SerCMDId.DownloadChatFile:
                    this.chatManager.OnDownloadChatFile(bp);
                    break;
                case SerCMDId.DeleteChatRecord:
                    this.chatManager.OnDeleteChatRecord(bp);
                    break;
                case SerCMDId.AddChatRemark:
                    this.chatManager.OnAddRemark(bp);
                    break;
                case SerCMDId.DownloadPackedChatFile:
                    this.chatManager.OnDownloadPackedChatFile(bp);
                    break;
                #region 预设消息
                // Provision-message codes: direct operation replies and the matching broadcast
                // notifications each have their own handler.
                case SerCMDId.ProvisionMessageAdd:
                    this.promessageManager.OnProvisionMessageAdd(bp);
                    break;
                case SerCMDId.ProvisionMessageModify:
                    this.promessageManager.OnProvisionMessageModify(bp);
                    break;
                case SerCMDId.ProvisionMessageDelete:
                    this.promessageManager.OnProvisionMessageDelete(bp);
                    break;
                case SerCMDId.BroadCastPromessageAdded:
                    this.promessageManager.OnBroadCastProvisionMessageAdd(bp);
                    break;
                case SerCMDId.BroadCastPromessageModified:
                    this.promessageManager.OnBroadCastProvisionMessageModified(bp);
                    break;
                case SerCMDId.BroadCastPromessageDeleted:
                    this.promessageManager.OnBroadCastProvisionMessageDeleted(bp);
                    break;
                #endregion

                #region 留言

                // Leave-word codes are split between this region and further down (new response,
                // response download, response-added broadcast). All of them go to
                // leaveWordManager.
                case SerCMDId.BroadCastLeaveWordResponsed:
                    this.leaveWordManager.OnBroadCastLeaveWordResponsed(bp);
                    break;
                case SerCMDId.LeaveWordResponseCompleted:
                    this.leaveWordManager.OnLeaveWordResponseCompleted(bp);
                    break;
                case SerCMDId.LeaveWordFileDownloadCompleted:
                    this.leaveWordManager.OnLeaveWordFileDownloadCompleted(bp);
                    break;
                case SerCMDId.LeaveWordDeletedCompleted:
                    this.leaveWordManager.OnLeaveWordDeletedCompleted(bp);
                    break;
                case SerCMDId.LeaveWordAddRemarkCompleted:
                    this.leaveWordManager.OnLeaveWordAddRemarkCompleted(bp);
                    break;
                case SerCMDId.LeaveWordChangeReaderCompleted:
                    this.leaveWordManager.OnLeaveWordChangeReaderCompleted(bp);
                    break;
                case SerCMDId.BroadCastLeaveWordMoved:
                    this.leaveWordManager.OnBroadCastLeaveWordMoved(bp);
                    break;
                case SerCMDId.LeaveWordMoveCompleted:
                    this.leaveWordManager.OnLeaveWordMoveCompleted(bp);
                    break;
                case SerCMDId.BroadCastLeaveWordAdded:
                    this.leaveWordManager.OnBroadCastLeaveWordAdded(bp);
                    break;
                #endregion

                #region 部门
                // Each department change has a reply code and a broadcast code, and each code has
                // its own handler.
                case SerCMDId.SysDepartmentSettingAdd:
                    this.departmentManager.OnSysDepartmentAdd(bp);
                    break;
                case SerCMDId.BroadCastDepartmentAdd:
                    this.departmentManager.OnBroadCastDepartmentAdded(bp);
                    break;
                case SerCMDId.SysDepartmentSettingModify:
                    this.departmentManager.OnSysDepartmentModify(bp);
                    break;
                case SerCMDId.BroadCastDepartmentModify:
                    this.departmentManager.OnBroadCastDepartmentModified(bp);
                    break;
                case SerCMDId.SysDepartmentSettingDeleted:
                    this.departmentManager.OnSysDepartmentDeleted(bp);
                    break;
                case SerCMDId.BroadCastDepartmentDeleted:
                    this.departmentManager.OnBroadCastDepartmentDeleted(bp);
                    break;
                #endregion

                #region 客服
                // Operator codes. The personal-setting reply and the broadcast-modified code use
                // handlers separate from the system modify reply.
                case SerCMDId.SysOperatorAddCompleted:
                    this.operatorManager.OnSysOperatorAddCompleted(bp);
                    break;
                case SerCMDId.SysOperatorModifyHelloWordCompleted:
                    this.operatorManager.OnSysOperatorModifyHelloWordCompleted(bp);
                    break;
                case SerCMDId.DownloadOperatorLoginTimeCompleted:
                    this.operatorManager.OnDownloadOperatorLoginTimeCompleted(bp);
                    break;
                case SerCMDId.BroadCastOperatorAdded:
                    this.operatorManager.OnBroadCastOperatorAdded(bp);
                    break;
                case SerCMDId.SysOperatorModifyCompleted:
                    this.operatorManager.OnSysOperatorModifyCompleted(bp);
                    break;
                case SerCMDId.PersonalSettingModifyOperatorCompleted:
                    this.operatorManager.OnPersonalSettingModifyOperator(bp);
                    break;
                case SerCMDId.BroadCastOperatorModified:
                    this.operatorManager.OnBroadCastOperatorModify(bp);
                    break;
                case SerCMDId.SysOperatorDeletedCompleted:
                    this.operatorManager.OnSysOperatorDeletedCompleted(bp);
                    break;
                case SerCMDId.BroadCastOperatorDeleted:
                    this.operatorManager.OnBoradCastOperatorDelete(bp);
                    break;
                #endregion

                // Domain binding: one download reply plus broadcasts for add, modify and delete.
                case SerCMDId.DownloadDomainBindingInformation:
                    this.domainManager.OnDownloadDomainBinding(bp);
                    break;
                case SerCMDId.BroadCastDomainBindingAdded:
                    this.domainManager.OnBroadCastDomainBindingAdded(bp);
                    break;
                case SerCMDId.BroadCastDomainBindingModified:
                    this.domainManager.OnBroadCastDomainBindingModified(bp);
                    break;
                case SerCMDId.BroadCastDomainBindingDeleted:
                    this.domainManager.OnBroadCastDomainBindingDeleted(bp);
                    break;

                // Monitor-page codes pair an operation reply with a broadcast. The name/get-type
                // modify reply has no broadcast case.
                case SerCMDId.MonitorPageAddCompleted:
                    this.webPageManager.OnMonitorPageAddCompleted(bp);
                    break;
                case SerCMDId.BroadCastMonitorPageAdded:
                    this.webPageManager.OnBroadCastMonitorPageAdded(bp);
                    break;
                case SerCMDId.MonitorPageModifyCompleted:
                    this.webPageManager.OnMonitorPageModifyCompleted(bp);
                    break;
                case SerCMDId.BroadCastMonitorPageModified:
                    this.webPageManager.OnBroadCastMonitorPageModified(bp);
                    break;
                case SerCMDId.MonitorPageDeleteCompleted:
                    this.webPageManager.OnMonitorPageDeleteCompleted(bp);
                    break;
                case SerCMDId.BroadCastMonitorPageDeleted:
                    this.webPageManager.OnBroadCastMonitorPageDeleted(bp);
                    break;
                case SerCMDId.MonitorPageNameGetTypeModifyCompleted:
                    this.webPageManager.OnMonitorPageNameGetTypeModifyCompleted(bp);
                    break;

                // Monitor-filter codes follow the same reply-plus-broadcast pattern as the pages
                // above.
                case SerCMDId.DownloadMonitorFilter:
                    this.monitorFilterManager.OnDownloadMonitorFilter(bp);
                    break;
                case SerCMDId.MonitorFilterAddCompleted:
                    this.monitorFilterManager.OnMonitorFilterAddCompleted(bp);
                    break;
                case SerCMDId.BroadCastMonitorFilterAdded:
                    this.monitorFilterManager.OnBroadCastMonitorFilterAdded(bp);
                    break;
                case SerCMDId.MonitorFilterModifyCompleted:
                    this.monitorFilterManager.OnMonitorFilterModifyCompleted(bp);
                    break;
                case SerCMDId.BroadCastMonitorFilterModified:
                    this.monitorFilterManager.OnBroadCastMonitorFilterModified(bp);
                    break;
                case SerCMDId.MonitorFilterDeleteCompleted:
                    this.monitorFilterManager.OnMonitorFilterDeleteCompleted(bp);
                    break;
                case SerCMDId.BroadCastMonitorFilterDeleted:
                    this.monitorFilterManager.OnBroadCastMonitorFilterDeleted(bp);
                    break;
                #region 公共用语
                // Greeting and common phrase codes. More codes for the same manager appear after
                // the node-message cases.
                case SerCMDId.DownloadLanguageHelloMessage:
                    this.languageHelloManager.OnDownloadLanguageHelloMessage(bp);
                    break;
                case SerCMDId.LanguageHelloModifyCompleted:
                    this.languageHelloManager.OnLanguageHelloModifyCompleted(bp);
                    break;
                case SerCMDId.BroadCastLanguageHelloMessageModify:
                    this.languageHelloManager.OnBroadCastLanguageHelloMessageModify(bp);
                    break;
                #endregion

                // The download reply has its own method. Add, delete and modify all go to
                // NodeMessageBind, which receives the code inside bp.
                case SerCMDId.DownloadNodeMessageBind:
                    this.noteMessageManager.DownloadNodeMessageBind(bp);
                    break;
                case SerCMDId.NodeMessageBindAdd:
                case SerCMDId.NodeMessageBindDel:
                case SerCMDId.NodeMessageBindMod:
                    this.noteMessageManager.NodeMessageBind(bp);
                    break;

                // Further codes for languageHelloManager, continuing the region above.
                case SerCMDId.SysLanguageHelloMessageAdd:
                    this.languageHelloManager.OnSysLanguageHelloMessageAdd(bp);
                    break;
                case SerCMDId.SysLanguageHelloMessageSetAdd:
                    this.languageHelloManager.OnSysLanguageHelloMessageSetAdd(bp);
                    break;
                case SerCMDId.SysLanguageHelloMessageDelete:
                    this.languageHelloManager.SysLanguageHelloMessageDelete(bp);
                    break;
                // Product usage info download is the only code routed to productManager.
                case SerCMDId.DownloadProductUseInfor:

                    this.productManager.OnDownloadProductUserInfo(bp);
                    break;
                #region 黑名单
                // Blacklist codes. The two broadcast codes, BroadCastBlankIPModified and
                // BroadCastBlankIPModified1, go to different handlers.
                case SerCMDId.DownloadBlankIP:
                    this.blankManager.OnDownloadBlankIP(bp);
                    break;
                case SerCMDId.BlankIPModifyCompleted:
                    this.blankManager.OnBlankIPUnBlankCompleted(bp);
                    break;
                case SerCMDId.BroadCastBlankIPModified:
                    this.blankManager.OnBroadCastBlankIPUnBlankCompleted(bp);
                    break;
                case SerCMDId.BlankVisiterCompleted:
                    this.blankManager.BlankVisiter(bp);
                    break;
                case SerCMDId.BroadCastBlankIPModified1:
                    this.blankManager.OnBroadCastBlankIPCompleted(bp);
                    break;
                #endregion
                // Company info: download and modify replies.
                case SerCMDId.DownloadCompayInformation:
                    this.companyManager.OnDownloadCompanyInformationCompleted(bp);
                    break;
                case SerCMDId.CompanyModifyCompleted:
                    this.companyManager.OnCompanyModifyCompleted(bp);
                    break;

                // Visitor page-monitor events are handled by static methods of VisiterPageMonitor.
                case SerCMDId.VisiterIncomming:
                    VisiterPageMonitor.VisiterPageInComming(bp);
                    break;
                case SerCMDId.VisitPageMonitorStateChanged:
                    VisiterPageMonitor.VisitPageMonitorStateChanged(bp);
                    break;

                // An operator changing a visitor's state goes to a static OperatorRelate handler.
                case SerCMDId.OperatorModifyClientState:
                    OperatorRelate.OnResciveChangeClientState(bp);
                    break;

                // The chat-session codes that follow go to static ChatRelate methods, apart from
                // the two page and data insert codes, which go to VisiterPageMonitor.
                case SerCMDId.ClientConnected:
                    ChatRelate.MainAskForTalkReturn(bp);
                    break;

                case SerCMDId.InviteResult:
                    ChatRelate.ReceiveResultOfMainAsk(bp);
                    break;

                case SerCMDId.InviteFlash:
                    ChatRelate.ReceiveInviteFromFlash(bp);
                    break;

                case SerCMDId.SendChatMsg:
                    ChatRelate.ReceiveChatMsg(bp);
                    break;

                case SerCMDId.InitChatMsg:
                    ChatRelate.InitChatGroup(bp);
                    break;

                case SerCMDId.InOrOutChatGroup:
                    ChatRelate.MemberInOrOut(bp);
                    break;

                case SerCMDId.FileAndPageMessage:
                    ChatRelate.FileAndPageSendingMsgProcess(bp);
                    break;

                case SerCMDId.ChatPageInsert:
                    VisiterPageMonitor.ChatPageInsert(bp);
                    break;

                case SerCMDId.ChatDataInsert:
                    VisiterPageMonitor.ChatDataInsert(bp);
                    break;

                case SerCMDId.VisiterInputPerView:
                    ChatRelate.VisiterInputPreView(bp);
                    break;
                //强制下线
                case SerCMDId.FSForceRejectMsgComing:
                    Login.OnFSRejectMsgComming(bp);
                    break;

                // Result of a flash control action, handled by VisiterPageMonitor.
                case SerCMDId.ResultOfFlashControl:
                    VisiterPageMonitor.FlashControlResult(bp);
                    break;
                //数据库重启客服端重连的结果
                case SerCMDId.ReconnectResult:
                    Login.ReceiveReConnectResult(bp);
                    break;

                //对访客发起的追踪对话的请求的反馈
                case SerCMDId.ResultFromVisiterForTrackTalk:
                    ChatRelate.OnResultOfClientAskForTrackTalk(bp);
                    break;

                //当访客同意追踪对话后,无论是访客本人进入,还是被其他同事强制进入,但凡有人进入追踪对话组后均会得到此消息
                case SerCMDId.EnterTrackTalkGroup:
                    ChatRelate.OnEnterTrackTalkGroup(bp);
                    break;

                //追踪离开提示修改结果
                case SerCMDId.ModifyMovePromptComplete:
                    ChatRelate.OnModifyMovePromptComplete(bp);
                    break;

                //追踪离开的提示下载
                case SerCMDId.MovePromptDownload:
                    ChatRelate.MovePromptDownload(bp);
                    break;

                //广播通知追踪离开提示已经被修改
                case SerCMDId.BroadCastMovePromptModify:
                    ChatRelate.OnBroadCastMovePromptModify(bp);
                    break;

                //对客服个人的自动分配对话的修改的处理结果
                case SerCMDId.ModifyAutoDistributeComplete:
                    ChatRelate.OnModifyAutoDistributeComplete(bp);
                    break;

                //对客服自动分配对话的修改
                case SerCMDId.BroadCastAutoDistributeModify:
                    ChatRelate.OnBroadCastAutoDistributeModify(bp);
                    break;

                //音频邀请
                case SerCMDId.AudioInviteMsgBack:
                    ChatRelate.AudioInviteMsgBack(bp);
                    break;

                //音频聊天客服端对话中成员状态改变
                case SerCMDId.AudioChatGroupStateChanged:
                    ChatRelate.EnterOrOutAC(bp);
                    break;

                //初始化音频聊天
                case SerCMDId.InitAudioChat:
                    ChatRelate.InitACMsg(bp);
                    break;

                //访客资料管理 下载访客资料列表
                case SerCMDId.ReturnClientInforComplete:
                    ClientInforManage.OnDownloadClientInforList(bp);
                    break;

                //访客资料管理 删除访客资料
                case SerCMDId.DeleteClientInforComplete:
                    ClientInforManage.OnDeleteClientInfor(bp);
                    break;

                //访客资料管理 修改访客资料
                case SerCMDId.ModifyClientInforComplete:
                    ClientInforManage.OnModifyClientInfor(bp);
                    break;

                //访客资料管理 添加访客资料
                case SerCMDId.ClientInforAddComplete:
                    ClientInforManage.OnAdd(bp);
                    break;

                // Video notification, its returned result, and video chat exit are all handled by
                // ChatRelate.
                case SerCMDId.NotifyVideo:
                    ChatRelate.VideoInvite(bp);
                    break;

                case SerCMDId.ReturnNotifyVideo:
                    ChatRelate.VideoInviteResoult(bp);
                    break;

                case SerCMDId.ExitVideoChat:
                    ChatRelate.ExitVideoChat(bp);
                    break;

                // Leave-word response codes, handled by the same leaveWordManager as the region
                // above.
                case SerCMDId.LeaveWordNewResponseCompleted:
                    this.leaveWordManager.OnLeaveWordNewResponseCompleted(bp);
                    break;

                //获取zip压缩格式的留言响应
                case SerCMDId.DownloadLeaveWordResponse:
                    this.leaveWordManager.OnDownloadLeaveWordResponseCompleted(bp);
                    break;
                
                case SerCMDId.BroadCastLeaveWordResponseAdded:
                    this.leaveWordManager.OnBroadCastLeaveWordResponseAdded(bp);
                    break;

                // System function exchange is answered by Login.
                case SerCMDId.DemandFunctionExchange:
                    Login.OnDownloadSystemFunction(bp);
                    break;

                //VoIP相关的消息也在这里处理
                //增加VoIP客服
                case SerCMDId.VoipOperatorAdd:
                    this.voipOper.OnVoipOperatorAdd(bp);
                    break;

                case SerCMDId.BroadCastVoipOperatorAdd:
                    this.voipOper.OnBroadCastVoipOperatorAdd(bp);
                    break;

                //删除VoIP客服
                case SerCMDId.VoipOperatorDelete:
                    this.voipOper.OnVoipOperatorDelete(bp);
                    break;

                case SerCMDId.VoipOperatorDeleteBroadCast:
                    this.voipOper.OnVoipOperatorDeleteBroadCast(bp);
                    break;

                //修改VoIP客服
                case SerCMDId.VoipOperatorModify:
                    this.voipOper.OnVoipOperatorModify(bp);
                    break;

                case SerCMDId.BroadCastVoipOperatorModify:
                    this.voipOper.OnBroadCastVoipOperatorModify(bp);
                    break;

                // VoIP record download, handled by voipRecord.
                case SerCMDId.VoipRecordDownload:
                    this.voipRecord.OnVoipRecordDownloadCompleted(bp);
                    break;

                //VoIP话务监听
                case SerCMDId.DownloadTelOperator:
                    this.voipOper.OnDownloadTelOperatorCompleted(bp);
                    break;

                // VoIP tel add, modify and delete, as replies and as broadcasts, each go to their
                // own voipTel method.
                case SerCMDId.VoipTelAdd:
                    this.voipTel.ProcessVoipTelAddMsg(bp);
                    break;

                case SerCMDId.VoipTelModify:
                    this.voipTel.ProcessVoipTelModifyMsg(bp);
                    break;

                case SerCMDId.VoipTelDelete:
                    this.voipTel.ProcessVoipTelDeleteMsg(bp);
                    break;

                case SerCMDId.BroadCastVoipTelAdd:
                    this.voipTel.ProcessBroadCastVoipTelAddMsg(bp);
                    break;

                case SerCMDId.BroadCastVoipTelModify:
                    this.voipTel.ProcessBroadCastVoipTelModifyMsg(bp);
                    break;

                case SerCMDId.BroadCastVoipTelDelete:
                    this.voipTel.ProcessBroadCastVoipTelDeleteMsg(bp);
                    break;

                // The balance-state message goes to voipRecord.VoipRecordMoneyPrompt.
                case SerCMDId.VoipStateBalance:
                    voipRecord.VoipRecordMoneyPrompt(bp);
                    break;

                //取未读留言数目的返回消息
                case SerCMDId.GetNewLeaveWordNum:
                    // Reads the first two command arguments directly, with no length check like
                    // the one used for UniqueWebServiceCode below.
                    HJBusinessControl.HjBusinessControlInstance.OnGetNewLeaveWordNumCompleted(bp.msgPack.commandArgs[0], bp.msgPack.commandArgs[1]);
                    break;
                // A sent bulletin and a received broadcast bulletin both go to the bulletin
                // singleton's single receive handler.
                case SerCMDId.BulletinSend:
                case SerCMDId.BulletinReceiveBroadcast:
                    Bulletin.BulletinInstance.OnReceiveBulletin(bp);
                    break;
                //获取webService使用唯一码
                case SerCMDId.UniqueWebServiceCode:
                    // The second argument is optional. For a message with one argument "x" this
                    // calls the handler with ("x", string.Empty), while two or more arguments pass
                    // the first two.
                    if (bp.msgPack.commandArgs.Length > 1)
                        HJBusinessControl.HjBusinessControlInstance.OnRequestWebServiceCodeCompleted(bp.msgPack.commandArgs[0], bp.msgPack.commandArgs[1]);
                    else
                        HJBusinessControl.HjBusinessControlInstance.OnRequestWebServiceCodeCompleted(bp.msgPack.commandArgs[0], string.Empty);
                    break;
                //离线提示时间间隔修改
                case SerCMDId.ModifyOffLineTimerorderCompleted:
                    // Like the unread-count case, reads the first two arguments directly.
                    HJBusinessControl.HjBusinessControlInstance.OnModifyTipsTimeCompleted(bp.msgPack.commandArgs[0], bp.msgPack.commandArgs[1]);
                    break;
                //获取离线提示时间间隔
                case SerCMDId.ReturnOffLineTimerorder:
                    // Unlike the cases above, this passes the whole wrapper on rather than
                    // extracting arguments.
                    HJBusinessControl.HjBusinessControlInstance.OnRequestTipsTimeCompleted(bp);
                    break;
                default:
                    // Unknown codes are only written to the console log, and handling continues
                    // with the next message.
                    ExceptionHelper.Instance.WriteConsoleLog("未处理的服务器消息：[" + bp.msgPack.commandCode + "]");
                    break;
            }
        }

        /// <summary>
        /// 启动消息处理线程
        /// </summary>
        private void startProcessThread()
        {
            // A failure here is only logged and not rethrown, so StartMsgProcess does not see it.
            // initEvents has already run by this point.
            try
            {
                processThread = new Thread(new ThreadStart(this.ProcessThreadFun));
                // A background thread does not keep the process alive on its own.
                processThread.IsBackground = true;
                processThread.Name = "massage process T";
                // After this call the worker sets runing and stoped itself when it begins
                // executing.
                processThread.Start();
            }
            catch (Exception e)
            {
                ExceptionHelper.Instance.WriteConsoleLog("起动服务器消息处理线程时出错！" + e.ToString());
            }
        }

        /// <summary>
        /// 对Communication实例删除事件
        /// </summary>
        private void delEvents()
        {
            // Called from the worker thread after the loop ends. Any exception is rethrown, so the
            // final stoped = true in ProcessThreadFun is not reached if this fails.
            try
            {
                // The two communication events and the fake proxy subscription added in initEvents
                // are all removed, so a later start adds each of them once.
                CommunicationHelper.IXmlParse.MsgComing -= this.MsgComingEvent;
                CommunicationHelper.IXmlParse.ErrorComing -= this.ErrorComingEvent;
                // A new delegate is created here, but .NET delegate equality compares target and
                // method, so it still matches the one added in initEvents.
                FakeProxyHelper.FPInstance.FakeProxyMsgComingEventComing -= new FakeProxyHelper.FakeProxyMsgComingEventHandler(FPInstance_FakeProxyMsgComingEventComing);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 对Communication实例处理事件
        /// </summary>
        private void initEvents()
        {
            // Any failure is logged and rethrown, and StartMsgProcess then treats it as fatal.
            try
            {
                // Reads the communication instance property before the handlers are attached, so
                // whatever that getter does happens first.
                object cs = CommunicationHelper.CommunicationInstance;

                // Messages from the communication layer enter the queue through MsgComingEvent.
                CommunicationHelper.IXmlParse.MsgComing += this.MsgComingEvent;
                CommunicationHelper.IXmlParse.ErrorComing += this.ErrorComingEvent;
                // The fake proxy's messages are routed through the same enqueue path, so both
                // sources share one queue and are handled in arrival order.
                FakeProxyHelper.FPInstance.FakeProxyMsgComingEventComing += new FakeProxyHelper.FakeProxyMsgComingEventHandler(FPInstance_FakeProxyMsgComingEventComing);
            }
            catch (Exception e)
            {
                ExceptionHelper.Instance.WriteConsoleLog("HJBusinessMsgProcess 初始化 communication 事件时出错！" + e.ToString());
                throw e;
            }
        }

        /// <summary>
        /// 此方法是对onMsgComing的事件实现，功能是将接收到的消息加入消息队列中
        /// </summary>
        /// <param name="key"></param>
        /// <param name="mp"></param>
        private void IXmlParse_MsgComing(string key, MsgPack mp)
        {
            // Runs on the event-raising thread. The lock matches the dequeue in ProcessThreadFun.
            // The callback returns right after enqueuing, so message handling never runs on the
            // caller's thread.
            lock (this)
            {
                // Each message is wrapped together with the key it arrived with.
                MsgQueue.Enqueue(new BMsgPack(mp, key));
            }
        }

        /// <summary>
        /// 虚拟代理服务接收到消息文本时处理的事件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="mp"></param>
        void FPInstance_FakeProxyMsgComingEventComing(string key, MsgPack mp)
        {
            // Forwards unchanged, so fake-proxy messages are handled exactly like messages from
            // the communication layer.
            IXmlParse_MsgComing(key, mp);
        }

        /// <summary>
        /// 消息队列中的消息包
        /// </summary>
        public class BMsgPack
        {
            /// <summary>
            /// The parsed message. ServerMsgProcess reads its commandCode and commandArgs.
            /// </summary>
            public MsgPack msgPack;
            /// <summary>
            /// The key passed in by the event that delivered the message, kept alongside it in the
            /// queue.
            /// </summary>
            public string Key;

            public BMsgPack(MsgPack mp, string key)
            {
                msgPack = mp;
                Key = key;
            }
        }
    }
}

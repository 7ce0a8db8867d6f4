/*
 * Holds the string codes carried by messages from the server, grouped by feature. The class
 * summary's reply/broadcast rule holds for most groups, e.g. 9160 and 9161, but not for all, so
 * check each pair before relying on +1. The values are const strings, so they are copied into
 * every assembly that uses them, and changing one here means rebuilding those assemblies.
 */
using System;

namespace HJBusiness
{
    /// <summary>
    /// 服务器->客户端的消息编号，HJBusinessMsgProcess.ServerMsgProcess 按它分发。
    /// 应答沿用请求的编号（CommandEnum），广播给其他客服的消息为请求编号+1。
    /// </summary>
    public class SerCMDId
    {
        #region 登录
        public const String LSLogin = "9000";
        public const String FSLogin = "9001";
        // 9002-9006 初始化数据，同一个处理函数按 commandCode 区分
        public const String FSInitOperator = "9002";
        public const String FSInitLanguage = "9003";
        public const String FSInitCommUser = "9004";
        public const String FSInitGroup = "9005";
        public const String FSInitAdmin = "9006";
        /// <summary>
        /// Login-region codes are not in numeric order: 9008 and 9022 sit near the start-up range,
        /// while 9911, 9950 and 9996 are far above every other group.
        /// </summary>
        public const String OperatorModifyClientState = "9008";
        public const String ReconnectResult = "9950";
        public const String FSForceRejectMsgComing = "9996";
        public const String DemandFunctionExchange = "9022";
        public const String UniqueWebServiceCode = "9911";
        #endregion

        #region 对话记录
        /// <summary>
        /// Chat-record codes have no broadcast partners: 9152, 9154, 9156 and 9157 each stand
        /// alone.
        /// </summary>
        public const String DeleteChatRecord = "9152";
        public const String AddChatRemark = "9154";
        public const String DownloadChatFile = "9156";
        public const String DownloadPackedChatFile = "9157";
        #endregion

        #region 预设消息
        /// <summary>
        /// Reply and broadcast alternate here: add is 9160/9161, modify is 9162/9163 and delete is
        /// 9164/9165.
        /// </summary>
        public const String ProvisionMessageAdd = "9160";
        public const String BroadCastPromessageAdded = "9161";
        public const String ProvisionMessageModify = "9162";
        public const String BroadCastPromessageModified = "9163";
        public const String ProvisionMessageDelete = "9164";
        public const String BroadCastPromessageDeleted = "9165";
        #endregion

        #region 留言
        /// <summary>
        /// 9240 to 9249 are consecutive, so only some neighbours pair up. 9241 and 9242 cover the
        /// move, 9244 and 9245 the responses, and 9247 and 9248 the remarks, while 9240, 9243, 9246
        /// and 9249 have no broadcast.
        /// </summary>
        public const String LeaveWordChangeReaderCompleted = "9240";
        public const String LeaveWordMoveCompleted = "9241";
        public const String BroadCastLeaveWordMoved = "9242";
        public const String LeaveWordFileDownloadCompleted = "9243";
        public const String LeaveWordResponseCompleted = "9244";
        public const String BroadCastLeaveWordResponsed = "9245";
        public const String LeaveWordDeletedCompleted = "9246";
        public const String LeaveWordAddRemarkCompleted = "9247";
        public const String BroadCastLeaveWordAdded = "9248";
        public const String GetNewLeaveWordNum = "9249";
        /// <summary>
        /// BroadCastLeaveWordResponseAdded (9262) is one above DownloadLeaveWordResponse (9261),
        /// not one above LeaveWordNewResponseCompleted (9260).
        /// </summary>
        public const String LeaveWordNewResponseCompleted = "9260";
        public const String DownloadLeaveWordResponse = "9261";
        public const String BroadCastLeaveWordResponseAdded = "9262";
        #endregion

        #region 部门
        /// <summary>
        /// Department codes follow the add/modify/delete pattern: 9180/9181, 9182/9183 and
        /// 9184/9185.
        /// </summary>
        public const String SysDepartmentSettingAdd = "9180";
        public const String BroadCastDepartmentAdd = "9181";
        public const String SysDepartmentSettingModify = "9182";
        public const String BroadCastDepartmentModify = "9183";
        public const String SysDepartmentSettingDeleted = "9184";
        public const String BroadCastDepartmentDeleted = "9185";
        #endregion

        #region 客服
        /// <summary>
        /// 9015 belongs to the 9010 to 9020 block of download codes spread across regions (9010,
        /// 9011, 9012, 9013, 9019, 9020). The other operator codes pair 9190 to 9195 as reply and
        /// broadcast, and 9250 and 9254 stand alone.
        /// </summary>
        public const String DownloadOperatorLoginTimeCompleted = "9015";
        public const String SysOperatorAddCompleted = "9190";
        public const String BroadCastOperatorAdded = "9191";
        public const String SysOperatorModifyCompleted = "9192";
        public const String BroadCastOperatorModified = "9193";
        public const String SysOperatorDeletedCompleted = "9194";
        public const String BroadCastOperatorDeleted = "9195";
        public const String SysOperatorModifyHelloWordCompleted = "9250";
        public const String PersonalSettingModifyOperatorCompleted = "9254";
        #endregion

        #region 域名绑定
        public const String DownloadDomainBindingInformation = "9010";
        /// <summary>
        /// Domain-binding changes arrive as the odd codes 9201, 9203 and 9205, while the full list
        /// comes with 9010.
        /// </summary>
        public const String BroadCastDomainBindingAdded = "9201";
        public const String BroadCastDomainBindingModified = "9203";
        public const String BroadCastDomainBindingDeleted = "9205";
        #endregion

        #region 监控页面
        /// <summary>
        /// Monitor pages pair 9170/9171, 9172/9173 and 9174/9175; the name-get-type change 9176 has
        /// no broadcast.
        /// </summary>
        public const String MonitorPageAddCompleted = "9170";
        public const String BroadCastMonitorPageAdded = "9171";
        public const String MonitorPageModifyCompleted = "9172";
        public const String BroadCastMonitorPageModified = "9173";
        public const String MonitorPageDeleteCompleted = "9174";
        public const String BroadCastMonitorPageDeleted = "9175";
        public const String MonitorPageNameGetTypeModifyCompleted = "9176";
        #endregion

        #region 监控过滤
        public const String DownloadMonitorFilter = "9011";
        /// <summary>
        /// Monitor filters use the same three pairs, 9210 to 9215, with their initial list at 9011.
        /// </summary>
        public const String MonitorFilterAddCompleted = "9210";
        public const String BroadCastMonitorFilterAdded = "9211";
        public const String MonitorFilterModifyCompleted = "9212";
        public const String BroadCastMonitorFilterModified = "9213";
        public const String MonitorFilterDeleteCompleted = "9214";
        public const String BroadCastMonitorFilterDeleted = "9215";
        #endregion

        #region 欢迎语、邀请语
        public const String DownloadLanguageHelloMessage = "9012";
        /// <summary>
        /// Here the pattern breaks: 9221 is a delete code, not the broadcast of 9220, and only 9222
        /// and 9223 form a reply/broadcast pair.
        /// </summary>
        public const String SysLanguageHelloMessageAdd = "9220";
        public const String SysLanguageHelloMessageDelete = "9221";
        public const String LanguageHelloModifyCompleted = "9222";
        public const String BroadCastLanguageHelloMessageModify = "9223";
        public const String SysLanguageHelloMessageSetAdd = "9224";
        #endregion

        #region 短信绑定
        /// <summary>
        /// SMS binding codes run 9700 to 9702 for add, modify and delete, with the list download at
        /// 9704.
        /// </summary>
        public const String NodeMessageBindAdd = "9700";
        public const String NodeMessageBindMod = "9701";
        public const String NodeMessageBindDel = "9702";
        public const String DownloadNodeMessageBind = "9704";
        #endregion

        #region 封锁访客
        public const String DownloadBlankIP = "9013";
        /// <summary>
        /// BroadCastBlankIPModified1 (9231) follows BlankVisiterCompleted (9230), and
        /// BroadCastBlankIPModified (9233) follows BlankIPModifyCompleted (9232). The two names
        /// differ only by the trailing 1.
        /// </summary>
        public const String BlankVisiterCompleted = "9230";
        public const String BroadCastBlankIPModified1 = "9231";
        public const String BlankIPModifyCompleted = "9232";
        public const String BroadCastBlankIPModified = "9233";
        #endregion

        #region 公司、产品
        /// <summary>
        /// Company and product data download at 9019 and 9020, and a company change is confirmed
        /// with 9253.
        /// </summary>
        public const String DownloadCompayInformation = "9019";
        public const String DownloadProductUseInfor = "9020";
        public const String CompanyModifyCompleted = "9253";
        #endregion

        #region 访客监控
        /// <summary>
        /// Visitor-monitor codes 9070 to 9074 skip 9073. ResultOfFlashControl is 9301, next to the
        /// audio and video codes rather than this block.
        /// </summary>
        public const String VisiterIncomming = "9070";
        public const String VisitPageMonitorStateChanged = "9071";
        public const String ChatPageInsert = "9072";
        public const String ChatDataInsert = "9074";
        public const String ResultOfFlashControl = "9301";
        #endregion

        #region 对话
        /// <summary>
        /// In this region only 9119/9120 and 9121/9122 form reply/broadcast pairs; the other codes
        /// stand alone.
        /// </summary>
        public const String ClientConnected = "9101";
        public const String InviteResult = "9102";
        public const String InviteFlash = "9103";
        public const String SendChatMsg = "9105";
        public const String FileAndPageMessage = "9107";
        public const String VisiterInputPerView = "9109";
        public const String InOrOutChatGroup = "9111";
        public const String InitChatMsg = "9112";
        public const String ResultFromVisiterForTrackTalk = "9116";
        public const String EnterTrackTalkGroup = "9117";
        public const String MovePromptDownload = "9118";
        public const String ModifyMovePromptComplete = "9119";
        public const String BroadCastMovePromptModify = "9120";
        public const String ModifyAutoDistributeComplete = "9121";
        public const String BroadCastAutoDistributeModify = "9122";
        #endregion

        #region 音频、视频
        /// <summary>
        /// Audio and video codes are scattered between 9308 and 9319 with no paired broadcasts.
        /// </summary>
        public const String NotifyVideo = "9308";
        public const String AudioInviteMsgBack = "9310";
        public const String AudioChatGroupStateChanged = "9311";
        public const String InitAudioChat = "9312";
        public const String ExitVideoChat = "9317";
        public const String ReturnNotifyVideo = "9319";
        #endregion

        #region 客户信息
        /// <summary>
        /// Client-information replies take 9400 to 9403 in order: return, add, modify and delete.
        /// </summary>
        public const String ReturnClientInforComplete = "9400";
        public const String ClientInforAddComplete = "9401";
        public const String ModifyClientInforComplete = "9402";
        public const String DeleteClientInforComplete = "9403";
        #endregion

        #region 公告、访客端时间设置
        /// <summary>
        /// Bulletin codes sit at 9506 and 9508. The offline-timer codes sit at 9255 and 9256, next
        /// to the other 925x settings replies.
        /// </summary>
        public const String BulletinReceiveBroadcast = "9506";
        public const String BulletinSend = "9508";
        public const String ModifyOffLineTimerorderCompleted = "9255";
        public const String ReturnOffLineTimerorder = "9256";
        #endregion

        #region Voip
        /// <summary>
        /// Voip operator broadcasts sit four above their replies (9800 to 9804, 9801 to 9805, 9802
        /// to 9806). The Voip phone codes below use +1 instead (9820 to 9821 and so on).
        /// </summary>
        public const String VoipOperatorAdd = "9800";
        public const String VoipOperatorModify = "9801";
        public const String VoipOperatorDelete = "9802";
        public const String DownloadTelOperator = "9803";
        public const String BroadCastVoipOperatorAdd = "9804";
        public const String BroadCastVoipOperatorModify = "9805";
        public const String VoipOperatorDeleteBroadCast = "9806";
        public const String VoipRecordDownload = "9816";
        public const String VoipStateBalance = "9817";
        public const String VoipTelAdd = "9820";
        public const String BroadCastVoipTelAdd = "9821";
        public const String VoipTelModify = "9822";
        public const String BroadCastVoipTelModify = "9823";
        public const String VoipTelDelete = "9824";
        public const String BroadCastVoipTelDelete = "9825";
        #endregion
    }
}

/*
 * Declares the public notification surface of the business control: a partial class implementing
 * IHJBusinessControl whose many events report login results, completed requests, server broadcasts
 * and visitor, chat, audio, video and bulletin activity to subscribers. Because they are
 * field-like events, only code inside HJBusinessControl, in any of its partial parts, can raise
 * them; outside code can only add or remove handlers. Each event stays null until a handler
 * subscribes, so any code that raises one has to check for null first. The class also holds one
 * private static reference to an instance of its own type, which starts as null.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Media;

using HJCommon;
using HJCommon.HJBusiness;

namespace HJBusiness
{
    /// <summary>
    /// 服务器端登录时的业务控制
    /// 通过初始化数据，得到服务器端所有信息，用户确定自己的身份。
    /// </summary>
    public partial class HJBusinessControl : IHJBusinessControl
    {
        #region 事件
        //1-1 用户登录成功事件
        public event LoginCompletedEventHandler LoginCompleted;
        //1-1 从服务器获取初始化数据
        public event DownloadLoginInitializeDataEventHandler DownloadLoginInitializeData;
        //1-1 自动重新登录被拒绝 
        public event LoginFSLSRejectMSGHandler LoginFSLSRejectMsg;
        //-1-1 自动登录成功
        public event LSLoginOKHandler LSLoginOK;
        //3-1 重新登录失败
        public event ReLoginEventHandler ReloginEvent; 
        //10-1 聊天记录删除完成后通知
        public event DeleteChatRecordCompletedEventHandler DeleteChatRecordCompleted;
        //10-2 聊天记录备注新增后通知
        public event AddRemarkCompletedEventHandler AddRemarkCompleted;
        //36-1 下载通话文件完成后通知
        public event DownloadChatFileCompletedEventHandler DownloadChatFileCompleted;
        //36-2 下载打包的通话文件完成后通知
        public event DownloadPackedChatFileCompletedEventHandler DownloadPackedChatFileCompleted;
        //10-3 广播删除聊天记录
        public event BroadCastChatRecordDeletedEventHandler BroadCastChatRecordDeleted;
        //10-4 广播聊天记录增加备注
        public event BroadCastChatRecordAddRemorkEventHandler BroadCastChatRecordAddRemork;
        //14-1 预设信息下载完成
        public event DownloadProvisionMessageCompletedEventHandler DownloadProvisionMessageCompleted;
        //14-2 增加预设信息完成
        public event ProvisionMessageAddCompletedEventHandler ProvisionMessageAddCompleted;
        //14-3 删除预设信息完成
        public event ProvisionMessageDeleteCompletedEventHandler ProvisionMessageDeleteCompleted;
        //14-4 修改预设信息完成
        public event ProvisionMessageModifyCompletedEventHandler ProvisionMessageModifyCompleted; 
        //14-5 广播增加预设信息
        public event BroadCastProvisionMessageAddedEventHandler BroadCastProvisionMessageAdded;
        //14-6 广播删除预设信息
        public event BroadCastProvisionMessageDeletedEventHandler BroadCastProvisionMessageDeleted;
        //14-7 广播修改预设信息
        public event BroadCastProvisionMessageModifiedEventHandler BroadCastProvisionMessageModified;
        //14-8 广播预设信息Update
        public event ProvisionMessageChangedEventHandler ProvisionMessageChanged;
        //23-1 添加部门操作完成      
        public event SysDepartmentAddCompletedEventHandler SysDepartmentAddCompleted;
        //23-2 修改部门操作完成     
        public event SysDepartmentModifyCompletedEventHandler SysDepartmentModifyCompleted;
        //23-3 删除部门操作完成   
        public event SysDepartmentDeletedCompletedEventHandler SysDepartmentDeletedCompleted;
        //23-4 广播增加部门完成
        public event BroadCastDepartmentAddedEventHandler BroadCastDepartmentAdded;
        //23-5 广播修改部门完成
        public event BroadCastDepartmentModifiedEventHandler BroadCastDepartmentModified;
        //23-6 广播删除部门完成
        public event BroadCastDepartmentDeletedEventHandler BroadCastDepartmentDeleted;
        //25-1 添加用户完成
        public event SysOperatorAddCompletedEventHandler SysOperatorAddCompleted;
        //25-2 修改用户完成
        public event SysOperatorModifyCompletedEventHandler SysOperatorModifyCompleted;
        //25-3 删除用户完成
        public event SysOperatorDeletedCompletedEventHandler SysOperatorDeletedCompleted;
        //25-4 修改问候语
        public event SysOperatorModifyHelloWordCompletedEventHandler SysOperatorModifyHelloWordCompleted;
        //25-5 广播添加用户操作完成
        public event BroadCastOperatorAddedEventHandler BroadCastOperatorAdded;
        //25-6 广播修改用户信息完成
        public event BroadCastOperatorModifyEventHandler BroadCastOperatorModify;
        //25-7 广播删除用户信息完成
        public event BoradCastOperatorDeleteEventHandler BoradCastOperatorDelete;                 
        //25-8 获取用户登陆时间
        public event DownloadOperatorLoginTimeCompletedEventHandler DownloadOperatorLoginTimeCompleted;      
        //30-1 域绑定下载完成
        public event DownloadDomainBindingCompletedEventHandler DownloadDomainBindingCompleted; 
        //30-2 广播新增域绑定
        public event BroadCastDomainBindingAddedEventHandler BroadCastDomainBindingAdded;           
        //30-3 广播修改域绑定
        public event BroadCastDomainBindingModifiedEventHandler BroadCastDomainBindingModified;
        //30-4 广播删除域绑定
        public event BroadCastDomainBindingDeletedEventHandler BroadCastDomainBindingDeleted;
        //32-1 系统功能使用情况下载完成后通知
        public event DownloadSystemFunctionCompletedEventHandler DownloadSystemFunctionCompleted;   
 
        //37-1 增加监控页面完成
        public event MonitorPageAddCompletedEventHandler MonitorPageAddCompleted;
        //37-2 修改监控页面完成
        public event MonitorPageModifyCompletedEventHandler MonitorPageModifyCompleted;
        //37-3 删除监控页面完成
        public event MonitorPageDeleteCompletedEventHandler MonitorPageDeleteCompleted;
        //37-4 广播增加监控页面完成
        public event BroadCastMonitorPageAddedEventHandler BroadCastMonitorPageAdded;
        //37-5 广播修改监控页面完成
        public event BroadCastMonitorPageModifiedEventHandler BroadCastMonitorPageModified;
 

        //46-2 广播多语言问候语修改完成
        public event BroadCastLanguageHelloMessageModifyCompletedEventHandler BroadCastLanguageHelloMessageModifyCompleted;
        

        //54-4 黑名单
        public event BlankVisiterHandler BlankVisiterEvent;
        //54-5 拉客户黑名单
        public event BlankIPCompletedEventHandler BlankIPCompletedEvent;

        //73-1 访客进入页面
        public event VisitPageMonitorInCommingHandler VisitPageMonitorInCommingEvent;
        //73-2 访客离开页面
        public event VisitPageMonitorLeftHandler VisitPageMonitorLeftEvent;
        //73-3 访客状态改变
        public event VisitPageMonitorChangePageStateHandler VisitPageMonitorChangePageStateEvent;
        //74-1 通知弹出提示信息
        public event PopMessageComingHandler PopMessageComingEvent;

        //75-1 访问活动
        public event VisiterAskMsgCommingHandler VisiterAskMsgCommingEvent;
        //75-2 访问用户名改变
        public event VisiterChangeNameHandler VisiterChangeNameEvent;

        //75-3 客服加入聊天组
        public event OperatorInOrOutChatGroupHandler OperatorInOrOutChatGroupEvent;
        //75-4 初始化聊天组
        public event InitChatGroupHandler InitChatGroupEvent;
        //75-5 接收聊天信息
        public event ReceiveChatMsgsHandler ReceiveChatMsgsEvent;
        //75-6 列表客户改变状态
        public event ClientStateChangedHandler ClientStateChangedEvent;
        //75-6 文件和页面连续分享
        public event FileAndPageSendingMsgHandler FileAndPageSendingMsgEvent;
        //75-7 访客输入提交
        public event VisiterInputProViewHandler VisiterInputProViewEvent;
        //80-1 Flash控制返回结果
        public event FlashControlResultHandler FlashControlResultEvent;
        //77-1 发送邀请到访客成功
        public event InviteVisiterResultHandler InviteVisiterResultEvent;
        //400-1 音频邀请
        public event AudioInviteMsgComingHandler AudioInviteMsgComingEvent;
        //400-2 进入或离开音频组
        public event EnterOrOutAudioChatHandler EnterOrOutAudioChatEvent;
        //400-3 初始化或销毁音频组
        public event InitAudioChatGroupHandler InitAudioChatGroupEvent;

        //84-1 访客留言提交
        public event VisiterEPaperSubmitHandler VisiterEPaperSubmitEvent;
        //-1-1 监控连接与自动连接成功事件        
        public event OnConnectedOrReConnectedHander OnConnectedOrReConnectedEvent;
        //94-1 监控插入访客信息成功
        public event OnCliectInfoAddResultHandler OnCliectInfoAddResultEvent;
        //95-1 断线重连开关
        public event OnReConnectFlagsignHandler OnReConnectFlagsignEvent;

        //97-1 视频邀请 
        public event VideoInviteMsgComingHandler VideoInviteMsgComingEvent;
        //98-1 视频邀请结果
        public event VideoInviteResoultMsgHandler VideoInviteResoultMsgEvent;
        //97-2 中止视频
        public event ExitVideoChatHandler ExitVideoChatEvent;



        //100-1 客户端信息下载完成
        public event DownloadClientInforCompletedEventHandler DownloadClientInforCompleted;
        //101-1 取得最新的留言个数
        public event GetNewLeaveWordNumEventHandler GetNewLeaveWordNumEvent;

 
        //公告
        //gonggao-1 接收公告 
        public event OnReceiveBulletinEventHandler OnReceiveBulletinEvent;
        //gonggao-2 更新公告 
        public event OnUpdataBulletinEventHandler OnUpdataBulletinEvent;

        //任务栏提示时间
        public event ModifyTipsTimeCompletedHandler ModifyTipsTimeCompletedEvent;
        /// <summary>
        /// Paired with ModifyTipsTimeCompletedEvent in the taskbar tip time group; callers that
        /// need both the request result and the modify result have to subscribe to each event on
        /// its own. Like every event here, it is null until someone subscribes, so code that raises
        /// it must check for null or use a null-conditional invoke. Otherwise, with no handler
        /// attached, a direct call throws NullReferenceException.
        /// </summary>
        public event RequestTipsTimeCompeltedHandler RequestTipsTimeCompletedEvent;
   
        #endregion

        //静态变量HJBusinessControl对象
        private static HJBusinessControl hjBusinessControlInstance = null;
    }
}

using System;

namespace HJCommon.HJEnum
{
    /// <summary>
    /// Protocol command codes sent as strings; values must match the server and must stay unique in
    /// this class.
    /// </summary>
    public class CommandEnum
    {
        // 请求连接服务器,客户端->服务器
        // 连接服务器
        // 登出服务器
        #region 客户端->服务器

        #region 服务器端(LS)上
        /// <summary>
        /// 用户登录
        /// </summary>
        public const String LS登录验证 = "9000";

        #endregion

        #region FS上
        // 登录验证(客服端对服务器发出登录请求)
        public const String FS登录验证 = "9001";//FS
        /// <summary>
        /// 请求客服列表
        /// </summary>
        public const String 请求客服列表 = "9002";//FS
        /// <summary>
        /// 请求获取类别列表
        /// </summary>
        public const String 请求获取类别列表 = "9003";//FS
        /// <summary>
        /// 请求获取页面监控列
        /// </summary>
        public const String 请求获取页面监控列表 = "9004";//FS
        /// <summary>
        /// 请求获取客服状态列表
        /// </summary>
        public const String 请求获取客服状态列表 = "9005";//FS
        /// <summary>
        /// 请求类别与客服关系列表
        /// </summary>
        public const String 请求类别与客服关系列表 = "9006";//FS
        /// <summary>
        /// 请求预存消息列表
        /// </summary>
        public const String 请求预存消息列表 = "9007";//FS
        /// <summary>
        /// 客服状态更改
        /// </summary>
        public const String 客服状态更改 = "9008";//FS
        /// <summary>
        /// 更改自己的状态
        /// </summary>
        public const String 更改自己的状态 = "9009";//FS
        /// <summary>
        /// 请求域名绑定列
        /// </summary>
        public const String 请求域名绑定列表 = "9010";//FS
        /// <summary>
        /// 请求监控过滤规则
        /// </summary>
        public const String 请求页面过滤条件 = "9011";//FS
        /// <summary>
        /// 请求系统设置欢迎语
        /// </summary>
        public const String 请求系统设置欢迎语 = "9012";//FS
        /// <summary>
        /// 请求系统设置封锁访客列表
        /// </summary>
        public const String 请求系统设置封锁访客 = "9013";//FS
        /// <summary>
        /// 请求对话记录列表
        /// </summary>
        public const String 请求对话记录列表 = "9014";//FS
        /// <summary>
        /// 请求客服登录时间列表
        /// </summary>
        public const String 请求客服登录时间 = "9015";//FS
        /// <summary>
        /// 请求历史对话记录
        /// </summary>
        public const String 请求历史对话记录 = "9016";//FS
        /// <summary>
        /// 请求留言信箱列表
        /// </summary>
        public const String 请求留言信箱 = "9017";//FS
        /// <summary>
        /// 请请求公司信息
        /// </summary>
        public const String 请求公司信息 = "9019";//FS

        /// <summary>
        /// 请求产品使用情况
        /// </summary>
        public const String 请求产品使用情况 = "9020";//FS
        /// <summary>
        /// 请求报表数据
        /// </summary>
        public const String 请求报表数据 = "9021";//FS
        /// <summary>
        /// 请求版本信息权限表
        /// </summary>
        public const String 请求版本信息权限列表 = "9022";//FS
        /// <summary>
        /// 访客页面插入或页面切换
        /// </summary>
        public const String 监控页面插入 = "9070";//FS
         
        /// <summary>
        /// 访客页面切换
        /// </summary>
        public const String 监控页面状态改变 = "9071";//FS
        /// <summary>
        /// 客服邀请访客
        /// </summary>
        public const String 客服邀请访客 = "9101";//FS
        /// <summary>
        /// 向访客端发出邀请请求的反馈
        /// </summary>
        public const String 客服邀请访客结果 = "9102";//FS
        /// <summary>
        /// 访客请求客服进行交谈
        /// </summary>
        public const String 访客请求客服进行交谈 = "9103"; //FS
        /// <summary>
        /// 交谈消息
        /// </summary>
        public const String 交谈消息 = "9105"; //FS
        /// <summary>
        /// 交谈成员登录或登出
        /// </summary>
        public const String 交谈成员登录或登出 = "9111";//FS
        /// <summary>
        /// 交谈成员登出
        /// </summary>
        public const String 交谈成员登出 = "1111";
        /// <summary>
        /// 心跳包
        /// </summary>
        public const String 对话心跳 = "1010";//FS
        /// <summary>
        /// 初始化交谈组
        /// </summary>
        public const String 初始化交谈组 = "9112";//FS   
        /// <summary>
        /// 交谈组消息反馈
        /// </summary>
        public const String 交谈组消息反馈 = "9113";//FS
        /// <summary>
        /// 文件传送网页推送之类消息
        /// </summary>
        public const String 文件传送网页推送之类消息 = "9107";//FS
        /// <summary>
        /// 访客交谈页面插入消息
        /// </summary>
        public const String 访客交谈页面插入消息 = "9072";//FS
        /// <summary>
        ///交谈组页面插入消息
        /// </summary>
        public const String 交谈组页面插入消息 = "9074";//FS
        /// <summary>
        /// 客服邀请客服进行交谈
        /// </summary>
        public const String 客服邀请客服进行交谈 = "9115";
        /// <summary>
        /// 客服要求加入对话监控
        /// </summary>
        public const String 客服要求加入对话监控 = "9116";
        /// <summary>
        /// 客服加入对话监控组信息
        /// </summary>
        public const String 客服加入对话监控组消息 = "9117";
        /// <summary>
        /// 下载客服加入对话提示
        /// </summary>
        public const String 下载客服加入对话提示 = "9118";
        /// <summary>
        /// 修改客服加入对话提示
        /// </summary>
        public const String 修改客服加入对话提示 = "9119";
        /// <summary>
        /// 修改客服加入对话提示广播
        /// </summary>
        public const String 修改客服加入对话提示广播 = "9120";
        /// <summary>
        /// 修改访客请示响应方式
        /// </summary>
        public const String 修改访客请示响应方式 = "9121";
        /// <summary>
        /// 修改访客请示响应方式广播
        /// </summary>
        public const String 修改访客请示响应方式广播 = "9122";
        /// <summary>
        /// 对话记录删除一条
        /// </summary>
        public const String 对话记录删除一条 = "9152";//FS
        /// <summary>
        /// 对话记录删除一条广播
        /// </summary>
        public const String 对话记录删除广播 = "9153";//FS
        /// <summary>
        /// 对话记录添加备注
        /// </summary>
        public const String 对话记录添加备注 = "9154";//FS
        /// <summary>
        /// 对话记录添加备注广播
        /// </summary>
        public const String 对话记录添加备注广播 = "9155";//FS

        /// <summary>
        /// 对话记录下载文件
        /// </summary>
        public const String 对话记录下载文件 = "9156";

        /// <summary>
        /// 对话记录按日期下载打包文件
        /// </summary>
        public const String 对话记录按日期下载打包文件 = "9157";


        /// <summary>
        /// 对话断线重连组用户验证消息
        /// </summary>
        public const String 对话断线重连组用户验证消息 = "9159";

        /// <summary>
        /// Visitor input preview. Its 9109 lies between the chat message codes, away from the 916x
        /// stored message block.
        /// </summary>
        public const String 访客输入预览 = "9109";
        /// <summary>
        /// 预存消息新增
        /// </summary>
        public const String 预存消息新增 = "9160";//FS
        /// <summary>
        /// 预存消息新增广播
        /// </summary>
        public const String 预存消息新增广播 = "9161";//FS
        /// <summary>
        /// 预存消息修改
        /// </summary>
        public const String 预存消息修改 = "9162";//FS
        /// <summary>
        /// 预存消息修改广播
        /// </summary>
        public const String 预存消息修改广播 = "9163";//FS
        /// <summary>
        /// 预存消息删除
        /// </summary>
        public const String 预存消息删除 = "9164";//FS
        /// <summary>
        /// 预存消息删除广播
        /// </summary>
        public const String 预存消息删除广播 = "9165";//FS

        /// <summary>
        /// 系统管理页面新增
        /// </summary>
        public const String 系统管理页面新增 = "9170";//FS
        /// <summary>
        /// 系统管理页面新增广播
        /// </summary>
        public const String 系统管理页面新增广播 = "9171";//FS
        /// <summary>
        /// 系统管理页面修改
        /// </summary>
        public const String 系统管理页面修改 = "9172";//FS
        /// <summary>
        /// 系统管理页面修改广播
        /// </summary>
        public const String 系统管理页面修改广播 = "9173";//FS
        /// <summary>
        /// 系统管理页面删除
        /// </summary>
        public const String 系统管理页面删除 = "9174";//FS
        /// <summary>
        /// 系统管理页面删除广播
        /// </summary>
        public const String 系统管理页面删除广播 = "9175";//FS
        /// <summary>
        /// 系统管理页面名称获取方式修改
        /// </summary>
        public const String 系统管理页面名称获取方式修改 = "9176";//FS
        /// <summary>
        /// 系统管理类别新增
        /// </summary>
        public const String 系统管理类别新增 = "9180";//FS
        /// <summary>
        /// 系统管理类别新增广播
        /// </summary>
        public const String 系统管理类别新增广播 = "9181";//FS
        /// <summary>
        /// 系统管理类别修改
        /// </summary>
        public const String 系统管理类别修改 = "9182";//FS
        /// <summary>
        /// 系统管理类别修改广播
        /// </summary>
        public const String 系统管理类别修改广播 = "9183";//FS
        /// <summary>
        /// 系统管理类别删除
        /// </summary>
        public const String 系统管理类别删除 = "9184";//FS
        /// <summary>
        /// 系统管理类别删除广播
        /// </summary>
        public const String 系统管理类别删除广播 = "9185";//FS
        /// <summary>
        /// 系统管理客服新增
        /// </summary>
        public const String 系统管理客服新增 = "9190";//FS
        /// <summary>
        /// 系统管理客服新增广播
        /// </summary>
        public const String 系统管理客服新增广播 = "9191";//FS
        /// <summary>
        /// 系统管理客服修改
        /// </summary>
        public const String 系统管理客服修改 = "9192";//FS
        /// <summary>
        /// 系统管理客服修改广播
        /// </summary>
        public const String 系统管理客服修改广播 = "9193";//FS
        /// <summary>
        /// 系统管理客服删除
        /// </summary>
        public const String 系统管理客服删除 = "9194";//FS
        /// <summary>
        /// 系统管理客服删除广播
        /// </summary>
        public const String 系统管理客服删除广播 = "9195";//FS

        /// <summary>
        /// 系统管理域名新增
        /// </summary>
        public const String 系统管理域名新增 = "9200";//FS
        /// <summary>
        /// 系统管理域名新增广播
        /// </summary>
        public const String 系统管理域名新增广播 = "9201";//FS
        /// <summary>
        /// 系统管理域名修改
        /// </summary>
        public const String 系统管理域名修改 = "9202";//FS
        /// <summary>
        /// 系统管理域名修改广播
        /// </summary>
        public const String 系统管理域名修改广播 = "9203";//FS
        /// <summary>
        /// 系统管理域名删除
        /// </summary>
        public const String 系统管理域名删除 = "9204";//FS
        /// <summary>
        /// 系统管理域名删除广播
        /// </summary>
        public const String 系统管理域名删除广播 = "9205";//FS

        /// <summary>
        /// 系统管理监控过滤新增
        /// </summary>
        public const String 系统管理监控过滤新增 = "9210";//FS
        /// <summary>
        /// 系统管理监控过滤新增广播
        /// </summary>
        public const String 系统管理监控过滤新增广播 = "9211";//FS
        /// <summary>
        /// 系统管理监控过滤修改
        /// </summary>
        public const String 系统管理监控过滤修改 = "9212";//FS
        /// <summary>
        /// 系统管理监控过滤修改广播
        /// </summary>
        public const String 系统管理监控过滤修改广播 = "9213";//FS
        /// <summary>
        /// 系统管理监控过滤删除
        /// </summary>
        public const String 系统管理监控过滤删除 = "9214";//FS
        /// <summary>
        /// 系统管理监控过滤删除广播
        /// </summary>
        public const String 系统管理监控过滤删除广播 = "9215";//FS
        /// <summary>
        /// 邀请语新增
        /// </summary>
        public const String 邀请语新增 = "9220";//FS
        /// <summary>
        /// 邀请语删除
        /// </summary>
        public const String 邀请语删除 = "9221";//FS
        /// <summary>
        /// 系统管理欢迎语修改
        /// </summary>
        public const String 系统管理欢迎语修改 = "9222";//FS
        /// <summary>
        /// 系统管理欢迎语修改广播
        /// </summary>
        public const String 系统管理欢迎语修改广播 = "9223";//FS
        /// <summary>
        /// 系统管理批量邀请语增加
        /// </summary>
        public const String 邀请语批量新增 = "9224";//FS

        /// <summary>
        /// 系统管理封锁访客
        /// </summary>
        public const String 系统管理封锁访客 = "9230";//FS
        /// <summary>
        /// 系统管理封锁访客广播
        /// </summary>
        public const String 系统管理封锁访客广播 = "9231";//FS
        /// <summary>
        /// 系统管理封锁访客解锁
        /// </summary>
        public const String 系统管理封锁访客解锁 = "9232";//FS
        /// <summary>
        /// 系统管理封锁访客解锁广播
        /// </summary>
        public const String 系统管理封锁访客解锁广播 = "9233";//FS
        /// <summary>
        /// 留言信箱阅读者更改
        /// </summary>
        public const String 留言信箱阅读者更改 = "9240";//FS
        /// <summary>
        /// 留言信箱转移留言
        /// </summary>
        public const String 留言信箱转移留言 = "9241";//FS
        /// <summary>
        /// 留言信箱转移广播
        /// </summary>
        public const String 留言信箱转移广播 = "9242";//FS
        /// <summary>
        /// 留言信箱请求留言文件
        /// </summary>
        public const String 留言信箱请求留言文件 = "9243";//FS
        /// <summary>
        /// 留言信箱回复留言
        /// </summary>
        public const String 留言信箱回复留言 = "9244";//FS
        /// <summary>
        /// 留言信箱回复广播
        /// </summary>
        public const String 留言信箱回复广播 = "9245";//FS
        /// <summary>
        /// 留言信箱删除留言
        /// </summary>
        public const String 留言信箱删除留言 = "9246";//FS
        /// <summary>
        /// 留言信箱添加备注
        /// </summary>
        public const String 留言信箱添加备注 = "9247";//FS
        /// <summary>
        /// 留言信箱广播新增留言
        /// </summary>
        public const String 留言信箱新增广播 = "9248";//FS


        /// <summary>
        /// 留言信箱回复内容新增
        /// </summary>

        public const String 留言信箱回复内容新增 = "9260";

        /// <summary>
        /// 留言信箱回复内容下载
        /// </summary>

        public const String 留言信箱回复内容下载 = "9261";

        /// <summary>
        /// 留言信箱回复内容广播
        /// </summary> 
        public const String 留言信箱回复内容广播 = "9262";



        /// <summary>
        /// 个人设置问候语修改
        /// </summary>
        public const String 个人设置问候语修改 = "9250";//FS
        /// <summary>
        /// 个人设置公司修改
        /// </summary>
        public const String 个人设置公司修改 = "9253";//FS
        /// <summary>
        /// 个人设置个人信息修改
        /// </summary>
        public const String 个人设置个人信息修改 = "9254";//FS

        /// <summary>
        /// 访客端flash控制命令
        /// </summary>
        public const String flash控制 = "9300";

        /// <summary>
        /// 访客端flash控制反馈消息
        /// </summary>
        public const String flash控制结果 = "9301";


        /// <summary>
        /// 取消对访客的主动邀请
        /// </summary>
        public const String 取消对访客的主动邀请 = "9305";

        /// <summary>
        /// 启动_邀请_语音
        /// </summary>
        public const String 启动_邀请_语音 = "9310";

        /// <summary>
        /// 加入退出语音组
        /// </summary>
        public const String 加入退出语音组 = "9311";

        /// <summary>
        /// 语音组初始化消息
        /// </summary>
        public const String 初始化语音交谈组 = "9312";

        /// <summary>
        /// 邀请_视频
        /// </summary>
        public const String 邀请_视频 = "9308";

        /// <summary>
        /// 退出视频交谈
        /// </summary>
        public const String 退出视频交谈 = "9317";

        /// <summary>
        /// 邀请_视频_回复
        /// </summary>
        public const String 视频邀请回复 = "9319";
        /// <summary>
        ///客服工作报表请求
        /// </summary>
        public const String 客服工作报表请求 = "9500";

        /// <summary>
        /// Announcement codes.
        /// </summary>
        public const String 即时公告 = "9506";
        public const String 获取新公告 = "9508";
        /// <summary>
        /// 获取验证码
        /// </summary>
        public const String 获取访问验证码 = "9911";


        /// <summary>
        /// 系统管理  访客端相关时间设置   ~^C^9255^^公司ID^时间间隔^超时时间^时长^聊天时长^GUID^$
        /// </summary>
        public const String 设置访客端相关时间 = "9255";
        /// <summary>
        /// 获取访客端相关时间设置  ~^C^9256^^公司ID^^$
        /// </summary>
        public const String 获取访客端相关时间 = "9256";
        #endregion

        #endregion


        #region 客户信息

        /// <summary>
        /// The "1" variants use 9404 and 9405, after delete at 9403, not next to their base
        /// commands.
        /// </summary>
        public const String 查询客户信息 = "9400";
        public const String 查询客户信息1 = "9404";
        public const String 增加客户信息 = "9401";
        public const String 修改客户信息 = "9402";
        public const String 删除客户信息 = "9403";
        public const String 修改客户信息1 = "9405";
        #endregion

        #region 短信绑定
        /// <summary>
        /// 短信连接
        /// </summary>
        public const String 短信绑定新增 = "9700";
        /// <summary>
        /// Binding codes skip 9703.
        /// </summary>
        public const String 短信绑定修改 = "9701";
        public const String 短信绑定取消 = "9702";
        public const String 短信绑定下载 = "9704";
        #endregion
        /// <summary>
        /// 终止连接
        /// </summary>
        public const String 退出服务器 = "9999";
        /// <summary>
        /// 客服端顶掉前一客服端
        /// </summary>
        //客服端没有实体连接，只有相应的监控的者服务器，只有将排到的服务器停掉
        public const String 服务器连接超过数量 = "9996";
        /// <summary>
        /// 现在服务器忙
        /// </summary>
        public const String 服务器忙 = "9995";
        /// <summary>
        /// 客服端心跳连接
        /// </summary>
        public const String 重连服务器 = "9950";
        /// <summary>
        /// 新留言提示
        /// </summary>
        public const String 新留言提示 = "9249";

        #region Voip系统

        #region Webservice端

        /// <summary>
        /// Voip新增电话
        /// </summary>
        public const String Voip新增电话 = "9820";
        /// <summary>
        /// Voip新增广播
        /// </summary>
        public const String Voip新增广播 = "9821";

        /// <summary>
        /// Voip修改电话
        /// </summary>
        public const String Voip电话修改 = "9822";

        /// <summary>
        /// Voip修改广播
        /// </summary>
        public const String Voip修改广播 = "9823";
        /// <summary>
        /// Voip删除电话
        /// </summary>
        public const String Voip删除电话 = "9824";
        /// <summary>
        /// Voip删除广播
        /// </summary>
        public const String Voip删除广播 = "9825";

        #endregion

        #region FS上

        /// <summary>
        /// 增加座席
        /// </summary>
        public const String Voip增加座席 = "9800";

        /// <summary>
        /// Voip修改座席
        /// </summary>
        public const String Voip修改座席 = "9801";

        /// <summary>
        /// Voip删除座席
        /// </summary>
        public const String Voip删除座席 = "9802";
        /// <summary>
        /// Voip请求座席列表
        /// </summary>
        public const String Voip请求座席列表 = "9803";
        /// <summary>
        /// Voip增加座席广播
        /// </summary>
        public const String Voip增加座席广播 = "9804";

        /// <summary>
        /// Voip修改座席广播
        /// </summary>
        public const String Voip修改座席广播 = "9805";

        /// <summary>
        /// Voip删除座席广播
        /// </summary>
        public const String Voip删除座席广播 = "9806";

        /// <summary>
        /// Voip单个客服通话记录查询
        /// </summary>
        public const String Voip单个客服通话记录查询 = "9814";
        /// <summary>
        /// Voip公司通话记录查询
        /// </summary>
        public const String Voip公司通话记录查询 = "9815";
        /// <summary>
        /// Voip通话记录返回
        /// </summary>
        public const String Voip通话记录返回 = "9816";
        /// <summary>
        /// Voip充值提醒
        /// </summary>
        public const String Voip充值提醒 = "9817";

        #endregion

        #endregion
    }
}

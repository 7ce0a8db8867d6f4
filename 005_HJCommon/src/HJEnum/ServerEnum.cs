/*
 * Defines the connection states and the server kinds used for sending, each as a few distinct
 * values plus many alias names.
 */
namespace HJCommon.HJEnum
{
    //连接状态类型
    public enum SocketState
    {
        /// <summary>
        /// 空状态 is 0, the default value of an unset SocketState field.
        /// </summary>
        空状态,
        连接,
        断开,
        断线重连,
        伪代理连接,

        // 调用方使用的其他名称：同一状态的别名（值相同）
        Connect = 连接,
        Connected = 连接,
        正常连接 = 连接,
        Disconnected = 断开,
        断线等待 = 断开,
        正在重连 = 断线重连,
        Proxy = 伪代理连接,
        代理连接 = 伪代理连接,
        State_Welcome_Connect = 连接,
        State_Every_Thing_Is_Ok = 连接,
        HJSetSocketKey = 连接,
        LongWait = 断开,              // 同 断线等待
        Logging = 断线重连,           // 重连时重新登录 (9950)
        ConnectedResendLoginOK = 伪代理连接,  // Login 在此状态下经代理发送登录
        HJHandleCommandCodeKey = 伪代理连接   // 代理方式下消息经代理发送, 不发 1010
    }

    //连接服务器类型
    public enum ServerEnum
    {
        /// <summary>
        /// Every alias below equals FS, so comparing against any of them matches FS.
        /// </summary>
        空连接,
        LS,
        FS,
        // 调用方发送消息时使用的连接键：登录后都走同一条 FS 连接
        FrontServer = FS,
        BSM = FS,
        BusinessServer = FS,
        CommandSocket = FS,
        IV_IS = FS,
        MESSAGE_SERVER = FS
    }
}

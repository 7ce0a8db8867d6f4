namespace HJCommon.HJEnum
{
    //连接状态类型
    public enum SocketState
    {
        /// <summary>
        /// The enum members are Chinese identifiers and are matched by name, so do not translate
        /// them.
        /// </summary>
        空状态,
        连接,
        断开,
        断线重连,
        伪代理连接
    }

    //连接服务器类型
    public enum ServerEnum
    {
        /// <summary>
        /// Tells which server a connection targets; the first member means none.
        /// </summary>
        空连接,
        LS,
        FS
    }
}

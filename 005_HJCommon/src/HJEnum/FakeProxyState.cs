using System;

namespace HJCommon.HJEnum
{
    /// <summary>
    /// Fake proxy control codes; 5000 is the heartbeat that FakeProxyHelper sends.
    /// </summary>
    public class FakeProxyState
    {
        /// <summary>
        /// 心跳包,伪代理连接发送心跳包
        /// </summary>
        public const String 心跳消息 = "5000";
        /// <summary>
        /// Web代理与FS断开
        /// </summary>
        public const String Web代理与FS断开 = "5001";
        /// <summary>
        /// Socket长连接发送消息失败
        /// </summary>
        public const String Socket长连接发送消息失败 = "5002";
        /// <summary>
        /// 客户端关闭
        /// </summary>
        public const String 客户端关闭 = "5004";
    }
}

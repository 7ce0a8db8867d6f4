namespace HJMainUI.HJChatWin
{
    /// <summary>
    /// 对话中的操作消息命令号
    /// </summary>
    public class GameMessage
    {
        /// <summary>
        /// 对话操作消息(推送文件、网页、更名、正在输入)
        /// </summary>
        public const string CHAT_OPT_MESSAGE = "9107";
    }

    /// <summary>
    /// 对话操作消息(9107)的类型
    /// </summary>
    public class MessageType
    {
        /// <summary>文件</summary>
        public const string COM_INFO_MESSAGE = "0";
    }
}

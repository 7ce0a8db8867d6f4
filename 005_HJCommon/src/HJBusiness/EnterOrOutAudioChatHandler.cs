namespace HJCommon.HJBusiness
{
	/// <summary>
	/// EnterOrOutAudioChatHandler 收到对方客户端表达进入或退出语音聊天的消息
	/// </summary>
	public delegate void EnterOrOutAudioChatHandler(string groupid, string command, string userid);
}

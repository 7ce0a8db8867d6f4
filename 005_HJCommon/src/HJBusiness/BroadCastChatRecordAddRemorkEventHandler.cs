namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastChatRecordAddRemorkEventHandler 广播聊天记录的备注内容到所有在线的监控席
	/// </summary>
	public delegate void BroadCastChatRecordAddRemorkEventHandler(string chatID, string remarkDate,string remarkContent);
}

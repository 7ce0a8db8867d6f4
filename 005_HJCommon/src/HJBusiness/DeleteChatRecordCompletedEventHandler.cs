namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DeleteChatRecordCompletedEventHandler 删除聊天记录的事件代理
	/// </summary>
	public delegate void DeleteChatRecordCompletedEventHandler(string errMsg,string delRecordID);
}

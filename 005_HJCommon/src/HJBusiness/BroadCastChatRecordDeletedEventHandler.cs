namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastChatRecordDeletedEventHandler：广播删除的聊天记录到所有的监控席
	/// </summary>
	public delegate void BroadCastChatRecordDeletedEventHandler(string ID);
}

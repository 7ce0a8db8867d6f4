namespace HJCommon.HJBusiness
{
	/// <summary>
	/// FileAndPageSendingMsgHandler 收到对方客户端发起文件和网页推送的消息
	/// </summary>
    public delegate void FileAndPageSendingMsgHandler(string groupId, string SendingType, 
        string fromId, string toId, string Data);

}

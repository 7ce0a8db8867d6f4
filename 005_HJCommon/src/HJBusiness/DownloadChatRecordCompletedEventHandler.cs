namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadChatFileCompletedEventHandler 下载聊天记录的方法代理
	/// </summary>
	public delegate void DownloadChatFileCompletedEventHandler(string errMsg,bool isHistory,string chatID,string fileContent);
}

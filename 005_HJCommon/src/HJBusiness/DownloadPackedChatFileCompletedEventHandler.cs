namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadPackedChatFileCompletedEventHandler 下载聊天记录附件包完成
	/// </summary>
	public delegate void DownloadPackedChatFileCompletedEventHandler(string errMsg,string packURL);
}

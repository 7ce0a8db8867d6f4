namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadLanguageHelloMessageCompletedEventHandler 下载语言包问候语的事件
	/// </summary>
	public delegate void DownloadLanguageHelloMessageCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetHelloMessage dsMessage,HJCommon.DataAccess.DataSetInviteWord dsInviteWord);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadSystemFunctionCompletedEventHandler 系统功能的下载事件
	/// </summary>
	public delegate void DownloadSystemFunctionCompletedEventHandler(string errMsg,string versionNo,string versionName,string functions);
}

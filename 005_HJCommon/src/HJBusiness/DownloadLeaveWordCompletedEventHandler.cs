namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadLeaveWordCompletedEventHandler 下载留言记录完成后
	/// </summary>
	public delegate void DownloadLeaveWordCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetLeaveWord dsLeaveWord);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadMonitorFilterCompletedEventHandler 下载监控策略方法代理
	/// </summary>
	public delegate void DownloadMonitorFilterCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetMonitorFilter dsMonitorFilter);
}

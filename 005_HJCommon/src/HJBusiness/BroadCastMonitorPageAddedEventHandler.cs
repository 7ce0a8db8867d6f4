namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastMonitorPageAddedEventHandler 广播新增的监控页面
	/// </summary>
	public delegate void BroadCastMonitorPageAddedEventHandler(HJCommon.DataAccess.DataSetMonitorPage.MonitorPageRow newRow);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastMonitorFilterAddedEventHandler 广播新增的监控席进入策略
	/// </summary>
	public delegate void BroadCastMonitorFilterAddedEventHandler(HJCommon.DataAccess.DataSetMonitorFilter.MonitorFilterRow newRow);
}

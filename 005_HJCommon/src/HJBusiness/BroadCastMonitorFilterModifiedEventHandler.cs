namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastMonitorFilterModifiedEventHandler 广播修改的监控席进入策略
	/// </summary>
	public delegate void BroadCastMonitorFilterModifiedEventHandler(HJCommon.DataAccess.DataSetMonitorFilter.MonitorFilterRow modifyRow);
}

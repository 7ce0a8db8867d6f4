namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastMonitorPageModifiedEventHandler 广播修改的监控页面
	/// </summary>
	public delegate void BroadCastMonitorPageModifiedEventHandler(HJCommon.DataAccess.DataSetMonitorPage.MonitorPageRow modifyRow);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastMonitorPageDeletedEventHandler 广播删除的监控页面
	/// </summary>
	public delegate void BroadCastMonitorPageDeletedEventHandler(string ID);
}

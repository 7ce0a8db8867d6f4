namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastMonitorFilterDeletedEventHandler 广播删除的监控席进入策略
	/// </summary>
	public delegate void BroadCastMonitorFilterDeletedEventHandler(string ID);
}

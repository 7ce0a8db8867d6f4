namespace HJCommon.HJBusiness
{
	/// <summary>
	/// AutoDistributeModifyCompletedEventHandler 修改邀请设置完成后通知监控席
	/// </summary>
	public delegate void AutoDistributeModifyCompletedEventHandler(string errMsg);
}

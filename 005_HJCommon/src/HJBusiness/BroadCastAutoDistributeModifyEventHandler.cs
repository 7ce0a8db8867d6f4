namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastAutoDistributeModifyEventHandler
	/// 广播被修改的 邀请设置
	/// </summary>
	public delegate void BroadCastAutoDistributeModifyEventHandler(bool isPrompt);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastLeaveWordResponsedEventHandler 广播留言回复处理
	/// </summary>
	public delegate void BroadCastLeaveWordResponsedEventHandler(string ID,string responseOpID,string responseDate,string respsoneRemark);
}

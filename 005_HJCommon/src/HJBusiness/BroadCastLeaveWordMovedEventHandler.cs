namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastLeaveWordMovedEventHandler 广播留言移动
	/// </summary>
	public delegate void BroadCastLeaveWordMovedEventHandler(string ID,string moveOpID,string receiveOpID,string moveRemark);
}

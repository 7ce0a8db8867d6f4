namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastLeaveWordResponseAddedEventHandler 广播新增的留言回复 
	/// </summary>
	public delegate void BroadCastLeaveWordResponseAddedEventHandler(HJCommon.DataAccess.DatasetLeaveWordResponse.LeaveWordResponseRow newRow);
}

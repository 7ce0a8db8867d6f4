namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastLeaveWordAddedEventHandler 广播新增的留言记录
	/// </summary>
	public delegate void BroadCastLeaveWordAddedEventHandler(HJCommon.DataAccess.DataSetLeaveWord.LeaveWordRow newRow);
}

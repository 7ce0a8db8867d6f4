namespace HJCommon.HJBusiness
{
	/// <summary>
	///  BroadCastDepartmentDeletedEventHandler 广播部门删除事件
	/// </summary>
	public delegate void BroadCastDepartmentDeletedEventHandler(string id, string transferID);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastDepartmentAddedEventHandler 广播新增部门的事件
	/// </summary>
	public delegate void BroadCastDepartmentAddedEventHandler(HJCommon.DataAccess.DataSetDepartment.DepartmentRow newRow);
}

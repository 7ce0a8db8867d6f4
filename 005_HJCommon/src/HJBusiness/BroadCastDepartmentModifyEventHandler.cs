namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastDepartmentModifiedEventHandler 广播部门被修改事件
	/// </summary>
	public delegate void BroadCastDepartmentModifiedEventHandler(HJCommon.DataAccess.DataSetDepartment.DepartmentRow modifyRow,HJCommon.DataAccess.DataSetOperDept.OperDeptRow[] relationRows);
}

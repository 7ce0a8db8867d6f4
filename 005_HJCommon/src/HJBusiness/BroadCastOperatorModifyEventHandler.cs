namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastOperatorModifyEventHandler 广播客服被修改的信息到其他用户。
	/// </summary>
	public delegate void BroadCastOperatorModifyEventHandler(HJCommon.DataAccess.DataSetOperator.OperatorRow operRow,HJCommon.DataAccess.DataSetOperDept.OperDeptRow[] operDeptRow);
}

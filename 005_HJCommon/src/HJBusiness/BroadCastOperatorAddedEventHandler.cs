namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastOperatorAddedEventHandler 广播新增客服的信息到其他用户。
	/// </summary>
	public delegate void BroadCastOperatorAddedEventHandler(HJCommon.DataAccess.DataSetOperator.OperatorRow operRow,HJCommon.DataAccess.DataSetOperDept.OperDeptRow[] operDeptRow);
}

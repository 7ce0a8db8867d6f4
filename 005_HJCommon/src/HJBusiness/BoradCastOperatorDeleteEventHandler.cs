namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BoradCastOperatorDeleteEventHandler 广播被删除客服的信息，由仍存放在客服端的客服列表数据管理删除，并将再线
	/// 用户分配个其他技术服务。
	/// </summary>
	public delegate void BoradCastOperatorDeleteEventHandler(string delOperID,string transferDeptID, string transferOperID);
}

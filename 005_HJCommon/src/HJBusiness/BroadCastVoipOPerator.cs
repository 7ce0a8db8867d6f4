namespace HJCommon.HJBusiness
{
    /// <summary>
    /// 广播新增默认电话客服对应 的方法
    /// </summary>
    public delegate void BroadCastVoipOperatorAddEventHandler(string id, string opid, string Number800);

	/// <summary>
	/// 广播删除客服对应 的方法
	/// </summary>
    public delegate void BroadCastVoipOperatorDeleteEventHandler(string id);

    /// <summary>
    /// 广播更新客服对应 的方法
    /// </summary>
    public delegate void BroadCastVoipOperatorModifyEventHandler(string id, string opid, string Number800);
}

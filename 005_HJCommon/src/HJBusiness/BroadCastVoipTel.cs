namespace HJCommon.HJBusiness
{
	/// <summary>
	/// 广播新增电话 的方法
	/// </summary>
    public delegate void BroadCastVoipTelAddEventHandler(string telNumber, string number800, string telType, string modifiedTime);

	/// <summary>
	/// 广播删除电话 的方法
	/// </summary>
    public delegate void BroadCastVoipTelDeleteEventHandler(string number800);

    /// <summary>
    /// 广播更新电话 的方法
    /// </summary>
    public delegate void BroadCastVoipTelModifyEventHandler(string telNumber, string number800, string telType, string modifiedTime);
}

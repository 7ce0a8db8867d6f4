namespace HJCommon.HJBusiness
{
	/// <summary>
	/// 客服状态切换事件的响应
	/// </summary>
	public delegate void ClientStateChangedHandler(string OPID,string stateID);
}

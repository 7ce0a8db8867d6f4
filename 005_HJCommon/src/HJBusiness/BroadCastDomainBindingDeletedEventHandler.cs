namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastDomainBindingDeletedEventHandler
	/// （域名绑定）-广播删除绑定事件的代理
	/// </summary>
	public delegate void BroadCastDomainBindingDeletedEventHandler(string ID);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastDomainBindingModifiedEventHandler
	/// 广播 修改域名的事件处理方法
	/// </summary>
	public delegate void BroadCastDomainBindingModifiedEventHandler(HJCommon.DataAccess.DataSetDomainBinding.DomainBindingRow modifyRow);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastDomainBindingAddedEventHandler 域名绑定广播代理 
	/// </summary>
	public delegate void BroadCastDomainBindingAddedEventHandler(HJCommon.DataAccess.DataSetDomainBinding.DomainBindingRow newRow);
}

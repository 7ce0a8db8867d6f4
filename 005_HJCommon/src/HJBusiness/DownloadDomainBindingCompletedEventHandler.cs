namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadDomainBindingCompletedEventHandler 下载域名绑定数据完成后的代理
	/// </summary>
	public delegate void DownloadDomainBindingCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetDomainBinding dsDomain);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadProductUserInfoCompletedEventHandler 下载产品用户信息完成后
	/// </summary>
	public delegate void DownloadProductUserInfoCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetProductInfo dsProduct);
}

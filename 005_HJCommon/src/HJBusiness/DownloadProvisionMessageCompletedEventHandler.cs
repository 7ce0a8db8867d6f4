namespace HJCommon.HJBusiness
{
	/// <summary>
	/// 下载 特别告知 代理
	/// </summary>
	public delegate void DownloadProvisionMessageCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetProvisionMessage downMessage);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadBlankIPCompletedEventHandler 下载IP黑名单完成后
	/// </summary>
	public delegate void DownloadBlankIPCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetBlankIP dsBlank);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadClientInforCompletedEventHandler 下载常用语或被授权的常用语数据完成
	/// </summary>
	public delegate void DownloadClientInforCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetClientInfor.ClientInforDataTable clientInfor, string module);
}

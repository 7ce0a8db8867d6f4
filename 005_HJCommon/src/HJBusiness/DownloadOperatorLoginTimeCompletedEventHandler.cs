namespace HJCommon.HJBusiness
{
	/// <summary>
	/// HJCommon.HJBusiness.DownloadOperatorLoginTimeCompletedEventHandler 下载客服上次登陆信息 
	/// </summary>
	public delegate void DownloadOperatorLoginTimeCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetOperator dsOperator);
}

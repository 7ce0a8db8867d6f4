namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadCompanyInformationCompletedEventHandler 下载公司资料完成后
	/// </summary>
	public delegate void  DownloadCompanyInformationCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetCompany dsCompany);
}

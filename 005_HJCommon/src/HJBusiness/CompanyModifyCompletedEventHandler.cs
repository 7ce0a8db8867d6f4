namespace HJCommon.HJBusiness
{
	/// <summary>
	/// CompanyModifyCompletedEventHandler 公司资料修改完成后
	/// </summary>
	public delegate void CompanyModifyCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetCompany.CompanyRow modifyRow);
}

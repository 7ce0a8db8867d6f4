namespace HJCommon.HJBusiness
{
	/// <summary>
	///  BroadCastProvisionMessageAddedEventHandler 广播新增的特别告知
	/// </summary>
	public delegate void BroadCastProvisionMessageAddedEventHandler(HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow newRow);
}

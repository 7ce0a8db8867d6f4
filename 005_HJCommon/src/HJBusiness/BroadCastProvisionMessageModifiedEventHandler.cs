namespace HJCommon.HJBusiness
{
	/// <summary>
	///  广播修改的特别告知 BroadCastProvisionMessageModifiedEventHandler
	/// </summary>
	public delegate void BroadCastProvisionMessageModifiedEventHandler(HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow modifyRow);
}

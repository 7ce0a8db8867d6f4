namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastProvisionMessageDeletedEventHandler 广播废弃的特别告知
	/// </summary>
	public delegate void BroadCastProvisionMessageDeletedEventHandler(string id);
}

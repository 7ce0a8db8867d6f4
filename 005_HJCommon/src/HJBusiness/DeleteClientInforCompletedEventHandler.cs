namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DeleteClientInforCompletedEventHandler 删除记录ID
	/// </summary>
	public delegate void DeleteClientInforCompletedEventHandler(string errMsg,string id);
}

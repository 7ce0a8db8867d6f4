namespace HJCommon.HJBusiness
{
	/// <summary>
	///  BroadCastBlankIPCompletedEventHandler 广播被封禁的IP信息
	/// </summary>
	public delegate void BroadCastBlankIPCompletedEventHandler(HJCommon.DataAccess.DataSetBlankIP.BlankIPRow blankRow);
}

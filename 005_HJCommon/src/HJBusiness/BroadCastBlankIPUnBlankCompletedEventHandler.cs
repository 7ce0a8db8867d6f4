namespace HJCommon.HJBusiness
{
	/// <summary>
	///  BroadCastBlankIPUnBlankCompletedEventHandler  广播被解禁的IP信息
	/// </summary>
	public delegate void BroadCastBlankIPUnBlankCompletedEventHandler(HJCommon.DataAccess.DataSetBlankIP.BlankIPRow unBlankRow);
}

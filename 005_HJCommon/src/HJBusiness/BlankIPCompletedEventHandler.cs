namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BlankIPCompletedEventHandler 封禁IP完成后的事件
	/// </summary>
	public delegate void BlankIPCompletedEventHandler(string errMsg,HJCommon.DataAccess.DataSetBlankIP.BlankIPRow blankRow);
}

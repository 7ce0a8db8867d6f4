namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BlankIPUnBlankCompletedEventHandler IP解禁完成后
	/// </summary>
	public delegate void BlankIPUnBlankCompletedEventHandler(string errMsg,string  ID, string unBlockTime);
}

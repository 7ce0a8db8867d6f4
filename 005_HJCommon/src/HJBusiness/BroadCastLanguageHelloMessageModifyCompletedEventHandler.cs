namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastLanguageHelloMessageModifyCompletedEventHandler 广播修改的问候语的事件
	/// </summary>
	public delegate void BroadCastLanguageHelloMessageModifyCompletedEventHandler(HJCommon.DataAccess.DataSetHelloMessage.AutoMessageRow modifyRow);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// AddRemarkCompletedEventHandler 当添加备注内容完成后的事件 参数 错误信息 chatID 请求添加备注的客户端编号 
	/// remarkDate 添加的备注时间
	/// </summary>
	public delegate void AddRemarkCompletedEventHandler(string errMsg,string chatID,string remarkDate);
}

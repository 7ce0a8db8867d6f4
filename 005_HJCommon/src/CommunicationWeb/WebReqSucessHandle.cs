namespace HJCommon.CommunicationWeb
{
	/// <summary>
	/// WebReqSucessHandle Web中得到 服务器反馈后的事件
	/// </summary>
	public delegate  void WebReqSucessHandle(object RecObject ,string serchType);	
}

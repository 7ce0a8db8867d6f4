using System;

namespace HJCommon.CommunicationWeb
{
	/// <summary>
	/// WebReqErrorHandle 错误处理事件
	/// </summary>
	public delegate void WebReqErrorHandle(Exception e,string serchType);
}

using System.Net.Sockets;

namespace HJCommon.Communication
{
	/// <summary>
	/// ErrorComingEventHandler 按通讯对象键值通知的错误事件
	/// </summary>
	public delegate void ErrorComingEventHandler(string key,SocketException error);
}

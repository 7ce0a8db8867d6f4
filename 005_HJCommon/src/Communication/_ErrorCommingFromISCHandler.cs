using System.Net.Sockets;

namespace HJCommon.Communication
{
	/// <summary>
	/// ErrorCommingFromISCHandler 代表error事件发生后执行的方法.所有ISC对象.MsgParse对象中的Error事件执行方法
	/// 都是该代理类型.ErrorCommingFromISCHandler + 静态方法 
	/// </summary>
	public delegate void ErrorCommingFromISCHandler(IMsgParse imp,ISocketClient isc,SocketException error);	
}

/*
 * Declares a message parser that binds to a socket client with a type, an encoding and start and
 * end strings, raises message and error events, and can stop the socket.
 */
using System.Net.Sockets;
using System.Text;

namespace HJCommon.Communication
{
	/// <summary>
	/// IMsgParse 根据协议分析上下行消息接口
	/// </summary>
	public interface IMsgParse
	{
		object Tag
		{
			get;
			set;
		}
		//向下发
		//向上收
		event MsgComingHandler MsgComing;
		event ErrorCommingFromISCHandler ErrorComingEvent;
		//绑定到同一ISC与TYPE的MP对象上

		ISocketClient ISC();
		void bindToSocketClient(ISocketClient sc,int type,Encoding encode,string st,string et);
		void StopSocket();
	}
}

/*
 * Declares a socket client that binds a Socket or connects by IP and port, reads, sends bytes and
 * stops, reporting through events.
 */
using System.Net.Sockets;

namespace HJCommon.Communication
{
	/// <summary>
	/// ISocketClient 主要实现绑定,发送，接受数据的方法是称词
	/// </summary>
	public interface ISocketClient
	{
		event ErrorHandler Error;
		event DataReceivedHandler DataReceived;
		event SendedHandler Sended;		
		void bindAnSocket(Socket socket);	
		bool connect(string ip,int port);	
		void startReadFromSocket();
		void Send(byte[] msg); 
		void StopSocket();
	}
  
}

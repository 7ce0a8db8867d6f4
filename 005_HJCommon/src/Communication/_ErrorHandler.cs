using System.Net.Sockets;

namespace HJCommon.Communication
{
	/// <summary>
	/// ErrorHandler 与 ErrorCommingFromISCHandler
	/// </summary>
	public delegate void ErrorHandler(ISocketClient isc,SocketException error);	
}

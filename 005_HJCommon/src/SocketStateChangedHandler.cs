using HJCommon.HJEnum;

namespace HJCommon
{
	/// <summary>
	/// Socket通讯状态改变时的代理
	/// </summary>
	public delegate void SocketStateChangedHandler(SocketState newState);
}

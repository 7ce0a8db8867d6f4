namespace HJCommon.Communication
{
	/// <summary>
	/// SendedHandler socket client 发送事件通知被代理方法的类型.
	/// </summary>
	public delegate void SendedHandler(object MSG);
}

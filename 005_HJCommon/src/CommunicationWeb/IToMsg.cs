namespace HJCommon.CommunicationWeb
{
	/// <summary>
	/// IToMsg 请求XML消息封装
	/// </summary>
	public interface IToMsg
	{
		/// <summary>
		/// Fills this message from the given object.
		/// </summary>
		void ObjectToMsg(object obj);
	}
}

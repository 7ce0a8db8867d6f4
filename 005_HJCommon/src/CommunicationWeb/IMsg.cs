namespace HJCommon.CommunicationWeb
{
	/// <summary>
	/// IMsg 请求XML消息
	/// </summary>
	public interface IMsg
	{
		/// <summary>
		/// Returns the message content as an array of string arrays, one inner array for each
		/// entry.
		/// </summary>
		string[][] ToStrings();
		void AddMsgObject(string k,string v);
        string GetMsgType();
	}
}

using System.Collections;

namespace HJCommon.CommunicationWeb
{
	/// <summary>
	/// MsgArrayList 按加入顺序保存请求的键值对，"type" 键为请求类型
	/// </summary>
	public class MsgArrayList : IMsg
	{
		private ArrayList items = new ArrayList();

		public void AddMsgObject(string k,string v)
		{
			items.Add(new string[] { k, v });
		}

		/// <summary>
		/// 每项为 { 键, 值 }
		/// </summary>
		public string[][] ToStrings()
		{
			return (string[][])items.ToArray(typeof(string[]));
		}

		/// <summary>
		/// 返回 "type" 键的值，没有时返回空串
		/// </summary>
		public string GetMsgType()
		{
			foreach (string[] item in items)
			{
				if (item[0] == "type")
					return item[1];
			}
			return string.Empty;
		}
	}
}

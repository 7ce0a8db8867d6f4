namespace HJCommon.Communication
{
	/// <summary>
	/// 消息包：命令编号、命令参数和数据区记录
	/// 报文形式 &lt;M&gt;&lt;C&gt;code;a1;a2&lt;/C&gt;&lt;D&gt;&lt;R&gt;&lt;F&gt;v&lt;/F&gt;&lt;/R&gt;&lt;/D&gt;&lt;/M&gt;，由 IXMLParse 打包和解包
	/// </summary>
	public class MsgPack
	{
		public string commandCode;
		public string[] commandArgs;
		public RecordItem[] datas;

		/// <summary>
		/// 由 XML 解析器打包成不含起止符的字符串
		/// </summary>
		public string toStringPack(IXMLParse ixmlParse)
		{
			return ixmlParse.PackToString(this);
		}
	}
}

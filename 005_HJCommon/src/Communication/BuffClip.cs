/*
 * Carries one received chunk: the byte buffer, the count of bytes in it, and the client it came
 * from.
 */
namespace HJCommon.Communication
{
	/// <summary>
	/// 从一个 ISocketClient 收到的一段字节
	/// </summary>
	public class BuffClip
	{
		public byte[] datas;
		public int length;
		public ISocketClient isc;

		public BuffClip(byte[] datas, int length, ISocketClient isc)
		{
			this.datas = datas;
			this.length = length;
			this.isc = isc;
		}
	}
}

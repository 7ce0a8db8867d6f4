/*
 * Defines only the constant command code this request is sent with.
 */
namespace HJMainUI.SectionVisitorMonitor
{
	/// <summary>
	/// 客服之间的对话请求：[公司ID;对方客服ID]
	/// </summary>
	public class _999801
	{
		public const string SendCommandCode = "999801";
	}
}

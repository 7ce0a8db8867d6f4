/*
 * Calls HJHelpFun on the FrmChat singleton; sender is not used.
 */
using HJMainUI.HJChatWin;

namespace HJMainUI.Pattens.HelpCommand
{
	/// <summary>
	/// OnlineBear 的摘要说明。
	/// </summary>
	public class OnlineBear : ICommand
	{
		public void Execute(object sender)
		{
			FrmChat.Instance.HJHelpFun();
		}
	}
}

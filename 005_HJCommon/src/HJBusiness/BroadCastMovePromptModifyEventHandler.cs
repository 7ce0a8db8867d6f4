namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BroadCastMovePromptModifyEventHandler 广播被修改的 留言移动系统消息提示设置 及 邀请恢复提示
	/// </summary>
	public delegate void BroadCastMovePromptModifyEventHandler(bool isPrompt);
}

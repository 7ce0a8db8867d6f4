namespace HJCommon.HJBusiness
{
    /// <summary>
    /// 客服退出视频聊天通知客户端关闭视频对话窗口
    /// </summary>
    public delegate void ExitVideoChatHandler(string groupid, string fromId); 

}

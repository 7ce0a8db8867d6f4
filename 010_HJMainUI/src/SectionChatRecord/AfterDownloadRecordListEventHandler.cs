namespace HJMainUI.SectionChatRecord
{
    /// <summary>
    /// 会话记录列表下载完成
    /// </summary>
    public delegate void AfterDownloadRecordListEventHandler();
}

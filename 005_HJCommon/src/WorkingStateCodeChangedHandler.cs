namespace HJCommon
{     
    /// <summary>
    /// 代表 工作状态切换事件的响应
    /// </summary>
    /// <param name="newStateID">新切换到的 工作状态ID</param>
    public delegate void WorkingStateCodeChangedHandler(string newStateID);
}

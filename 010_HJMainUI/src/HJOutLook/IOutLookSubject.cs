namespace HJMainUI.HJOutLook
{
    /// <summary>
    /// 一个Outlook栏目的主题：管理栏目中的视图，并记录当前活动的视图
    /// </summary>
    public interface IOutLookSubject
    {
        /// <summary>
        /// 当前活动的视图
        /// </summary>
        OutLookViewbase ActiveView { get; }
    }

    /// <summary>
    /// 栏目主题的观察者(视图和栏目控件)
    /// </summary>
    public interface IOutLookObserver
    {
        /// <summary>
        /// 所属的主题
        /// </summary>
        IOutLookSubject Subject { set; }

        /// <summary>
        /// 执行栏目命令
        /// </summary>
        void Execute(string commandArg);
    }

    /// <summary>
    /// 栏目或视图被激活；firstActived为true表示第一次激活
    /// </summary>
    public delegate void SectionActivedChangedEventHandler(bool firstActived);

    /// <summary>
    /// 视图控制器的可用状态改变
    /// </summary>
    public delegate void EnabledChangedEventHandler(bool isEnabled);
}

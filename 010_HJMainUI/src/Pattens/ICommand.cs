namespace HJMainUI.Pattens
{
    /// <summary>
    /// 菜单命令接口：菜单项的Tag为实现类的完整类名，点击时由HJMenuService创建并执行
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="sender">触发命令的菜单项</param>
        void Execute(object sender);
    }
}

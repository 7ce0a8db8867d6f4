/*
 * System management pages, named to match the main menu keys they are resolved from.
 */
namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 系统管理中的功能页；名称与主菜单(XMLMainMenu.xml)的 Key 相同，SystemSettingSubject.Execute 按名称解析
    /// </summary>
    public enum EnumSystemSetting
    {
        类别设置,
        客服设置,
        页面名称,
        监控过滤,
        封锁访客,
        参数设置,
        公司信息,
        使用状况,
        访客端提示语,
        对话窗口按钮设置
    }
}

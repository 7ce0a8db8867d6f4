/*
 * Function numbers 101 to 106, one for each system management page, used to check which pages the
 * operator may open.
 */
namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 系统管理各功能页的功能编号(与登录时9022返回的功能列表比较，见 ControlCommandCenter.SetFunctionPopedom)
    /// </summary>
    public enum EnumPrivilege
    {
        System_Department = 101,
        System_Service = 102,
        System_MonitorPage = 103,
        System_MonitorFilter = 104,
        System_BlankIP = 105,
        System_Pormpt = 106
    }
}

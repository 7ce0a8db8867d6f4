namespace HJMainUI.SectionTelphone
{
    /// <summary>
    /// 电话设置中的功能页；TelphoneSubject.Execute 按名称解析
    /// </summary>
    public enum EnumVoipSetting
    {
        电话设置,
        座席设置,
        通话查询
    }
}

namespace HJMainUI.SectionClientManage
{
    /// <summary>
    /// 客户资料内容是否被修改
    /// </summary>
    public delegate void CheckValueChangedEventHandler(bool flag);
}

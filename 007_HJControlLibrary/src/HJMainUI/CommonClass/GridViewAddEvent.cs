namespace HJMainUI.CommonClass
{
    #region 事件定义
    /// <summary>
    /// 状态改变触发事件
    /// </summary>
    public delegate void ValueChangedEventHandler(object sender);
    /// <summary>
    /// 添加项触发事件
    /// </summary>
    public delegate void AddItemEventHandler(object obj);
    /// <summary>
    /// 移除项触发事件
    /// </summary>
    public delegate void RemoveItemEventHandler(object obj);
    /// <summary>
    /// 插入项触发事件
    /// </summary>
    public delegate void InsertItemEventHandler(object obj, int index);
    /// <summary>
    /// 清空触发事件
    /// </summary>
    public delegate void ClearItemsEventHandler();
    /// <summary>
    /// 添加键触发事件
    /// </summary>
    public delegate void AddKeyEventHandler(object key, object value);

    /// <summary>
    /// 移除键触发事件
    /// </summary>
    public delegate void RemoveKeyEventHandler(object obj);
    /// <summary>
    /// 清空键触发事件
    /// </summary>
    public delegate void ClearKeyEventHandler();
    #endregion
}

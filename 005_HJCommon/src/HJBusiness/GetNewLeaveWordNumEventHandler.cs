namespace HJCommon.HJBusiness
{
	/// <summary>
	/// GetNewLeaveWordNumEventHandler 获取新留言数量完成后
	/// </summary>
    public delegate void GetNewLeaveWordNumEventHandler(string errMsg, string Num);
}

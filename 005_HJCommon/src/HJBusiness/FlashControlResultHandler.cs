namespace HJCommon.HJBusiness
{
	/// <summary>
	/// FlashControlResultHandler响应监控软件发送的FlashControl命令,提交监控结果的事件
	/// </summary>
	public delegate void FlashControlResultHandler(string SNID,string ControlID,string ErrId,string Nick,string Note,string pname,string pTime);
}

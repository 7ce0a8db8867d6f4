using System;

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// BlankVisiterHandler 添加黑名单拜访代理
	/// </summary>
	public delegate void BlankVisiterHandler(string errMsg, string SNID,string ID,string Version,string BBTime,string BETime,string BReason,string ipAddress,string visitorName,string address);
}

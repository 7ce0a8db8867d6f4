using System.Data;

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadLoginInitializeDataEventHandler 下载登陆初始化数据的事件 
	/// </summary>
	public delegate void DownloadLoginInitializeDataEventHandler(System.Data.DataSet dsData,string commandID);
}

namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadNoteMessageCompletedEventHandler 下载提示信息的完成事件
	/// </summary>
	public delegate void DownloadNoteMessageCompletedEventHandler(string errMsg,string telphone,
		string systemtip,string requesttip,string leavewordtip,string questiontip,string logintip,string advantagetip);
}

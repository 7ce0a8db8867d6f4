namespace HJCommon.HJBusiness
{
	/// <summary>
	/// DownloadLeaveWordResponseCompletedEventHandler 下载留言回复编辑内容完成
	/// </summary>
	public delegate void DownloadLeaveWordResponseCompletedEventHandler(string errMsg,HJCommon.DataAccess.DatasetLeaveWordResponse dsLeaveWordResponse);
}

namespace HJCommon.HJBusiness
{
    /// <summary>
    /// DownloadVoipPhoneCompletedEventHandler 下载电话及电话默认客服对应的事件
    /// </summary>
    public delegate void DownloadVoipPhoneCompletedEventHandler(string errMsg, HJCommon.DataAccess.DataSetVoipPhone dsPhone, HJCommon.DataAccess.DataSetOperatorTelphone dsOperTel);
}

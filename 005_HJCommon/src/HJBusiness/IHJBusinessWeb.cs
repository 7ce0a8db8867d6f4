/*
 * Declares the callbacks and the interface for web-side queries of chat records, history,
 * provision messages, leave words and table versions. Each void method starts a request and
 * returns nothing, and its result comes back through the matching Completed event with errMsg
 * first. The count methods take the same filters as their list methods but no startRow and endRow,
 * so a caller can get the total first and then ask for one row range at a time.
 */
using HJCommon.DataAccess;

namespace HJCommon.HJBusiness
{
    #region 相关回调委托
    /// <summary>
    /// inviteType and chatDate come with the records, so a handler can tell which query a result
    /// belongs to.
    /// </summary>
    public delegate void WebDownloadChatRecordsCompletedEventHandler(string errMsg, DataSetChatRecords chatRecords, string inviteType, string chatDate);

    /// <summary>
    /// The snid argument ties the history records to the visitor they were asked for.
    /// </summary>
    public delegate void WebDownloadHistoryChatRecordsCompletedEventHandler(string errMsg, DataSetChatRecords chatRecords, string snid);

    public delegate void WebDownloadProvisionMessageCompletedEventHandler(string errMsg, DataSetProvisionMessage downMessage);

    public delegate void WebDownloadLeaveWordCompletedEventHandler(string errMsg, DataSetLeaveWord dsLeaveWord);

    /// <summary>
    /// Counts arrive as an int, ready for working out page ranges.
    /// </summary>
    public delegate void WebGetChatRecordCountCompletedEventHandler(string errMsg, int count);

    public delegate void WebGetHistoryChatRecordsCountCompletedEventHandler(string errMsg, int count);

    public delegate void WebGetLeaveWordCountCompletedEventHandler(string errMsg, int count);

    /// <summary>
    /// Unlike the other count callbacks, the value here is a string, not an int.
    /// </summary>
    public delegate void WebGetVersionCompletedEventHandler(string errMsg, string count);

    /// <summary>
    /// Only the records are passed, with no query values, so a handler cannot match this result to
    /// a particular request from the arguments.
    /// </summary>
    public delegate void WebGetChatRecordToExcelEventHandle(string errMsg, DataSetChatRecords chatRecords);
    #endregion
    /// <summary>
    /// Handlers should be attached before a method is called, because the result comes only through
    /// the event and not as a return value.
    /// </summary>
    public interface IHJBusinessWeb
    {
        //下载聊天记录事件
        event WebDownloadChatRecordsCompletedEventHandler WebDownloadChatRecordsCompleted;
        //下载历史聊天记录事件
        event WebDownloadHistoryChatRecordsCompletedEventHandler WebDownloadHistoryChatRecordsCompleted;
        //下载快捷短语事件
        event WebDownloadProvisionMessageCompletedEventHandler WebDownloadProvisionMessageCompleted;

        //获取留言信息事件
        event WebDownloadLeaveWordCompletedEventHandler WebDownloadLeaveWordCompleted;

        //获取聊天记录总数表行数事件
        event WebGetChatRecordCountCompletedEventHandler WebGetChatRecordCountCompleted;

        //获取历史聊天记录总数表行数事件
        event WebGetHistoryChatRecordsCountCompletedEventHandler WebGetHistoryChatRecordsCountCompleted;

        //获取留言信息总数表行数事件
        event WebGetLeaveWordCountCompletedEventHandler WebGetLeaveWordCountCompleted;

        //获取版本号时间事件
        event WebGetVersionCompletedEventHandler WebGetVersionCompleted;

        //获取EXCEL版的聊天记录列表事件
        event WebGetChatRecordToExcelEventHandle WebGetChatRecordToExcelCompleted;

        //下载聊天记录方法
        void WebDownloadChatRecordList(string inviteType, string[] opidList, string startTime, string endTime, string satiDegreeList,
            string[] sort, string chatStartTime, string chatEndTime, string startRow, string endRow, string Keyword, string NickName);



        //下载历史聊天记录方法
        void WebDownloadHistoryChatRecords(string SNID, string MemberNo);

        //获取聊天记录表总数方法
        void WebGetChatRecordCount(string inviteType, string[] opidList, string startTime, string endTime, string satiDegreeList,
            string[] sort, string chatStartTime, string chatEndTime, string Keyword, string NickName);

        //获取历史聊天记录表总数方法
        void WebGetHistoryChatRecordsCount(string SNID, string MemberNo);

        //获取EXCEL版的聊天记录列表方法
        void WebGetChatRecordToExcel(string inviteType, string[] opidList, string startTime, string endTime, string satiDegreeList,
    string[] sort, string chatStartTime, string chatEndTime, string startRow, string endRow, string Keyword, string NickName);



        //下载预设信息
        void WebDownloadProvisionMessage();

        //下载留言信息
        void WebDownloadLeaveWord(string findType, string deptID, string beginDate, string endDate, string startRow, string endRow, string tle, string isReply);

        //获取留言信息数量
        void WebGetLeaveWordCount(string findType, string deptID, string beginDate, string endDate, string tle, string isReply);

        //获取更新时间
        void WebGetVersion(string tableName);

    }
}

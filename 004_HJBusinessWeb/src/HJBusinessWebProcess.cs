/*
 * Receives web request replies and errors from the shared communication instance and dispatches
 * each successful reply by its type code to the chat record, leave word, provision message or
 * version handler. Errors are only logged.
 */
using System;
using HJCommon.HJBusiness;
using HJCommon.Helper;
using HJCommon.CommunicationWeb;
using HJCommon;
using HJBusinessWeb.HJBusinessWebFunLab;

namespace HJBusinessWeb
{
    public class HJBusinessWebProcess
    {
        LeaveWord lw = null;
        ProvisionMessage pm = null;
        ChatRecord cr = null;
        DownloadVersion dv = null;

        /// <summary>
        /// The reply handlers are subscribed before the four handler objects are created.
        /// </summary>
        public HJBusinessWebProcess()
        {
            CommunicationWebHelper.CommunicationInstance.RequestData.RecObjectSucessEvent += new WebReqSucessHandle(webRequestData_RecObjectSucessEvent);
            CommunicationWebHelper.CommunicationInstance.RequestData.RecErrorEvent += new WebReqErrorHandle(webRequestData_RecErrorEvent);
           
            lw = new LeaveWord();
            pm = new ProvisionMessage();
            cr = new ChatRecord();
            dv = new DownloadVersion();
        }

        /// <summary>
        /// Ignores null replies. A reply that is not an array leaves values null, so the Length
        /// trace throws into the catch below and no handler runs.
        /// </summary>
        void webRequestData_RecObjectSucessEvent(object RecObject, string serchType)
        {
            try
            {
                if (RecObject == null) return;
                Array values = RecObject as Array;

                string msg = string.Empty;
                LogHelp.Loghelp.trace("接受数据:" + serchType+"\n-------\n");
                LogHelp.Loghelp.trace("---总共" + values.Length + "行数据-------\n");

                // The codes match the "type" field set by the HJBusinessWeb request methods. An
                // unknown code is only written to the console.
                switch (serchType)
                {
                    case "7":
                        cr.WebDownloadHistroyChatRecords(RecObject);
                        break;
                    case "5":
                        cr.WebDownloadChatRecordList(RecObject);
                        break;
                    case "2":
                        lw.WebDownloadLeaveWord(RecObject);
                        break;
                    case "1":
                        lw.WebDownloadLeaveWordCount(RecObject);
                        break;
                    case "3":
                        pm.WebDownloadProvisionMessage(RecObject);
                        break;
                    case "4":
                        cr.WebGetChatRecordCount(RecObject);
                        break;
                    case "6":
                        dv.WebDownloadVersion(RecObject);
                        break;
                    case "8":
                        cr.WebChatRecordToExcel(RecObject);
                        break;
                    default:
                        ExceptionHelper.Instance.WriteConsoleLog("未处理的请求" + serchType);
                        break;

                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Instance.WriteConsoleLog("数据处理错误：" + ex.ToString());
            }

        
        }

        void webRequestData_RecErrorEvent(Exception e, string serchType)
        {
            // A failed request is written to the error log and the console. No completion event is
            // raised for it here.
            WriteLog.Instance.AppendErrorLog("通过WebService获取数据错误：" + serchType +" "+ e.ToString());         
            ExceptionHelper.Instance.WriteConsoleLog("获取数据错误：" + serchType + " " + e.ToString());
        }



    }
}

/*
 * Turns the client's settings, leave-word, company and report requests into command messages for
 * the business server, and passes server notifications on to subscribed handlers. Each request
 * method fills a MsgPack with a command code and positional string arguments. Some methods add the
 * current user or company id from HJSession. The pack is turned into a string with
 * CommunicationHelper.IXmlParse and sent to the server named by ServerEnum.BusinessServer, and no
 * method waits for or reads a reply. The On... methods hand their arguments to InvokeEvents, which
 * calls each subscriber in turn, moving the call onto a control's UI thread when needed and
 * catching failures inside the loop so one failing handler does not stop the rest.
 */
using System;
using System.Web;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJCommon.HJBusiness;
using HJBusiness.HJBusinessFunLab;

namespace HJBusiness
{
    /// <summary>
    /// 为客户端一般业务处理控件添加基本方法
    /// </summary>
    public partial class HJBusinessControl : IHJBusinessControl
    {
        /// <summary>
        /// 添加监控过滤码
        /// </summary>
        public void SysMonitorFilterAdd(HJCommon.DataAccess.DataSetMonitorFilter.MonitorFilterRow newRow)
        {
            // The arguments are positional, and the ID is left out because this is an add, while
            // the modify request sends it first.
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9210";
            mpSend.commandArgs = new string[] { newRow.OpID, newRow.FilterType, newRow.FilterName, newRow.FilterCode };

            // toStringPack gets the same IXmlParse that then sends the text, and every request
            // method here follows these same two steps.
            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 修改监控过滤码
        /// </summary>
        public void SysMonitorFilterMofify(HJCommon.DataAccess.DataSetMonitorFilter.MonitorFilterRow modifyRow)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9212";
            // Carries the same fields as the add request (code 9210) with the row ID in front, so
            // the argument count grows from four to five.
            mpSend.commandArgs = new string[] { modifyRow.ID, modifyRow.OpID, modifyRow.FilterType, modifyRow.FilterName, modifyRow.FilterCode };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 删除监控过滤码
        /// </summary>
        public void SysMonitorFilterDelete(string deleteID)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9214";
            // Only the ID and the acting user from the session are sent, and the row's other
            // fields are not part of a delete.
            mpSend.commandArgs = new string[] { deleteID, HJSession.Instance.Credential.UserId };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载过滤码设置
        /// </summary>
        public void DownloadMonitorFilter()
        {
            MsgPack mpSend = new MsgPack();
            // The request carries only its command code, with no arguments.
            mpSend.commandCode = "9011";
            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载问候语设置
        /// </summary>
        void IHJBusinessControl.DownloadLanguageHelloMessage()
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9012";
            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 修改问候语言
        /// </summary>
        public void SysLanguageHelloMessageModify(HJCommon.DataAccess.DataSetHelloMessage.AutoMessageRow modifyRow)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9222";
            // Only MessageContent goes through HttpUtility.UrlEncode (UTF-8, spaces become '+',
            // other unsafe characters become %XX), while ID, language, operator, order and type go
            // as they are, with ShowOrder turned to text by ToString.
            mpSend.commandArgs = new string[] { modifyRow.ID, modifyRow.LanguageID, modifyRow.OperID, HttpUtility.UrlEncode(modifyRow.MessageContent), modifyRow.ShowOrder.ToString(), modifyRow.MsgType };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 添加问候语言
        /// </summary>
        public void SysLanguageHelloMessageAdd(HJCommon.DataAccess.DataSetHelloMessage.AutoMessageRow newRow)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9220";
            // Uses the same layout as the modify request (code 9222) minus the leading ID, giving
            // five arguments instead of six.
            mpSend.commandArgs = new string[] { newRow.LanguageID, newRow.OperID, HttpUtility.UrlEncode(newRow.MessageContent), newRow.ShowOrder.ToString(), newRow.MsgType };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 删除问候语言
        /// </summary>
        public void SysLanguageHelloMessageDelete(string deleteID)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9221";
            // Command 9221 is shared with InviteWordDelete, and the literal second argument, "E"
            // here and "B" there, is the only difference between the two requests.
            mpSend.commandArgs = new string[] { deleteID, "E" };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 邀请字眼修改
        /// </summary>
        public void InviteWordModify(HJCommon.DataAccess.DataSetInviteWord.InviteWordRow modifyRow)
        {
            MsgPack mpSend = new MsgPack();
            // Uses the same code 9222 and the same six-argument layout as
            // SysLanguageHelloMessageModify, so both kinds of row travel in one message form.
            mpSend.commandCode = "9222";
            mpSend.commandArgs = new string[] { modifyRow.ID, modifyRow.LanguageID, modifyRow.OperID, HttpUtility.UrlEncode(modifyRow.MessageContent), modifyRow.ShowOrder.ToString(), modifyRow.MsgType };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 添加邀请字眼
        /// </summary>
        public void InviteWordAdd(HJCommon.DataAccess.DataSetInviteWord.InviteWordRow newRow)
        {
            MsgPack mpSend = new MsgPack();
            // Mirrors SysLanguageHelloMessageAdd on code 9220, including the URL-encoded message
            // text and the missing ID.
            mpSend.commandCode = "9220";
            mpSend.commandArgs = new string[] { newRow.LanguageID, newRow.OperID, HttpUtility.UrlEncode(newRow.MessageContent), newRow.ShowOrder.ToString(), newRow.MsgType };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 添加邀请字眼序列
        /// </summary>
        public void InviteWordSetAdd(HJCommon.DataAccess.DataSetInviteWord.InviteWordRow newRow, RecordItem[] items)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9224";
            // Unlike InviteWordAdd, no message text is sent as an argument. The entries travel in
            // the datas field as the given RecordItem array, and only language, operator and type
            // go as arguments.
            mpSend.commandArgs = new string[] { newRow.LanguageID, newRow.OperID, newRow.MsgType};
            mpSend.datas = items;

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 删除邀请字眼
        /// </summary>
        public void InviteWordDelete(string deleteID)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9221";
            // Pairs with SysLanguageHelloMessageDelete on code 9221 and differs from it only in
            // the literal "B".
            mpSend.commandArgs = new string[] { deleteID, "B" };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// Sends a binding request whose command code is chosen by the caller. The session's
        /// company and user ids come first, then the seven text values in the order given.
        /// </summary>
        public void NodeMessageBind(string commandid, string telphone, string systemtip, string requesttip, string leavewordtip, string questiontip,string logintip,string advantagetip)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = commandid;
            mpSend.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId,HJSession.Instance.Credential.UserId, telphone, systemtip, requesttip, leavewordtip ,questiontip, logintip, advantagetip};

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        public void DownloadNodeMessageBind()
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9704";
            // The binding is looked up by the session user id alone, with no company id.
            mpSend.commandArgs = new string[] { HJSession.Instance.Credential.UserId };
            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// Cancels using the session's company and user id, the same two values NodeMessageBind
        /// puts first.
        /// </summary>
        public void NodeMessageBindCancel()
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9702";
            mpSend.commandArgs = new string[] {  HJSession.Instance.Credential.CompanyId, HJSession.Instance.Credential.UserId };
            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载封锁IP
        /// </summary>
        public void DownloadBlankIP()
        {
            MsgPack mpSend = new MsgPack();
            // Like the other download requests without parameters, only the command code is sent,
            // with no user or company id.
            mpSend.commandCode = "9013";
            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 取消封锁IP
        /// </summary>
        public void SysBlankIPUnBlank(string ID, string SNID)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9232";
            // The argument order is ID, acting user, SNID, so the session user sits between the
            // two caller values.
            mpSend.commandArgs = new string[] { ID, HJSession.Instance.Credential.UserId, SNID };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载留言
        /// </summary>
        public void DownloadLeaveWord(string findType, string deptID, string beginDate, string endDate)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9017";

            //userid;dept;findtype;deptid;begintime;endtime
            string sendstr = (HJSession.Instance.Credential.UserId + ";");
            // Fills the second field with "0" for a system administrator, otherwise the managed
            // department ids joined with commas, otherwise "-1". Example: user "u1" managing
            // {"3","7"} gives "u1;3,7" so far.
            if (HJSession.Instance.Credential.IsSystemAdministrator)
            {
                sendstr += "0";
            }
            else if (HJSession.Instance.Credential.ManagedDepartments.Length > 0)
            {
                string[] arrID = HJSession.Instance.Credential.ManagedDepartments;
                // A comma follows every id except the last, so {"3","7"} yields "3,7" and a single
                // id yields just that id.
                for (int i = 0; i < arrID.Length; i++)
                {
                    sendstr += arrID[i];
                    if (i != (arrID.Length - 1))
                    {
                        sendstr += ",";
                    }
                }
            }
            else
            {
                sendstr += "-1";
            }

            // Example: findType "a", an empty deptID and dates "d1" and "d2" extend "u1;3,7" to
            // "u1;3,7;a;;d1;d2".
            sendstr += (";" + findType + ";" + deptID + ";" + beginDate + ";" + endDate);
            // Split keeps empty entries, so that example becomes six arguments with an empty
            // fourth one. Any ';' inside an argument would add extra fields and shift the later
            // ones, so arguments must not contain it.
            mpSend.commandArgs = sendstr.Split(';');

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载留言回复
        /// </summary>
        public void DownloadLeaveWordResponse(string id)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9261";
            // Only the caller's id is sent, with no session value.
            mpSend.commandArgs = new string[] { id };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 留言阅读人数变更
        /// </summary>
        public void LeaveWordReaderChanged(string ID)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9240";
            // The reader sent is always the signed-in session user, never a caller value.
            mpSend.commandArgs = new string[] { ID, HJSession.Instance.Credential.UserId };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 留言转交
        /// </summary>
        public void LeaveWordMove(string ID, string receiveOpID, string moveRemark, string fileURL)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9241";
            // The sender of the transfer comes from the session, while the receiver, remark and
            // file URL come from the caller in that order.
            mpSend.commandArgs = new string[] { ID, HJSession.Instance.Credential.UserId, receiveOpID, moveRemark, fileURL };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载留言附件
        /// </summary>
        public void LeaveWordFileDownload(string ID, string fileURL)
        {
            MsgPack mpSend = new MsgPack();
            // Both the ID and the file URL come from the caller, and no session value is added.
            mpSend.commandCode = "9243";
            mpSend.commandArgs = new string[] { ID, fileURL };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 完成留言回复
        /// </summary>
        public void LeaveWordResponse(string ID, string remark)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9244";
            // This overload (code 9244) adds the session user. The four-argument overload below
            // uses code 9260 and sends an operator name given by the caller instead.
            mpSend.commandArgs = new string[] { ID, HJSession.Instance.Credential.UserId, remark };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 回复留言
        /// </summary>
        public void LeaveWordResponse(string ID, string operatorName, string responseSubject, string responseContent)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9260";
            // Subject and content are sent as given, without the URL encoding the hello-message
            // and invite-word requests apply.
            mpSend.commandArgs = new string[] { ID, operatorName, responseSubject, responseContent };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 删除留言
        /// </summary>
        public void LeaveWordDelete(string ID)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9246";
            // A delete sends nothing but the ID, with no acting user, unlike
            // SysMonitorFilterDelete.
            mpSend.commandArgs = new string[] { ID };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 留言添加备注
        /// </summary>
        public void LeaveWordAddRemark(string ID, string remark, string fileURL, string state)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9247";
            // Unlike LeaveWordResponse, no session user is added, and the four caller values go in
            // the order given.
            mpSend.commandArgs = new string[] { ID, remark, fileURL, state };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载公司基本信息
        /// </summary>
        public void DownloadCompanyInformation()
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9019";
            // The company is always the one in the session credential, so callers cannot ask for
            // another.
            mpSend.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 修改公司信息
        /// </summary>
        public void CompanyModify(HJCommon.DataAccess.DataSetCompany.CompanyRow modifyRow)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9253";

            // Joins the eighteen row fields with ';' and splits them again below, giving eighteen
            // arguments in this fixed order. A null string property joins as an empty field, but a
            // ';' inside any value, such as an address, would split it and shift every later
            // field.
            string key = modifyRow.ID + ";" + modifyRow.CompanyID + ";" +
                modifyRow.CompanyName + ";" +                        
                modifyRow.Contacter + ";" +
                modifyRow.Email + ";" +
                modifyRow.Telphone + ";" +
                modifyRow.Mobile + ";" +
                modifyRow.Fax + ";" +
                modifyRow.Industry + ";" +
                modifyRow.Country + ";" +
                modifyRow.Province + ";" +
                modifyRow.City + ";" +
                modifyRow.Postcode + ";" +
                modifyRow.Address + ";" +
                modifyRow.Url + ";" +
                modifyRow.Remark + ";" +
                modifyRow.QQCode + ";" +
                modifyRow.MSN;
            mpSend.commandArgs  = key.Split(';');
                        
            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载用户产品信息
        /// </summary>
        public void DownloadProductUserInfo()
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9020";
            // Takes the company id from the session, as DownloadCompanyInformation does.
            mpSend.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载报表数据
        /// </summary>
        public void DownloadReportData(string reportType, string dateType, string beginDate, string endDate)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9021";
            // The order sent differs from the parameter order: company id, begin and end dates,
            // then report type and date type.
            mpSend.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId, beginDate, endDate, reportType, dateType };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 下载值班统计
        /// </summary>
        public void DownloadWorkingReport(string dateType, string beginDate, string endDate)
        {
            MsgPack mpSend = new MsgPack();
            mpSend.commandCode = "9500";
            // Unlike DownloadReportData, no company id is added, and only the three caller values
            // go.
            mpSend.commandArgs = new string[] { dateType, beginDate, endDate };

            string s = mpSend.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.BusinessServer.ToString(), s);
        }

        /// <summary>
        /// 显示访客页面监控统计
        /// </summary>
        public void TESTpageNum()
        {
            // Reads five static counters on VisiterPageMonitor into one status text and sends
            // nothing to the server.
            string s = "收到动态数据9070[" +
                VisiterPageMonitor.a90700.ToString() + "]、固定数据9070[" +
                VisiterPageMonitor.a90701.ToString() + "]9071退出[" +
                VisiterPageMonitor.a90710.ToString() + "]，其中未正确匹配到的[" +
                VisiterPageMonitor.a9070E.ToString() + "]不正确的9071数量[" +
                VisiterPageMonitor.a9071E.ToString()+"]";
            OnPopWin(new PopMessage(s,null,false));
        }

        /// <summary>
        /// 调用委托
        /// </summary>
        /// <param name="Event">委托的引用</param>
        /// <param name="args">委托带的参数</param>
        public void InvokeEvents(Delegate Event, params object[] args)
        {
            // A null delegate has no subscribers, so nothing is invoked. The On... methods below
            // also check for null before calling.
            if (Event == null)
                return;


            // Each subscriber is called on its own, so an exception in one is caught and the loop
            // goes on to the next.
            Delegate[] dels = Event.GetInvocationList();
            foreach (Delegate del in dels)
            {

                // Only a subscriber whose Target is a Control needing marshalling is sent to its
                // UI thread. Static handlers (Target null), other objects and controls already on
                // their thread run directly on the calling thread.
                Control ctrol = del.Target as Control;
                if (ctrol != null && ctrol.InvokeRequired)
                {
                    try
                    {
                        // A control that is being disposed is skipped. Control.Invoke blocks this
                        // thread until the UI thread has run the handler.
                        if (ctrol.Disposing)
                            continue;
                        ctrol.Invoke(del, args);
                    }
                    catch (Exception ex)
                    {
                        // The exception logged by email carries only the target's ToString text,
                        // not the caught exception's details.
                        ex = new Exception(del.Target.ToString());
                        ExceptionHelper.Instance.WriteEmailLog(ex, false, "");
                    }
                }
                else
                {
                    try
                    {
                        // DynamicInvoke binds args to the handler's parameters at run time. A
                        // count or type mismatch, or an exception thrown by the handler, arrives
                        // in the catch below, with handler exceptions wrapped in
                        // TargetInvocationException.
                        del.DynamicInvoke(args);
                    }
                    catch (Exception ex)
                    {
                        // Failures on this path go to the console log rather than the email log
                        // used for UI-thread failures.
                        ExceptionHelper.Instance.WriteConsoleLog("发生一次异步调用错误！"+ex.ToString());
                    }


                }
            }

        }

        /// <summary>
        /// 对加载的占位方法函数处理
        /// </summary>
        public void OnReConnectFlagsignFunction(bool way)
        {
            if (OnReConnectFlagsign != null)
                InvokeEvents(OnReConnectFlagsign, way);
        }

        /// <summary>
        /// 绑定收到视频聊天邀请
        /// </summary>
        public void OnVideoInviteMsgComing(string groupid, string roomid, string fromId, string toId)
        {
            if (VideoInviteMsgComing != null)
                InvokeEvents(VideoInviteMsgComing,groupid, roomid, fromId, toId);
        }

        /// <summary>
        /// 绑定收到视频聊天邀请回复
        /// </summary>
        public  void OnVideoInviteResoultMsg(string groupid, string roomid, string fromId, string toId, string state)
        {
            if (VideoInviteResoultMsg != null)
                InvokeEvents(this.VideoInviteResoultMsg,groupid, roomid, fromId, toId, state);
        }

        /// <summary>
        /// 绑定某人退出视频
        /// </summary>
        public void OnExitVideoChat(string groupid, string fromId)
        {
            if(ExitVideoChat!=null)
                InvokeEvents(ExitVideoChat, groupid, fromId);
        }

        /// <summary>
        /// 连接和重连事件
        /// </summary>
        public void OnConnectedOrReConnectedf()
        {
            if (OnConnectedOrReConnected != null)
                InvokeEvents(OnConnectedOrReConnected, null);
        }

        /// <summary>
        /// 开启通话房间
        /// </summary>
        public void OnInitAudioChatGroup(string groupid, string roomId, string[] userids)
        {
            if (InitAudioChatGroup != null)
                InvokeEvents(InitAudioChatGroup, groupid, roomId, userids);
        }

        /// <summary>
        /// 有人进入或离开通话房间
        /// </summary>
        public void OnEnterOrOutAudioChat(string groupid, string command, string userid)
        {
            if (EnterOrOutAudioChat != null)
                InvokeEvents(EnterOrOutAudioChat,groupid, command, userid);
        }


        /// <summary>
        /// 收到语音通话邀请
        /// </summary>
        public void OnAudioInviteMsgComing(string groupid, string roomId, string inviterId, string replay)
        {

            if (AudioInviteMsgComing != null)
            {
                InvokeEvents(AudioInviteMsgComing, groupid, roomId, inviterId, replay);
                
            }
        }

        /// <summary>
        /// This method is virtual, as are several notifiers below, so a derived class can replace
        /// how the notification is raised. The bool is boxed like any other argument.
        /// </summary>
        public virtual void OnInviteVisiterResult(bool result, string SNID, string PageId)
        {
            if (InviteVisiterResult != null)
                InvokeEvents(InviteVisiterResult,result, SNID, PageId);
        }

        public virtual void OnVisiterInputProView(string GroupId, string Msg)
        {
            if (VisiterInputProView != null)
                InvokeEvents(VisiterInputProView, GroupId, Msg);
        }

        /// <summary>
        /// Forwards all ten values in their declared order. A handler with a different parameter
        /// list makes the call fail, and the failure is only logged.
        /// </summary>
        public virtual void OnBlankVisiter(string errMsg, string SNID, string ID, string Version, string BBTime, string BETime, string BReason, string ipAddress, string visitorName, string address)
        {
            if (BlankVisiter != null)
                InvokeEvents(BlankVisiter, errMsg, SNID, ID, Version, BBTime, BETime, BReason, ipAddress, visitorName, address);
        }

        public virtual void OnVisiterChangeName(string SNID, string newName)
        {
            if (VisiterChangeName != null)
                InvokeEvents(VisiterChangeName, SNID, newName);
        }

        public virtual void OnFlashControlResult(string SNID, string ControlID, string ErrId, string Nick, string Note, string pname, string pTime)
        {
            // Raises the event field named FlashControResult, with the seven values kept in
            // parameter order.
            if (FlashControResult != null)
                InvokeEvents(FlashControResult, SNID, ControlID, ErrId, Nick, Note, pname, pTime);
        }

        /// <summary>
        /// 响应访客提交电子问卷的通知
        /// </summary>
        public void OnVisiterEPaperSubmit(string Snid, string Infos,string groupid)
        {
            // Unlike the neighbouring notifiers this method is not virtual, and its three values
            // go in parameter order.
            if (VisiterEPaperSubmit != null)
                InvokeEvents(VisiterEPaperSubmit, Snid, Infos, groupid);
        }

        /// <summary>
        /// Hands the five values in declared order to the FileAndPageSendingMsg subscribers through
        /// InvokeEvents.
        /// </summary>
        public virtual void OnFileAndPageSendingMsg(string groupId, string SendingType, string fromId, string toId, string Data)
        {
            if (FileAndPageSendingMsg != null)
                InvokeEvents(FileAndPageSendingMsg, groupId, SendingType, fromId, toId, Data);
        }
    }
}

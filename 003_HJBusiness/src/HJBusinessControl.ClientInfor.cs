/*
 * Sends client-information, system-function, new-leave-word-count and phone-number-server requests
 * to the server, and passes incoming results and broadcasts on to subscribers of this controller's
 * events. Each request method builds a MsgPack with a command code and a positional string array,
 * serializes it with the static CommunicationHelper.IXmlParse, and sends it on the CommandSocket
 * channel. None of these methods waits for a reply. Each On method checks its event for
 * subscribers and hands the event and an object array of its arguments to InvokeEvents. A result
 * that arrives while an event has no subscriber is dropped, so handlers must be attached first.
 */
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;

using HJCommon.HJBusiness;
using HJCommon; 
using HJEnum = HJCommon.HJEnum;


namespace HJBusiness
{
    /// <summary>
    /// 业务控制。
    /// 主要实现对协议的调用，将结果转发给UI。
    /// </summary>
    public partial class HJBusinessControl : IHJBusinessControl
    {
        /// <summary>
        /// 转发留言已移动消息。
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="moveOpID"></param>
        /// <param name="receiveOpID"></param>
        /// <param name="moveRemark"></param>
        public void OnBroadCastLeaveWordMoved(string ID, string moveOpID, string receiveOpID, string moveRemark)
        {
            // With no handler attached, nothing is raised and the moved-leave-word notice is lost
            // rather than queued. Every On method in this file uses this same check-then-forward
            // shape.
            if (this.BroadCastLeaveWordMoved != null)
            {
                // InvokeEvents receives the delegate and the values as an untyped object array.
                // The compiler therefore does not check that their count and order match the
                // delegate, so changing a parameter means updating this array and the handler
                // signature together.
                this.InvokeEvents(this.BroadCastLeaveWordMoved, new object[] { ID, moveOpID, receiveOpID, moveRemark });
            }
        }

        /// <summary>
        /// 转发修改呼叫共享操作员问候语消息。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="operID"></param>
        /// <param name="helloMsg"></param>
        /// <param name="goodByMsg"></param>
        public void OnSysOperatorModifyHelloWord(string errMsg, string operID, string helloMsg, string goodByMsg)
        {
            if (this.SysOperatorModifyHelloWordCompleted != null)
            {
                // errMsg goes first, then the operator id and the two greeting texts. Most
                // completion forwarders below put errMsg first, while broadcast forwarders such as
                // the leave-word ones carry no errMsg.
                this.InvokeEvents(this.SysOperatorModifyHelloWordCompleted, new object[] { errMsg, operID, helloMsg, goodByMsg });
            }
        }

        /// <summary>
        /// 转发有新的留言广播消息。
        /// </summary>
        /// <param name="newRow"></param>
        public void OnBroadCastLeaveWordAdded(DataSetLeaveWord.LeaveWordRow newRow)
        {
            if (this.BroadCastLeaveWordAdded != null)
            {
                // The typed row goes into the array as one element rather than being split into
                // its columns.
                this.InvokeEvents(this.BroadCastLeaveWordAdded, new object[] { newRow });
            }
        }

        /// <summary>
        /// Forwards a newly added leave-word response row to BroadCastLeaveWordResponseAdded as a
        /// one-element array, like the leave-word row above.
        /// </summary>
        public void OnBroadCastLeaveWordResponseAdded(DatasetLeaveWordResponse.LeaveWordResponseRow newRow)
        {
            if (this.BroadCastLeaveWordResponseAdded != null)
            {
                this.InvokeEvents(this.BroadCastLeaveWordResponseAdded, new object[] { newRow });
            }
        }

        /// <summary>
        /// 转发下载公司信息结果。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dsCompany"></param>
        public void OnDownloadCompanyInformationCompleted
            (string errMsg, DataSetCompany dsCompany)
        {
            if (this.DownloadCompanyInformationCompleted != null)
            {
                // The company data set is added to the array as it is, next to errMsg, and this
                // method neither reads nor null-checks it.
                this.InvokeEvents(this.DownloadCompanyInformationCompleted, new object[] { errMsg, dsCompany });
            }
        }

        /// <summary>
        /// Forwards the outcome of a company change: errMsg and the single modified company row, in
        /// that order, to CompanyModifyCompleted.
        /// </summary>
        public void OnCompanyModifyCompleted
            (string errMsg, DataSetCompany.CompanyRow modifyRow)
        {
            if (this.CompanyModifyCompleted != null)
            {
                this.InvokeEvents(this.CompanyModifyCompleted, new object[] { errMsg, modifyRow });
            }
        }

        /// <summary>
        /// Passes the product data set result on to DownloadProductUserInfoCompleted; the method
        /// name lacks the Completed suffix that the event carries.
        /// </summary>
        public void OnDownloadProductUserInfo(string errMsg, DataSetProductInfo dsProduct)
        {
            if (this.DownloadProductUserInfoCompleted != null)
            {
                this.InvokeEvents(this.DownloadProductUserInfoCompleted, new object[] { errMsg, dsProduct });
            }
        }

        /// <summary>
        /// Passes an operator state change on as two strings, operator id first and state id
        /// second.
        /// </summary>
        public void OnClientStateChanged(string OPID, string StateId)
        { //响应转发该方法
            // ClientStateChanged is read here without "this.", but it refers to the same member
            // that the qualified checks elsewhere use.
            if (ClientStateChanged != null)
            {
                this.InvokeEvents(this.ClientStateChanged, new object[] { OPID, StateId });
            }
        }

        /// <summary>
        /// Declared virtual, so a derived class can override how this add-result is forwarded. An
        /// override that does not call this version stops OnCliectInfoAddResult from being raised
        /// through this path.
        /// </summary>
        public virtual void OnCliectInfoAddResultComing(string errMsg, string groupId, string RecordID, string CreateDate)
        {
            if (this.OnCliectInfoAddResult != null)
            {
                // The four strings keep the order errMsg, groupId, RecordID, CreateDate.
                this.InvokeEvents(this.OnCliectInfoAddResult, new object[] { errMsg, groupId, RecordID, CreateDate });
            }
        }

        /// <summary>
        /// 转发弹窗消息。
        /// </summary>
        /// <param name="pm"></param>
        public void OnPopWin(PopMessage pm)
        {
            // The PopMessage is forwarded as a single element, and its content is not inspected
            // here.
            if (this.PopMessageComing != null)
            {
                this.InvokeEvents(this.PopMessageComing, new object[] { pm });
            }
        }


        #region 抢单

        #region 是否自动抢单（快捷按钮）
        /// <summary>
        /// 当修改是否自动抢单完成时发生。
        /// </summary>
        public event MovePromptModifyCompletedEventHandler MovePromptModifyCompleted;

        /// <summary>
        /// 自动抢单广播。
        /// </summary>
        public event BroadCastMovePromptModifyEventHandler BroadCastMovePromptModify;
        
        /// <summary>
        /// 当修改抢单状态完成时发生。
        /// </summary>
        /// <param name="errMsg"></param>
        public void OnModifyMovePromptComplete(string errMsg)
        {
            // Only errMsg is forwarded, so subscribers learn that the change finished but not the
            // new setting. The setting itself travels through OnBroadCastMovePromptModify below.
            if (this.MovePromptModifyCompleted != null)
            {
                this.InvokeEvents(this.MovePromptModifyCompleted, new object[] { errMsg });
            }
        }

        /// <summary>
        /// 当抢单状态改变时发生。
        /// </summary>
        /// <param name="isPrompt"></param>
        public void OnBroadCastMovePromptModify(bool isPrompt)
        {
            if (this.BroadCastMovePromptModify != null)
            {
                // The bool is boxed into the object array as the only argument.
                this.InvokeEvents(this.BroadCastMovePromptModify, new object[] { isPrompt });
            }
        }
        #endregion

        #region 电话自动清单
        /// <summary>
        /// 当电话自动清单模式完成时发生。
        /// </summary>
        public event AutoDistributeModifyCompletedEventHandler AutoDistributeModifyCompleted;

        /// <summary>
        /// 自动清单广播。
        /// </summary>
        public event BroadCastAutoDistributeModifyEventHandler BroadCastAutoDistributeModify;

        /// <summary>
        /// 当修改自动清单完成时发生。
        /// </summary>
        /// <param name="errMsg"></param>
        public void OnModifyAutoDistributeComplete(string errMsg)
        {
            // Mirrors the move-prompt pair above: this completion carries only errMsg, and the new
            // automatic-distribution flag arrives through OnBroadCastAutoDistributeModify.
            if (this.AutoDistributeModifyCompleted != null)
            {
                this.InvokeEvents(this.AutoDistributeModifyCompleted, new object[] { errMsg });
            }
        }

        /// <summary>
        /// 当自动清单状态改变时发生。
        /// </summary>
        /// <param name="isAuto"></param>
        public void OnBroadCastAutoDistributeModify(bool isAuto)
        {
            if (this.BroadCastAutoDistributeModify != null)
            {
                this.InvokeEvents(this.BroadCastAutoDistributeModify, new object[] { isAuto });
            }
        }
        #endregion

        #endregion


        #region 下载客户端信息

        /// <summary>
        /// Raised by OnDownloadClientInforCompleted below. Unlike most events here, its name has no
        /// Completed suffix, although its delegate type does.
        /// </summary>
        public event DownloadClientInforCompletedEventHandler DownloadClientInfor;

        /// <summary>
        /// 当收到下载客户端信息报文时引发该事件。
        /// </summary>
        public void OnDownloadClientInforCompleted(string errMsg, DataSetClientInfor.ClientInforDataTable clientInfor, string module)
        {
            if (this.DownloadClientInfor != null)
            {
                // The module string is forwarded with the table; it is the same kind of value that
                // DownloadClientListInfor sends as its last argument.
                this.InvokeEvents(this.DownloadClientInfor, new object[] { errMsg, clientInfor, module });
            }
        }

        /// <summary>
        /// 下载客户端信息。
        /// </summary>
        /// <param name="country"></param>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="creator"></param>
        /// <param name="modifyMan"></param>
        /// <param name="dateType"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="module"></param>
        public void DownloadClientListInfor(string country, string province, string city, string creator, string modifyMan, string dateType, string beginDate, string endDate, string module)
        {
            // Every request method in this file follows this path: create a MsgPack, set its
            // command code and, where needed, its argument array, serialize it, then send the
            // text.
            MsgPack msg = new MsgPack();
            msg.commandCode = "9400";
            // The nine filters go out by position in exactly this order, with module last. They
            // are all strings, so dates travel in whatever text format the caller supplies, and
            // empty or null values are passed through unchecked.
            msg.commandArgs = new string[] { country, province, city, creator, modifyMan, dateType, beginDate, endDate, module };
            // Serializing and sending both go through the static CommunicationHelper.IXmlParse, so
            // it must be assigned before any request method here runs.
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            // ServerEnum.CommandSocket.ToString() yields the enum member name "CommandSocket",
            // which becomes the channel key given to SendMsg. Nothing here waits for or returns a
            // reply.
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }

        #endregion

        #region 修改客户端信息

        /// <summary>
        /// 客户端信息修改完成。
        /// </summary>
        public event ModifyClientInforCompletedEventHandler ModifyClientInforCompleted;

        /// <summary>
        /// 客户端信息修改。
        /// </summary>
        /// <param name="id"></param>
        /// <param name="companyId"></param>
        /// <param name="recordId"></param>
        /// <param name="createDate"></param>
        /// <param name="createManId"></param>
        /// <param name="createMan"></param>
        /// <param name="updateDate"></param>
        /// <param name="updateManID"></param>
        /// <param name="updateMan"></param>
        /// <param name="companyName"></param>
        /// <param name="realName"></param>
        /// <param name="address"></param>
        /// <param name="url"></param>
        /// <param name="tel"></param>
        /// <param name="snId"></param>
        /// <param name="sex"></param>
        /// <param name="duty"></param>
        /// <param name="country"></param>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="postCode"></param>
        /// <param name="tel1"></param>
        /// <param name="tel2"></param>
        /// <param name="tax"></param>
        /// <param name="email"></param>
        /// <param name="msn"></param>
        /// <param name="qq"></param>
        /// <param name="remark"></param>
        /// <param name="module"></param>
        public void ModifyClientInfor(string id, string companyId, string recordId, string createDate, string createManId, string createMan, string updateDate, string updateManID, string updateMan, string companyName, 
            string realName, string address, string url, string tel, string snId, string sex, string duty, string country, string province, string city, string postCode, string tel1, string tel2, 
            string tax, string email, string msn, string qq, string remark, string module)
        {
            MsgPack msg = new MsgPack();
            // Command 9402 carries the whole client record, not just the changed fields.
            msg.commandCode = "9402";
            // Twenty-nine values are sent by position: ids and creation data, then update data,
            // company and contact details, location, phone numbers, messaging ids, remark, and
            // module last. Swapping two string parameters compiles fine but puts each value in the
            // other's slot.
            msg.commandArgs = new string[] { id, companyId, recordId, createDate, createManId, createMan, updateDate, 
                updateManID, updateMan, companyName, realName, address, url, tel, snId, sex, duty, country, province, 
                city, postCode, tel1, tel2, tax, email, msn, qq, remark, module };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg); 
        }

        /// <summary>
        /// 客户端信息修改完成事件。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="modifyRow"></param>
        /// <param name="module"></param>
        public void OnModifyClientInforCompleted(string errMsg, DataSetClientInfor.ClientInforRow modifyRow, string module)
        {
            if (this.ModifyClientInforCompleted != null)
            {
                // errMsg, the modified typed row and module are forwarded in that order.
                this.InvokeEvents(this.ModifyClientInforCompleted, new object[] { errMsg, modifyRow, module });
            }
        }

        #endregion

        #region 删除客户信息

        /// <summary>
        /// 当删除客户信息完成时发生。
        /// </summary>
        public event DeleteClientInforCompletedEventHandler DeleteClientInforCompleted;

        /// <summary>
        /// 删除客户信息。
        /// </summary>
        /// <param name="id"></param>
        /// <param name="createDate"></param>
        public void DeleteClientInfor(string id, string createDate)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9403";
            // The delete request sends both id and createDate, while the completion forwarder
            // below hands back only errMsg and id.
            msg.commandArgs = new string[] { id, createDate };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg); 
        }

        /// <summary>
        /// 当删除客户信息完成时引发该事件。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="id"></param>
        public void OnDeleteCientInforCompleted(string errMsg, string id)
        {
            // The method name is spelled "Cient", while the event it raises is
            // DeleteClientInforCompleted; callers must use the name exactly as written.
            if (this.DeleteClientInforCompleted != null)
            {
                this.InvokeEvents(this.DeleteClientInforCompleted, new object[] { errMsg, id });
            }
        }

        #endregion


        #region 本系统的主界面和弹窗展示功能版本

        public void DownloadSystemFunction()
        {
            MsgPack msg = new MsgPack();
            // No argument array is assigned for 9022, so commandArgs stays at whatever MsgPack
            // starts with.
            msg.commandCode = "9022";            
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }

        /// <summary>
        /// 当下载系统功能和版本时引发该事件。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="versionNo"></param>
        /// <param name="versionName"></param>
        /// <param name="functions"></param>
        public void OnDownloadSystemFunctionCompleted(string errMsg, string versionNo, string versionName, string functions)
        {
            // The version number, version name and functions text are forwarded as separate
            // strings, and the functions text is not parsed here.
            if (this.DownloadSystemFunctionCompleted != null)
            {
                this.InvokeEvents(this.DownloadSystemFunctionCompleted, new object[] { errMsg, versionNo, versionName, functions });
            }
        }



        #endregion

        #region  获取新留言数
        public void GetNewLeaveWordNum()
        {
            MsgPack msg = new MsgPack();
            // Command 9249 also has no arguments. OnGetNewLeaveWordNumCompleted below takes the
            // count as a string, and nothing in this file converts it to a number.
            msg.commandCode = "9249";
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }
        /// <summary>
        /// 当获取新留言数时发生。
        /// </summary>
        public event GetNewLeaveWordNumEventHandler GetNewLeaveWordNumCompleted;

        /// <summary>
        /// 当获取新留言数时引发该事件。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="Num"></param>
        public void OnGetNewLeaveWordNumCompleted(string errMsg, string Num)
        {
            if (this.GetNewLeaveWordNumCompleted != null)
            {
                this.InvokeEvents(this.GetNewLeaveWordNumCompleted, new object[] { errMsg, Num });
            }
        }


        #endregion


        #region 电话服务器切换


        /// <summary>
        /// 下载号码服务器池事件
        /// </summary>
        public event DownloadVoipPhoneCompletedEventHandler DownloadVoipPhoneCompleted;

        /// <summary>
        /// 增加号码服务器完成事件
        /// </summary>
        public event VoipTelAddCompletedEventHandler VoipTelAddCompleted;

        /// <summary>
        /// 修改电话服务器号码事件
        /// </summary>
        public event VoipTelModifyCompletedEventHandler VoipTelModifyCompleted;

        /// <summary>
        /// 当删除电话服务器号码完成时发生。
        /// </summary>
        public event VoipTelDeleteCompletedEventHandler VoipTelDeleteCompleted;

        /// <summary>
        /// 当新增加电话服务器时发生。
        /// </summary>
        public event BroadCastVoipTelAddEventHandler BroadCastVoipTelAdd;

        /// <summary>
        /// 当电话服务器信息修改广播完成时发生。
        /// </summary>
        public event BroadCastVoipTelModifyEventHandler BroadCastVoipTelModify;

        /// <summary>
        /// 当删除电话服务器广播完成时发生。
        /// </summary>
        public event BroadCastVoipTelDeleteEventHandler BroadCastVoipTelDelete;

        /// <summary>
        /// 下载话单记录完成时发生。
        /// </summary>
        public event VoipRecordDownloadCompletedEventHandler VoipRecordDownloadCompleted;


        /// <summary>
        /// 当连接下载所有号码服务器时发生。
        /// </summary>
        public void DownloadVoipPhone()
        {
            MsgPack msg = new MsgPack();
            // Sends 9803 with no arguments. DownloadVoipOperator further down builds exactly the
            // same message, so the two calls look identical once sent.
            msg.commandCode = "9803";
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }

        /// <summary>
        /// 增加电话服务器号码。
        /// </summary>
        /// <param name="telNumber"></param>
        /// <param name="telType"></param>
        public void VoipTelAdd(string telNumber, string telType)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9820";
            // Only the telephone number and its type are sent. The number800 key that modify and
            // delete use is not part of an add request, but OnVoipTelAddCompleted takes a
            // number800 together with modifiedTime.
            msg.commandArgs = new string[] { telNumber, telType };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }

        /// <summary>
        /// 修改变换服务器号码。
        /// </summary>
        /// <param name="telNumber"></param>
        /// <param name="number800"></param>
        /// <param name="telType"></param>
        public void VoipTelModify(string telNumber, string number800, string telType)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9822";
            // Here number800 sits between telNumber and telType, a different layout from the add
            // request, so the three positions cannot be swapped.
            msg.commandArgs = new string[] { telNumber, number800, telType};
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg); 
        }

        /// <summary>
        /// 删除电话服务器号码。
        /// </summary>
        /// <param name="number800"></param>
        public void VoipTelDelete(string number800)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9824";
            // Deletion is keyed on number800 alone.
            msg.commandArgs = new string[] { number800 };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }

        /// <summary>
        /// 向服务器发送下载话务员话单记录请求。
        /// </summary>
        /// <param name="queryType"></param>
        /// <param name="queryValue"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public void DownloadOperatorVoipRecord(string queryType, string queryValue, string startTime, string endTime)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9814";
            // queryType and queryValue come first, then the time range. The operator request 9814
            // and the company request 9815 differ only by these two leading fields.
            msg.commandArgs = new string[] { queryType, queryValue, startTime, endTime };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }

        /// <summary>
        /// 向服务器发送下载公司话单记录请求。
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public void DownloadCompanyVoipRecord(string startTime, string endTime)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9815";
            msg.commandArgs = new string[] { startTime, endTime };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }


        /// <summary>
        /// 当收到号码下载数据集时触发。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dsPhone"></param>
        public void OnDownloadVoipPhoneCompleted(string errMsg, DataSetVoipPhone dsPhone)
        {
            // Raises DownloadVoipPhoneCompleted with a two-element array. OnDownloadVoipPhone
            // further down raises the same event with three elements, adding the
            // operator-telephone data set.
            if (this.DownloadVoipPhoneCompleted != null)
            {
                this.InvokeEvents(this.DownloadVoipPhoneCompleted, new object[] { errMsg, dsPhone });
            }
        }

        /// <summary>
        /// 当接收到增加号码完成报文时触发。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="number800"></param>
        /// <param name="modifiedTime"></param>
        public void OnVoipTelAddCompleted(string errMsg, string number800, string modifiedTime)
        {
            if (this.VoipTelAddCompleted != null)
            {
                this.InvokeEvents(this.VoipTelAddCompleted, new object[] { errMsg, number800, modifiedTime });
            }
        }

        /// <summary>
        /// 当电话服务器接收到修改完成时引发该事件。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="modifiedTime"></param>
        public void OnVoipTelModifyCompleted(string errMsg, string modifiedTime)
        {
            if (this.VoipTelModifyCompleted != null)
            {
                // Only errMsg and modifiedTime are forwarded, so this completion does not say
                // which number changed, unlike the modify broadcast below.
                this.InvokeEvents(this.VoipTelModifyCompleted, new object[] { errMsg, modifiedTime });
            }
        }

        /// <summary>
        /// 当电话服务器接收到删除完成时引发该事件。
        /// </summary>
        /// <param name="errMsg"></param>
        public void OnVoipTelDeleteCompleted(string errMsg)
        {
            if (this.VoipTelDeleteCompleted != null)
            {
                this.InvokeEvents(this.VoipTelDeleteCompleted, new object[] { errMsg });
            }
        }

        /// <summary>
        /// 当新增加电话服务器号码广播时引发该事件。
        /// </summary>
        /// <param name="telNumber"></param>
        /// <param name="number800"></param>
        /// <param name="telType"></param>
        /// <param name="modifiedTime"></param>
        public void OnBroadCastVoipTelAddCompleted(string telNumber, string number800, string telType, string modifiedTime)
        {
            if (this.BroadCastVoipTelAdd != null)
            {
                // Broadcasts carry no errMsg. telNumber, number800, telType and modifiedTime go
                // out in that order, a layout the modify broadcast shares.
                this.InvokeEvents(this.BroadCastVoipTelAdd, new object[] { telNumber, number800, telType, modifiedTime });
            }
        }

        /// <summary>
        /// 当修改电话服务器号码广播完成时引发该事件。
        /// </summary>
        /// <param name="telNumber"></param>
        /// <param name="number800"></param>
        /// <param name="telType"></param>
        /// <param name="modifiedTime"></param>
        public void OnBroadCastVoipTelModifyCompleted(string telNumber, string number800, string telType, string modifiedTime)
        {
            if (this.BroadCastVoipTelModify != null)
            {
                this.InvokeEvents(this.BroadCastVoipTelModify, new object[] { telNumber, number800, telType, modifiedTime });
            }
        }

        /// <summary>
        /// 当删除电话服务器号码广播完成时引发该事件。
        /// </summary>
        /// <param name="number800"></param>
        public void OnBroadCastVoipTelDeleteCompleted(string number800)
        {
            if (this.BroadCastVoipTelDelete != null)
            {
                // The delete broadcast carries only number800.
                this.InvokeEvents(this.BroadCastVoipTelDelete, new object[] { number800 });
            }
        }

        /// <summary>
        /// 当下载话单记录完成时引发该事件。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dsRecord"></param>
        public void OnVoipRecordDownload(string errMsg, DatasetVoipRecord dsRecord)
        {
            if(this.VoipRecordDownloadCompleted != null)
            {
                this.InvokeEvents(this.VoipRecordDownloadCompleted, new object[] { errMsg, dsRecord });
            }
        }

        #endregion


        #region 话务员添加号码服务器
        /// <summary>
        ///  话务员添加号码服务器完成事件
        /// </summary>
        public event VoipOperatorAddCompletedEventHandler VoipOperatorAddCompleted;

        /// <summary>
        /// 话务员修改号码服务器事件
        /// </summary>
        public event VoipOperatorModifyCompletedEventHandler VoipOperatorModifyCompleted;

        /// <summary>
        /// 话务员删除号码服务器
        /// </summary>
        public event VoipOperatorDeleteCompletedEventHandler VoipOperatorDeleteCompleted;

        /// <summary>
        /// 广播话务员话务员增加号码服务器事件
        /// </summary>
        public event BroadCastVoipOperatorAddEventHandler BroadCastVoipOperatorAdd;

        /// <summary>
        /// 广播话务员修改号码服务器事件
        /// </summary>
        public event BroadCastVoipOperatorModifyEventHandler BroadCastVoipOperatorModify;

        /// <summary>
        /// 当话务员删除电话服务器号码广播完成时发生。
        /// </summary>
        public event BroadCastVoipOperatorDeleteEventHandler BroadCastVoipOperatorDelete;



        /// <summary>
        /// 话务员添加号码服务器
        /// </summary>
        public void VoipOperatorAdd(string opid, string number800)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9800";
            // Code 9800 sends an operator id and a number800, while OnVoipOperatorAddCompleted
            // takes an id alongside errMsg.
            msg.commandArgs = new string[] { opid, number800 };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }

        /// <summary>
        /// 话务员修改号码服务器
        /// </summary>
        public void VoipOperatorModify(string id, string opid, string number800)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9801";
            // The first value, id, selects the existing entry; the operator id and number800 that
            // follow are the values sent for it.
            msg.commandArgs = new string[] { id, opid, number800 };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }


        /// <summary>
        /// 话务员下载所有话务员与分机
        /// </summary>
        public void DownloadVoipOperator()
        {
            MsgPack msg = new MsgPack();
            // Same code 9803 and same empty arguments as DownloadVoipPhone.
            msg.commandCode = "9803";
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }
        /// <summary>
        /// 话务员删除号码服务器
        /// </summary>
        public void VoipOperatorDelete(string id)
        {
            MsgPack msg = new MsgPack();
            msg.commandCode = "9802";
            // This delete is keyed on id only, unlike VoipTelDelete, which keys on number800.
            msg.commandArgs = new string[] { id };
            string sendMsg = msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse);
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.CommandSocket.ToString(), sendMsg);
        }

        /// <summary>
        /// 当收到号码下载数据集和话务员分机数据集时触发。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dsPhone"></param>
        /// <param name="dsOperTel"></param>
        public void OnDownloadVoipPhone(string errMsg, DataSetVoipPhone dsPhone, DataSetOperatorTelphone dsOperTel)
        {
            if (this.DownloadVoipPhoneCompleted != null)
            {
                // This raises DownloadVoipPhoneCompleted with three values, compared with two in
                // OnDownloadVoipPhoneCompleted. Which forwarder is called decides how many values
                // handlers are given.
                this.InvokeEvents(this.DownloadVoipPhoneCompleted, new object[] { errMsg, dsPhone, dsOperTel });
            }
        }


        /// <summary>
        ///   当话务员添加号码服务器完成时发生。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="id"></param>
        public void OnVoipOperatorAddCompleted(string errMsg, string id)
        {
            if (this.VoipOperatorAddCompleted != null)
            {
                this.InvokeEvents(this.VoipOperatorAddCompleted, new object[] { errMsg, id });
            }
        }

        /// <summary>
        ///  当电话服务器接收到修改完成时发生。
        /// </summary>
        /// <param name="errMsg"></param>
        public void OnVoipOperatorModifyCompleted(string errMsg)
        {
            // Only errMsg is forwarded for an operator modification.
            if (this.VoipOperatorModifyCompleted != null)
            {
                this.InvokeEvents(this.VoipOperatorModifyCompleted, new object[] { errMsg });
            }
        }

        /// <summary>
        /// 当电话服务器接收到删除完成时发生。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="id"></param>
        public void BroadCastVoipOperatorDeleteCompleted(string errMsg, string id)
        {
            // Despite its broadcast name, this method raises VoipOperatorDeleteCompleted with
            // errMsg and id, not BroadCastVoipOperatorDelete.
            if (this.VoipOperatorDeleteCompleted != null)
            {
                this.InvokeEvents(this.VoipOperatorDeleteCompleted, new object[] { errMsg, id });
            }
        }


        #endregion

    }
}

/*
 * Sends this client's requests to its servers and also offers a few thin wrappers over shared
 * helper classes. Nearly every request method builds a MsgPack with a fixed command code and an
 * ordered argument array. It serializes the pack with toStringPack using
 * CommunicationHelper.IXmlParse and passes the text to SendMsg under a server key: BSM for the
 * administration and chat-record requests, FS for login. Many methods join their fields into one
 * ';'-separated string and split it back, so argument position is the contract with the receiver.
 * Login sets HJSession.Instance.ServerKey to FS before connecting, and ChangeMyState later sends
 * to whatever ServerKey holds at that moment.
 */
using System;
using System.Collections;
using System.Data;

using System.Web;
using HJCommon;
using HJCommon.Helper;
using HJCommon.HJBusiness;
using HJCommon.Communication;
using HJCommon.DataAccess ;
using HJEnum = HJCommon.HJEnum;
using HJBusiness.HJBusinessFunLab;

namespace HJBusiness
{
    /// <summary>
    /// Business session
    /// </summary>
    public partial class HJBusinessControl : IHJBusinessControl
    {
        #region Implement IBusinessControl

        /// <summary>
        /// Wraps a non-null message in a BMsgPack tagged "FS" before handing it to
        /// BusinessGeneralFunLab.DoBuffedCommands. A null message is forwarded as null rather than
        /// wrapped, so the callee receives null as its own case.
        /// </summary>
        public void DoBuffedCommand(MsgPack msg)
        {
            if (msg != null)
            {
                HJBusinessMsgProcess.BMsgPack tmpMsg = new HJBusinessMsgProcess.BMsgPack(msg, "FS");
                HJBusinessFunLab.BusinessGeneralFunLab.DoBuffedCommands(tmpMsg);
            }
            else
            {
                HJBusinessFunLab.BusinessGeneralFunLab.DoBuffedCommands(null);
            }
        }

        /// <summary>
        /// URLencode_Partial, TextEncodeTo, PlaySoundFile and getSNIDNUM only forward to
        /// BusinessGeneralFunLab and return its result unchanged. The first and third call static
        /// members; the second and fourth go through its Instance.
        /// </summary>
        public string URLencode_Partial(string msg)
        {
            return BusinessGeneralFunLab.UrlEncode_partial(msg);
        }
        public string TextEncodeTo(string STR, string EncodeName)
        {
            return BusinessGeneralFunLab.Instance.TextEncodeTo(STR, EncodeName);
        }
        public bool PlaySoundFile(string soundPath)
        {
            // The second argument is fixed at false, so callers of this method cannot choose that
            // option.
            return HJBusinessFunLab.BusinessGeneralFunLab.PlaySoundFile(soundPath , false );
        }
        public string getSNIDNUM(string snid)
        {
            return BusinessGeneralFunLab.Instance.getSNIDNUB(snid);
        }
        public void ChangeMyState(string ABCD)
        {
            // Single quotes in the code are doubled so the value stays one string literal inside
            // the DataTable.Select filter, and a null code becomes an empty literal. For example,
            // O'K becomes the filter <code column> = 'O''K'.
            DataRow[] result = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.CodeColumn.ColumnName + " = '" + (ABCD ?? "").Replace("'", "''") + "'");
            // If several rows share the code, only the first match is used.
            if (result.Length > 0)
            {
                DataSetOnlineStatus.OnlineStatusRow newRow = result[0] as DataSetOnlineStatus.OnlineStatusRow;
                MsgPack msgPack = new MsgPack();
                msgPack.commandCode = "9009"; //ChangeMyState
                // The server receives the current user's id and the matched row's ID, not the code
                // that was passed in.
                msgPack.commandArgs = new string[2] { HJSession.Instance.Credential.UserId, newRow.ID };
                // Sent to the session's current ServerKey, which Login sets to FS; before Login
                // this is whatever key the session already held.
                CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(),
                    msgPack.toStringPack(CommunicationHelper.IXmlParse));
            }
            else
            {
                // An unknown code sends nothing. The failure is only written to the console log,
                // and the caller gets no return value or exception.
                ExceptionHelper.Instance.WriteConsoleLog("更改状态出错！[" + ABCD + "]");
            }
        }
        public string GetOperatorStateLikeABCDById(string id)
        {
            return OperatorRelate.GetStateLikeABCDbyId(id);
        }


        public void Login(string testIpOrDNS)
        {
            
            // When the session already reports ConnectedResendLoginOK, no new connection is made
            // and the login goes out through FakeProxySendHelper instead.
            if (HJSession.Instance.SocketState != HJEnum.SocketState.ConnectedResendLoginOK)
            {
                // ArrayList.ToArray(Type) throws InvalidCastException if any entry in LSServerList
                // is not a ServerInformation.
                ServerInformation[] tmpServerInfoArtys =
                 (ServerInformation[])HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LSServerList.ToArray(typeof(ServerInformation));
                bool connectLS = false;

                // ServerKey is set before the connection attempt, so it reads FS even when
                // connecting fails.
                HJSession.Instance.ServerKey = HJEnum.ServerEnum.FS;
                connectLS = BusinessGeneralFunLab.Instance.ConnectedToServer(HJEnum.ServerEnum.FS.ToString(), tmpServerInfoArtys);
                if (connectLS)
                {
                    MsgPack msgPack = new MsgPack();
                    msgPack.commandCode = "9000"; //Login
                    // The login request carries only the company name from the credential.
                    msgPack.commandArgs = new string[1] { HJSession.Instance.Credential.CompanyName };
                    string outMsg = msgPack.toStringPack(CommunicationHelper.IXmlParse);
                    CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJEnum.ServerEnum.FS.ToString(), outMsg);
                }
                else
                {
                    string err = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessConnectFSError");
                    // On a failed connection the login-completed callback is raised right here
                    // with false, the localized error text and "0".
                    HjBusinessControlInstance.OnLoginCompleted(false, err, "0");
                }
            }
            else
            {
                FakeProxySendHelper.ProxySendInstance.SendForLogin(HJSession.Instance.Credential.CompanyName);
            }
        }

        #region Event OnDownloadLoginInitializeData

        public void OnDownloadLoginInitializeData(DataSet dsData, string commandID)
        {
            // Copying the event delegate to a local first means a handler removed on another
            // thread between the null check and the call cannot cause a NullReferenceException.
            DownloadLoginInitializeDataEventHandler evDownloadLoginInitializeData = DownloadLoginInitializeData;
            if (evDownloadLoginInitializeData != null)
            {
                InvokeEvents(evDownloadLoginInitializeData, dsData, commandID);
            }
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~~读取移动提示列表~~~~~~~~3091~~~~~~~~~
        public void DownloadMovePrompt()
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9118";
            // An explicitly empty argument array is sent.
            tempMsgPack.commandArgs = new string[] { };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~编辑移动提示列表~~~~~~~~3091~~~~~~~~~
        public void ModifyMovePrompt(string prompt)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9119";
            tempMsgPack.commandArgs = new string[1] { prompt };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~编辑自动分配~~~~~~~~3091~~~~~~~~~
        public void ModifyAutoDistribute(string auto)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9121";
            tempMsgPack.commandArgs = new string[1] { auto };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~下载访客聊天记录(间接)~~~~~~~~3091~~~~~~~~~
        /// <summary>
        /// 下载访客聊天记录
        /// </summary>
        public void DownloadChatRecordList(string inviteType, string[] opidList, string chatDate)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9014";
            string str_opid = "";
            // Joins the operator ids with commas, like string.Join(",", opidList): ["12","15"]
            // becomes "12,15", an empty array gives "", and a null array throws on Length.
            for (int i = 0; i < opidList.Length; i++)
            {
                str_opid += opidList[i];
                if (i != opidList.Length - 1)
                    str_opid += ",";
            }

            // The ids travel as one comma-separated argument, so the request always has three
            // arguments whatever the list length.
            tempMsgPack.commandArgs = new string[3] { inviteType, str_opid, chatDate };
            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~下载访客聊天记录~~~~~~~~3091~~~~~~~~~
        /// <summary>
        /// 下载访客聊天记录
        /// </summary>
        /// <param name="SNID">SNID 访客的唯一标识</param>
        public void DownloadHistoryChatRecords(string SNID)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9016";
            tempMsgPack.commandArgs = new string[1] { SNID };
            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~访客聊记录删除~~~~~~~~3091~~~~~~~~~
        public void DeleteChatRecord(string recordID, string recordDate)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9152";
            tempMsgPack.commandArgs = new string[2] { recordID, recordDate };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~访客聊增加备注~~~~~~~~3091~~~~~~~~~
        public void AddRemark(string chatID, string remark, string filePath, string recordDate)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9154";
            // Arguments go in the order chatID, remark, filePath, recordDate and are sent as
            // given, without the URL encoding the provision message methods apply.
            tempMsgPack.commandArgs = new string[4] { chatID, remark, filePath, recordDate };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~聊天文件下载~~~~~~~~3091~~~~~~~~~
        public void DownloadChatFile(bool isHistory, string chatID, string filePath)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9156";
            // The first argument is "2" for a history chat and "1" otherwise; chatID and filePath
            // follow unchanged.
            if (isHistory)
            {
                tempMsgPack.commandArgs = new string[3] { "2", chatID, filePath };
            }
            else
            {
                tempMsgPack.commandArgs = new string[3] { "1", chatID, filePath };
            }

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~聊天压缩文件下载~~~~~~~~3091~~~~~~~~~
        public void DownloadPackedChatFile(string packDate)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9157";
            string args = HJSession.Instance.Credential.CompanyId + ";";
            // An empty packDate is sent as "0" in the second field.
            if (packDate == "")
                args += "0;";
            else
                args += packDate + ";";
            args += HJSession.Instance.Credential.UserId + ";";
            // The fourth field is "0" for a system administrator; otherwise it is the managed
            // department ids joined with commas, or empty when there are none.
            if (HJSession.Instance.Credential.IsSystemAdministrator)
                args += "0";
            else if (HJSession.Instance.Credential.ManagedDepartments.Length > 0)
            {
                string[] deptIDs = HJSession.Instance.Credential.ManagedDepartments;
                for (int i = 0; i < deptIDs.Length; i++)
                {
                    args += deptIDs[i];
                    if (i != deptIDs.Length - 1)
                        args += ",";
                }
            }

            // Traced: CompanyId 5, packDate "", UserId 7, not an administrator, departments 3 and
            // 4 give "5;0;7;3,4", which splits into ["5","0","7","3,4"]. With no departments,
            // "5;0;7;" still yields four elements, the last one empty.
            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~读取本地的系统信息~~~~~~~~2090~~~~~~~~~
        /// <summary>
        /// Decides from the local version table alone whether the data should be downloaded again;
        /// nothing is sent from here.
        /// </summary>
        public bool IsDownProvisionMes(string args)
        {
            // The version row is looked up by the fixed ID "9007"; a missing row means no download
            // has been recorded, so the answer is true.
            DataSetDataVersion.DataVersionRow newRow = DataAccessHelper.Instance.AccessCenter.LocalDataVersion.DataVersion.FindByID("9007");
            if (newRow == null)
                return true;
            else if (newRow.LocalVersion != newRow.ServerVersion || newRow.RequestParams != args)
            {
                // Storing the new parameters makes a repeat call with the same args, while
                // versions still match, return false. For example, with both versions equal and
                // stored params "a", a call with "b" returns true and a second call with "b"
                // returns false.
                newRow.RequestParams = args;
                return true;
            }
            else
                return false;

        }
        #endregion

        #region ~~~~~~~~~~~~~~~~新建系统信息~~~~~~~~2091~~~~~~~~~
        public void ProvisionMessageAdd(DataSetProvisionMessage.ProvisionMessageRow newRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9160";
            string args = HJSession.Instance.Credential.CompanyId + ";";
            args += newRow.OpID + ";";
            args += newRow.DeptID + ";";
            args += newRow.Status + ";";
            // Subject and content are URL-encoded, which turns any ';' in them into %3b, so each
            // survives the Split below as a single argument; OpID, DeptID and Status are appended
            // without that encoding.
            args += HttpUtility.UrlEncode(newRow.Subject) + ";";
            // For MsgType "2" the file size is appended after an "@" before encoding: content
            // "abc" with FileSize 1024 becomes "abc@1024", then "abc%401024".
            if (newRow.MsgType == "2")
                args += HttpUtility.UrlEncode(newRow.MsgContent + "@" + newRow.FileSize) + ";";
            else
                args += HttpUtility.UrlEncode(newRow.MsgContent) + ";";
            args += newRow.MsgType; //有html和文件id和文本的分别
            // Splitting yields seven arguments: CompanyId, OpID, DeptID, Status, Subject, content,
            // MsgType.
            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~修改系统信息~~~~~~~~2091~~~~~~~~~
        public void ProvisionMessageModify(DataSetProvisionMessage.ProvisionMessageRow modifyRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9162";
            // Uses the same layout as ProvisionMessageAdd with the message ID in front, giving
            // eight arguments.
            string args = modifyRow.ID + ";";
            args += HJSession.Instance.Credential.CompanyId + ";";
            args += modifyRow.OpID + ";";
            args += modifyRow.DeptID + ";";
            args += modifyRow.Status + ";";
            args += HttpUtility.UrlEncode(modifyRow.Subject) + ";";
            if (modifyRow.MsgType == "2")
                args += HttpUtility.UrlEncode(modifyRow.MsgContent + "@" + modifyRow.FileSize) + ";";
            else
                args += HttpUtility.UrlEncode(modifyRow.MsgContent) + ";";
            args += modifyRow.MsgType;
            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~删除系统信息~~~~~~~~2091~~~~~~~~~
        public void ProvisionMessageDelete(string messageID,string msgType)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9164";
            tempMsgPack.commandArgs = new string[2] { messageID, msgType };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~增加部门~~~~~~~~2092~~~~~~~~~
        public void SysDepartmentAdd(DataSetDepartment.DepartmentRow newRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9180";
            // Produces five arguments. The name and email are not encoded, so a ';' inside either
            // would become an extra argument and shift ShowLanguageId and IsDefault.
            string args = HJSession.Instance.Credential.CompanyId + ";";
            args += newRow.DepartmentName + ";";
            args += newRow.DepartmentEmail + ";";
            args += newRow.ShowLanguageId + ";";
            args += newRow.IsDefault;
            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~修改部门~~~~~~~~2092~~~~~~~~~
        public void SysDepartmentModify(DataSetDepartment.DepartmentRow modifyRow, DataSetOperDept.OperDeptRow[] relationRows)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9182";
            string args = modifyRow.DepartmentId + ";";
            args += HJSession.Instance.Credential.CompanyId + ";";
            args += modifyRow.DepartmentName + ";";
            args += modifyRow.DepartmentEmail + ";";
            args += modifyRow.ShowLanguageId + ";";
            args += modifyRow.IsDefault;

            // The six scalar arguments are DepartmentId, CompanyId, name, email, ShowLanguageId
            // and IsDefault.
            tempMsgPack.commandArgs = args.Split(';');
            // Operator-department links go in datas rather than the argument list, one RecordItem
            // per row holding Admin then ID. With null or no rows, datas is not assigned here.
            if (relationRows != null && relationRows.Length > 0)
            {
                ArrayList datas = new ArrayList();
                foreach (DataSetOperDept.OperDeptRow relationRow in relationRows)
                {
                    RecordItem rdItem = new RecordItem();
                    rdItem.Add(relationRow.Admin);
                    rdItem.Add(relationRow.ID);
                    datas.Add(rdItem);

                }
                tempMsgPack.datas = (RecordItem[])datas.ToArray( typeof(RecordItem));
            }
            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~删除部门~~~~~~~~2092~~~~~~~~~
        public void SysDepartmentDelete(string deptID, string transferID)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9184";
            tempMsgPack.commandArgs = new string[2] { deptID, transferID };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~读取操作员登录时间~~~~~~~~9015~~~~~~~~~
        public void DownloadOperatorLoginTime()
        {
            MsgPack tempMsgPack = new MsgPack();
            // No commandArgs are assigned, so the request carries whatever a new MsgPack holds by
            // default.
            tempMsgPack.commandCode = "9015";

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~增加操作员~~~~~~~~2093~~~~~~~~~
        public void SysOperatorAdd(DataSetOperator.OperatorRow operRow,
            DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9190";
            // Six arguments in order: CompanyId, Username, Name, Email, Password, Type.
            string args = HJSession.Instance.Credential.CompanyId + ";";
            args += operRow.Username + ";";
            args += operRow.Name + ";";
            args += operRow.Email + ";";
            args += operRow.Password + ";";
            args += operRow.Type;

            tempMsgPack.commandArgs = args.Split(';');
            // Each department link becomes a RecordItem of DepID, Admin, ID. The order of the Add
            // calls fixes the field order the receiver reads.
            if (operDeptRow != null && operDeptRow.Length > 0)
            {
                ArrayList datas = new ArrayList();
                foreach (DataSetOperDept.OperDeptRow relationRow in operDeptRow)
                {
                    RecordItem rdItem = new RecordItem();
                    rdItem.Add(relationRow.DepID);
                    rdItem.Add(relationRow.Admin);
                    rdItem.Add(relationRow.ID);
                    datas.Add(rdItem);
                }
                tempMsgPack.datas = (RecordItem[])datas.ToArray(typeof(RecordItem));
            }

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
           
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~修改操作员~~~~~~~~2093~~~~~~~~~
        public void SysOperatorModify(DataSetOperator.OperatorRow operRow, DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9192";
            // Unlike SysOperatorAdd, this starts with the operator ID instead of CompanyId and
            // ends with Active, giving seven arguments.
            string args = operRow.ID + ";";
            args += operRow.Username + ";";
            args += operRow.Name + ";";
            args += operRow.Email + ";";
            args += operRow.Password + ";";
            args += operRow.Type + ";";
            args += operRow.Active;

            tempMsgPack.commandArgs = args.Split(';');
            if (operDeptRow != null && operDeptRow.Length > 0)
            {
                ArrayList datas = new ArrayList();
                foreach (DataSetOperDept.OperDeptRow relationRow in operDeptRow)
                {
                    // Records here carry a fourth field, BusinessFlag, after DepID, Admin and ID.
                    RecordItem rdItem = new RecordItem();
                    rdItem.Add(relationRow.DepID);
                    rdItem.Add(relationRow.Admin);
                    rdItem.Add(relationRow.ID);
                    rdItem.Add(relationRow.BusinessFlag);
                    datas.Add(rdItem);
                }
                tempMsgPack.datas = (RecordItem[])datas.ToArray(typeof(RecordItem));
            }

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~操作员修改自己个人信息~~~~~~~~2093~~~~~~~~~
        public void PersonalSettingModifyOperator(DataSetOperator.OperatorRow modifyRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9254";
            // Eight arguments in order: ID, Name, Email, Password, Mobile, Tel, Duty, Remark. The
            // company id is not part of this request.
            string args = modifyRow.ID + ";";
            args += modifyRow.Name + ";";
            args += modifyRow.Email + ";";
            args += modifyRow.Password + ";";
            args += modifyRow.Mobile + ";";
            args += modifyRow.Tel + ";";
            args += modifyRow.Duty + ";";
            args += modifyRow.Remark;

            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~自定义hello信息---操作员接受欢迎语和结束语息~~~~~~~~2093~~~~~~~~~
        public void SysOperatorModifyHelloWord(string operID , string helloMsg ,string goodByMsg)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9250";
            // The greeting texts are joined unencoded, so a ';' in either message would split into
            // extra arguments and move goodByMsg out of the third position.
            string args = operID + ";";
            args += helloMsg + ";";
            args += goodByMsg;
           

            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~删除操作员~~~~~~~~2093~~~~~~~~~
        public void SysOperatorDelete(string operID, string movidDeptID, string moveOperID)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9194";
            // Arguments are CompanyId, the operator to delete, then movidDeptID and moveOperID as
            // given.
            string args = HJSession.Instance.Credential.CompanyId + ";";
            args += operID + ";";
            args += movidDeptID + ";";
            args += moveOperID;

            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~读取域名绑定~~~~~~~~2094~~~~~~~~~
        public void DownloadDomainBinding()
        {
            MsgPack tempMsgPack = new MsgPack();
            // As with DownloadOperatorLoginTime, no arguments are set on the pack.
            tempMsgPack.commandCode = "9010";

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~增加域名绑定~~~~~~~~2095~~~~~~~~~
        public void SysDomainBindingAdd(DataSetDomainBinding.DomainBindingRow newRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9200";
            // Name comes before URL; the modify request below uses the same order with the binding
            // ID in front.
            tempMsgPack.commandArgs = new string[2] { newRow.WebName, newRow.WebUrl };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~修改域名绑定~~~~~~~~2095~~~~~~~~~
        public void SysDomainBindingMofify(DataSetDomainBinding.DomainBindingRow modifyRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9202";
            string args = modifyRow.ID + ";";
            args += modifyRow.WebName + ";";
            args += modifyRow.WebUrl;

            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~删除域名绑定~~~~~~~~2095~~~~~~~~~
        public void SysDomainBindingDelete(string deleteID)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9204";
            tempMsgPack.commandArgs = new string[1] { deleteID };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~对应模块~~~~~~~~3098~~~~~~~~~
        public void MonitorPagNameTypeModify(string typeid)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9176";
            // The type id is sent as the only argument.
            tempMsgPack.commandArgs = new string[1] { typeid };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }

        #endregion

        #region ~~~~~~~~~~~~~~~~增加受监控页面~~~~~~~~1372~~~~~~~~~
        public void SysMonitorPageAdd(DataSetMonitorPage.MonitorPageRow newRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9170";
            // URL precedes name here, the reverse of the domain binding requests' name-then-URL
            // order.
            tempMsgPack.commandArgs = new string[2] { newRow.PageUrl, newRow.PageName };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~修改受监控页面~~~~~~~~1372~~~~~~~~~
        public void SysMonitorPageMofify(DataSetMonitorPage.MonitorPageRow modifyRow)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9172";
            // Sends PageId, PageUrl, PageName: the add order with the page id in front.
            string args = modifyRow.PageId + ";";
            args += modifyRow.PageUrl + ";";
            args += modifyRow.PageName;

            tempMsgPack.commandArgs = args.Split(';');

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion

        #region ~~~~~~~~~~~~~~~~删除受监控页面~~~~~~~~1372~~~~~~~~~
        public void SysMonitorPageDelete(string deleteID)
        {
            MsgPack tempMsgPack = new MsgPack();
            tempMsgPack.commandCode = "9174";
            tempMsgPack.commandArgs = new string[1] { deleteID };

            string msg = tempMsgPack.toStringPack(CommunicationHelper.IXmlParse);
            CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.BSM.ToString(), msg);
        }
        #endregion
        #endregion
    }
}

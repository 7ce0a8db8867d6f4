/*
 * Drives the client login handshake, the data download that follows it, and reconnect handling. A
 * successful LS reply resolves the FS host, connects to it, makes it the session's server key and
 * sends 9001 with the stored credentials. The FS reply stores company data and credential IDs,
 * asks CompareDataVersion which of 9002, 9003, 9004 and 9006 to fetch, writes those codes to the
 * "INITDATA" session entry and requests each one. Each handled init-data reply rebuilds one
 * dataset, records its version and removes its code from that entry. Login is reported complete
 * when the entry empties, or at once if nothing was requested.
 */
namespace HJBusiness.HJBusinessFunLab
{
    using HJBusiness;
    using static HJBusiness.HJBusinessMsgProcess;
    using HJCommon;
    using HJCommon.Communication;
    using HJCommon.DataAccess;
    using HJCommon.Helper;
    using HJEnum = HJCommon.HJEnum;
    using System;
    using System.Collections;
    using System.Data;
    using System.Net;
    using System.Threading;
    using System.Web;

    /// <summary>
    /// Has no fields; every member is static and is called with the message that triggered it.
    /// </summary>
    public class Login
    {
        /// <summary>
        /// Reports the user's current working state to the server with command 9008.
        /// HJSession.WorkingStateCode is matched against the Code column of the local online-status
        /// table; at least one row must match, and the first match supplies the ID and Code sent as
        /// the two arguments.
        /// </summary>
        public static void LoginCompleted()
        {
            MsgPack pack = new MsgPack();
            pack.commandCode = "9008";
            string columnName = DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.CodeColumn.ColumnName;
            // The filter is built by concatenation, with the code placed inside single quotes as a
            // string literal.
            DataRow[] rowArray = DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.Select(columnName + " = '" + HJSession.Instance.WorkingStateCode + "'");
            DataSetOnlineStatus.OnlineStatusRow row = rowArray[0] as DataSetOnlineStatus.OnlineStatusRow;
            pack.commandArgs = new string[] { row.ID, row.Code };
            // Sent to whichever server HJSession.ServerKey names; the LS handler below sets it to
            // FrontServer before the 9001 login request.
            CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), pack.toStringPack(CommunicationHelper.IXmlParse));
        }

        /// <summary>
        /// Forwards the first three arguments with an empty error string; there is no status check
        /// on this reply.
        /// </summary>
        public static void OnDownloadSystemFunction(BMsgPack bmp)
        {
            MsgPack msgPack = bmp.msgPack;
            HJBusinessControl.HjBusinessControlInstance.OnDownloadSystemFunctionCompleted("", msgPack.commandArgs[0], msgPack.commandArgs[1], msgPack.commandArgs[2]);
        }

        /// <summary>
        /// Ignores the message contents and passes only the name of the current server key to the
        /// control's reject handler.
        /// </summary>
        public static void OnFSRejectMsgComming(BMsgPack bmp)
        {
            string key = bmp.Key;
            MsgPack msgPack = bmp.msgPack;
            HJBusinessControl.HjBusinessControlInstance.OnLoginFSLSRejectMsg(HJSession.Instance.ServerKey.ToString());
        }

        /// <summary>
        /// Handles one init-data reply; its command code selects the data-version row and the case
        /// below. On a non-zero status the version stays unchanged, "INITDATA" is not updated, and
        /// the login is reported failed with the server's status code.
        /// </summary>
        public static void OnReceiveFSInitData(BMsgPack bmp)
        {
            string key = bmp.Key;
            MsgPack msgPack = bmp.msgPack;
            RecordItem[] datas = msgPack.datas;
            if (msgPack.commandArgs[0] != "0")
            {
                string errorMsg = "下载初始化数据时出错！";
                HJBusinessControl.HjBusinessControlInstance.OnLoginCompleted(false, errorMsg, msgPack.commandArgs[0]);
            }
            else
            {
                // The lock on AsyncDataVersion serialises this version update with other code that
                // locks the same object.
                lock (DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
                {
                    DataSetDataVersion localDataVersion = DataAccessHelper.Instance.AccessCenter.LocalDataVersion;
                    // The chained assignment sets ServerVersion and then LocalVersion to
                    // commandArgs[1], so both match for this code. FindByID needs an existing
                    // version row for it.
                    localDataVersion.DataVersion.FindByID(msgPack.commandCode).LocalVersion = localDataVersion.DataVersion.FindByID(msgPack.commandCode).ServerVersion = msgPack.commandArgs[1];
                }
                switch (msgPack.commandCode)
                {
                    case "9002":
                        // Drops the cached operator object first, even when the reply carries no
                        // records.
                        CacheHelper.Instance.Remove(HJCommon.HJEnum.CacheObjectType.ClassOperator);
                        if (datas != null)
                        {
                            DataSetOperator result9002 = new DataSetOperator();
                            foreach (RecordItem item in datas)
                            {
                                for (int i = 0; i < item.length; i++)
                                {
                                    string[] strArray = item[i].Split(new char[] { ';' });
                                    // Each record holds 27 ';'-separated fields (indices 0 to 26),
                                    // mapped in order to operator columns; the last two columns
                                    // get empty strings, and fewer than 27 fields throws.
                                    result9002.Operator.AddOperatorRow(strArray[0], strArray[1], strArray[2], strArray[3], strArray[4], strArray[5], strArray[6], strArray[7], strArray[8], strArray[9], strArray[10], strArray[11], strArray[12], strArray[13], strArray[14], strArray[15], strArray[0x10], strArray[0x11], strArray[0x12], strArray[0x13], strArray[20], strArray[0x15], strArray[0x16], strArray[0x17], strArray[0x18], strArray[0x19], strArray[0x1a], "", "");
                                }
                            }
                            // After login the new data goes to the control. During login it
                            // replaces the local dataset's contents through Clear and Merge, so
                            // the same dataset object is kept.
                            if (HJSession.Instance.IsLogined)
                            {
                                HJBusinessControl.HjBusinessControlInstance.OnDownloadLoginInitializeData(result9002, "9002");
                            }
                            else
                            {
                                DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Clear();
                                DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Merge(result9002);
                            }
                        }
                        break;

                    case "9003":
                        CacheHelper.Instance.Remove(HJCommon.HJEnum.CacheObjectType.ClassDepartment);
                        if (datas != null)
                        {
                            DataSetDepartment result9003 = new DataSetDepartment();
                            foreach (RecordItem item2 in datas)
                            {
                                for (int j = 0; j < item2.length; j++)
                                {
                                    string[] strArray2 = item2[j].Split(new char[] { ';' });
                                    // Department records need six fields; the remaining nine
                                    // columns are filled with empty strings.
                                    result9003.Department.AddDepartmentRow(strArray2[0], strArray2[1], strArray2[2], strArray2[3], strArray2[4], strArray2[5], "", "", "", "", "", "", "", "", "");
                                }
                            }
                            if (HJSession.Instance.IsLogined)
                            {
                                HJBusinessControl.HjBusinessControlInstance.OnDownloadLoginInitializeData(result9003, "9003");
                            }
                            else
                            {
                                DataAccessHelper.Instance.AccessCenter.LocalDepartment.Clear();
                                DataAccessHelper.Instance.AccessCenter.LocalDepartment.Merge(result9003);
                            }
                        }
                        break;

                    case "9004":
                        CacheHelper.Instance.Remove(HJCommon.HJEnum.CacheObjectType.MonitorPage);
                        // Stored before any parsing, so it is set even when no records arrive; the
                        // same argument was also written as the version above.
                        HJSession.Instance.PageNameType = msgPack.commandArgs[1];
                        if (datas != null)
                        {
                            DataSetMonitorPage result9004 = new DataSetMonitorPage();
                            foreach (RecordItem item3 in datas)
                            {
                                for (int k = 0; k < item3.length; k++)
                                {
                                    string[] strArray3 = item3[k].Split(new char[] { ';' });
                                    // Only the page name in field 1 is URL-decoded.
                                    result9004.MonitorPage.AddMonitorPageRow(strArray3[0], HttpUtility.UrlDecode(strArray3[1]), strArray3[2]);
                                }
                            }
                            if (HJSession.Instance.IsLogined)
                            {
                                HJBusinessControl.HjBusinessControlInstance.OnDownloadLoginInitializeData(result9004, "9004");
                            }
                            else
                            {
                                DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.Clear();
                                DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.Merge(result9004);
                            }
                        }
                        break;

                    case "9005":
                        CacheHelper.Instance.Remove(HJCommon.HJEnum.CacheObjectType.ClassOnlineStatus);
                        if (datas != null)
                        {
                            DataSetOnlineStatus result9005 = new DataSetOnlineStatus();
                            result9005.Clear();
                            string name = result9005.OnlineStatus.NameColumn.ColumnName;
                            foreach (RecordItem item4 in datas)
                            {
                                for (int m = 0; m < item4.length; m++)
                                {
                                    string[] strArray4 = item4[m].Split(new char[] { ';' });
                                    // Online-status rows take ID, Code and Name from fields 0 to
                                    // 2; these are the rows LoginCompleted later searches by Code.
                                    DataSetOnlineStatus.OnlineStatusRow row = result9005.OnlineStatus.NewOnlineStatusRow();
                                    row.ID = strArray4[0];
                                    row.Code = strArray4[1];
                                    row.Name = strArray4[2];
                                    result9005.OnlineStatus.AddOnlineStatusRow(row);
                                }
                            }
                            if (HJSession.Instance.IsLogined)
                            {
                                HJBusinessControl.HjBusinessControlInstance.OnDownloadLoginInitializeData(result9005, "9005");
                            }
                            else
                            {
                                DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.Clear();
                                DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.Merge(result9005);
                            }
                        }
                        break;

                    case "9006":
                        // This is the only case whose cache removal, parsing and merge all run
                        // under a lock, held here on AsyncOperDept.
                        lock (DataAccessHelper.Instance.AccessCenter.AsyncOperDept)
                        {
                            CacheHelper.Instance.Remove(HJCommon.HJEnum.CacheObjectType.OperDept);
                            if (datas != null)
                            {
                                DataSetOperDept result9006 = new DataSetOperDept();
                                foreach (RecordItem item5 in datas)
                                {
                                    for (int n = 0; n < item5.length; n++)
                                    {
                                        string[] strArray5 = item5[n].Split(new char[] { ';' });
                                        // Needs five fields per record; the sixth column is filled
                                        // with an empty string.
                                        result9006.OperDept.AddOperDeptRow(strArray5[0], strArray5[1], strArray5[2], strArray5[3], strArray5[4], "");
                                    }
                                }
                                if (HJSession.Instance.IsLogined)
                                {
                                    HJBusinessControl.HjBusinessControlInstance.OnDownloadLoginInitializeData(result9006, "9006");
                                }
                                else
                                {
                                    DataAccessHelper.Instance.AccessCenter.LocalOperDept.Clear();
                                    DataAccessHelper.Instance.AccessCenter.LocalOperDept.Merge(result9006);
                                }
                            }
                        }
                        break;

                    default:
                    {
                        // An unknown code changes no data and is logged through the e-mail log,
                        // but the pending-list step below still runs for it.
                        Exception exception = new Exception("没有相关数据初始化操作：[" + msgPack.commandCode + "]");
                        ExceptionHelper.Instance.WriteEmailLog(exception, false, string.Empty);
                        break;
                    }
                }
                // For example, if "INITDATA" holds 9002, 9003 and 9006, a 9003 reply leaves 9002
                // and 9006, which are written back. When the last code is removed the count is 0,
                // the entry is left as it was, and login is reported successful with status "0".
                // ArrayList.Remove drops only the first match and ignores a code that is not
                // present.
                string[] pendingCodes = (string[]) HJSession.Instance.GetSession("INITDATA");
                ArrayList list = new ArrayList();
                list.AddRange(pendingCodes);
                list.Remove(msgPack.commandCode);
                if (list.Count > 0)
                {
                    HJSession.Instance.RemoveSession("INITDATA");
                    HJSession.Instance.WriteSession("INITDATA", list.ToArray(typeof(string)));
                }
                else
                {
                    ExceptionHelper.Instance.WriteConsoleLog("登陆时初始化数据加载部分成功！");
                    HJBusinessControl.HjBusinessControlInstance.OnLoginCompleted(true, "", "0");
                }
            }
        }

        /// <summary>
        /// Handles the FS login reply. Success needs status "0" and more than 10 arguments; any
        /// other reply is turned into error text by ErrorIDEnum and reported as a failed login.
        /// </summary>
        public static void OnReceiveFSLoginMsg(BMsgPack bmp)
        {
            string key = bmp.Key;
            MsgPack msgPack = bmp.msgPack;
            if ((msgPack.commandArgs[0] == "0") && (msgPack.commandArgs.Length > 10))
            {
                ExceptionHelper.Instance.WriteConsoleLog("登陆时身份验证部分成功！");
                if (HJSession.Instance.SocketState != HJEnum.SocketState.LongWait)
                {
                    CommunicationHelper.CommunicationInstance.StartHeartBit();
                }
                CommunicationHelper.CommunicationInstance.StartHeartBit();
                HJCommon.DataAccess.DataSetCompany.CompanyRow row = null;
                // The flag records whether a company row already existed, so only a new row is
                // added to the table.
                bool flag = false;
                // Matches the company by its CompanyID column against argument 1, quoted as a
                // string literal.
                string filterExpression = DataAccessHelper.Instance.AccessCenter.LocalCompany.Company.CompanyIDColumn.ColumnName.Trim() + "='" + msgPack.commandArgs[1] + "'";
                if (DataAccessHelper.Instance.AccessCenter.LocalCompany.Company.Select(filterExpression).Length > 0)
                {
                    row = DataAccessHelper.Instance.AccessCenter.LocalCompany.Company.Select(filterExpression)[0] as HJCommon.DataAccess.DataSetCompany.CompanyRow;
                    flag = true;
                }
                else
                {
                    row = DataAccessHelper.Instance.AccessCenter.LocalCompany.Company.NewCompanyRow();
                }
                // Argument 1 fills both ID and CompanyID; arguments 10 to 14 hold the company type
                // and the invite and watch counts.
                row.ID = msgPack.commandArgs[1];
                row.CompanyID = msgPack.commandArgs[1];
                row.CompanyType = msgPack.commandArgs[10];
                row.InviteNum = msgPack.commandArgs[11];
                row.InviteUseNum = msgPack.commandArgs[12];
                row.WatchNum = msgPack.commandArgs[13];
                row.WatchUseNum = msgPack.commandArgs[14];
                // Telephone support is turned on only when argument 15 is exactly "1".
                HJSession.Instance.HasTelphone = msgPack.commandArgs[15] == "1";
                if (!flag)
                {
                    DataAccessHelper.Instance.AccessCenter.LocalCompany.Company.Rows.Add(row);
                }
                // The company table is saved whether the row was updated in place or newly added.
                DataAccessHelper.Instance.AccessCenter.SaveLocalCompany();
                HJSession.Instance.Credential.CompanyId = msgPack.commandArgs[1];
                HJSession.Instance.Credential.UserId = msgPack.commandArgs[2];
                // Runs before CompareDataVersion below and receives the whole reply.
                BusinessGeneralFunLab.Instance.FillServerToLocalVersionList(bmp);
                HJBusinessControl.HjBusinessControlInstance.OnConnectedOrReConnectedf();
                // Only the codes that CompareDataVersion returns from these four are requested; an
                // empty result skips the download step.
                ArrayList list = new ArrayList();
                list.Add("9002");
                list.Add("9003");
                list.Add("9004");
                list.Add("9006");
                string[] commandCodes = BusinessGeneralFunLab.Instance.CompareDataVersion((string[]) list.ToArray(typeof(string)));
                if (commandCodes.Length > 0)
                {
                    // "INITDATA" is written before any request is sent, so each reply handled by
                    // OnReceiveFSInitData finds the list it removes its code from.
                    HJSession.Instance.WriteSession("INITDATA", commandCodes);
                    // One MsgPack is reused for every request; only commandCode changes, and the
                    // requests carry no arguments.
                    MsgPack pack2 = new MsgPack();
                    for (int i = 0; i < commandCodes.Length; i++)
                    {
                        pack2.commandCode = commandCodes[i];
                        Console.WriteLine("请求数据：" + commandCodes[i]);
                        CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), pack2.toStringPack(CommunicationHelper.IXmlParse));
                    }
                }
                else
                {
                    // With nothing to download, login is reported complete with this reply's
                    // status, and LoginCompleted then sends the working state at once.
                    ExceptionHelper.Instance.WriteConsoleLog("登陆时初始化数据加载部分成功！");
                    HJBusinessControl.HjBusinessControlInstance.OnLoginCompleted(true, "", msgPack.commandArgs[0]);
                    LoginCompleted();
                }
                Console.WriteLine("请求访问webService的验证码：");
                // The web-service code is requested on every successful FS login, whether or not
                // downloads are pending.
                HJBusinessControl.HjBusinessControlInstance.RequestWebServiceCode();
            }
            else
            {
                string errorString = HJEnum.ErrorIDEnum.GetErrorString(msgPack.commandArgs[0]);
                HJBusinessControl.HjBusinessControlInstance.OnLoginCompleted(false, errorString, msgPack.commandArgs[0]);
            }
        }

        /// <summary>
        /// Handles the LS reply. On status "0", argument 1 is a host name resolved through DNS; its
        /// first address, together with argument 2, becomes the only entry in FSServerList.
        /// </summary>
        public static void OnReceiveLSLoginMsg(BMsgPack bmp)
        {
            string key = bmp.Key;
            MsgPack msgPack = bmp.msgPack;
            if (msgPack.commandArgs[0] == "0")
            {
                DataAccessHelper.Instance.AccessCenter.FSServerList.Clear();
                IPHostEntry hostByName = Dns.GetHostByName(msgPack.commandArgs[1]);
                DataAccessHelper.Instance.AccessCenter.FSServerList.Add(new ServerInformation(hostByName.AddressList[0].ToString(), msgPack.commandArgs[2]));
                // Any existing FS message parser is removed before the new connection is
                // attempted.
                CommunicationHelper.IXmlParse.RemoveIMsgParse(HJEnum.ServerEnum.FS.ToString());
                // The control hears of LS success, with arguments 1 to 3, before the FS connection
                // is tried, so it is told even if that attempt fails.
                HJBusinessControl.HjBusinessControlInstance.OnLSLoginOK(true, msgPack.commandArgs[1], msgPack.commandArgs[2], msgPack.commandArgs[3]);
                if (BusinessGeneralFunLab.Instance.ConnectedToServer(HJEnum.ServerEnum.FrontServer.ToString(), (ServerInformation[]) DataAccessHelper.Instance.AccessCenter.FSServerList.ToArray(typeof(ServerInformation))))
                {
                    // ServerKey must be FrontServer before SendMsg, because the 9001 request is
                    // addressed by that key's name.
                    HJSession.Instance.ServerKey = HJEnum.ServerEnum.FrontServer;
                    MsgPack pack2 = new MsgPack();
                    // The identifier code from the LS reply is kept in the credential and sent as
                    // the third 9001 argument, after user name and password and before company
                    // name.
                    HJSession.Instance.Credential.IdentifierCode = msgPack.commandArgs[3];
                    pack2.commandCode = "9001";
                    pack2.commandArgs = new string[] { HJSession.Instance.Credential.UserName, HJSession.Instance.Credential.Password, HJSession.Instance.Credential.IdentifierCode, HJSession.Instance.Credential.CompanyName };
                    CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), pack2.toStringPack(CommunicationHelper.IXmlParse));
                }
                else
                {
                    // A failed FS connection is reported as a failed login carrying status "0",
                    // the LS reply's status.
                    string errorMsg = ResourceHelper.Instance.GetString("SBusinessConnectFSError");
                    HJBusinessControl.HjBusinessControlInstance.OnLoginCompleted(false, errorMsg, "0");
                }
            }
            else
            {
                string str3 = ResourceHelper.Instance.GetString("SBusinessLSAuthenticateError");
                HJBusinessControl.HjBusinessControlInstance.OnLoginCompleted(false, str3, msgPack.commandArgs[0]);
            }
        }

        /// <summary>
        /// Does nothing while SocketState is LongWait. Otherwise status "0" resumes the session,
        /// and any other status drops the FS link and starts a fresh login.
        /// </summary>
        public static void ReceiveReConnectResult(BMsgPack bmp)
        {
            if (HJSession.Instance.SocketState != HJEnum.SocketState.LongWait)
            {
                string key = bmp.Key;
                MsgPack msgPack = bmp.msgPack;
                if (msgPack.commandArgs[0] == "0")
                {
                    ExceptionHelper.Instance.WriteConsoleLog("断线重连服务器成功。");
                    CommunicationHelper.CommunicationInstance.StartHeartBit();
                    // The state becomes Connected after the heartbeat starts and before the
                    // control is notified, so the control's handlers see Connected.
                    HJSession.Instance.SocketState = HJEnum.SocketState.Connected;
                    HJBusinessControl.HjBusinessControlInstance.OnConnectedOrReConnectedf();
                    HJBusinessControl.HjBusinessControlInstance.OnReConnectFlagsignFunction(true);
                    Console.WriteLine("断线重连请求访问webService的验证码：");
                    HJBusinessControl.HjBusinessControlInstance.RequestWebServiceCode();
                }
                else
                {
                    ExceptionHelper.Instance.WriteConsoleLog("断线重连FS失败，重新从LS登录。");
                    CommunicationHelper.CommunicationInstance.RemoveCommunictionSystem(HJEnum.ServerEnum.FS.ToString());
                    HJSession.Instance.SocketState = HJEnum.SocketState.Disconnected;
                    // Waits 0x1388 ms, that is 5000 ms, before calling Login with an empty
                    // argument; the reconnect flag is cleared only after that call returns.
                    Thread.Sleep(0x1388);
                    HJBusinessControl.HjBusinessControlInstance.Login("");
                    HJBusinessControl.HjBusinessControlInstance.OnReConnectFlagsignFunction(false);
                }
            }
        }
    }
}

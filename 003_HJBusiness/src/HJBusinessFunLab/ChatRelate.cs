/*
 * Handles the chat messages that arrive from the server. Each handler takes a BMsgPack, reads the
 * string arrays msgPack.commandArgs and msgPack.datas, and passes the values on as
 * HJBusinessControl.HjBusinessControlInstance calls, popups or console logs. Many handlers first
 * check HJSession.Instance.MainFormInitOK; if the main form is not ready, they push the packet
 * into BusinessGeneralFunLab.commBuff and stop. Several handlers use a page id to find the
 * visitor's row in the local VisitPageMonitor table. A few write shared session state (GlobalTag,
 * MovePrompt, PageNameType, AutoDistribute) instead of raising events.
 */
using System;
using System.Collections;
using System.Data;
using HJCommon.Communication;
using HJEnum = HJCommon.HJEnum;
using HJCommon;
using System.Windows.Forms;
using static HJBusiness.HJBusinessMsgProcess;
using HJCommon.Helper;
using System.Web;
using System.Text;
using HJCommon.DataAccess;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// A holder of static handlers that has no state of its own. The only state it shares is what
    /// the handlers read or write on HJSession.Instance, commBuff and the VisitPageMonitor tables
    /// in DataAccessHelper.
    /// </summary>
    class ChatRelate
    {
        /// <summary>
        /// Handles the reply to an operator's talk request to a visitor. commandArgs[0] is a result
        /// code and commandArgs[1] a page id. Only codes "1011" and "1012" produce output: a popup
        /// whose text comes from ErrorIDEnum.GetErrorString for that code, formatted with the
        /// visitor row's SNID. Any other code, or a page id with no row, produces nothing.
        /// </summary>
        public static void MainAskForTalkReturn(BMsgPack bmp)
        {
            // If the main form is not initialised yet, the packet goes into commBuff and nothing
            // else runs in this call. The same gate appears in many handlers below.
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            // Builds a DataTable.Select filter such as PageId='ab''c'. Each single quote is
            // doubled, so a page id like ab'c stays one string literal, and a null id becomes an
            // empty string. Only the first matching row is used.
            DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.PageIdColumn.ColumnName + "='" + (msg.commandArgs[1] ?? "").Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                // The `as` cast gives null if the row is not a VisitPageMonitorRow.
                HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow row = drs[0] as HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow;

                if (msg.commandArgs != null)
                {
                    if (msg.commandArgs[0] == "1011")
                    {
                        // 找到了用户，邀请失败
                        string msgstr = string.Format(HJCommon.HJEnum.ErrorIDEnum.GetErrorString("1011"), row.SNID);
                        HJBusinessControl.HjBusinessControlInstance.OnPopWin(new PopMessage(msgstr, null, false));
                    }

                    if (msg.commandArgs[0] == "1012")
                    {
                        // 没有找到用户，邀请失败
                        string msgstr = string.Format(HJCommon.HJEnum.ErrorIDEnum.GetErrorString("1012"), row.SNID);
                        HJBusinessControl.HjBusinessControlInstance.OnPopWin(new PopMessage(msgstr, null, false));
                    }
                }
            }
        }

        /// <summary>
        /// Handles the visitor's answer to an invitation. commandArgs[0] must be "0" for a valid
        /// reply, commandArgs[1] is the page id, and commandArgs[2] is "1" when the visitor
        /// accepted. A refusal shows a popup first. Then OnInviteVisiterResult is raised in both
        /// cases. Any code other than "0" is only logged.
        /// </summary>
        public static void ReceiveResultOfMainAsk(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.PageIdColumn.ColumnName + "='" + (msg.commandArgs[1] ?? "").Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow row = drs[0] as HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow;

                if (msg.commandArgs != null)
                    if (msg.commandArgs[0] == "0")
                    {
                        // 访客返回
                        bool result = false;
                        if (msg.commandArgs[2] == "1")
                            result = true;//成功
                        else
                        {
                            // Trim()=="" means a nick of only spaces counts as blank. For example,
                            // "  " falls back to GetShortSNID(row.SNID), while "Tom" is shown as
                            // it is.
                            string msgstr = row.VisiterNick.Trim() == "" ? FunctionUtility.Instance.GetShortSNID(row.SNID) : row.VisiterNick;
                            HJBusinessControl.HjBusinessControlInstance.OnPopWin(new PopMessage("访客[" + msgstr + "]拒绝了你的交谈请求！", null, false));
                        }
                        // Runs for both accept and refuse, so the control layer gets result=true
                        // or result=false together with the SNID and page id.
                        HJBusinessControl.HjBusinessControlInstance.OnInviteVisiterResult(result, row.SNID, msg.commandArgs[1]);
                    }
                    else
                        HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("客服收到邀请访客的结果时，处理出错！code=[" + msg.commandArgs[0] + "]");
            }
        }

        /// <summary>
        /// Handles an invitation that the visitor starts. commandArgs[0] to [2] are passed on
        /// unchanged, and the fourth argument, when present, is URL-decoded and passed as the
        /// invite message.
        /// </summary>
        public static void ReceiveInviteFromFlash(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;

            if (msg.commandArgs != null)
            {
                // 加了一个参数代表访客手动邀请还是系统自动邀请

                string inviteType = "";

                // Only exactly four arguments fill inviteType. With three, or with five or more,
                // an empty string is passed to UrlDecode instead.
                if (msg.commandArgs.Length == 4)
                    inviteType = msg.commandArgs[3];

                // HttpUtility.UrlDecode turns '+' into a space and %XX into a character. For
                // example, "a+b%21" becomes "a b!".
                string inviteMsg = HttpUtility.UrlDecode(inviteType);

                HJBusinessControl.HjBusinessControlInstance.OnVisiterAskMsgComming(msg.commandArgs[0], msg.commandArgs[1], msg.commandArgs[2], inviteMsg);
            }
            else
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("访客主动邀请消息不完整.");
            }
        }

        /// <summary>
        /// Sends a request for the full group list for page commandArgs[1], then builds the group
        /// from the packet's own data and raises OnInitChatGroup with a final flag of false.
        /// OnEnterTrackTalkGroup parses the same layout but passes true.
        /// </summary>
        public static void InitChatGroup(BMsgPack bmp)
        {
            // 请求一个完整的列表
            MsgPack msgPack = new MsgPack();
            // ToString on the ushort gives the decimal text, so commandCode is "9041", not "2351"
            // or "0x2351".
            msgPack.commandCode = ((ushort)0x2351).ToString();
            msgPack.commandArgs = new string[] { bmp.msgPack.commandArgs[1] };
            // The request is sent before the MainFormInitOK check below, so it goes out even when
            // this packet is then buffered.
            HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJEnum.ServerEnum.MESSAGE_SERVER.ToString(), msgPack.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));



            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            // Starts as an empty array, so OnInitChatGroup gets a non-null lost list when datas[1]
            // is missing or blank.
            string[] lost = new string[0];

            ArrayList snidList = new ArrayList();
            ArrayList visiterNameList = new ArrayList();
            ArrayList canViewPageSnidList = new ArrayList();


            if (msg.commandArgs != null)
            {
                // 成员列表
                for (int j = 0; j < msg.datas[0].length; j++)
                {
                    // Each datas[0] entry has the form "snid,name". For example, "A1,Tom" adds
                    // "A1" to snidList and "Tom" to visiterNameList. An entry with no comma makes
                    // the [1] index throw, and text after a second comma is dropped.
                    snidList.Add(msg.datas[0][j].Split(',')[0]);
                    visiterNameList.Add(msg.datas[0][j].Split(',')[1]);
                }

                // datas[1] is optional. Its first element is a semicolon-separated list, so "x;y"
                // becomes ["x","y"].
                if (msg.datas.Length > 1)
                {
                    // This check is needed because "".Split(';') returns one empty element, not an
                    // empty array.
                    if (msg.datas[1][0] != "")
                    {
                        lost = msg.datas[1][0].Split(';');
                    }
                }

                if (msg.datas.Length > 2)
                {
                    // datas[2] is optional, and its elements are copied as they are, with no
                    // splitting.
                    for (int j = 0; j < msg.datas[2].length; j++)
                        canViewPageSnidList.Add(msg.datas[2][j]);
                }
                
                
                // 最后附带一个在线人数和谁正在drop
                //commandArgs[0] SNID
                //commandArgs[1] pageId
                //commandArgs[2] count
                //commandArgs[3] dropsnid

                //datas[0] userList
                //datas[1] lostfragement
                //datas[2] can view page’s snid

                HJBusinessControl.HjBusinessControlInstance.OnInitChatGroup(msg.commandArgs[1], msg.commandArgs[2], (string[])snidList.ToArray(typeof(string)), (string[])visiterNameList.ToArray(typeof(string)), lost, (string[])canViewPageSnidList.ToArray(typeof(string)), false);
            }
            else
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("初始化对话组消息参数不正确.");
            }


        }

        /// <summary>
        /// Needs at least five arguments: user name, visitor name, text, receive time and page id.
        /// A null or shorter array is only logged, and arguments after the fifth are ignored.
        /// </summary>
        public static void ReceiveChatMsg(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs == null || msg.commandArgs.Length < 5)
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("收到不完整的交谈消息");
            else
                HJBusinessControl.HjBusinessControlInstance.OnReceiveChatMsgs(
                    msg.commandArgs[0],   //userName,
                    msg.commandArgs[1],   //visiterName, 
                    msg.commandArgs[2],   //textContent,
                    msg.commandArgs[3],   //receiveTime, 
                    msg.commandArgs[4]    //pageId
                );
        }

        /// <summary>
        /// Handles an operator joining or leaving a chat group. It needs more than three arguments.
        /// </summary>
        public static void MemberInOrOut(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs != null)
                if (msg.commandArgs.Length > 3)
                {
                    // 加了一个参数代表访客手动邀请还是系统自动邀请

                    string inviteType = "";

                    // With exactly four arguments the fourth is the invite type. With five or more
                    // it stays empty. Unlike ReceiveInviteFromFlash, it is not URL-decoded here.
                    if (msg.commandArgs.Length == 4)
                        inviteType = msg.commandArgs[3];
                    // The second argument becomes a bool by comparing it with "0": "0" gives true,
                    // and "1" or any other text gives false.
                    HJBusinessControl.HjBusinessControlInstance.OnOperatorInOrOutChatGroup(msg.commandArgs[0], msg.commandArgs[1] == "0", msg.commandArgs[2], inviteType);

                }
                else
                    HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("交谈成员登录登出消息不正确！");
            else
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("交谈成员登录登出消息不正确！");
        }

        /// <summary>
        /// Resets GlobalTag to 0 on every heartbeat. It ignores the packet's contents and runs
        /// whether or not the main form is ready.
        /// </summary>
        public static void HeartBeat(BMsgPack bmp)
        {
            HJSession.Instance.GlobalTag = 0;
        }

        public static void MemberOut(BMsgPack bmp)
        {
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs != null)
                if (msg.commandArgs.Length > 1)
                { }
                else
                    HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("交谈成员登出消息不正确！");
            else
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("交谈成员登出消息不正确！");
        }

        /// <summary>
        /// First passes all five arguments to OnFileAndPageSendingMsg. When commandArgs[1] is "2",
        /// it also applies the visitor's new custom name (commandArgs[4]) locally. The steps are:
        /// look up the page id (commandArgs[2]) in the current monitor table to get the SNID,
        /// rename every current row with that SNID, raise OnVisiterChangeName, then rename the
        /// matching rows in the history table.
        /// </summary>
        public static void FileAndPageSendingMsgProcess(BMsgPack bmp)
        {
            // 文件传入传出,网页推送确认,网页推送取消之类消息

            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }

            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            // Only null is checked here. Fewer than five arguments make the indexing throw before
            // the rename step.
            if (msg.commandArgs != null)
                HJBusinessControl.HjBusinessControlInstance.OnFileAndPageSendingMsg(msg.commandArgs[0], msg.commandArgs[1], msg.commandArgs[2], msg.commandArgs[3], msg.commandArgs[4]);
            else
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("文件传送网页推送之类消息数据不完整！");

            // 如果收到的是访客自定义名称的话.
            // commandArgs[1] == 0 客服向访客发送消息
            // commandArgs[1] == 1 访客向客服发送消息
            // commandArgs[1] == 2 修改自定义名称

            if (msg.commandArgs != null && msg.commandArgs[1] == "2")
            {
                // 我先在现在的访客列表中搜索
                string pageid = msg.commandArgs[2];
                string name = msg.commandArgs[4];

                // Stays empty unless a current row for the page id is found. The history update at
                // the end depends on this value.
                string sNid = string.Empty;

                // 先搜索当前访客中该 pageid 是否存在
                DataRow[] drs1 = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(
                  DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.PageIdColumn.ColumnName + " = '" + (pageid ?? "").Replace("'", "''") + "'");

                if (drs1.Length > 0)
                {
                    HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow row = drs1[0] as HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow;
                    if (row != null)
                    {
                       sNid= row.SNID;
                        
                        // 以 sNid 为搜索条件找到 sNid 相对应的访客中所有的元素，并修改 VisiterCustomName 值
                        DataRow[] drs2 = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(
                            DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + (sNid ?? "").Replace("'", "''") + "'");

                        if (drs2.Length > 0)
                        {
                            // Every row that shares the SNID is renamed, not just the row for this
                            // page. So all pages of that visitor show the same custom name.
                            foreach (DataRow dataRow in drs2)
                            {
                                HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow curRow =
                                   (HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow)dataRow;
                                curRow.VisiterCustomName = name;
                            }
                            // Raised only after the loop, and only when at least one row matched,
                            // so the table already holds the new name when listeners read it.
                            HJBusinessControl.HjBusinessControlInstance.OnVisiterChangeName(sNid, name);
                        }
                    }
                
                }

                // The history rows are renamed only when the visitor was found in the current
                // table. A visitor who is only in history keeps the old name.
                if (sNid != string.Empty)
                {
                    // 其次，在待回访队列中找到该 sNid 对应的记录，并修改 VisiterCustomName 值
                    DataRow[] drs4 = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.Select(
                    DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + (sNid ?? "").Replace("'", "''") + "'");

                        // No event is raised for history rows. Only the stored VisiterCustomName
                        // changes.
                        if (drs4.Length > 0)
                        {
                            foreach (DataRow dataRow in drs4)
                            {
                                HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow curRow =
                                    (HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow)dataRow;
                                curRow.VisiterCustomName = name;
                            }
                        }
                }
               
            }
        }

        /// <summary>
        /// Passes commandArgs[0] and [1] to OnVisiterInputProView. A null argument array is dropped
        /// without any log.
        /// </summary>
        public static void VisiterInputPreView(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs != null)
                HJBusinessControl.HjBusinessControlInstance.OnVisiterInputProView(msg.commandArgs[0], msg.commandArgs[1]);
        }

        /// <summary>
        /// Handles the answer to a request to monitor a talk group. Code "0" needs no action,
        /// "1161" shows a popup saying the monitored group was cancelled, and any other code or a
        /// null array is logged.
        /// </summary>
        public static void OnResultOfClientAskForTrackTalk(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs != null)
                if (msg.commandArgs[0] == "0")
                { }
                else if (msg.commandArgs[0] == "1161")
                    HJBusinessControl.HjBusinessControlInstance.OnPopWin(new PopMessage("您希望监控的对话组已经取消", null, false));
                else
                    HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("监控对话返回消息中，服务器消息错误。");
            else
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("监控对话返回消息中，服务器消息错误。");
        }

        /// <summary>
        /// Parses the same datas layout as InitChatGroup: "snid,name" members, a
        /// semicolon-separated lost list and SNIDs that can view the page. It sends no request and
        /// passes true as the last OnInitChatGroup argument to mark the group as monitored.
        /// </summary>
        public static void OnEnterTrackTalkGroup(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }

            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;

            ArrayList snidList = new ArrayList();
            ArrayList visiterNameList = new ArrayList();
            string[] lost = new string[0];

            ArrayList canViewPageSnidList = new ArrayList();

            if (msg.commandArgs != null)
            {
                // 成员列表
                for (int j = 0; j < msg.datas[0].length; j++)
                {
                    // The members use the same "snid,name" format, so an entry without a comma
                    // throws here too.
                    snidList.Add(msg.datas[0][j].Split(',')[0]);
                    visiterNameList.Add(msg.datas[0][j].Split(',')[1]);
                }

                if (msg.datas.Length > 1)
                {
                    if (msg.datas[1][0] != "")
                    {
                        lost = msg.datas[1][0].Split(';');
                    }
                }

                if (msg.datas.Length > 2)
                {
                    for (int j = 0; j < msg.datas[2].length; j++)
                        canViewPageSnidList.Add(msg.datas[2][j]);
                }

                // 最后附带一个在线人数和谁正在drop
                //commandArgs[0] SNID
                //commandArgs[1] pageId
                //commandArgs[2] count
                //commandArgs[3] dropsnid


                HJBusinessControl.HjBusinessControlInstance.OnInitChatGroup(msg.commandArgs[1], msg.commandArgs[2], (string[])snidList.ToArray(typeof(string)), (string[])visiterNameList.ToArray(typeof(string)), lost, (string[])canViewPageSnidList.ToArray(typeof(string)), true);
            }
            else
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("初始化对话监控组消息参数不正确.");
            }


        }

        /// <summary>
        /// 移动提示文件信息
        /// </summary>
        public static void MovePromptDownload(BMsgPack bmp)
        {
            // Applies the prompt settings from the server only when commandArgs[0] is "0".
            // MovePrompt is true when [1] is "0", and AutoDistribute is true when [3] is "1". For
            // example, args "0","0","x","1" give MovePrompt=true, PageNameType="x" and
            // AutoDistribute=true. No init gate is used, so the values are stored at once.
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs[0] == "0")
            {
                HJCommon.HJSession.Instance.MovePrompt = msg.commandArgs[1] == "0" ? true : false;
                HJCommon.HJSession.Instance.PageNameType = msg.commandArgs[2];
                HJCommon.HJSession.Instance.AutoDistribute = msg.commandArgs[3] == "1" ? true : false;
            }
        }

        /// <summary>
        /// 修改(移动)提示返回(不含广播)
        /// </summary>
        /// <param name="bmp"></param>
        public static void OnModifyMovePromptComplete(BMsgPack bmp)
        {
            // An empty result string means success. Any code other than "0" is replaced by the
            // localized text for key SBusinessModifyPromptError.
            MsgPack msg = bmp.msgPack;
            string result = "";
            if (msg.commandArgs[0] != "0")
                result = ResourceHelper.Instance.GetString("SBusinessModifyPromptError");           //修改(移动)提示信息失败
            HJBusinessControl.HjBusinessControlInstance.OnModifyMovePromptComplete(result);
        }

        /// <summary>
        /// 移动提示被修改广播
        /// </summary>
        /// <param name="bmp"></param>
        public static void OnBroadCastMovePromptModify(BMsgPack bmp)
        {
            // Code "0" raises the broadcast with true. Any other code raises it with false.
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs[0] == "0")
                HJBusinessControl.HjBusinessControlInstance.OnBroadCastMovePromptModify(true);
            else
                HJBusinessControl.HjBusinessControlInstance.OnBroadCastMovePromptModify(false);
        }


        /// <summary>
        /// 自动分配提示返回(不含广播)
        /// </summary>
        /// <param name="bmp"></param>
        public static void OnModifyAutoDistributeComplete(BMsgPack bmp)
        {
            // Same pattern as OnModifyMovePromptComplete: an empty string means success, and any
            // other code gets the text for key SBusinessCommonError.
            MsgPack msg = bmp.msgPack;
            string result = "";
            if (msg.commandArgs[0] != "0")
                result = ResourceHelper.Instance.GetString("SBusinessCommonError");                 //修改提示信息失败
            HJBusinessControl.HjBusinessControlInstance.OnModifyAutoDistributeComplete(result);
        }

        /// <summary>
        /// 自动分配被修改广播
        /// </summary>
        /// <param name="bmp"></param>
        public static void OnBroadCastAutoDistributeModify(BMsgPack bmp)
        {
            // The mapping is the reverse of OnBroadCastMovePromptModify: "0" gives false, and any
            // other code gives true.
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs[0] == "0")
                HJBusinessControl.HjBusinessControlInstance.OnBroadCastAutoDistributeModify(false);
            else
                HJBusinessControl.HjBusinessControlInstance.OnBroadCastAutoDistributeModify(true);
        }

        /// <summary>
        /// Passes the first five arguments to OnVideoInviteResoultMsg when there are at least five,
        /// and otherwise logs. There is no init gate, so it runs even before the main form is
        /// ready.
        /// </summary>
        public static void VideoInviteResoult(BMsgPack bmp)
        {
            string bmpkey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs.Length >= 5)
            {
                HJBusinessControl.HjBusinessControlInstance.OnVideoInviteResoultMsg(msg.commandArgs[0], msg.commandArgs[1], msg.commandArgs[2], msg.commandArgs[3], msg.commandArgs[4]);
            }
            else
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("邀请视频返回结果消息参数不完整!");
            }
        }

        /// <summary>
        /// Same pattern with four arguments, passed to OnVideoInviteMsgComing.
        /// </summary>
        public static void VideoInvite(BMsgPack bmp)
        {
            string bmpkey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs.Length >= 4)
            {
                HJBusinessControl.HjBusinessControlInstance.OnVideoInviteMsgComing(msg.commandArgs[0], msg.commandArgs[1], msg.commandArgs[2], msg.commandArgs[3]);
            }
            else
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("邀请视频消息参数不完整!");
            }
        }

        /// <summary>
        /// Same pattern with two arguments, passed to OnExitVideoChat.
        /// </summary>
        public static void ExitVideoChat(BMsgPack bmp)
        {
            string bmpkey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs.Length >= 2)
            {
                HJBusinessControl.HjBusinessControlInstance.OnExitVideoChat(msg.commandArgs[0], msg.commandArgs[1]);
            }
            else
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("退出视频消息参数不完整!");
            }
        }


        /// <summary>
        /// 语音邀请（无论是发送还是收到都会到这个界面）
        /// </summary>
        /// <param name="bmp"></param>
        public static void AudioInviteMsgBack(BMsgPack bmp)
        {
            // Unpacks four arguments (code, sNid, reason, posttype) and passes them to
            // OnAudioInviteMsgComing. Only a null array is rejected. Fewer than four arguments
            // make the indexing throw.
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs == null)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("语音邀请[或邀请结果]参数不正确");
                return;
            }
            else
            {
                string code = msg.commandArgs[0];
                string sNid = msg.commandArgs[1];
                string reason = msg.commandArgs[2];
                string posttype = msg.commandArgs[3];
                HJBusinessControl.HjBusinessControlInstance.OnAudioInviteMsgComing(code, sNid, reason, posttype);
            }
            
        }
    
        /// <summary>
        /// Handles someone joining or leaving a voice chat. The SNID, in-flag and operation type
        /// are passed on as they are.
        /// </summary>
        public static void EnterOrOutAC(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            if (msg.commandArgs == null)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("有人加入退出语音交谈组消息参数不正确");
                return;
            }
            else
            {
                string sNid = msg.commandArgs[0];
                //0表示FALSE 1表示TRUE
                string _in = msg.commandArgs[1];
                string operType = msg.commandArgs[2];
                HJBusinessControl.HjBusinessControlInstance.OnEnterOrOutAudioChat(sNid, _in, operType);
            }
        }

        /// <summary>
        /// Sets up a voice chat room. The room id and operation type come from commandArgs, and the
        /// member list from datas[0][0].
        /// </summary>
        public static void InitACMsg(BMsgPack bmp)
        {
            if (!HJSession.Instance.MainFormInitOK)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            
            string bmpKey = bmp.Key;
            MsgPack msg = bmp.msgPack;
            // Also rejects an empty datas array, because datas[0][0] is read below.
            if (msg.commandArgs == null || msg.datas.Length == 0)
            {
                HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("初始化一个语音对话组参数不正确");
                return;
            }
            else
            { 
                string roomId=msg.commandArgs[0];
                string operType = msg.commandArgs[1];
                string info = msg.datas[0][0];
                // The member list is comma-separated, so "a,b,c" becomes ["a","b","c"]. An empty
                // string gives one empty SNID.
                string[] snids=info.Split(',');
                HJBusinessControl.HjBusinessControlInstance.OnInitAudioChatGroup(roomId, operType, snids);
            }
        }
        
    }
}

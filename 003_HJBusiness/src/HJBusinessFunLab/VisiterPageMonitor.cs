/*
 * Handles the server's visitor page-monitoring messages by keeping two in-memory tables in step
 * with them and raising HJBusinessControl events for the UI. One table holds live page rows and
 * the other holds history. Most entry points first check HJSession.Instance.MainFormInitOK and
 * park the message in commBuff until the main form is ready. Incoming page records are matched by
 * SNID against the live table and then the history table. When no match exists, the records are
 * queued in HJSession under the SNID until VisiterPageInCommingInfo supplies the visitor fields
 * and flushes them. Every row that is stored passes through StoneVisiterInfos, which classifies
 * its traffic source and fills the per-visitor VisiterStoneInfos row, and through
 * RecordTimeSpanBTServerAndLocal, which records the server-to-local clock offset once.
 */
using System;
using System.Data;
using System.Collections;
using System.Media;
using System.Web;

using HJCommon;
using HJCommon.Communication;
using static HJBusiness.HJBusinessMsgProcess;
using HJCommon.Helper;
using HJCommon.DataAccess;
using System.Windows.Forms;
using System.Timers;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// 页面监控命令接收处理
    /// </summary>
    class VisiterPageMonitor
    {
        /// <summary>
        /// Public counters that are only incremented in this class: a90700 counts "9070" lookups
        /// sent for unknown SNIDs, a90701 counts queues flushed, a9070E counts flush attempts that
        /// found no queue, a90710 counts pages moved to history, and a9071E counts unrecognised
        /// state codes.
        /// </summary>
        public static int a90700 = 0;
        public static int a90701 = 0;
        public static int a9070E = 0;
        public static int a90710 = 0;
        public static int a9071E = 0;
        /// <summary>
        /// Read once from the resource text under the key "SEnterUrl" when the type is initialised.
        /// StoneVisiterInfosFLab1 writes it into VisiterStoneInfos.SearchEngine for direct entries,
        /// while the page row itself gets the fixed tag "_enterurl".
        /// </summary>
        static string strEnterurl = ResourceHelper.Instance.GetString("SEnterUrl");

        /// <summary>
        /// 过滤表达式中的值转义单引号
        /// </summary>
        static string EscapeFilter(string value)
        {
            // Doubles each single quote so a value can sit inside the quoted literal of a
            // DataTable.Select filter; for example O'Neil becomes O''Neil. A null value is
            // returned as null, and string concatenation then turns it into an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 控制跳转命令

        #region 收到控制返回

        /// <summary>
        /// 收到访客跳转控制命令，控制标志
        /// </summary> 
        public static void FlashControlResult(BMsgPack bmp)
        {
            //********************************************
            //消息缓冲
            if (HJSession.Instance.MainFormInitOK == false)// 主界面没有初始化完成
            {
                // Before the main form is ready, the whole message goes into commBuff untouched
                // and no table is read or changed.
                ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            //*********************************************

            string key = bmp.Key;
            // commandArgs layout as read below: [0] is the SNID, [1] is the action code ("1" or
            // "2"), and [2] to [6] are passed on. The "1" branch indexes up to [6], so it needs
            // seven entries; only null is checked.
            MsgPack commandInfo = bmp.msgPack;

            if(commandInfo.commandArgs == null)
            {
                ExceptionHelper.Instance.WriteConsoleLog("flash控制返回/广播 参数不正确");
                return;
            }

            string strPId = commandInfo.commandArgs[0];
            // Both lookups build their filter from the live table's SNID column name, so the
            // history query depends on the history table naming that column the same way.
            DataRow[] dataRows = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + EscapeFilter(strPId) + "'");
            DataRow[] dataRowsHis = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + EscapeFilter(strPId) + "'");

            // Nothing happens unless the SNID has a live row; rows that exist only in history are
            // not updated, even when action "1" arrives.
            if (dataRows.Length > 0)
            {
                // Action "1" writes nick, note, modifier and modify time from args[3] to args[6]
                // into every matching row in both tables before the UI event fires, so handlers
                // read values that are already updated. For example, args
                // {"S1","1","x","Tom","vip","op1","t"} set VisiterNick to "Tom" on all S1 rows.
                if (commandInfo.commandArgs[1] == "1")
                {
					foreach (DataRow dr in dataRows)
					{
						DataSetVisitPageMonitor.VisitPageMonitorRow vr = (DataSetVisitPageMonitor.VisitPageMonitorRow)dr; 
						vr.VisiterNick	   = commandInfo.commandArgs[3];
						vr.VisiterNote	   = commandInfo.commandArgs[4];
						vr.LastModifyPerson= commandInfo.commandArgs[5];
						vr.LastModifyTime  = commandInfo.commandArgs[6];
					}
					// 改变历史库中的值
					foreach (DataRow dr in dataRowsHis)
					{
						// Each history row receives the same four values as the live rows, so
						// later page rows rebuilt from history by VisiterPageInComming carry the
						// edited nick and note.
						DataSetVisitPageMonitor.VisitPageMonitorRow _dr = (DataSetVisitPageMonitor.VisitPageMonitorRow)dr; 
						_dr.VisiterNick	   = commandInfo.commandArgs[3];
						_dr.VisiterNote	   = commandInfo.commandArgs[4];
						_dr.LastModifyPerson= commandInfo.commandArgs[5];
						_dr.LastModifyTime  = commandInfo.commandArgs[6];
					}
                    HJBusinessControl.HjBusinessControlInstance.OnFlashControlResult(strPId, commandInfo.commandArgs[1], commandInfo.commandArgs[2], commandInfo.commandArgs[3], commandInfo.commandArgs[4], commandInfo.commandArgs[5], commandInfo.commandArgs[6]);
                }
                else if(commandInfo.commandArgs[1] == "2")
                {
                    // Action "2" changes no row and only forwards args[3] and args[4]; any other
                    // action code is ignored.
                    HJBusinessControl.HjBusinessControlInstance.OnVisiterEPaperSubmit(strPId, commandInfo.commandArgs[3], commandInfo.commandArgs[4]);
                }
                
            }
        }
        #endregion

        #region 页面监控命令处理

        /// <summary>
        /// 收到访客页面监控命令，发送确认命令
        /// </summary> 
        public static void VisiterPageInComming(BMsgPack bmp)
        {
            //********************************************
            //消息缓冲
            if (HJSession.Instance.MainFormInitOK == false)// 主界面没有初始化完成
            {
                ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            //*********************************************
            string socketKey = bmp.Key;

            // A request here carries page records in datas; each RecordItem is positional, with
            // [0] as the SNID and [1] as the PageId.
            MsgPack msgPack		= bmp.msgPack; //commandInfo
            DataSetVisitPageMonitor dsMonitorData	=  DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor;
            RecordItem[] recordItems = msgPack.datas;

            if (recordItems == null)
			{
                ExceptionHelper.Instance.WriteConsoleLog("页面监控数据不正确.");
				return;
			}
			if (recordItems.Length < 1)
			{
                ExceptionHelper.Instance.WriteConsoleLog("页面监控数据不正确.");
				return;
			}
            if (msgPack.commandArgs == null)
            {
                ExceptionHelper.Instance.WriteConsoleLog("页面监控数据命令参数不正确.");
                return;
            }
			// A single argument marks a fresh page notification. A first argument of "0" with any
			// other length is the server's reply carrying visitor details, and it goes to
			// VisiterPageInCommingInfo.
			if (msgPack.commandArgs.Length == 1)
            {
                #region 收到请求页面监控

                // Each record is handled on its own, so one message can yield stored rows for
                // known SNIDs and queued entries for unknown ones.
                for (int i = 0; i < recordItems.Length; i++)
                {
                    //首先搜索页面监控是否存在
                    DataRow[] dataRows = dsMonitorData.VisitPageMonitor.Select(dsMonitorData.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + EscapeFilter(recordItems[i][0]) + "'");

                    // A live row is preferred; history is used only when the SNID has no live row.
                    // dr1 is then the first match from whichever table won.
                    DataRow[] dataRowsHis = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + EscapeFilter(recordItems[i][0]) + "'");
                    if (dataRows.Length <= 0)
                        dataRows = dataRowsHis;

                    if (dataRows.Length > 0)
                    {
                        //id已存在，重新插入，避免出现修改时只能修改已有的数据
                        DataSetVisitPageMonitor.VisitPageMonitorRow dr1 = dataRows[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;
                        // A new row is always added instead of editing dr1. The page fields [0] to
                        // [21] come from the message, and the per-visitor fields (language through
                        // last modifier) are carried over from dr1.
                        DataSetVisitPageMonitor.VisitPageMonitorRow dr = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.NewVisitPageMonitorRow();


                        dr.SNID					= recordItems[i][0];
                        dr.PageId				= recordItems[i][1];
                        dr.VisitState			= recordItems[i][2];
                        dr.RequestTarget		= recordItems[i][3];
                        dr.ServicingOP			= recordItems[i][4];
                        dr.VisiterIP			= recordItems[i][5];
                        dr.LivingArea			= recordItems[i][6];
                        // The page URL and the referrer arrive URL-encoded and are decoded before
                        // StoneVisiterInfosFLab1 checks their lengths.
                        dr.Page					= HttpUtility.UrlDecode(recordItems[i][7]);
                        dr.Explorer				= recordItems[i][8];
                        dr.ReferedPageUrl		= HttpUtility.UrlDecode(recordItems[i][9]);
                        dr.SearchEngineId		= recordItems[i][10];
                        dr.Keyword				= recordItems[i][11];
                        dr.PlayerVersion		= recordItems[i][12];
                        dr.VisitTimes			= recordItems[i][13];
                        dr.LastVisiteTime		= recordItems[i][14];
                        dr.CustomPageName		= recordItems[i][15];
                        dr.Xscreen				= recordItems[i][16];
                        dr.Yscreen				= recordItems[i][17];
                        dr.EnterTime			= recordItems[i][18];
                        dr.RequestTime			= recordItems[i][19];
                        dr.StartTalkTime		= recordItems[i][20];
                        dr.LeftTime				= recordItems[i][21];
                        dr.Language				= dr1.Language;
                        dr.OS					= dr1.OS;
                        dr.VisiterCustomName	= dr1.VisiterCustomName;
                        dr.VisiterNick			= dr1.VisiterNick;
                        dr.VisiterNote			= dr1.VisiterNote;
                        dr.FirstVisitTime		= dr1.FirstVisitTime;
                        dr.TalkTimes			= dr1.TalkTimes;
                        dr.LastModifyTime		= dr1.LastModifyTime;
                        dr.LastModifyPerson		= dr1.LastModifyPerson;
                        // A null localDataTag marks rows that arrive through this path;
                        // ChatPageInsert and ChatDataInsert tag their rows with commandArgs[1].
                        dr.localDataTag			= null;

                        // The local receive time is stored as a two-digit-year string, separate
                        // from the server's EnterTime.
                        dr.RecordLocalTime		= DateTime.Now.ToString("yy-MM-dd HH:mm:ss");



                        // The row is added to the table before StoneVisiterInfos runs. Its
                        // SearchEngineId and Keyword are normalised in place afterwards, so the UI
                        // event below already sees the adjusted values.
                        dsMonitorData.VisitPageMonitor.AddVisitPageMonitorRow(dr);

                        StoneVisiterInfos(ref dr);                
                        // Only the first call in the session records an offset; later calls return
                        // at once.
                        RecordTimeSpanBTServerAndLocal(dr.EnterTime);
                        HJBusinessControl.HjBusinessControlInstance.OnVisitPageMonitorInComming(dsMonitorData, dr);
                    }
                    else
                    {
                        //未知原因的消息，先缓冲，等访客进入之类的消息到来
                        
                        ArrayList commands = HJSession.Instance.GetSession(recordItems[i][0]) as ArrayList;

                        // Each queued entry holds exactly one record but keeps the original
                        // commandArgs, so VisiterPageInCommingInfo can later tell from the
                        // argument count whether a data tag exists.
                        MsgPack msgPackOne = new MsgPack();
                        msgPackOne.commandCode = msgPack.commandCode;
                        msgPackOne.commandArgs = msgPack.commandArgs;
                        msgPackOne.datas = new RecordItem[] { recordItems[i] };

                        // The queue is an ArrayList stored in HJSession under the SNID itself.
                        // Records for the same unknown SNID pile up in arrival order until a reply
                        // flushes them.
                        if (commands == null)
                        {
                            commands  = new ArrayList();
                            commands.Add(msgPackOne);
                            bool re =  HJSession.Instance.WriteSession(recordItems[i][0] , commands);
                        }
                        else
                        {
                            commands.Add(msgPackOne);
                            // The existing list is removed and written back under the same key
                            // after the append. The object stays the same, so earlier entries are
                            // kept.
                            HJSession.Instance.RemoveSession(recordItems[i][0]);
                            bool re = HJSession.Instance.WriteSession(recordItems[i][0], commands);
                        }

                        //发送丢失页面监控命令
                        MsgPack msgPack90700  = new MsgPack();
                        // A "9070" message with the company id and the SNID goes back on the
                        // connection the request arrived on. Its reply, with first argument "0",
                        // comes back through this method and flushes the queue.
                        msgPack90700.commandCode = "9070";
                        msgPack90700.commandArgs = new string[2]{HJSession.Instance.Credential.CompanyId , recordItems[i][0]};                       
                        CommunicationHelper.IXmlParse.SendMsg(socketKey , msgPack90700.toStringPack(CommunicationHelper.IXmlParse));
                        // This counts one request per queued record, so three unknown records for
                        // one SNID send three requests.
                        a90700 ++;

                    }

          
                }

                #endregion
            }
            //等待命令返回，不能直接修改，需创建一个新的dataRow
            else if (msgPack.commandArgs[0] == "0")
            {
                VisiterPageInCommingInfo(bmp);
            }
            else
            {
                // Any other argument form is only logged, and nothing is stored.
                ExceptionHelper.Instance.WriteConsoleLog("服务器返回操作错误！");
            }
        }

        /// <summary>
        /// 收到聊天界面标记为未请求页面的消息
        /// </summary> 
        public static void ChatPageInsert(BMsgPack bmp)
        {
            //********************************************
            //消息缓冲
            if (HJSession.Instance.MainFormInitOK == false)// 主界面没有初始化完成
            {
                ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            //*********************************************
            string socketKey = bmp.Key;

            MsgPack msgPack = bmp.msgPack; //commandInfo
            DataSetVisitPageMonitor dsMonitorData = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor;
            RecordItem[] recordItems = msgPack.datas;

            if (recordItems == null)
            {
                ExceptionHelper.Instance.WriteConsoleLog("交谈页面监控数据不正确.");
                return;
            }
            if (recordItems.Length < 1)
            {
                ExceptionHelper.Instance.WriteConsoleLog("交谈页面监控数据不正确.");
                return;
            }
            if (msgPack.commandArgs == null)
            {
                ExceptionHelper.Instance.WriteConsoleLog("交谈页面监控数据命令参数不正确.");
                return;
            }


            #region 收到请求页面监控

            // The matching and copying here are the same as in VisiterPageInComming, except that
            // every stored row is tagged with commandArgs[1]. That tag needs at least two
            // arguments, and only null is checked.
            for (int i = 0; i < recordItems.Length; i++)
            {
                //首先搜索页面监控是否存在
                DataRow[] dataRows = dsMonitorData.VisitPageMonitor.Select(dsMonitorData.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + EscapeFilter(recordItems[i][0]) + "'");

                DataRow[] dataRowsHis = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + EscapeFilter(recordItems[i][0]) + "'");
                if (dataRows.Length <= 0)
                    dataRows = dataRowsHis;

                if (dataRows.Length > 0)
                {
                    //id已存在，重新插入，避免出现修改时只能修改已有的数据
                    DataSetVisitPageMonitor.VisitPageMonitorRow dr1 = dataRows[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;
                    DataSetVisitPageMonitor.VisitPageMonitorRow dr = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.NewVisitPageMonitorRow();


                    dr.SNID = recordItems[i][0];
                    dr.PageId = recordItems[i][1];
                    dr.VisitState = recordItems[i][2];
                    dr.RequestTarget = recordItems[i][3];
                    dr.ServicingOP = recordItems[i][4];
                    dr.VisiterIP = recordItems[i][5];
                    dr.LivingArea = recordItems[i][6];
                    dr.Page = HttpUtility.UrlDecode(recordItems[i][7]);
                    dr.Explorer = recordItems[i][8];
                    dr.ReferedPageUrl = HttpUtility.UrlDecode(recordItems[i][9]);
                    dr.SearchEngineId = recordItems[i][10];
                    dr.Keyword = recordItems[i][11];
                    dr.PlayerVersion = recordItems[i][12];
                    dr.VisitTimes = recordItems[i][13];
                    dr.LastVisiteTime = recordItems[i][14];
                    dr.CustomPageName = recordItems[i][15];
                    dr.Xscreen = recordItems[i][16];
                    dr.Yscreen = recordItems[i][17];
                    dr.EnterTime = recordItems[i][18];
                    dr.RequestTime = recordItems[i][19];
                    dr.StartTalkTime = recordItems[i][20];
                    dr.LeftTime = recordItems[i][21];
                    dr.Language = dr1.Language;
                    dr.OS = dr1.OS;
                    dr.VisiterCustomName = dr1.VisiterCustomName;
                    dr.VisiterNick = dr1.VisiterNick;
                    dr.VisiterNote = dr1.VisiterNote;
                    dr.FirstVisitTime = dr1.FirstVisitTime;
                    dr.TalkTimes = dr1.TalkTimes;
                    dr.LastModifyTime = dr1.LastModifyTime;
                    dr.LastModifyPerson = dr1.LastModifyPerson;
                    // This tag is what tells these rows apart from those created by
                    // VisiterPageInComming, whose tag is null.
                    dr.localDataTag = msgPack.commandArgs[1];

                    dr.RecordLocalTime = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");



                    dsMonitorData.VisitPageMonitor.AddVisitPageMonitorRow(dr);
                    StoneVisiterInfos(ref dr);
                    RecordTimeSpanBTServerAndLocal(dr.EnterTime);
                    HJBusinessControl.HjBusinessControlInstance.OnVisitPageMonitorInComming(dsMonitorData, dr);
                }
                else
                {
                    //未知原因的消息，先缓冲，等访客进入之类的消息到来

                    ArrayList commands = HJSession.Instance.GetSession(recordItems[i][0]) as ArrayList;

                    MsgPack msgPackOne = new MsgPack();
                    msgPackOne.commandCode = msgPack.commandCode;
                    // Queued entries keep the two-argument commandArgs, so the later flush copies
                    // commandArgs[1] into localDataTag for them.
                    msgPackOne.commandArgs = msgPack.commandArgs;
                    msgPackOne.datas = new RecordItem[] { recordItems[i] };

                    if (commands == null)
                    {
                        commands = new ArrayList();
                        commands.Add(msgPackOne);
                        bool re = HJSession.Instance.WriteSession(recordItems[i][0], commands);
                    }
                    else
                    {
                        commands.Add(msgPackOne);
                        HJSession.Instance.RemoveSession(recordItems[i][0]);
                        bool re = HJSession.Instance.WriteSession(recordItems[i][0], commands);
                    }

                    //以空的访客信息补充缓冲的页面监控
                    MsgPack msgPack9070A = new MsgPack();
                    msgPack9070A.commandCode = msgPack.commandCode;
                    // {"0","1"} has the same shape as a server reply. VisiterPageInCommingInfo
                    // reads neither value, and only the data record matters.
                    msgPack9070A.commandArgs = new string[2] { "0", "1" };

                    // The record holds the SNID plus ten empty strings. VisiterPageInCommingInfo
                    // reads [0] as the queue key and [2] to [10] as visitor fields; [1] is never
                    // read.
                    RecordItem ri = new RecordItem();
                    ri.Add(recordItems[i][0]);
                    ri.Add("");
                    ri.Add("");
                    ri.Add("");
                    ri.Add("");
                    ri.Add("");
                    ri.Add("");
                    ri.Add("");
                    ri.Add("");
                    ri.Add("");
                    ri.Add("");

                    msgPack9070A.datas = new RecordItem[] { ri };
                    // This flushes every entry queued under the SNID, including any left by
                    // VisiterPageInComming while a "9070" reply was pending. When that reply
                    // arrives later, it finds no queue and only increments a9070E.
                    VisiterPageInCommingInfo(new BMsgPack(msgPack9070A, bmp.Key));

                }


            }

            #endregion
        }

        /// <summary>
        /// 收到页面监控命令，不发送任何回馈命令
        /// </summary> 
        public static void ChatDataInsert(BMsgPack bmp)
        {
            //********************************************
            //消息缓冲
            if (HJSession.Instance.MainFormInitOK == false)// 主界面没有初始化完成
            {
                ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
                BusinessGeneralFunLab.commBuff.In(bmp);
                return;
            }
            //*********************************************
            string socketKey = bmp.Key;

            MsgPack msgPack = bmp.msgPack; //commandInfo
            DataSetVisitPageMonitor dsMonitorData = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor;
            RecordItem[] recordItems = msgPack.datas;

            if (recordItems == null)
            {
                ExceptionHelper.Instance.WriteConsoleLog("交谈页面监控数据不正确.");
                return;
            }
            if (recordItems.Length < 1)
            {
                ExceptionHelper.Instance.WriteConsoleLog("交谈页面监控数据不正确.");
                return;
            }
            if (msgPack.commandArgs == null)
            {
                ExceptionHelper.Instance.WriteConsoleLog("交谈页面监控数据命令参数不正确.");
                return;
            }


            #region 收到请求页面监控

            // Records carry all 31 fields, so rows are built directly with no lookup in either
            // table. The visitor fields come from [22] to [30] of the message.
            for (int i = 0; i < recordItems.Length; i++)
            {
                //首先插入页面监控
                DataSetVisitPageMonitor.VisitPageMonitorRow dr = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.NewVisitPageMonitorRow();

                dr.SNID = recordItems[i][0];
                dr.PageId = recordItems[i][1];
                dr.VisitState = recordItems[i][2];
                dr.RequestTarget = recordItems[i][3];
                dr.ServicingOP = recordItems[i][4];
                dr.VisiterIP = recordItems[i][5];
                dr.LivingArea = recordItems[i][6];
                dr.Page = HttpUtility.UrlDecode(recordItems[i][7]);
                dr.Explorer = recordItems[i][8];
                dr.ReferedPageUrl = HttpUtility.UrlDecode(recordItems[i][9]);
                dr.SearchEngineId = recordItems[i][10];
                dr.Keyword = recordItems[i][11];
                dr.PlayerVersion = recordItems[i][12];
                dr.VisitTimes = recordItems[i][13];
                dr.LastVisiteTime = recordItems[i][14];
                dr.CustomPageName = recordItems[i][15];
                dr.Xscreen = recordItems[i][16];
                dr.Yscreen = recordItems[i][17];
                dr.EnterTime = recordItems[i][18];
                dr.RequestTime = recordItems[i][19];
                dr.StartTalkTime = recordItems[i][20];
                dr.LeftTime = recordItems[i][21];
                dr.Language = recordItems[i][22];
                dr.OS = recordItems[i][23];
                dr.VisiterCustomName = recordItems[i][24];
                dr.VisiterNick = recordItems[i][25];
                dr.VisiterNote = recordItems[i][26];
                dr.FirstVisitTime = recordItems[i][27];
                dr.TalkTimes = recordItems[i][28];
                dr.LastModifyTime = recordItems[i][29];
                dr.LastModifyPerson = recordItems[i][30];
                // As in ChatPageInsert, this tag needs commandArgs to have at least two entries.
                dr.localDataTag = msgPack.commandArgs[1];

                dr.RecordLocalTime = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");



                // The row is always stored, even if the same page arrives again, so repeated
                // messages leave duplicate rows in the live table.
                dsMonitorData.VisitPageMonitor.AddVisitPageMonitorRow(dr);
                StoneVisiterInfos(ref dr);
                RecordTimeSpanBTServerAndLocal(dr.EnterTime);

                // The PageId filter is not restricted by SNID, so it counts every live row with
                // this page id. That count includes the row just added.
                DataRow[] drs = dsMonitorData.VisitPageMonitor.Select(dsMonitorData.VisitPageMonitor.PageIdColumn.ColumnName + "='" + EscapeFilter(recordItems[i][1]) + "'");

                #region 界面多次调用
                // The UI is notified only when the new row is the sole one with this PageId. If a
                // row with the same PageId already exists, the new row is stored but not reported
                // again.
                if (drs.Length == 1)
                {
                    HJBusinessControl.HjBusinessControlInstance.OnVisitPageMonitorInComming(dsMonitorData, dr);
                }
                #endregion
            }





            #endregion
        }

        #endregion

        #region 访客进入处理

        /// <summary>
        /// 访客进入信息补充
        /// </summary> 
        public static void VisiterPageInCommingInfo(BMsgPack bmp)
        {
            // No MainFormInitOK check is made here. Callers reach this method only after their own
            // check has passed or from the reply path of VisiterPageInComming.
            string socketKey = bmp.Key;

            MsgPack msgPack = bmp.msgPack; //commandInfo
            DataSetVisitPageMonitor dsMonitorData = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor;
            RecordItem[] recordItems = msgPack.datas;

            // datas[0] must exist. Its [0] is the SNID whose queue is flushed, and its [2] to [10]
            // supply the visitor fields for every queued record.
            ArrayList commands = HJSession.Instance.GetSession(recordItems[0][0]) as ArrayList;

            // When nothing was queued, which happens for a duplicate reply or after ChatPageInsert
            // has already flushed the queue, only a9070E is incremented.
            if (commands != null)
            {
                // Queued messages are replayed in arrival order, and every record in each one
                // becomes a new row in the live table.
                for (int i = 0; i < commands.Count; i++)
                {
                    RecordItem[] ris = (commands[i] as MsgPack).datas;

                    for (int j = 0; j < ris.Length; j++)
                    {
                        DataSetVisitPageMonitor.VisitPageMonitorRow dr = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.NewVisitPageMonitorRow();

                        dr.SNID = ris[j][0];
                        dr.PageId = ris[j][1];
                        dr.VisitState = ris[j][2];
                        dr.RequestTarget = ris[j][3];
                        dr.ServicingOP = ris[j][4];
                        dr.VisiterIP = ris[j][5];
                        dr.LivingArea = ris[j][6];
                        dr.Page = HttpUtility.UrlDecode(ris[j][7]);
                        dr.Explorer = ris[j][8];
                        dr.ReferedPageUrl = HttpUtility.UrlDecode(ris[j][9]);
                        dr.SearchEngineId = ris[j][10];
                        dr.Keyword = ris[j][11];
                        dr.PlayerVersion = ris[j][12];
                        dr.VisitTimes = ris[j][13];
                        dr.LastVisiteTime = ris[j][14];
                        dr.CustomPageName = ris[j][15];
                        dr.Xscreen = ris[j][16];
                        dr.Yscreen = ris[j][17];
                        dr.EnterTime = ris[j][18];
                        dr.RequestTime = ris[j][19];
                        dr.StartTalkTime = ris[j][20];
                        dr.LeftTime = ris[j][21];
                        // The visitor fields start at reply index 2, not 1, so index [1] of the
                        // reply record is skipped. For example, Language comes from [2] and
                        // LastModifyPerson from [10].
                        dr.Language = recordItems[0][2];
                        dr.OS = recordItems[0][3];
                        dr.VisiterCustomName = recordItems[0][4];
                        dr.VisiterNick = recordItems[0][5];
                        dr.VisiterNote = recordItems[0][6];
                        dr.FirstVisitTime = recordItems[0][7];
                        dr.TalkTimes = recordItems[0][8];
                        dr.LastModifyTime = recordItems[0][9];
                        dr.LastModifyPerson = recordItems[0][10];
                        // The argument count decides the tag. Entries queued by ChatPageInsert
                        // have two arguments and keep their tag; entries from VisiterPageInComming
                        // have one and get null.
                        dr.localDataTag = (commands[i] as MsgPack).commandArgs.Length == 2 ? (commands[i] as MsgPack).commandArgs[1] : null;

                        dr.RecordLocalTime = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");



                        dsMonitorData.VisitPageMonitor.AddVisitPageMonitorRow(dr);
                        StoneVisiterInfos(ref dr);
                        RecordTimeSpanBTServerAndLocal(dr.EnterTime);
                        HJBusinessControl.HjBusinessControlInstance.OnVisitPageMonitorInComming(dsMonitorData, dr);
                    }
                }
                // The queue is removed only after all its rows have been stored and announced.
                HJSession.Instance.RemoveSession(recordItems[0][0]);
                a90701++;
            }
            else a9070E++;
        }

        /// <summary>
        /// 记录服务器与客户端对时
        /// </summary> 
        static void RecordTimeSpanBTServerAndLocal(string enterTime)
        {
            // The offset is computed once per session and is stored under "SLtimeSpan". While that
            // key holds a value, later calls do nothing.
            if (HJSession.Instance.GetSession("SLtimeSpan") == null)
            {
                // The server's EnterTime string is parsed with DateTime.Parse. A string it cannot
                // read throws FormatException into the calling handler, after that handler has
                // already added its row.
                DateTime dtServer = DateTime.Parse(enterTime);
                DateTime dtLocal = DateTime.Now;

                // The offset is the server time minus the local time. For example, EnterTime
                // 10:00:05 read at local 10:00:00 stores +5 seconds, and a server running behind
                // gives a negative span.
                TimeSpan ts = dtServer - dtLocal;
                HJSession.Instance.WriteSession("SLtimeSpan", ts);

                Console.WriteLine("TS = " + ts.Ticks.ToString());
            }
        }

        #endregion

        #region 页面状态变化

        /// <summary>
        /// 收到访客页面监控状态发生变化
        /// </summary> 
        public static void VisitPageMonitorStateChanged(BMsgPack bmp)
        {
            // The message changes one live page row, addressed by the SNID in args[0] and the
            // PageId in args[1]. The new state code is in args[2], and args[3] and args[4] hold
            // detail values. Like VisiterPageInCommingInfo, this method makes no MainFormInitOK
            // check.
            string socketKey = bmp.Key;

            MsgPack msgPack = bmp.msgPack; //commandInfo

            if (msgPack.commandArgs != null)
            {
                string strPId = msgPack.commandArgs[0];
                string strMonPid = msgPack.commandArgs[1];

                DataSetVisitPageMonitor.VisitPageMonitorDataTable datatable = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor;
                // Only the live table is searched. A page already moved to history, or one never
                // stored, matches nothing and the message is dropped without a log entry.
                DataRow[] datarows = datatable.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + "='" + EscapeFilter(strPId) + "' and " + DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.PageIdColumn.ColumnName + " = '" + EscapeFilter(strMonPid) + "'");

                if (datarows.Length > 0)
                {
                    DataSetVisitPageMonitor.VisitPageMonitorRow dataRow = datarows[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;

                    // State "0" returns the page to plain browsing. It clears the request and
                    // service fields, so a later request or talk starts from empty values.
                    if (msgPack.commandArgs[2] == "0")
                    {
                        dataRow.ServicingOP = "";
                        dataRow.RequestTarget = "";
                        dataRow.StartTalkTime = "";
                        dataRow.RequestTime = "";
                        dataRow.VisitState = "0";

                        // The UI receives a copied array of the row's values rather than the row
                        // itself, so later edits to the row do not change what the handler was
                        // given.
                        object[] dropPage = dataRow.ItemArray.Clone() as object[];

                        HJBusinessControl.HjBusinessControlInstance.OnVisitPageMonitorChangePageState(strPId, strMonPid, dropPage);
                    }
                    else if (msgPack.commandArgs[2] == "1" || msgPack.commandArgs[2] == "4")
                    {
                        // States "1" and "4" share one path: the code itself is stored as
                        // VisitState, and args[3] and args[4] become the request target and
                        // request time.
                        dataRow.VisitState = msgPack.commandArgs[2];
                        dataRow.RequestTarget = msgPack.commandArgs[3];
                        dataRow.RequestTime = msgPack.commandArgs[4]; //请求时间
                        object[] requestPage = dataRow.ItemArray.Clone() as object[];
                        HJBusinessControl.HjBusinessControlInstance.OnVisitPageMonitorChangePageState(strPId, strMonPid, requestPage);
                    }
                    else if (msgPack.commandArgs[2] == "2")
                    {
                        // State "2" records the serving operator from args[3] and the talk start
                        // time from args[4]. The request fields set earlier are left as they were.
                        dataRow.VisitState = "2";
                        dataRow.ServicingOP = msgPack.commandArgs[3];
                        dataRow.StartTalkTime = msgPack.commandArgs[4];
                        object[] startPage = dataRow.ItemArray.Clone() as object[];
                        HJBusinessControl.HjBusinessControlInstance.OnVisitPageMonitorChangePageState(strPId, strMonPid, startPage);
                    }
                    else if (msgPack.commandArgs[2] == "3")
                    {
                        // State "3" means the visitor left the page. LeftTime comes from args[4],
                        // and args[3] is not read on this path.
                        dataRow.VisitState = "3";
                        dataRow.LeftTime = msgPack.commandArgs[4];

                        DataSetVisitPageMonitor.VisitPageMonitorRow dataRowHistory = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.NewVisitPageMonitorRow();
                        // A DataRow can belong to only one DataTable, so the values are copied
                        // into a row created by the history table before the live row is removed.
                        dataRowHistory.ItemArray = dataRow.ItemArray.Clone() as object[];
                        //移到其他表中

                        lock (HJSession.Instance)
                        {
                            // Removal and insertion happen under one lock on HJSession.Instance.
                            // Code that takes the same lock sees the page in one table or the
                            // other, never half moved.
                            DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.RemoveVisitPageMonitorRow(dataRow);
                            DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.AddVisitPageMonitorRow(dataRowHistory);
                        }

                        // The event receives the history row, because the live row has just been
                        // removed from its table.
                        HJBusinessControl.HjBusinessControlInstance.OnVisitPageMonitorLeft(dataRowHistory);

                        a90710++;
                    }
                    else
                    {
                        // Unknown codes change nothing on the row; they are counted and logged
                        // with the code that was received.
                        a9071E++;
                        ExceptionHelper.Instance.WriteConsoleLog("更改页面监控时状态出错，状态信息不正确.[" + msgPack.commandArgs[2] + "]");
                    }
                }
            }
            else
            {
                // Missing arguments are logged; a commandArgs array that is present but too short
                // is not checked here.
                ExceptionHelper.Instance.WriteConsoleLog("更改面监控时状态出错，参数不能为空.");
            }
        }

        #endregion

        #region 填写访客后台固定信息

        /// <summary>
        /// Maintains one VisiterStoneInfos row per SNID. An existing row is updated through
        /// StoneVisiterInfosFLab1, and a missing row is created, filled and then added. The page
        /// row passed in is also changed in place: its SearchEngineId and Keyword may be
        /// normalised.
        /// </summary>
        public static void StoneVisiterInfos(ref DataSetVisitPageMonitor.VisitPageMonitorRow vpmr)
        {
            string sSnid = vpmr.SNID;
            if (sSnid != null)
            {
                // The filter uses the page-monitor table's SNID column name against the
                // VisiterStoneInfos table, so it depends on both tables using the same column
                // name.
                DataRow[] aStoneInfo = DataAccessHelper.Instance.AccessCenter.LocalVisiterStoneInfos.VisiterStoneInfos.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + EscapeFilter(sSnid) + "'");
                if (aStoneInfo.Length > 0)
                {
                    DataSetVisiterStoneInfos.VisiterStoneInfosRow vsir = aStoneInfo[0] as DataSetVisiterStoneInfos.VisiterStoneInfosRow;
                    StoneVisiterInfosFLab1(ref vpmr, ref vsir);
                }
                else
                {
                    // The new row gets its SNID and source fields before AddVisiterStoneInfosRow,
                    // so it is complete when it enters the table.
                    DataSetVisiterStoneInfos.VisiterStoneInfosRow vsir = (DataSetVisiterStoneInfos.VisiterStoneInfosRow)DataAccessHelper.Instance.AccessCenter.LocalVisiterStoneInfos.VisiterStoneInfos.NewRow();
                    vsir.SNID = sSnid;
                    StoneVisiterInfosFLab1(ref vpmr, ref vsir);
                    DataAccessHelper.Instance.AccessCenter.LocalVisiterStoneInfos.VisiterStoneInfos.AddVisiterStoneInfosRow(vsir);
                }
            }
            else
            {
                // With no SNID, neither the stone row nor the page row's source fields are
                // touched.
                ExceptionHelper.Instance.WriteConsoleLog("写入固定信息时访客SNID不正确:[Pid=" + vpmr.PageId + "]");
            }
        }

        /// <summary>
        /// Classifies where the page visit came from and writes the result to both rows. The first
        /// branch that matches wins; the cases follow in code order below.
        /// </summary>
        private static void StoneVisiterInfosFLab1(ref DataSetVisitPageMonitor.VisitPageMonitorRow vpmr, 
            ref DataSetVisiterStoneInfos.VisiterStoneInfosRow vsir)
        {
            // re is the result of BusinessGeneralFunLab.IFDomainJump for the decoded page and
            // referrer. It decides between the "_frendlink" case and inheriting the stored source.
            bool re = BusinessGeneralFunLab.IFDomainJump(vpmr.Page, vpmr.ReferedPageUrl, false);
            // A search engine id of "0" is treated the same as no engine, so the later Length
            // checks see an empty string.
            if (vpmr.SearchEngineId == "0") vpmr.SearchEngineId = "";

            // Known engine: the stone row takes over the engine and keyword from the page. For
            // example, SearchEngineId "3" with Keyword "shoes" sets both on the stone row.
            if (vpmr.SearchEngineId.Length > 0)
            {
                vsir.SearchEngine = vpmr.SearchEngineId;
                vsir.KeyWord = vpmr.Keyword;
            }
            else if (vpmr.SearchEngineId.Length <= 0 && !re && vpmr.ReferedPageUrl.Length > 0)
            {
                // No engine, a non-empty referrer and re false: both rows are marked "_frendlink",
                // and the keywords are left as they are.
                vsir.SearchEngine = "_frendlink";
                vpmr.SearchEngineId = "_frendlink";
            }
            else if (vpmr.SearchEngineId.Length <= 0 && vpmr.ReferedPageUrl.Length <= 0 && vpmr.Page.Length > 0)
            {
                // No engine, no referrer, and a page URL present: the stone row gets the
                // "SEnterUrl" resource text, while the page row gets the fixed tag "_enterurl".
                // Both keywords are cleared.
                vsir.SearchEngine = strEnterurl;
                vpmr.SearchEngineId = "_enterurl";
                vsir.KeyWord = "";
                vpmr.Keyword = "";
            }
            else if (vpmr.Page.Length == 0)
            {
                // An empty page URL reaches this branch only when re is true or the referrer is
                // empty. Only the page row is tagged, with "_chatpage", and the stone row is left
                // unchanged.
                vpmr.SearchEngineId = "_chatpage";
            }
            else if (vpmr.SearchEngineId.Length <= 0)
            {
                // Reaching this point means the page and the referrer are both non-empty and re is
                // true, so this test always passes here. The page row then inherits the source
                // already stored for the visitor; for example, a stone SearchEngine of
                // "_frendlink" is copied onto the page row.
                if (re && vpmr.ReferedPageUrl.Length > 0)
                {
                    vpmr.SearchEngineId = vsir.SearchEngine;
                    vpmr.Keyword = vsir.KeyWord;
                }
            }
        }
        #endregion
        #endregion
    }
}

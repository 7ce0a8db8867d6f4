using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.HJBusiness;
using HJCommon.Helper;
using HJMainUI;
using HJMainUI.ImportExport;
using HJMainUI.SectionChatRecord;
using HJSystemParams;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// Chat records against the stand-in server. An administrator logs in through the
    /// business layer; a visitor (the server's visitor port, LSPort+2) chats and leaves, which the server keeps
    /// as a chat record. The main window's chat record section (ChatRecordControl + FrmChatRecordMain) searches
    /// through BusinessWebHelper (004 → 013, web types 4/5/8), remarks through 9154, views through 9156.
    /// </summary>
    [Collection("server")]
    public class ChatRecordTests : IDisposable
    {
        static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");
        // every record of one test carries this visitor nickname, so the lists can be narrowed to them
        readonly string nick = "cr" + DateTime.Now.Ticks.ToString("x");
        readonly IHJBusinessWeb web = BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb;
        HJMainForm main;

        public ChatRecordTests()
        {
            TestProfile.Prepare();
            // whatever an earlier test left connected (or marked connected) goes first
            Disconnect();
            ManualResetEvent done = new ManualResetEvent(false);
            bool ok = false;
            string errID = null;
            LoginCompletedEventHandler onLogin = (success, msg, id) => { ok = success; errID = id; done.Set(); };
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LoginCompleted += onLogin;
            try
            {
                // 0011 (already logged in): the server has not yet seen the previous test's connection close
                for (int i = 0; i < 10 && !ok; i++)
                {
                    if (i > 0)
                    {
                        Assert.Equal("0011", errID);
                        Disconnect();
                        Thread.Sleep(500);
                    }
                    done.Reset();
                    HJSession.Instance.Credential = new UserCredential("admin", "admin", "democo");
                    HJSession.Instance.WorkingStateCode = "C";
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.Login("");
                    Assert.True(done.WaitOne(20000), "no LoginCompleted");
                }
                Assert.True(ok, "login refused: " + errID);
            }
            finally
            {
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LoginCompleted -= onLogin;
            }
        }

        public void Dispose()
        {
            // the main window is disposed, not closed (closing it stops the business layer for the whole
            // process), and its handlers are taken off the business layer's events
            if (main != null)
            {
                Application.DoEvents();
                main.Dispose();
                DetachDisposedHandlers(BusinessHelper.BusinessHelperInstance.IhjBusinessControl);
                DetachDisposedHandlers(BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb);
                DetachDisposedHandlers(CommunicationHelper.CommunicationInstance);
                DetachDisposedHandlers(FunctionUtility.Instance);
            }
            main = null;
            Disconnect();
        }

        static void Disconnect()
        {
            CommunicationHelper.CommunicationInstance.stopRELOGINService();
            TestProfile.Disconnect();
            HJSession.Instance.MainFormInitOK = false;
            HJSession.Instance.RemoveSession("INITDATA");
        }

        #region helpers
        /// <summary>One command on the stand-in's visitor port; its one-line answer.</summary>
        static string Visitor(string command)
        {
            using (TcpClient c = new TcpClient("127.0.0.1", int.Parse(SystemParams.Instance.LSPort) + 2))
            {
                NetworkStream s = c.GetStream();
                byte[] b = Encoding.UTF8.GetBytes(command + "\n");
                s.Write(b, 0, b.Length);
                return new StreamReader(s, Encoding.UTF8).ReadLine();
            }
        }

        /// <summary>A visitor asks, the operator takes the request (9104, as the visitor monitor sends it), one line is said, the visitor leaves.</summary>
        void MakeRecord(string snid, string line)
        {
            string page = Visitor("visit " + snid + " http://127.0.0.1/ " + nick).Split(' ')[3];
            string group = Visitor("ask " + snid + " hello").Split(' ')[2];
            MsgPack mp = new MsgPack();
            mp.commandCode = "9104";
            mp.commandArgs = new string[] { "0", group, HJSession.Instance.Credential.CompanyId, HJSession.Instance.Credential.UserId, snid, page };
            CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(CommunicationHelper.IXmlParse));
            // chat state 2: the visitor chats with the operator
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!Visitor("list").Contains(snid + " page " + page + " state 0 group " + group + " chat 2"))
            {
                Assert.True(DateTime.Now < until, "the operator did not take " + snid);
                Thread.Sleep(100);
            }
            Assert.Equal("ok", Visitor("say " + snid + " " + line));
            Assert.Equal("ok", Visitor("leave " + snid));
        }

        /// <summary>The main window shown, its chat record section selected: the search panel.</summary>
        ChatRecordControl OpenSection(out FrmChatRecordMain view)
        {
            DataAccessHelper.Instance.AccessCenter.LocalChatRecords.Clear();
            main = new HJMainForm();
            main.Show();
            main.MainExplorerBar.SelectSection("OutlookChatRecord");
            Application.DoEvents();
            view = (FrmChatRecordMain)main.MainExplorerBar.ActiveSection.ActiveView;
            ChatRecordControl control = (ChatRecordControl)main.MainExplorerBar.ActiveSection.SectionControl;
            ((Control)Get(control, "txtKeyName")).Text = nick;
            return control;
        }

        /// <summary>Searches the range as the 查询 button does and waits for the count (none) or the first page.</summary>
        void Search(ChatRecordControl control, DateTime from, DateTime to)
        {
            int count = -1;
            WebGetChatRecordCountCompletedEventHandler h = (e, n) => count = n;
            web.WebGetChatRecordCountCompleted += h;
            try
            {
                DataAccessHelper.Instance.AccessCenter.LocalChatRecords.Clear();
                ((DateTimePicker)Get(control, "DateFrom")).Value = from;
                ((DateTimePicker)Get(control, "DateTo")).Value = to;
                Click(control, "btnRetrieve_Click");
                PumpUntil(() => count == 0 || DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.Count > 0);
            }
            finally
            {
                web.WebGetChatRecordCountCompleted -= h;
            }
        }

        /// <summary>Removes from every event field of source the handlers of disposed controls.</summary>
        static void DetachDisposedHandlers(object source)
        {
            for (Type t = source.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    Delegate d = f.GetValue(source) as Delegate;
                    if (d == null)
                        continue;
                    foreach (Delegate h in d.GetInvocationList())
                        if (h.Target is Control && ((Control)h.Target).IsDisposed)
                            d = Delegate.Remove(d, h);
                    f.SetValue(source, d);
                }
        }

        static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        static void Click(object control, string handler)
        {
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Pumps the UI thread's messages (the completion events are invoked onto it) until done() or the time is up.</summary>
        static void PumpUntil(Func<bool> done, int seconds = 20)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Runs action; the first form of type T it opens on this thread gets handle(form) (which closes it).</summary>
        static void WhenFormOpens<T>(Action action, Action<T> handle) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T)
                    {
                        timer.Stop();
                        handle((T)f);
                        return;
                    }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>Closes the message box action shows and returns its text.</summary>
        static string MessageShown(Action action)
        {
            string text = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        text = fi != null ? (string)fi.GetValue(f) : f.Text;
                        timer.Stop();
                        f.Close();
                        return;
                    }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return text;
        }
        #endregion

        [Fact]
        public void TheSectionSearchesOnlyTheRangeIntoItsPagedGridAndShowsTheRecord()
        {
            for (int i = 0; i < 3; i++)
                MakeRecord(nick + "s" + i, "line " + i);

            FrmChatRecordMain view;
            ChatRecordControl control = OpenSection(out view);
            Search(control, DateTime.Now.Date.AddDays(-3), DateTime.Now.Date);

            // WEB 4 counted three, WEB 5 brought the first page (50 a page) into the table the grid shows
            Assert.Equal(3, view.PageGrid.DataCount);
            Assert.Equal(1, view.PageGrid.PageCount);
            Assert.Equal(3, DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.Count);
            foreach (DataSetChatRecords.ChatRecordsRow row in DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords)
            {
                Assert.Equal(nick, row.cr_nickname);
                Assert.StartsWith(Today, row.cr_chat_start_time);
            }

            // the selected record is viewed (9156: the record page's address, read as its content)
            PumpUntil(() => Array.Exists(DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.Select(), r => ((DataSetChatRecords.ChatRecordsRow)r).UIFileContent != ""));
            Assert.Contains(DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.Select(), r => ((DataSetChatRecords.ChatRecordsRow)r).UIFileContent.Contains("line "));

            // ten days that end yesterday hold none of them
            Assert.Equal("没有查询到符合条件的记录!", MessageShown(() => Search(control, DateTime.Now.Date.AddDays(-10), DateTime.Now.Date.AddDays(-1))));
            Assert.Empty(DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords);
        }

        [Fact]
        public void ADateRangeOverTenDaysIsRefused()
        {
            FrmChatRecordMain view;
            ChatRecordControl control = OpenSection(out view);
            bool counted = false;
            WebGetChatRecordCountCompletedEventHandler h = (e, n) => counted = true;
            web.WebGetChatRecordCountCompleted += h;
            try
            {
                ((DateTimePicker)Get(control, "DateFrom")).Value = DateTime.Now.Date.AddDays(-11);
                ((DateTimePicker)Get(control, "DateTo")).Value = DateTime.Now.Date;
                Assert.Equal("日期区间不能超过10天，请重新选择！", MessageShown(() => Click(control, "btnRetrieve_Click")));
                PumpUntil(() => counted, 2);
                Assert.False(counted, "the count was asked for");
                // the export checks the same range
                Assert.Equal("时间跨度大于10天，请重新选择起始时间", MessageShown(() => Click(control, "btnExcel_Click")));
            }
            finally
            {
                web.WebGetChatRecordCountCompleted -= h;
            }
        }

        [Fact]
        public void ARemarkSavedShowsOnTheRecord()
        {
            MakeRecord(nick + "r", "please call back");
            FrmChatRecordMain view;
            ChatRecordControl control = OpenSection(out view);
            Search(control, DateTime.Now.Date, DateTime.Now.Date);
            DataSetChatRecords.ChatRecordsRow row = DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords[0];
            PumpUntil(() => row.UIFileContent != "");

            // 添加备注: FrmAddRemark takes the text, 9154 saves it
            WhenFormOpens<HJMainUI.SectionChatRecord.FrmAddRemark>(() => Click(view, "btnAddRemark_Click"), delegate (HJMainUI.SectionChatRecord.FrmAddRemark f)
            {
                ((Control)Get(f, "txtRemark")).Text = "已回电";
                Click(f, "btnOk_Click");
            });
            PumpUntil(() => !row.IsUIRemarkNull());
            Assert.Equal(ResourceHelper.Instance.GetString("SMainUIChatRecordRemark"), row.UIRemark);
            Assert.EndsWith("<br>已回电", row.UIFileContent);

            // the server's record carries it (cr_note): searched again, the row shows the remark
            string id = row.cr_id;
            Search(control, DateTime.Now.Date, DateTime.Now.Date);
            Assert.Equal(ResourceHelper.Instance.GetString("SMainUIChatRecordRemark"), DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.FindBycr_id(id).UIRemark);
        }

        [Fact]
        public void ClientCardOfAVisitorWithoutOne_ComesBackEmpty_ThenIsSavedWithNoSexPicked()
        {
            // the 客户名片 tab of a visitor the server has no card of: the reply carries no record data
            string snid = nick + "c";
            DataSetClientInfor.ClientInforDataTable card = null;
            DownloadClientInforCompletedEventHandler h = (err, table, module) => { if (module == "ClientInfo") card = table; };
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadClientInfor += h;
            try
            {
                MsgPack none = new MsgPack();
                none.commandCode = "9400";
                none.commandArgs = new string[] { "0", "ClientInfo" };
                HJBusiness.HJBusinessFunLab.ClientInforManage.OnDownloadClientInforList(new HJBusiness.HJBusinessMsgProcess.BMsgPack(none, HJSession.Instance.ServerKey.ToString()));
                PumpUntil(() => card != null, 5);
                Assert.NotNull(card);
                Assert.Equal(0, card.Rows.Count);

                // a new card with a name and no sex picked, then asked for with 9404 as FrmChatRecordMain sends it
                var form = new HJMainUI.SectionClientManage.ClientInfor();
                form.ReSNID = snid;
                ((Control)Get(form, "textBoxRealName")).Text = "Zhang";
                form.addClientInfor();
                card = null;
                MsgPack msg = new MsgPack();
                msg.commandCode = "9404";
                msg.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId, snid, "ClientInfo" };
                CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), msg.toStringPack(CommunicationHelper.IXmlParse));
                PumpUntil(() => card != null);
                Assert.Equal(1, card.Rows.Count);
                Assert.Equal("不详", ((DataSetClientInfor.ClientInforRow)card.Rows[0]).Sex);
            }
            finally
            {
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadClientInfor -= h;
            }
        }

        [Fact]
        public void TheClientSectionShowsItsWholeFilter()
        {
            main = new HJMainForm();
            main.Show();
            main.MainExplorerBar.SelectSection("OutlookClientSection");
            Application.DoEvents();
            var container = (Control)Get(main.MainExplorerBar.ActiveSection.SectionControl, "ultraExplorerBarContainerControl1");
            foreach (Control c in container.Controls)
                Assert.True(c.Bottom <= container.Height, c.Name + " is cut off");
        }

        [Fact]
        public void AnExportWritesTheRowsToTheNamedFile()
        {
            MakeRecord(nick + "x", "export me");

            // WEB 8: the rows of the range, as btnExcel_Click asks for them
            DataSetChatRecords records = null;
            ManualResetEvent done = new ManualResetEvent(false);
            WebGetChatRecordToExcelEventHandle h = (e, ds) => { records = ds; done.Set(); };
            web.WebGetChatRecordToExcelCompleted += h;
            try
            {
                web.WebGetChatRecordToExcel("", new string[] { "0" }, Today, Today, string.Empty, new string[] { "" }, "0", "3600", "0", "1000000", "", nick);
                Assert.True(done.WaitOne(20000), "no WebGetChatRecordToExcelCompleted");
            }
            finally
            {
                web.WebGetChatRecordToExcelCompleted -= h;
            }
            Assert.Single(records.ChatRecords);
            // a visitor's request, and the chat text as it was said
            Assert.Equal("访客请求", records.ChatRecords[0].UIChatType);
            Assert.Contains("export me", records.ChatRecords[0].cr_chat_content);

            // ExportExcel fills the shipped template (Office\ChatRecordTemplete.xls beside the program) from row 5 on
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Office", "ChatRecordTemplete.xls");
            string dest = Path.Combine(Path.GetTempPath(), nick + ".xls");
            HJSheet sheet = new HJSheet();
            sheet.HJRangeList.Add(HJExcelRange.GetSingleCellRange(3, 2, Today));
            string[] columns = { "cr_id", "cr_chat_start_time", "cr_nickname", "cr_chat_content" };
            for (int i = 0; i < records.ChatRecords.Count; i++)
                for (int j = 0; j < columns.Length; j++)
                    sheet.HJRangeList.Add(HJExcelRange.GetSingleCellRange(5 + i, j + 1, Convert.ToString(records.ChatRecords[i][columns[j]])));
            HJSheetList sheets = new HJSheetList();
            sheets.IsAllPageInOneSheet = true;
            sheets.Add(sheet);
            new ExportExcel().ExportExcelFile(new HJExcelTemplate(template, new HJCell(5, 1), new HJCell(5, 1)), dest, sheets);

            string[] lines = File.ReadAllLines(dest, Encoding.UTF8);
            File.Delete(dest);
            Assert.Equal("对话记录", lines[0].Trim('\t'));
            Assert.Equal("查询范围：\t" + Today, lines[2].TrimEnd('\t'));
            string[] cells = lines[4].Split('\t');
            Assert.Equal(records.ChatRecords[0].cr_id, cells[0]);
            Assert.Equal(nick, cells[2]);
        }
    }
}

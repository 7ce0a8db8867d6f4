// Tests of visitor monitoring. They run the program as it runs: log in against the stand-in server started by
// .ci/run (LS/FS from HJLiveChat.exe.config), build HJMainForm on its own UI thread, and play the
// visitor through the server's visitor-command port (LS port + 2). Run under Xvfb.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;
using HJMainUI;
using HJMainUI.HJChatWin;
using HJMainUI.SectionVisitorMonitor;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// Logs in as admin and runs HJMainForm on a thread of its own (business events are marshalled to
    /// the form's thread by Control.Invoke, so that thread must pump messages).
    /// </summary>
    public class VisitorMonitorFixture : IDisposable
    {
        public HJMainForm MainForm;
        readonly Thread ui;

        public VisitorMonitorFixture()
        {
            TestProfile.Prepare();
            Assert.Equal("", TestProfile.Login("admin", "admin"));

            var shown = new ManualResetEvent(false);
            Exception error = null;
            ui = new Thread(() =>
            {
                try
                {
                    MainForm = new HJMainForm();
                    MainForm.Shown += (s, e) => shown.Set();
                    Application.Run(MainForm);
                }
                catch (Exception ex) { error = ex; shown.Set(); }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(30000), "HJMainForm not shown");
            Assert.Null(error);
            Assert.True(VisitorMonitorTests.WaitFor(() => HJSession.Instance.MainFormInitOK && VisitorMonitorCenter.Instanc.DataGridVisitor != null, 20000), "visitor monitor not loaded");
        }

        /// <summary>Runs f on the main form's thread.</summary>
        public T Ui<T>(Func<T> f)
        {
            return (T)MainForm.Invoke(f);
        }

        public void Dispose()
        {
            try { MainForm.Invoke(new MethodInvoker(Application.ExitThread)); } catch (Exception) { }
            TestProfile.Disconnect();
            HJSession.Instance.RemoveSession("INITDATA");
        }
    }

    [Collection("server")]
    public class VisitorMonitorTests : IClassFixture<VisitorMonitorFixture>
    {
        readonly VisitorMonitorFixture f;
        // Visitors of one run have their own SNIDs, so a rerun against the same server starts fresh.
        static readonly string Run = DateTime.Now.ToString("HHmmssfff");

        public VisitorMonitorTests(VisitorMonitorFixture fixture)
        {
            f = fixture;
        }

        public static bool WaitFor(Func<bool> condition, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>One line to the stand-in server's visitor-command port; its one-line answer.</summary>
        static string Visitor(string command)
        {
            int port = int.Parse(HJSystemParams.SystemParams.Instance.LSPort) + 2;
            using (var client = new TcpClient("127.0.0.1", port))
            using (var stream = client.GetStream())
            {
                var writer = new StreamWriter(stream) { AutoFlush = true };
                writer.WriteLine(command);
                return new StreamReader(stream).ReadLine();
            }
        }

        /// <summary>The visitor's row in the visitor list (the grid's view), or null.</summary>
        DataRow Row(string snid)
        {
            return f.Ui(() =>
            {
                var view = (DataView)VisitorMonitorCenter.Instanc.DataGridVisitor.DataSource;
                foreach (DataRow r in view.Table.Rows)
                    if (r.RowState != DataRowState.Deleted && (string)r["SNID"] == snid)
                        return r;
                return null;
            });
        }

        string Shown(string snid, string column)
        {
            DataRow r = Row(snid);
            return r == null ? null : f.Ui(() => r[column].ToString());
        }

        /// <summary>The grid row of the visitor's chat page (its chat group's), or null; on the form's thread.</summary>
        static Infragistics.Win.UltraWinGrid.UltraGridRow ChatPage(string snid, string group)
        {
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow r in VisitorMonitorCenter.Instanc.DataGridVisitor.Rows)
                if ((string)((DataRowView)r.ListObject)["SNID"] == snid && ((DataRowView)r.ListObject)["localDataTag"].ToString() == group)
                    return r;
            return null;
        }

        /// <summary>The invite window the 主动邀请 button opens for the visitor's page; its send button sends 9101.</summary>
        void Invite(string snid)
        {
            string pageId = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(snid).PageId;
            f.Ui(() =>
            {
                var invite = new InviteFrom(snid, pageId, "");
                invite.Show();
                typeof(InviteFrom).GetMethod("SendMAsk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(invite, new object[] { null, EventArgs.Empty });
                return true;
            });
        }

        [Fact]
        public void PushedVisitor_AppearsAsARowWithItsPage()
        {
            string snid = "vm-row-" + Run;
            Assert.StartsWith("ok", Visitor("visit " + snid + " http://127.0.0.1/products.html"));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            // The page is shown by its monitored name (9004: products.html = 产品).
            Assert.Equal("产品", Shown(snid, "Page"));
            Assert.Equal(FunctionUtility.Instance.GetVisiterStartName("0"), Shown(snid, "VisitState"));
        }

        /// <summary>The grid shows the name/number the form writes (PlayerVersion) and the page as a button (clicks open it).</summary>
        [Fact]
        public void VisitorGrid_ShowsTheNameAndThePageAsAButton()
        {
            string snid = "vm-grid-" + Run;
            Assert.StartsWith("ok", Visitor("visit " + snid + " http://127.0.0.1/products.html"));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            var columns = f.Ui(() => VisitorMonitorCenter.Instanc.DataGridVisitor.DisplayLayout.Bands[0].Columns);
            Assert.False(f.Ui(() => columns["PlayerVersion"].Hidden));
            Assert.Equal(Infragistics.Win.UltraWinGrid.ColumnStyle.Button, f.Ui(() => columns["Page"].Style));
        }

        /// <summary>Selecting visitor A, then B, then A again (as a click does) each time shows that visitor's 访客信息.</summary>
        [Fact]
        public void SelectingAnotherVisitor_ShowsThatVisitor()
        {
            string a = "vm-selA-" + Run, b = "vm-selB-" + Run;
            foreach (string snid in new[] { a, b })
            {
                Assert.StartsWith("ok", Visitor("visit " + snid));
                Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            }
            foreach (string snid in new[] { a, b, a })
                Assert.Equal(snid, f.Ui(() =>
                {
                    HJMainUI.HJControls.HJRichDataGrid grid = VisitorMonitorCenter.Instanc.DataGridVisitor;
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow r in grid.Rows)
                        if ((string)((DataRowView)r.ListObject)["SNID"] == snid)
                            grid.ActiveRow = r;
                    return ((VisiterInfo)grid.FindForm().Controls.Find("visiterInfoUI", true)[0]).SNID;
                }));
        }

        /// <summary>The visitor listed just above the selected one moves to another page: the selection and 访客信息 stay.</summary>
        [Fact]
        public void AVisitorAboveTheSelectedOneMoving_KeepsTheSelection()
        {
            string[] ours = { "vm-mvA-" + Run, "vm-mvB-" + Run, "vm-mvC-" + Run };
            foreach (string snid in ours)
            {
                Assert.StartsWith("ok", Visitor("visit " + snid));
                Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            }
            HJMainUI.HJControls.HJRichDataGrid grid = VisitorMonitorCenter.Instanc.DataGridVisitor;
            Func<Infragistics.Win.UltraWinGrid.UltraGridRow, string> snidOf = r => (string)((DataRowView)r.ListObject)["SNID"];
            // Ours in the grid's order: the second is selected, the one above it moves on.
            var order = new ArrayList();
            f.Ui(() =>
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow r in grid.Rows)
                    if (Array.IndexOf(ours, snidOf(r)) >= 0 && order.Add(snidOf(r)) == 1) grid.ActiveRow = r;
                return true;
            });
            // A second later, so its new page is listed on top (entry times are in seconds).
            Thread.Sleep(1100);
            string page = Visitor("visit " + order[0] + " http://127.0.0.1/next.html").Split(' ')[3];
            Assert.True(WaitFor(() => f.Ui(() => ((DataView)grid.DataSource).Table.Select("PageId = '" + page + "'").Length == 1), 15000), "the visitor did not move");
            Assert.Equal(order[1], f.Ui(() => snidOf(grid.ActiveRow)));
            Assert.Equal(order[1], f.Ui(() => ((VisiterInfo)grid.FindForm().Controls.Find("visiterInfoUI", true)[0]).SNID));
        }

        [Fact]
        public void Ask_ShowsTheChatPageOnceAsAskingWithItsGroup()
        {
            string snid = "vm-ask-" + Run;
            Assert.StartsWith("ok", Visitor("visit " + snid));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            string group = Visitor("ask " + snid + " 你好").Split(' ')[2];
            // The chat window is a page of its own: one more row, asking, that still holds the group id
            // (what 接受请求 and 监控对话 send) after the 9071; the page being browsed stays as it was.
            string asking = FunctionUtility.Instance.GetVisiterStartName("1");
            Func<DataRow[]> rows = () => f.Ui(() => ((DataView)VisitorMonitorCenter.Instanc.DataGridVisitor.DataSource).Table.Select("SNID = '" + snid + "'"));
            Assert.True(WaitFor(() => rows().Length == 2 && f.Ui(() => rows()[1]["VisitState"].ToString()) == asking, 15000), "no asking chat page");
            Assert.Equal(group, f.Ui(() => rows()[1]["localDataTag"].ToString()));
            Assert.Equal(FunctionUtility.Instance.GetVisiterStartName("0"), Shown(snid, "VisitState"));
        }

        /// <summary>The selected asking visitor is taken by another operator (9071 state 2): the buttons follow without a click.</summary>
        [Fact]
        public void SelectedVisitorChangingState_ChangesTheButtonsWithoutAClick()
        {
            string snid = "vm-btn-" + Run, page = null;
            Assert.StartsWith("ok", Visitor("visit " + snid));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            string group = Visitor("ask " + snid + " 你好").Split(' ')[2];
            HJMainUI.HJControls.HJRichDataGrid grid = VisitorMonitorCenter.Instanc.DataGridVisitor;
            Assert.True(WaitFor(() => f.Ui(() =>
            {
                var r = ChatPage(snid, group);
                if (r != null) { grid.ActiveRow = r; page = ((DataRowView)r.ListObject)["PageId"].ToString(); }
                return page != null;
            }), 15000), "no asking chat page");
            Assert.True(WaitFor(() => f.Ui(() => VisitorMonitorCenter.Instanc.BtnAcceptInvite.Enabled), 5000), "接受请求 not enabled by the click");
            using (var alice = LW.OperatorWire.Login("alice", "alice"))
            {
                alice.Send("9104;0;" + group + ";1001;2;" + snid + ";" + page);
                string talking = FunctionUtility.Instance.GetVisiterStartName("2");
                Assert.True(WaitFor(() => f.Ui(() => ((DataView)grid.DataSource).Table.Select("PageId = '" + page + "' and VisitState = '" + talking + "'").Length == 1), 15000), "not taken");
                Assert.False(f.Ui(() => VisitorMonitorCenter.Instanc.BtnAcceptInvite.Enabled));
                Assert.True(f.Ui(() => VisitorMonitorCenter.Instanc.MonitorChat.Enabled));   // an administrator may watch the chat
            }
        }

        /// <summary>A double-click on the asking chat page accepts the request (9104) as 接受请求 does.</summary>
        [Fact]
        public void DoubleClickOnTheAskingChatPage_AcceptsTheRequest()
        {
            string snid = "vm-dbl-" + Run;
            f.Ui(() => FrmChat.Instance);   // the chat window that takes the group, as the main form makes it 4 s after its load
            Assert.StartsWith("ok", Visitor("visit " + snid));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            string group = Visitor("ask " + snid + " 你好").Split(' ')[2];
            Assert.True(WaitFor(() => f.Ui(() =>
            {
                var r = ChatPage(snid, group);
                if (r != null) VisitorMonitorCenter.Instanc.DataGridVisitor.ActiveRow = r;
                return r != null;
            }), 15000), "no asking chat page");
            Assert.True(WaitFor(() => f.Ui(() => VisitorMonitorCenter.Instanc.BtnAcceptInvite.Enabled), 5000), "接受请求 not enabled by the click");
            object form = typeof(VisitorMonitorCenter).GetField("frm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(VisitorMonitorCenter.Instanc);
            f.Ui(() => form.GetType().GetMethod("dataGridVisitor_CellDoubleClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty }));
            Assert.True(WaitFor(() => f.Ui(() => FrmChat.Instance.TalkGroup.ContainsKey(group)), 15000), "no chat group " + group);
        }

        /// <summary>A row's colour follows its state (InitializeRow): the asking chat page is green, taken by another operator orange,
        /// also once rows are listed above it.</summary>
        [Fact]
        public void AskingChatPage_IsGreenUntilTakenThenOrange()
        {
            string snid = "vm-clr-" + Run, page = null;
            Assert.StartsWith("ok", Visitor("visit " + snid));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            string group = Visitor("ask " + snid + " 你好").Split(' ')[2];
            Func<System.Drawing.Color> colour = () => f.Ui(() =>
            {
                var r = ChatPage(snid, group);
                if (r == null) return System.Drawing.Color.Empty;
                page = ((DataRowView)r.ListObject)["PageId"].ToString();
                return r.Appearance.ForeColor;
            });
            Assert.True(WaitFor(() => colour() == System.Drawing.Color.FromArgb(102, 153, 0), 15000), "the asking chat page is not green");
            using (var alice = LW.OperatorWire.Login("alice", "alice"))
            {
                alice.Send("9104;0;" + group + ";1001;2;" + snid + ";" + page);
                Assert.True(WaitFor(() => colour() == System.Drawing.Color.FromArgb(255, 102, 0), 15000), "the chat page taken is not orange");
                // A visitor arriving a second later is listed above it (entry times are in seconds): the colour stays with the chat page.
                Thread.Sleep(1100);
                Assert.StartsWith("ok", Visitor("visit vm-clr2-" + Run));
                Assert.True(WaitFor(() => Row("vm-clr2-" + Run) != null, 15000), "no row for the visitor");
                Assert.Equal(System.Drawing.Color.FromArgb(255, 102, 0), colour());
            }
        }

        [Fact]
        public void Invite_Sends9101_AndTheVisitorsAcceptanceOpensAChatGroup()
        {
            string snid = "vm-inv-" + Run;
            Assert.StartsWith("ok", Visitor("visit " + snid));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            string source = Shown(snid, "SearchEngineId");
            Invite(snid);

            // The server knows the invitation only if 9101 arrived.
            string answer = null;
            Assert.True(WaitFor(() => (answer = Visitor("accept " + snid)).StartsWith("ok group"), 10000), "no invitation at the server: " + answer);
            string groupId = answer.Substring("ok group ".Length);
            Assert.True(WaitFor(() => f.Ui(() => FrmChat.Instance.TalkGroup.ContainsKey(groupId)), 15000), "no chat group " + groupId);

            // The chat window's 9300 (control 4, the operator's card) is answered as control 4, which leaves the visitor's page row
            // as it is; 对话时长 of the chat page is a span from the acceptance, the request time of an invited chat.
            Assert.False(WaitFor(() => Shown(snid, "SearchEngineId") != source, 3000), "来源 changed");
            Assert.True(WaitFor(() => f.Ui(() => Array.Exists(((DataView)VisitorMonitorCenter.Instanc.DataGridVisitor.DataSource).Table.Select("SNID = '" + snid + "'"),
                r => r["StartTalkTime"].ToString().StartsWith("00:0"))), 15000), "no talk time span");
        }

        /// <summary>An invited visitor (9101) is listed as 被邀请 until it refuses.</summary>
        [Fact]
        public void InvitedVisitor_IsListedAsInvitedUntilItRefuses()
        {
            string snid = "vm-invd-" + Run;
            Assert.StartsWith("ok", Visitor("visit " + snid));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            Invite(snid);
            Assert.True(WaitFor(() => Shown(snid, "VisitState") == FunctionUtility.Instance.GetVisiterStartName("4"), 15000), "not listed as invited");
            Assert.StartsWith("ok", Visitor("refuse " + snid));
            Assert.True(WaitFor(() => Shown(snid, "VisitState") == FunctionUtility.Instance.GetVisiterStartName("0"), 15000), "still listed as invited");
        }

        /// <summary>The grid scrolled down to its last row; rows leave until all fit: every row is shown again, from the top.</summary>
        [Fact]
        public void RowsLeavingAScrolledGrid_ShowItFromTheTop()
        {
            HJMainUI.HJControls.HJRichDataGrid grid = VisitorMonitorCenter.Instanc.DataGridVisitor;
            foreach (DataRow r in f.Ui(() => ((DataView)grid.DataSource).Table.Select()))
                Visitor("leave " + f.Ui(() => r["SNID"].ToString()));
            Assert.True(WaitFor(() => f.Ui(() => grid.Rows.Count) == 0, 15000), "the list did not empty");
            var ours = new ArrayList();
            while (f.Ui(() => grid.DisplayedRowCount(false)) >= f.Ui(() => grid.Rows.Count) - 2)
            {
                string snid = "vm-scr" + ours.Count + "-" + Run;
                Assert.StartsWith("ok", Visitor("visit " + snid));
                Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
                ours.Add(snid);
            }
            f.Ui(() => grid.ActiveRow = grid.Rows[grid.Rows.Count - 1]);
            for (int i = 1; f.Ui(() => grid.DisplayedRowCount(false)) < f.Ui(() => grid.Rows.Count) - 1; i++)
            {
                int left = f.Ui(() => grid.Rows.Count);
                Visitor("leave " + ours[i]);
                Assert.True(WaitFor(() => f.Ui(() => grid.Rows.Count) < left, 15000), "the visitor did not leave");
            }
            Visitor("leave " + ours[ours.Count - 2]);
            Assert.True(WaitFor(() => f.Ui(() => grid.DisplayedRowCount(false) == grid.Rows.Count), 15000), "rows hidden above the grid");
        }

        /// <summary>The selected visitor leaves (no row selected), another arrives: still no row is selected or shown.</summary>
        [Fact]
        public void AVisitorArrivingAfterTheSelectedOneLeft_IsNotSelected()
        {
            string[] ours = { "vm-lfA-" + Run, "vm-lfB-" + Run, "vm-lfC-" + Run };
            HJMainUI.HJControls.HJRichDataGrid grid = VisitorMonitorCenter.Instanc.DataGridVisitor;
            Func<bool> anySelected = () => f.Ui(() => ((DataGridView)grid).SelectedRows.Count > 0);
            Func<string> shown = () => f.Ui(() => ((VisiterInfo)grid.FindForm().Controls.Find("visiterInfoUI", true)[0]).SNID);
            foreach (string snid in new[] { ours[0], ours[1] })
            {
                Assert.StartsWith("ok", Visitor("visit " + snid));
                Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");
            }
            f.Ui(() =>
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow r in grid.Rows)
                    if ((string)((DataRowView)r.ListObject)["SNID"] == ours[1]) grid.ActiveRow = r;
                return true;
            });
            Assert.Equal(ours[1], shown());
            Visitor("leave " + ours[1]);
            Assert.True(WaitFor(() => Row(ours[1]) == null && !anySelected(), 15000), "the visitor's row stayed selected");
            Assert.StartsWith("ok", Visitor("visit " + ours[2]));
            Assert.True(WaitFor(() => Row(ours[2]) != null, 15000), "no row for the visitor");
            Assert.False(WaitFor(() => anySelected() || shown() != ours[1], 2000), "a row nobody picked is selected");
        }

        [Fact]
        public void Block_AddsTheVisitorToTheBlockList()
        {
            string snid = "vm-blk-" + Run;
            Assert.StartsWith("ok", Visitor("visit " + snid));
            Assert.True(WaitFor(() => Row(snid) != null, 15000), "no row for the visitor");

            // The 封锁访客 dialog with its default term (two days) and an empty reason.
            f.Ui(() =>
            {
                var dialog = new LockVisiter(snid, "127.0.0.1", "", "");
                dialog.Show();
                typeof(LockVisiter).GetMethod("Lock_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                return true;
            });

            var blankIP = DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP;
            Assert.True(WaitFor(() => f.Ui(() => blankIP.Select("SNID = '" + snid + "'").Length == 1), 15000), "not in the block list");
            Assert.StartsWith("refused", Visitor("visit " + snid));
        }
    }
}

/*
 * Exercises the small pieces the main window relies on, each against a real file, form or
 * singleton: the INI reader on a temporary file, the update-info form turning HTML into text, the
 * pop-up manager's stay time, the minimize-choice dialog, and the input filter that moves the idle
 * start. Two tests reach further: a visitor announced on the server's visitor port before login
 * must appear in the local visit-page table, and dialogs collected together with forms they own
 * must not break finalization. The tests share process-wide singletons (HJSession,
 * MainUIManageCenter, DataAccessHelper), so several restore state in finally blocks.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;
using HJMainUI;
using HJMainUI.CommonClass;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>The small parts HJMainForm uses: IniManager, FrmUpdateInfo, MinAskWin, GlobalHook.</summary>
    public class MainFormPartsTests
    {
        [Fact]
        public void IniManagerReadsTheKeyOfItsSection()
        {
            string file = Path.GetTempFileName();
            // The file puts ProgrameVersion in another section too, adds a comment line, spaces
            // around '=' and a lower-case duplicate key, so the asserts show the lookup stays
            // within the named section, trims the value and matches the key without regard to
            // case.
            File.WriteAllText(file, "[Other]\r\nProgrameVersion=1\r\n[HJLiveChat]\r\n; comment\r\nLocalServerVersion = 6.2.0.0\r\nprogrameversion=6.2.0.1\r\n");
            IniManager ini = new IniManager(file);
            Assert.Equal("6.2.0.0", ini.IniReadvalue("HJLiveChat", "LocalServerVersion"));
            Assert.Equal("6.2.0.1", ini.IniReadvalue("HJLiveChat", "ProgrameVersion"));
            // A key absent from the section gives an empty string rather than an exception.
            Assert.Equal("", ini.IniReadvalue("HJLiveChat", "Missing"));
            // A file that does not exist also gives an empty string.
            Assert.Equal("", new IniManager(file + ".none").IniReadvalue("HJLiveChat", "ProgrameVersion"));
            File.Delete(file);
        }

        [Fact]
        public void UpdateInfoShowsTheTextAndRemovesTheFileWhenClosed()
        {
            // The form is constructed with one file and shown another, so the test can tell which
            // of the two is removed on close.
            string original = Path.GetTempFileName();
            string copy = Path.GetTempFileName();
            File.WriteAllText(original, "x");
            File.WriteAllText(copy, "<html><body><h1>6.2.0.1</h1><p>修正&amp;改进</p></body></html>");
            FrmUpdateInfo form = new FrmUpdateInfo(original);
            form.Show();
            form.ShowUpdateInfo(copy);
            // The text is read before Close, because closing disposes the controls.
            string text = form.Controls.Find("textBoxInfo", true)[0].Text;
            form.Close();
            Assert.Contains("6.2.0.1", text);
            Assert.Contains("修正&改进", text);
            Assert.DoesNotContain("<", text);
            // Closing deletes the file passed to the constructor, not the one displayed.
            Assert.False(File.Exists(original));
            File.Delete(copy);
        }

        /// <summary>A notice with no time of its own (PopMessage.STtime -1) stays as long as PopWinManage says.</summary>
        [Fact]
        public void NoticeWithoutItsOwnTime_StaysTheManagersTime()
        {
            HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new PopMessage("notice", null, false));
            // The first PopWin found is checked and disposed before returning, so later tests
            // scanning OpenForms do not meet it; if none is open, the final assert fails the test.
            foreach (Form f in Application.OpenForms)
                if (f is HJMainUI.POPWin.PopWin)
                {
                    Assert.Equal(HJMainUI.POPWin.PopWinManage.PopmInstance.StayTime, ((HJMainUI.POPWin.PopWin)f).StayTime);
                    f.Dispose();
                    return;
                }
            Assert.True(false, "no pop-up");
        }

        [Fact]
        public void MinAskWinStartsFromTheGivenModeAndGivesTheChoice()
        {
            string flag = "1";
            // The constructor takes the flag by reference and empties it, while MinWith keeps the
            // mode passed in.
            using (MinAskWin win = new MinAskWin(ref flag))
            {
                Assert.Equal("", flag);
                Assert.Equal("1", win.MinWith);
                ((RadioButton)win.Controls.Find("rbTaskBar", true)[0]).Checked = true;
                // Checking the task-bar radio button alone changes the choice to "0", with no OK
                // or Close needed.
                Assert.Equal("0", win.MinWith);
            }
        }

        [Fact]
        public void GlobalHookMovesTheIdleStartOnInput()
        {
            GlobalHook hook = new GlobalHook();
            try
            {
                // MinValue makes any update to the idle start visible to the check below.
                MainUIManageCenter.Instance.BeginDate = DateTime.MinValue;
                Message m = Message.Create(IntPtr.Zero, 0x200, IntPtr.Zero, IntPtr.Zero); // WM_MOUSEMOVE
                // PreFilterMessage returns false, so the mouse message is passed on to the form
                // rather than swallowed.
                Assert.False(((IMessageFilter)hook).PreFilterMessage(ref m));
                Assert.True(MainUIManageCenter.Instance.BeginDate > DateTime.Now.AddMinutes(-1));
            }
            finally
            {
                // Both stop calls sit in finally so a failed assert does not leave the hook
                // installed for later tests.
                hook.Stop();
                hook.StopMouseHook();
            }
        }

        /// <summary>
        /// A visitor already on the site when an operator logs in reaches the operator's visitor list
        /// (stand-in server from HJLiveChat.exe.config; the visitor is played on its visitor port).
        /// </summary>
        [Fact]
        public void VisitorOnTheSiteReachesAnOperatorWhoLogsInLater()
        {
            TestProfile.Prepare();
            TestProfile.Disconnect();
            // A millisecond time stamp gives each run its own visitor id, e.g. "VIS142305123", so
            // rows left from an earlier run do not satisfy the wait.
            string snid = "VIS" + DateTime.Now.ToString("HHmmssfff");
            Func<string, string> visitor = line =>
            {
                // The server listens on three consecutive ports and the visitor port is the third;
                // each call opens a fresh connection, writes one line and returns the single reply
                // line.
                using (TcpClient c = new TcpClient("127.0.0.1", int.Parse(HJSystemParams.SystemParams.Instance.LSPort) + 2))
                {
                    StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true };
                    w.WriteLine(line);
                    return new StreamReader(c.GetStream()).ReadLine();
                }
            };
            Assert.StartsWith("ok", visitor("visit " + snid));
            try
            {
                // Login reports success as an empty string; any other text is the refusal.
                Assert.Equal("", TestProfile.Login("alice", "alice"));
                TestProfile.ReplayBufferedCommands();
                var pages = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor;
                // The id holds only letters and digits, so putting it between quotes in the Select
                // filter needs no escaping; the table is polled for up to 15 seconds.
                Assert.True(VisitorMonitorTests.WaitFor(() => pages.Select("SNID = '" + snid + "'").Length > 0, 15000), "the visitor is not in the list");
            }
            finally
            {
                visitor("leave " + snid);
                TestProfile.Disconnect();
                // The session flags are cleared so the next test's login starts from a fresh state
                // rather than an initialized main form.
                HJSession.Instance.MainFormInitOK = false;
                HJSession.Instance.RemoveSession("INITDATA");
            }
        }

        /// <summary>
        /// The chat window's dialogs are shown and not disposed: one collected together with a form it owns (a file
        /// dialog, a message box) is laid out by that form's finalizer, so its font must outlive it (else GDI+ fails on
        /// the finalizer thread, which ends the program; the test host goes on, so the owned form records it).
        /// </summary>
        [Fact]
        public void DialogCollectedWithAFormItOwns_LeavesTheProgramRunning()
        {
            TestProfile.Prepare();
            HJMainUI.HJChatWin.ChatUI chat = new HJMainUI.HJChatWin.ChatUI(null, "G1", "V1");
            // Up to 1000 pairs are created, stopping early once a failure is recorded; every 100th
            // round forces a collection and waits for finalizers, so the finalizers of the
            // unreferenced pairs run on the finalizer thread.
            for (int i = 1; i <= 1000 && OwnedForm.Failure == null; i++)
            {
                // Neither form is kept or disposed; ownership is their only link, so both become
                // garbage together.
                new OwnedForm().Owner = new HJMainUI.HJChatWin.FileWin(chat);   // 发送文件
                if (i % 100 == 0)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
            Assert.Null(OwnedForm.Failure);
        }

        class OwnedForm : Form
        {
            /// <summary>
            /// Static because the finalizer thread has no reference back to the test; a later
            /// failure overwrites an earlier one.
            /// </summary>
            public static Exception Failure;

            protected override void Dispose(bool disposing)
            {
                // The exception is recorded instead of escaping, so the test host keeps running
                // and the assert can report it.
                try { base.Dispose(disposing); }
                catch (Exception e) { Failure = e; }
            }
        }
    }
}

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;
using HJMainUI;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// The program's own start: Program.Main on its own UI thread (LoginForm → HJMainForm → Application.Run),
    /// against a stand-in server this fixture starts on free ports (so the tests may stop and start it).
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public int Port;
        Process server;
        public HJMainForm MainForm;

        public ProgramFixture()
        {
            TestProfile.Prepare();
            // as at a fresh start (other tests leave their own codes in the session)
            HJSession.Instance.WorkingStateCode = "";
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StartServer();
            try
            {
                StartProgram();
            }
            catch
            {
                StopServer();
                throw;
            }
        }

        void StartProgram()
        {
            ArrayList ls = DataAccessHelper.Instance.AccessCenter.LSServerList;
            ls.Clear();
            ls.Add(new ServerInformation("127.0.0.1", Port.ToString()));

            Thread ui = new Thread(() =>
                typeof(HJLiveChat.Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();

            // The login window: fill it in and press 登录, as an operator does.
            Form login = null;
            Assert.True(Wait(() => (login = FindOpenForm("LoginForm")) != null && login.Visible, 30), "no LoginForm");
            login.Invoke((MethodInvoker)(() => LoginFormTests.Fill(login, "democo", "alice", "alice")));
            Assert.True(Wait(() => MainUIManageCenter.Instance.MainForm != null && MainUIManageCenter.Instance.MainForm.Visible, 60), "no HJMainForm");
            MainForm = MainUIManageCenter.Instance.MainForm;
        }

        public void StartServer()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "HJServer.exe " + Port + " " + (Port + 1) + " " + (Port + 2));
            psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            server = Process.Start(psi);
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            Assert.True(Wait(() => { try { using (new TcpClient("127.0.0.1", Port)) return true; } catch (SocketException) { return false; } }, 30), "server did not start");
        }

        public void StopServer()
        {
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
            server = null;
        }

        static Form FindOpenForm(string name)
        {
            foreach (Form f in Application.OpenForms)
                if (f.GetType().Name == name)
                    return f;
            return null;
        }

        public static bool Wait(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                try { if (done()) return true; } catch (InvalidOperationException) { }
                Thread.Sleep(100);
            }
            return false;
        }

        public void Dispose()
        {
            // The main window stays on its background thread (closing it would stop the business layer
            // the other tests share); the connections go before the server, so no relogin starts. The UI
            // thread may sit in a message box (e.g. a web list error), so nothing here waits for it.
            try
            {
                if (MainForm != null && MainForm.IsHandleCreated)
                    MainForm.BeginInvoke((MethodInvoker)(() => MainForm.Hide()));
                TestProfile.Disconnect();
                // no socket left: ConnectedToServer connects again only when the state is not 连接
                HJSession.Instance.SocketState = HJCommon.HJEnum.SocketState.断开;
                HJSession.Instance.IsLogined = false;
            }
            finally
            {
                StopServer();
                ArrayList ls = DataAccessHelper.Instance.AccessCenter.LSServerList;
                ls.Clear();
                ls.Add(new ServerInformation(HJSystemParams.SystemParams.Instance.LSHost, HJSystemParams.SystemParams.Instance.LSPort));
            }
        }
    }

    [Collection("server")]
    public class MainFormTests : IClassFixture<ProgramFixture>
    {
        readonly ProgramFixture program;

        public MainFormTests(ProgramFixture fixture)
        {
            program = fixture;
        }

        [Fact]
        public void StartShowsTheMainWindowWithTheVisitorMonitorActive()
        {
            Assert.True(ProgramFixture.Wait(() => HJSession.Instance.MainFormInitOK, 30));
            Assert.IsType<HJMainUI.SectionVisitorMonitor.OutlookVisitorMonitor>(program.MainForm.MainExplorerBar.ActiveSection);
            Assert.Equal("alice", HJSession.Instance.Credential.UserName);
        }

        /// <summary>A second operator (admin) on a plain socket sees alice's new state as 9008.</summary>
        [Fact]
        public void StateChangeReachesTheOtherOperator()
        {
            Assert.True(ProgramFixture.Wait(() => HJSession.Instance.SocketState == HJCommon.HJEnum.SocketState.正常连接 && HJSession.Instance.MainFormInitOK, 120));
            using (TcpClient admin = new TcpClient("127.0.0.1", program.Port))
            {
                NetworkStream s = admin.GetStream();
                Send(s, "9000;democo");
                string[] ls = Read(s, "9000", 10);
                Send(s, "9001;admin;admin;" + ls[4] + ";democo");
                Assert.Equal("0", Read(s, "9001", 10)[1]);

                string busyId = StatusId("B");
                program.MainForm.Invoke((MethodInvoker)(() => new HJMainUI.Pattens.HiddenStateCommand().Execute(null)));
                string[] push;
                do
                    push = Read(s, "9008", 20);
                while (push[1] != HJSession.Instance.Credential.UserId || push[2] != busyId);
                program.MainForm.Invoke((MethodInvoker)(() => new HJMainUI.Pattens.OnLineStateCommand().Execute(null)));
            }
        }

        /// <summary>
        /// The idle switch (timer1, started by timer3 as 90 s after Load): idle past ChangeStateTime → D,
        /// input (BeginDate now) → C, idle again → D again.
        /// </summary>
        [Fact]
        public void IdleSwitchesToBusyAndBackAgainAndAgain()
        {
            Assert.True(ProgramFixture.Wait(() => HJSession.Instance.SocketState == HJCommon.HJEnum.SocketState.正常连接 && HJSession.Instance.MainFormInitOK, 120));
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            program.MainForm.Invoke((MethodInvoker)(() =>
            {
                new HJMainUI.Pattens.OnLineStateCommand().Execute(null);
                if (typeof(HJMainForm).GetField("timer3", f).GetValue(program.MainForm) != null)
                    typeof(HJMainForm).GetMethod("timer3_Tick", f).Invoke(program.MainForm, new object[] { null, EventArgs.Empty });
            }));
            try
            {
                // idle: the start stays an hour back (a mouse message the display sends on its own would move it to now)
                Func<bool> idle = () => { MainUIManageCenter.Instance.BeginDate = DateTime.Now.AddHours(-1); return HJSession.Instance.WorkingStateCode == "D"; };
                Assert.True(ProgramFixture.Wait(idle, 15), "no switch when idle");
                MainUIManageCenter.Instance.BeginDate = DateTime.Now;
                Assert.True(ProgramFixture.Wait(() => HJSession.Instance.WorkingStateCode == "C", 15), "no switch back on input");
                Assert.True(ProgramFixture.Wait(idle, 15), "no switch when idle again");
            }
            finally
            {
                MainUIManageCenter.Instance.BeginDate = DateTime.Now;
                program.MainForm.Invoke((MethodInvoker)(() => new HJMainUI.Pattens.OnLineStateCommand().Execute(null)));
            }
        }

        /// <summary>The server stops (state 断开) and comes back: the relogin thread reconnects (9950).</summary>
        [Fact]
        public void ServerStopAndStartEndsConnected()
        {
            Assert.True(ProgramFixture.Wait(() => HJSession.Instance.SocketState == HJCommon.HJEnum.SocketState.正常连接, 120));
            program.StopServer();
            Assert.True(ProgramFixture.Wait(() => HJSession.Instance.SocketState != HJCommon.HJEnum.SocketState.正常连接, 30), "the drop was not noticed");
            program.StartServer();
            Assert.True(ProgramFixture.Wait(() => HJSession.Instance.SocketState == HJCommon.HJEnum.SocketState.正常连接, 120), "not connected again");
            Assert.True(CommunicationHelper.IXmlParse.MPs.Count > 0);
        }

        /// <summary>A bulletin pushed by the server (9506) pops up (PopWin, shown through ShowWindow of the native stand-in).</summary>
        [Fact]
        public void BulletinPopsUp()
        {
            Assert.True(ProgramFixture.Wait(() => HJSession.Instance.SocketState == HJCommon.HJEnum.SocketState.正常连接 && HJSession.Instance.MainFormInitOK, 120));
            // the server counts alice online once her login (or 9950 after a restart) is through
            Assert.True(ProgramFixture.Wait(() => VisitorCommand("list").Split(new[] { "operators online:" }, StringSplitOptions.None)[1].Trim() != "", 30));
            VisitorCommand("bulletin 测试公告 公告内容");
            Assert.True(ProgramFixture.Wait(() =>
            {
                foreach (Form f in Application.OpenForms)
                    if ((f is HJMainUI.POPWin.PopWin || f is HJMainUI.POPWin.HJPopUpdateWin) && f.Visible)
                        return true;
                return false;
            }, 30), "no bulletin pop-up");
        }

        /// <summary>One line to the server's visitor-command port, its one-line answer back.</summary>
        string VisitorCommand(string line)
        {
            using (TcpClient visitors = new TcpClient("127.0.0.1", program.Port + 2))
            {
                NetworkStream s = visitors.GetStream();
                byte[] b = Encoding.UTF8.GetBytes(line + "\n");
                s.Write(b, 0, b.Length);
                return new StreamReader(s, Encoding.UTF8).ReadLine() ?? "";
            }
        }

        static string StatusId(string code)
        {
            foreach (HJCommon.DataAccess.DataSetOnlineStatus.OnlineStatusRow r in DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus)
                if (r.Code == code)
                    return r.ID;
            return null;
        }

        static void Send(NetworkStream s, string command)
        {
            byte[] b = Encoding.UTF8.GetBytes("$<M><C>" + command + "</C></M>^");
            s.Write(b, 0, b.Length);
        }

        /// <summary>The next frame with this code: [code, args...].</summary>
        static string[] Read(NetworkStream s, string code, int seconds)
        {
            s.ReadTimeout = seconds * 1000;
            StringBuilder frame = new StringBuilder();
            byte[] one = new byte[1];
            var bytes = new System.Collections.Generic.List<byte>();
            while (true)
            {
                if (s.Read(one, 0, 1) <= 0)
                    throw new IOException("closed");
                if (one[0] == (byte)'$') { bytes.Clear(); continue; }
                if (one[0] != (byte)'^') { if (one[0] != 0) bytes.Add(one[0]); continue; }
                Match m = Regex.Match(Encoding.UTF8.GetString(bytes.ToArray()), "<C>(.*?)</C>", RegexOptions.Singleline);
                if (m.Success && m.Groups[1].Value.Split(';')[0] == code)
                    return m.Groups[1].Value.Split(';');
            }
        }
    }
}

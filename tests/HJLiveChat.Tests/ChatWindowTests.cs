using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Communication;
using HJCommon.Helper;
using HJMainUI.HJChatWin;
using HJMainUI.HJControls;
using HJSystemParams;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// The chat window (HJMainUI FrmChat) as the program runs it, against the stand-in server (127.0.0.1:8080
    /// from HJLiveChat.exe.config): alice is logged in through the business layer, FrmChat runs on its own UI
    /// thread, the visitor is played through the server's visitor port, and admin is a second operator on a
    /// plain socket that reads what the server sends him. Needs a display.
    /// </summary>
    [Collection("server")]
    public class ChatWindowTests : IDisposable
    {
        const BindingFlags NP = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly RawOperator admin;
        readonly FrmChat chat;
        Thread ui;

        public ChatWindowTests()
        {
            TestProfile.Prepare();
            CloseConnections();
            // admin is online (status C) before alice logs in, so alice's operator list shows him as invitable.
            admin = new RawOperator("admin");
            admin.Send("9008;3");
            admin.WaitFor("9008");

            Assert.Equal("", TestProfile.Login("alice", "alice"));

            // What HJMainForm does once it is up: the chat window exists, then the buffered commands run.
            FrmChat made = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            ui = new Thread(() => { made = FrmChat.Instance; ready.Set(); Application.Run(); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.WaitOne(30000));
            chat = made;
            TestProfile.ReplayBufferedCommands();
        }

        public void Dispose()
        {
            if (chat != null)
                chat.Invoke(new Action(() => { chat.Dispose(); Application.ExitThread(); }));
            admin.Dispose();
            CloseConnections();
            HJSession.Instance.MainFormInitOK = false;
            HJSession.Instance.RemoveSession("INITDATA");
        }

        static void CloseConnections()
        {
            TestProfile.Disconnect();
        }

        /// <summary>One command on the server's visitor port, one answer line back.</summary>
        static string Visitor(string command)
        {
            using (TcpClient c = new TcpClient(SystemParams.Instance.LSHost, int.Parse(SystemParams.Instance.LSPort) + 2))
            {
                StreamWriter w = new StreamWriter(c.GetStream(), new UTF8Encoding(false));
                w.WriteLine(command);
                w.Flush();
                string answer = new StreamReader(c.GetStream(), Encoding.UTF8).ReadLine();
                Assert.StartsWith("ok", answer);
                return answer;
            }
        }

        T OnUI<T>(Func<T> f)
        {
            return (T)chat.Invoke(f);
        }

        object Field(string name)
        {
            return typeof(FrmChat).GetField(name, NP).GetValue(chat);
        }

        string ShowText()
        {
            return OnUI(() =>
            {
                HJWebbrowser w = (HJWebbrowser)Field("showWin");
                return w.HTMLDocument == null ? "" : ((mshtml.DispHTMLDocument)w.HTMLDocument).body.innerHTML;
            });
        }

        static bool Wait(Func<bool> cond, int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(100))
                if (cond()) return true;
            return cond();
        }

        /// <summary>
        /// A visitor asks to chat and alice takes it (the 9104 the visitor monitor sends): the group opens
        /// in the chat window on 9112. Returns the group id.
        /// </summary>
        string OpenChat(string snid)
        {
            string page = Visitor("visit " + snid).Split(' ')[3];
            string group = Visitor("ask " + snid + " hello").Split(' ')[2];
            MsgPack mp = new MsgPack();
            mp.commandCode = "9104";
            mp.commandArgs = new string[] { "0", group, HJSession.Instance.Credential.CompanyId, HJSession.Instance.Credential.UserId, snid, page };
            CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(CommunicationHelper.IXmlParse));
            Assert.True(Wait(() => OnUI(() => chat.TalkGroup.ContainsKey(group)), 20000), "no chat group " + group);
            return group;
        }

        /// <summary>
        /// Runs a toolbar action on the UI thread; the operator dialog it opens (InviteClient) picks admin and
        /// confirms, and a confirmation box is answered Yes.
        /// </summary>
        void ToolbarWithAdminPicked(string key)
        {
            chat.BeginInvoke(new Action(() =>
            {
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 200;
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f is InviteClient)
                        {
                            ListView users = (ListView)typeof(InviteClient).GetField("users", NP).GetValue(f);
                            foreach (ListViewItem item in users.Items)
                                item.Selected = (string)item.Tag == "1";
                            typeof(InviteClient).GetMethod("button1_Click", NP).Invoke(f, new object[] { null, EventArgs.Empty });
                            return;
                        }
                        if (f != chat && f.Modal)
                        {
                            f.DialogResult = DialogResult.Yes;
                            return;
                        }
                    }
                };
                t.Start();
                typeof(FrmChat).GetMethod("chatToolBar_ToolBarButtonClicked", NP).Invoke(chat, new object[] { null, false, key });
                t.Stop();
            }));
        }

        [Fact]
        public void VisitorLineIsShownAndReplyGoesOutAs9105()
        {
            string snid = "h1a" + DateTime.Now.Ticks % 100000;
            string group = OpenChat(snid);

            Visitor("say " + snid + " where is my parcel");
            Assert.True(Wait(() => ShowText().Contains("where is my parcel"), 10000), ShowText());
            // markup in a visitor's line is shown as it was typed
            Visitor("say " + snid + " a <b>bold</b> offer");
            Assert.True(Wait(() => ShowText().Contains("a &lt;b&gt;bold&lt;/b&gt; offer"), 10000), ShowText());

            // admin is invited into the group (9108) so he receives what is said in it.
            ToolbarWithAdminPicked("InviteOPs");
            Assert.Contains(";" + group + ";", admin.WaitFor("9112"));

            // Typed into the input page and sent with Enter (the page's onkeydown handler, bound by
            // HJWebbrowser.InitWEBEVENTs, reaches FrmChat.inputWin_DocumentKeyDown).
            OnUI(() =>
            {
                HJWebbrowser input = (HJWebbrowser)Field("inputWin");
                input.InvokeScript("insertMsg", "it left today");
                typeof(Control).GetMethod("OnKeyDown", NP).Invoke(input, new object[] { new KeyEventArgs(Keys.Enter) });
                return 0;
            });
            string frame = admin.WaitFor("9105");
            Assert.StartsWith("<M><C>9105;" + group + ";0;" + HJSession.Instance.Credential.UserId + ";-1;", frame);
            Assert.Contains("it left today", HttpUtility.UrlDecode(frame));
            Assert.True(Wait(() => ShowText().Contains("it left today"), 5000));
        }

        [Fact]
        public void TransferEndsInTheOtherOperators9112()
        {
            string snid = "h1b" + DateTime.Now.Ticks % 100000;
            string group = OpenChat(snid);

            ToolbarWithAdminPicked("ConveyChat");
            string frame = admin.WaitFor("9112");
            Assert.StartsWith("<M><C>9112;0;" + group + ";" + snid + ";", frame);
            Assert.Contains("<F>1,", frame);
            // alice leaves the group after handing it on.
            Assert.True(Wait(() => !OnUI(() => chat.TalkGroup.ContainsKey(group)), 10000));
        }

        [Fact]
        public void VisitorLeavingKeepsTheChatWithTheLeaveNotice()
        {
            string snid = "h1d" + DateTime.Now.Ticks % 100000;
            string group = OpenChat(snid);
            HJSession.Instance.SocketState = HJCommon.HJEnum.SocketState.正常连接;   // as HJMainForm.InitSelf sets it

            Visitor("leave " + snid);
            Assert.True(Wait(() => ShowText().Contains("离开了对话"), 10000), ShowText());
            Assert.True(OnUI(() => chat.TalkGroup.ContainsKey(group)));
        }

        [Fact]
        public void ASecondChatsLinesAreShownOnlyInItsOwnTab()
        {
            string a = "h1e" + DateTime.Now.Ticks % 100000, b = "h1f" + DateTime.Now.Ticks % 100000;
            string groupA = OpenChat(a);
            Visitor("say " + a + " line of A");
            Assert.True(Wait(() => ShowText().Contains("line of A"), 10000), ShowText());
            // B's chat opens and talks while A's tab is showing: its table is there, hidden
            string groupB = OpenChat(b);
            Visitor("say " + b + " line of B");
            Assert.True(Wait(() => ShowText().Contains("line of B"), 10000), ShowText());
            Assert.Contains("<TABLE id=\"" + groupB + "\" style=\"display:none\">", ShowText());
            Assert.Contains("<TABLE id=\"" + groupA + "\">", ShowText());
        }

        /// <summary>A visitor asks and admin takes the request while alice is logged out: the group.</summary>
        string TakenByAdminWhileLoggedOut(string snid, out string page)
        {
            CloseConnections();
            page = Visitor("visit " + snid).Split(' ')[3];
            string group = Visitor("ask " + snid + " hello").Split(' ')[2];
            admin.Send("9104;0;" + group + ";1001;1;" + snid + ";" + page);
            admin.WaitFor("9112");
            return group;
        }

        [Fact]
        public void ChatOpenBeforeLogin_ComesWithItsGroupAtLogin()
        {
            // admin takes a visitor's request while alice is away; alice logs in after it: the chat page is listed
            // talking, with the group id (localDataTag) that 监控对话 sends in 9116, beside its page, browsing.
            string snid = "h1e" + DateTime.Now.Ticks % 100000, page;
            string group = TakenByAdminWhileLoggedOut(snid, out page);
            Assert.Equal("", TestProfile.Login("alice", "alice"));
            var pages = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor;
            Assert.True(Wait(() => pages.Select("SNID = '" + snid + "' AND localDataTag = '" + group + "' AND VisitState = '2'").Length == 1, 15000), "no chat page of group " + group);
            Assert.Single(pages.Select("SNID = '" + snid + "' AND PageId = '" + page + "' AND VisitState = '0'"));   // its page is still browsed
        }

        [Fact]
        public void ChatEndedBeforeLogin_LeavesNoChatTimesOnTheBrowsingRowOrTheNextRequest()
        {
            // admin takes a visitor's request and leaves the chat while alice is away; alice logs in after it:
            // the visitor's page is listed browsing, with no request or talk time (等待时间, 对话时长 empty).
            string snid = "h1f" + DateTime.Now.Ticks % 100000, page;
            admin.Send("9106;" + TakenByAdminWhileLoggedOut(snid, out page));
            string closed;
            do closed = admin.WaitFor("9071"); while (!closed.StartsWith("<M><C>9071;" + snid + ";") || !closed.Contains(";3;"));   // the chat window closes
            Assert.Equal("", TestProfile.Login("alice", "alice"));
            var pages = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor;
            Assert.True(Wait(() => pages.Select("SNID = '" + snid + "' AND PageId = '" + page + "'").Length == 1, 15000), "the visitor's page is not listed");
            Assert.Single(pages.Select("SNID = '" + snid + "' AND ISNULL(RequestTime, '') = '' AND ISNULL(StartTalkTime, '') = ''"));
            // a new request is not taken yet: its chat page has a request time and no talk time
            string again = Visitor("ask " + snid + " again").Split(' ')[2];
            Assert.True(Wait(() => pages.Select("SNID = '" + snid + "' AND localDataTag = '" + again + "' AND RequestTime <> '' AND ISNULL(StartTalkTime, '') = ''").Length == 1, 15000), "the new request carries a talk time");
        }

        [Fact]
        public void FileUploadedByTheFlashGoesOutAs9107()
        {
            string snid = "h1c" + DateTime.Now.Ticks % 100000;
            string group = OpenChat(snid);
            ToolbarWithAdminPicked("InviteOPs");
            admin.WaitFor("9112");

            // The upload movie (C_UPandDown.swf) reports a finished upload through ExternalInterface:
            // ULDL, direction 0 (upload), state 9 (done), the file's address.
            OnUI(() =>
            {
                ChatUI cui = ((ChatGroup)chat.TalkGroup[group]).CUI;
                cui.InitUpOrDownloadFlash();
                AxShockwaveFlashObjects.AxShockwaveFlash flash = (AxShockwaveFlashObjects.AxShockwaveFlash)typeof(ChatUI).GetField("UploadAndDownFlash", NP).GetValue(cui);
                Assert.Contains("<invoke name=\"Fun\" returntype=\"xml\"><arguments><string>initurl</string>", flash.Calls[0]);
                flash.RaiseOnFlashCall(flash, new AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEvent(
                    "<invoke name=\"ULDL\" returntype=\"xml\"><arguments><string>ULDL</string><string>0</string><string>9</string>" +
                    "<string>http://127.0.0.1/data/files/a.txt</string></arguments></invoke>"));
                return 0;
            });
            string frame = admin.WaitFor("9107");
            Assert.StartsWith("<M><C>9107;" + group + ";0;" + HJSession.Instance.Credential.UserId + ";-1;", frame);
            Assert.Contains("http://127.0.0.1/data/files/a.txt", HttpUtility.UrlDecode(frame));
        }

        [Fact]
        public void ScreenshotOfADraggedRegionIsUploaded()
        {
            // A 60x40 region dragged in the screenshot window (FrmScreen) and double-clicked: copied from the
            // screen (gdi32), saved as JPEG and uploaded; its address comes back to the chat window.
            string name = OnUI(() =>
            {
                FrmScreen frm = new FrmScreen(new System.Drawing.Bitmap(1, 1), chat);
                typeof(FrmScreen).GetField("pointStart", NP).SetValue(frm, new System.Drawing.Point(10, 20));
                typeof(FrmScreen).GetField("pointEnd", NP).SetValue(frm, new System.Drawing.Point(70, 60));
                typeof(FrmScreen).GetMethod("allpicture_DoubleClick", NP).Invoke(frm, new object[] { null, EventArgs.Empty });
                return (string)Field("picLocalPath");
            });
            byte[] jpeg = new System.Net.WebClient().DownloadData(name);
            Assert.Equal(new System.Drawing.Size(60, 40), System.Drawing.Image.FromStream(new MemoryStream(jpeg)).Size);
        }

        [Fact]
        public void PagesSetBackToBackEachKeepTheirOwnFile()
        {
            // FrmChat gives its input browser and its display browser their pages one right after the other
            // (FrmChat.Vars.cs); each browser then loads the file its page was written to.
            HJWebbrowser input = new HJWebbrowser(), show = new HJWebbrowser();
            FieldInfo file = typeof(HJWebbrowser).GetField("fileName", NP);
            for (int i = 0; i < 200; i++)
            {
                string inputPage = "<html><body contenteditable='true'>" + i + new string('-', 600) + "</body></html>";
                string showPage = "<html><body>" + i + "</body></html>";
                input.DocumentText = inputPage;
                show.DocumentText = showPage;
                Assert.Equal(inputPage, File.ReadAllText((string)file.GetValue(input)));
                Assert.Equal(showPage, File.ReadAllText((string)file.GetValue(show)));
            }
        }

        /// <summary>A second operator on a plain socket, speaking the wire format ($&lt;M&gt;&lt;C&gt;code;args&lt;/C&gt;…&lt;/M&gt;^).</summary>
        class RawOperator : IDisposable
        {
            readonly TcpClient client;
            readonly Stream stream;
            readonly StringBuilder buffer = new StringBuilder();

            public RawOperator(string user)
            {
                client = new TcpClient(SystemParams.Instance.LSHost, int.Parse(SystemParams.Instance.LSPort));
                client.ReceiveTimeout = 20000;
                stream = client.GetStream();
                // The server may not have seen the previous test's connection close yet (0011): try again.
                string reply;
                for (int i = 0; ; i++)
                {
                    Send("9000;democo");
                    string ident = WaitFor("9000").Split('<')[2].Split(';')[4];
                    Send("9001;" + user + ";" + user + ";" + ident + ";democo");
                    reply = WaitFor("9001");
                    if (reply.StartsWith("<M><C>9001;0;") || i == 20) break;
                    Thread.Sleep(500);
                }
                Assert.StartsWith("<M><C>9001;0;", reply);
            }

            public void Send(string command)
            {
                byte[] b = Encoding.UTF8.GetBytes("$<M><C>" + command + "</C></M>^");
                stream.Write(b, 0, b.Length);
            }

            /// <summary>The next frame with this command code; earlier ones are skipped.</summary>
            public string WaitFor(string code)
            {
                while (true)
                {
                    string all = buffer.ToString();
                    int a = all.IndexOf('$'), e = all.IndexOf('^');
                    if (a >= 0 && e > a)
                    {
                        buffer.Remove(0, e + 1);
                        string frame = all.Substring(a + 1, e - a - 1);
                        if (frame.StartsWith("<M><C>" + code + ";") || frame.StartsWith("<M><C>" + code + "<"))
                            return frame;
                        continue;
                    }
                    byte[] b = new byte[8192];
                    int n = stream.Read(b, 0, b.Length);
                    if (n <= 0) throw new IOException("connection closed");
                    buffer.Append(Encoding.UTF8.GetString(b, 0, n));
                }
            }

            public void Dispose()
            {
                client.Close();
            }
        }
    }
}

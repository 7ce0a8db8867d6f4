using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using HJCommon;
using HJCommon.CommunicationWeb;
using HJCommon.DataAccess;
using HJCommon.HJBusiness;
using HJCommon.Helper;
using HJSystemParams;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// The web lists as the program fetches them: BusinessWebHelper.IhjBusinessWeb → 004 HJBusinessWeb →
    /// CommunicationWebHelper → 013 HJWebBusinessMsgProcess → the stand-in server's web service
    /// (SystemParams.WebServiceUrl, from HJLiveChat.exe.config), ending in the Web…Completed events.
    /// Leave-words and chat records are made through the server's visitor port (LSPort + 2).
    /// </summary>
    [Collection("server")]
    public class BusinessWebTests
    {
        /// <summary>
        /// Tests attach to this object's completion events and always detach in finally, so a
        /// handler left from one test cannot fire for another test's request.
        /// </summary>
        static IHJBusinessWeb Web
        {
            get { return BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb; }
        }

        public BusinessWebTests()
        {
            TestProfile.Prepare();
            // 004 reads the operator's departments from the session (none here: every department).
            if (HJSession.Instance.Credential == null)
                HJSession.Instance.Credential = new UserCredential("alice", "alice", "democo");
        }

        /// <summary>
        /// Today shifted by days in yyyy-MM-dd form, used as the from/to bounds of list requests;
        /// Today(-1) is yesterday.
        /// </summary>
        static string Today(int days)
        {
            return DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");
        }

        /// <summary>One command on the server's visitor port, one answer line back.</summary>
        static string Visitor(string command)
        {
            using (TcpClient c = new TcpClient(SystemParams.Instance.LSHost, int.Parse(SystemParams.Instance.LSPort) + 2))
            {
                // UTF8Encoding(false) writes no byte-order mark, so the server sees the command's
                // own first character first.
                StreamWriter w = new StreamWriter(c.GetStream(), new UTF8Encoding(false));
                w.WriteLine(command);
                w.Flush();
                string answer = new StreamReader(c.GetStream(), Encoding.UTF8).ReadLine();
                // ReadLine gives null if the server closes first, which also fails this check; the
                // whole answer is returned so callers can pick fields from it.
                Assert.StartsWith("ok", answer);
                return answer;
            }
        }

        [Fact]
        public void LeaveWordPageFillsDataSet()
        {
            // Ticks make the tag unique per run, so the tag filter below matches only these three
            // words.
            string tag = "W1lw" + DateTime.Now.Ticks;
            foreach (string v in new string[] { "a", "b", "c" })
                Visitor("word " + tag + v + " " + v + "@example.com " + tag + " 留言 " + v + " 1+1&2=2");

            string err = null;
            DataSetLeaveWord page = null;
            int count = -1;
            ManualResetEvent got = new ManualResetEvent(false), counted = new ManualResetEvent(false);
            WebDownloadLeaveWordCompletedEventHandler onPage = (e, ds) => { err = e; page = ds; got.Set(); };
            WebGetLeaveWordCountCompletedEventHandler onCount = (e, n) => { count = n; counted.Set(); };
            Web.WebDownloadLeaveWordCompleted += onPage;
            Web.WebGetLeaveWordCountCompleted += onCount;
            try
            {
                // Today's count under this tag must be exactly 3, the words just seeded.
                Web.WebGetLeaveWordCount("0", "0", Today(0), Today(0), tag, "");
                Assert.True(counted.WaitOne(20000), "no WebGetLeaveWordCountCompleted");
                Assert.Equal(3, count);

                // Asked with "0" and "2", the answer must hold two of the three words (checked
                // below), not every match.
                Web.WebDownloadLeaveWord("0", "0", Today(0), Today(0), "0", "2", tag, "");
                Assert.True(got.WaitOne(20000), "no WebDownloadLeaveWordCompleted");
            }
            finally
            {
                Web.WebDownloadLeaveWordCompleted -= onPage;
                Web.WebGetLeaveWordCountCompleted -= onCount;
            }
            Assert.Equal("", err);
            Assert.Equal(2, page.LeaveWord.Count);
            foreach (DataSetLeaveWord.LeaveWordRow row in page.LeaveWord.Rows)
            {
                // Stripping the tag from SNID leaves the letter, e.g. tag+"b" gives "b", so each
                // row is checked against the email and content seeded for it, whatever the row
                // order.
                string v = row.SNID.Substring(tag.Length);
                Assert.Equal(tag, row.Subject);
                Assert.Equal(v + "@example.com", row.Email);
                Assert.Equal("留言 " + v + " 1+1&2=2", row.Content);
            }
        }

        [Fact]
        public void ChatRecordSearchFiltersByDate()
        {
            string snid = "W1cr" + DateTime.Now.Ticks;
            // Disposed only after the visitor leaves, so the operator's connection stays open
            // through the whole chat.
            using (WireOperator op = new WireOperator("alice", "alice"))
            {
                Visitor("visit " + snid);
                // The third space-separated field of the ask answer is the group carried by the
                // operator's 9104 command.
                string group = Visitor("ask " + snid + " 你好").Split(' ')[2];
                op.Send("9104;0;" + group + ";0;0;" + snid);
                // Blocks until a 9112 frame arrives, or fails on the read timeout.
                op.WaitFor("9112");
                Visitor("say " + snid + " 再见");
                Visitor("leave " + snid);
            }

            // The searches bracket the record's date: today to today finds exactly one, yesterday
            // to today still finds it, and a range ending yesterday finds none.
            Assert.Single(SearchChatRecords(snid, Today(0), Today(0)).ChatRecords);
            DataSetChatRecords.ChatRecordsRow row = SearchChatRecords(snid, Today(-1), Today(0)).ChatRecords[0];
            Assert.Equal(snid, row.cr_snid);
            Assert.Equal(snid, row.cr_nickname);
            Assert.Equal(Today(0), row.UIDate);
            Assert.Empty(SearchChatRecords(snid, Today(-10), Today(-1)).ChatRecords);
        }

        static DataSetChatRecords SearchChatRecords(string nickname, string from, string to)
        {
            string err = null;
            DataSetChatRecords found = null;
            ManualResetEvent got = new ManualResetEvent(false);
            WebDownloadChatRecordsCompletedEventHandler onList = (e, ds, inviteType, date) => { err = e; found = ds; got.Set(); };
            Web.WebDownloadChatRecordsCompleted += onList;
            try
            {
                // Only the date bounds and nickname vary between searches; the other arguments are
                // the same each time.
                Web.WebDownloadChatRecordList("-1", new string[0], from, to, "", new string[0], "", "", "0", "50", "", nickname);
                Assert.True(got.WaitOne(20000), "no WebDownloadChatRecordsCompleted");
            }
            finally
            {
                Web.WebDownloadChatRecordsCompleted -= onList;
            }
            Assert.Equal("", err);
            return found;
        }

        /// <summary>
        /// A request that 004 routes as a leave-word page (type 2) but that asks the service for a type it
        /// does not know: the service answers a row with the key "error", and 004 reports it.
        /// </summary>
        class UnknownTypeMsg : IMsg
        {
            public string[][] ToStrings() { return new string[][] { new string[] { "type", "99" } }; }
            public void AddMsgObject(string k, string v) { }
            public string GetMsgType() { return "2"; }
        }

        [Fact]
        public void ErrorAnswerRaisesCompletedWithError()
        {
            string err = null;
            // Starts non-null, so the final Assert.Null proves the handler was given null rather
            // than never assigning.
            DataSetLeaveWord page = new DataSetLeaveWord();
            ManualResetEvent got = new ManualResetEvent(false);
            WebDownloadLeaveWordCompletedEventHandler onPage = (e, ds) => { err = e; page = ds; got.Set(); };
            Web.WebDownloadLeaveWordCompleted += onPage;
            try
            {
                // Sent straight to the communication layer, not through an IHJBusinessWeb list
                // method, so the unknown type reaches the service.
                CommunicationWebHelper.CommunicationInstance.RequestWebData(new UnknownTypeMsg());
                Assert.True(got.WaitOne(20000), "no WebDownloadLeaveWordCompleted");
            }
            finally
            {
                Web.WebDownloadLeaveWordCompleted -= onPage;
            }
            Assert.Contains("unknown type 99", err);
            Assert.Null(page);
        }

        /// <summary>
        /// A canned file as 预存文件 uploads it (HttpPostManager, ft=3): FrmProvisionFile keeps the decoded answer
        /// as the file's address, which 查看 and 发送预存文件 use, so it must be a whole address that downloads.
        /// </summary>
        [Fact]
        public void CannedFileUploadAnswersItsAddress()
        {
            string local = Path.GetTempFileName(), back = Path.GetTempFileName();
            File.WriteAllText(local, "canned " + DateTime.Now.Ticks);
            HttpPostManager post = new HttpPostManager();
            post.FormSubmitUrl = SystemParams.Instance.FormSubmitUrl;
            // The answer is URL-decoded before the checks, and must start with the download URL
            // followed by '/'.
            string url = System.Web.HttpUtility.UrlDecode(post.Upload(local, "prestorefileW1.txt"));
            Assert.StartsWith(SystemParams.Instance.SProSaveFileDownUrl + "/", url);
            // Download must report success, and the fetched file must hold exactly the uploaded
            // text.
            Assert.True(post.Download(url, back));
            Assert.Equal(File.ReadAllText(local), File.ReadAllText(back));
        }

        /// <summary>
        /// Another operator on the LS/FS port, spoken on the wire ('$' &lt;M&gt;&lt;C&gt;code;args&lt;/C&gt;&lt;/M&gt; '^',
        /// UTF-8): it logs in and takes the visitor's chat request (9104), so the visitor's leaving
        /// stores a chat record.
        /// </summary>
        sealed class WireOperator : IDisposable
        {
            readonly TcpClient tcp;
            readonly NetworkStream stream;

            public WireOperator(string user, string password)
            {
                tcp = new TcpClient(SystemParams.Instance.LSHost, int.Parse(SystemParams.Instance.LSPort));
                stream = tcp.GetStream();
                // With this timeout ReadByte throws after 20 seconds of silence instead of hanging
                // when a frame never comes.
                stream.ReadTimeout = 20000;
                Send("9000;democo");
                // Field 4 of the 9000 answer is passed back unchanged in the 9001 login, whose
                // answer must carry "0" as its second field.
                string[] ls = WaitFor("9000").Split(';');
                Send("9001;" + user + ";" + password + ";" + ls[4] + ";democo");
                Assert.Equal("0", WaitFor("9001").Split(';')[1]);
            }

            public void Send(string command)
            {
                byte[] b = Encoding.UTF8.GetBytes("$<M><C>" + command + "</C></M>^");
                stream.Write(b, 0, b.Length);
            }

            /// <summary>Reads frames until one with the given code; returns its command line.</summary>
            public string WaitFor(string code)
            {
                // A '$' clears the buffer and a '^' ends the frame; only then is the whole frame
                // decoded as UTF-8, so multi-byte characters stay whole.
                MemoryStream frame = new MemoryStream();
                while (true)
                {
                    int b = stream.ReadByte();
                    // -1 means the server closed the stream; failing here stops an endless loop.
                    Assert.NotEqual(-1, b);
                    if (b == '$')
                        frame.SetLength(0);
                    else if (b == '^')
                    {
                        Match m = Regex.Match(Encoding.UTF8.GetString(frame.ToArray()), "<C>([^<]*)</C>");
                        // The code must equal the text before the first ';' exactly: awaiting
                        // "9001", the frame "$<M><C>9001;0</C></M>^" returns "9001;0", while "900"
                        // would not match it; frames with other codes are dropped and reading goes
                        // on.
                        if (m.Success && m.Groups[1].Value.Split(';')[0] == code)
                            return m.Groups[1].Value;
                    }
                    else
                        frame.WriteByte((byte)b);
                }
            }

            public void Dispose()
            {
                tcp.Close();
            }
        }
    }
}

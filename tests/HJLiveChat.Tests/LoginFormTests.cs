/*
 * Drives the HJMainUI login dialog through a real modal loop. Each test creates the form by name,
 * and once the form is shown it fills the text boxes and clicks the login button. A timer then
 * watches the form until it closes itself, or until a condition holds and the test closes it. The
 * constructor and Dispose close any connection and reset the socket state, so each test starts and
 * ends without a connection. Dispose also drops the INITDATA session entry.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// HJMainUI.LoginForm as Program.Main uses it (created by name from HJMainUI, shown with ShowDialog),
    /// against the stand-in server (127.0.0.1:8080 from HJLiveChat.exe.config). Needs a display.
    /// </summary>
    [Collection("server")]
    public class LoginFormTests : IDisposable
    {
        public LoginFormTests()
        {
            TestProfile.Prepare();
            // Clears any connection an earlier test in the collection left open, so the login
            // under test has to open its own.
            CloseConnections();
        }

        public void Dispose()
        {
            CloseConnections();
            // Drops the INITDATA session entry so it does not carry into the next test.
            HJSession.Instance.RemoveSession("INITDATA");
        }

        /// <summary>
        /// Shared by the constructor and Dispose. The socket state is forced after the disconnect,
        /// because that state field is what the connect path checks.
        /// </summary>
        static void CloseConnections()
        {
            TestProfile.Disconnect();
            // no socket left: ConnectedToServer connects again only when the state is not 连接
            HJSession.Instance.SocketState = HJCommon.HJEnum.SocketState.断开;
        }

        static Form NewLoginForm()
        {
            // Assembly.CreateInstance returns null when the type is not found, so a wrong name
            // gives a null form rather than an exception here.
            return (Form)Assembly.Load("HJMainUI").CreateInstance("HJMainUI.LoginForm");
        }

        internal static Control Find(Form form, string name)
        {
            // Searches nested controls too and takes the first match; an empty result throws
            // IndexOutOfRangeException, which fails the test.
            return form.Controls.Find(name, true)[0];
        }

        internal static void Fill(Form form, string company, string user, string password)
        {
            // All three boxes are written before the click, so the form's own checks see these
            // values; empty strings pass through unchanged, which is how the empty-user test
            // reaches the form's validation.
            Find(form, "textBoxCompany").Text = company;
            Find(form, "textBoxUser").Text = user;
            Find(form, "textBoxPassword").Text = password;
            ((Button)Find(form, "buttonLogin")).PerformClick();
        }

        /// <summary>
        /// ShowDialog; act runs once the form is shown. While the form is still open, done is polled every
        /// 100 ms: when it is true (or after 30 s) the test closes the form and closedByTest is set.
        /// </summary>
        static DialogResult Run(Form form, Action<Form> act, Func<Form, bool> done, out bool closedByTest)
        {
            // Captured by the Tick handler and copied to the out parameter only after ShowDialog
            // returns, since an out parameter cannot be used inside a lambda.
            bool byTest = false;
            DateTime start = DateTime.Now;
            // A Windows Forms timer, so Tick runs on the UI thread inside the dialog's message
            // loop and may read and change the form directly.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                // Testing DialogResult first keeps the handler from overriding a result the form
                // already chose, so a form that closes itself is never reported as closed by the
                // test; with done always false, the form is cancelled after the 30 s limit.
                if (form.DialogResult == DialogResult.None && (done(form) || (DateTime.Now - start).TotalSeconds > 30))
                {
                    byTest = true;
                    // Setting DialogResult on a modal form ends its ShowDialog call with that
                    // result.
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            // The timer starts only after act has run, so done is never polled before the fields
            // are filled and the click is made.
            form.Shown += (s, e) => { act(form); timer.Start(); };
            DialogResult result = form.ShowDialog();
            // Stopped once the dialog has returned, so no further tick reaches the closed form.
            timer.Stop();
            closedByTest = byTest;
            return result;
        }

        [Fact]
        public void GoodPasswordEndsWithOKAndTheOperatorInTheSession()
        {
            bool byTest;
            using (Form form = NewLoginForm())
            {
                // done always returns false, so only a form that closes itself leaves byTest false
                // and can yield OK.
                DialogResult result = Run(form, f => Fill(f, "democo", "alice", "alice"), f => false, out byTest);
                Assert.False(byTest, "the form did not close: " + Find(form, "labelState").Text);
                Assert.Equal(DialogResult.OK, result);
            }
            // The session is checked after the form is disposed, because the login result is kept
            // in the session rather than in the form.
            Assert.True(HJSession.Instance.IsLogined);
            Assert.Equal("democo", HJSession.Instance.Credential.CompanyName);
            Assert.Equal("alice", HJSession.Instance.Credential.UserName);
            Assert.Equal("1001", HJSession.Instance.Credential.CompanyId);
            Assert.Equal("2", HJSession.Instance.Credential.UserId);
        }

        [Fact]
        public void WrongPasswordShowsTheErrorAndStaysOpen()
        {
            // Taken from the resources, so the comparison holds in whatever language the resources
            // supply.
            string expected = ResourceHelper.Instance.GetString("FSError7");
            bool byTest;
            string shown = null;
            bool canRetry = false;
            using (Form form = NewLoginForm())
            {
                // On each tick, done records the label and the button state, and it stops once the
                // label shows the expected error; byTest being true therefore means the form
                // stayed open until the test cancelled it.
                DialogResult result = Run(form, f => Fill(f, "democo", "alice", "wrong"),
                    f => { shown = Find(f, "labelState").Text; canRetry = Find(f, "buttonLogin").Enabled; return shown == expected; }, out byTest);
                Assert.True(byTest, "the form closed by itself");
                Assert.Equal(DialogResult.Cancel, result);
            }
            Assert.Equal(expected, shown);
            // The login button must be enabled again so that the user can retry.
            Assert.True(canRetry);
        }

        [Fact]
        public void EmptyUserIsRefusedWithoutAConnection()
        {
            bool byTest;
            string shown = null;
            // -1 marks that done never ran.
            int connections = -1;
            using (Form form = NewLoginForm())
            {
                // done returns true on its first tick, so the form is cancelled about 100 ms after
                // the click, with the label and the MPs count read at that moment.
                Run(form, f => Fill(f, "democo", "", "alice"),
                    f => { shown = Find(f, "labelState").Text; connections = CommunicationHelper.IXmlParse.MPs.Count; return true; }, out byTest);
                Assert.True(byTest);
            }
            Assert.Equal("用户名：" + ResourceHelper.Instance.GetString("NotAllowNull"), shown);
            // A count of zero shows that no connection was opened for the empty user.
            Assert.Equal(0, connections);
        }
    }
}

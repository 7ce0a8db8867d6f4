/*
 * Drives the personal-settings pages the way their main dialog does and checks where the data ends
 * up. The constructor prepares the profile and subscribes one LoginCompleted handler that records
 * the result and signals loggedIn. Login resets that signal, starts a login and waits for it,
 * retrying on 0011; Dispose unsubscribes and disconnects. Save wraps a page's SaveData with
 * one-time handlers for its result. Values sent to the server are checked by logging in again and
 * reading the operator table back; the general settings are checked by reopening the page and
 * through a second data-access center.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJFramework;
using HJMainUI.SectionPersonalSetting;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// The personal settings pages of 010 (HJMainUI.SectionPersonalSetting) as FrmPersonalSettingMain drives
    /// them: CheckInputValidate, then SaveData, then SaveSuccess/SaveFailure. Profile and password go to the
    /// stand-in server (127.0.0.1:8080 from HJLiveChat.exe.config) as 9254; the general settings are kept locally
    /// (LiveChatProfile under the temporary folder of TestProfile). Needs a display.
    /// </summary>
    [Collection("server")]
    public class PersonalSettingTests : IDisposable
    {
        /// <summary>
        /// Set by onLogin on whatever thread raises LoginCompleted; Login waits on it, so it is
        /// reset before each attempt.
        /// </summary>
        readonly ManualResetEvent loggedIn = new ManualResetEvent(false);
        bool loginOK;
        string loginErr;
        /// <summary>
        /// Kept in a field so Dispose can remove the very delegate it added; a new lambda would not
        /// match.
        /// </summary>
        readonly HJCommon.HJBusiness.LoginCompletedEventHandler onLogin;

        public PersonalSettingTests()
        {
            TestProfile.Prepare();
            // The third argument is the error code; Login retries when it is 0011.
            onLogin = (ok, msg, id) => { loginOK = ok; loginErr = id; loggedIn.Set(); };
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LoginCompleted += onLogin;
        }

        public void Dispose()
        {
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LoginCompleted -= onLogin;
            CloseConnections();
            HJSession.Instance.RemoveSession("INITDATA");
        }

        static void CloseConnections()
        {
            TestProfile.Disconnect();
        }

        /// <summary>Logs in as the program does; "already logged in" (0011) right after a disconnect is retried.</summary>
        void Login(string user, string password)
        {
            // At most ten attempts, each waiting up to 20 s.
            for (int i = 0; i < 10; i++)
            {
                loggedIn.Reset();
                HJSession.Instance.Credential = new UserCredential(user, password, "democo");
                HJSession.Instance.WorkingStateCode = "C";
                // The result arrives only through LoginCompleted, which onLogin turns into
                // loggedIn.
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.Login("");
                Assert.True(loggedIn.WaitOne(20000), "no LoginCompleted");
                // Stops on success or on any error other than 0011; a 0011 leads to a disconnect
                // and a half-second pause before the next try.
                if (loginOK || loginErr != "0011")
                    break;
                CloseConnections();
                Thread.Sleep(500);
            }
            // After ten 0011 replies loginOK is still false, and this fails with the last code.
            Assert.True(loginOK, "login failed: " + loginErr);
        }

        static Control Find(Form form, string name)
        {
            // Takes the first nested match; a missing name throws IndexOutOfRangeException.
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>SaveData, then wait for the page's SaveSuccess (true) or SaveFailure (false).</summary>
        static bool Save(FrmPersonalBase page)
        {
            // A new event on each call, so the result of an earlier save cannot satisfy this wait.
            ManualResetEvent done = new ManualResetEvent(false);
            bool ok = false;
            // Either handler ends the wait; only success sets ok, so a failure returns false.
            SaveSuccessEventHandler success = f => { ok = true; done.Set(); };
            SaveFailureEventHandler failure = f => done.Set();
            // Attached before SaveData, since the result may be raised before SaveData returns.
            page.SaveSuccess += success;
            page.SaveFailure += failure;
            page.SaveData();
            Assert.True(done.WaitOne(20000), "no save result");
            // Removed again so that a later save of the same page does not call this wait's
            // handlers.
            page.SaveSuccess -= success;
            page.SaveFailure -= failure;
            return ok;
        }

        static void FillProfile(Form page, string name, string email, string duty)
        {
            // Leaves the password fields as they are.
            Find(page, "txtName").Text = name;
            Find(page, "txtEmail").Text = email;
            Find(page, "txtDuty").Text = duty;
        }

        [Fact]
        public void ProfileSavedThrough9254IsWhatTheServerAndTheSessionHold()
        {
            Login("alice", "alice");
            // ID 2 is the logged-in operator in the test data; the old values are kept to be put
            // back at the end.
            DataSetOperator.OperatorRow before = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID("2");
            string oldName = before.Name, oldEmail = before.Email, oldDuty = before.Duty;

            using (FrmPersonalInfor page = new FrmPersonalInfor())
            {
                FillProfile(page, "Alice P1", "alice.p1@example.test", "QA");
                Assert.True(page.CheckInputValidate());
                // On failure the page's ErrMsg becomes the assert message.
                Assert.True(Save(page), page.ErrMsg);

                // The session's name is read from the local operator table, updated from the reply.
                Assert.Equal("Alice P1", HJSession.Instance.Credential.Name);

                // What the stand-in holds: spoil the local row, log in again, and the operator list
                // (its version moved with 9254) comes back from the server.
                DataSetOperator.OperatorRow row = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID("2");
                // AcceptChanges makes the stale name look like a stored value, so only a reload by
                // the next login can replace it.
                row.Name = "stale";
                row.AcceptChanges();
                // Disconnects before logging in again, as Login's retry does.
                CloseConnections();
                Login("alice", "alice");
                row = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID("2");
                Assert.Equal("Alice P1", row.Name);
                Assert.Equal("alice.p1@example.test", row.Email);
                Assert.Equal("QA", row.Duty);
                Assert.Equal("Alice P1", HJSession.Instance.Credential.Name);

                // Put the seed back (the password fields stay empty, so the password does not change).
                FillProfile(page, oldName, oldEmail, oldDuty);
                // Saves the old values so the following tests see the seed data.
                Assert.True(Save(page), page.ErrMsg);
            }
        }

        [Fact]
        public void NewPasswordSavedThrough9254IsTheOneToLogInWith()
        {
            Login("alice", "alice");
            using (FrmPersonalInfor page = new FrmPersonalInfor())
            {
                // The page sends the new password as MD5 hex; the login sends it plain. Then the seed back.
                foreach (string[] p in new[] { new[] { "alice", "alice-p2" }, new[] { "alice-p2", "alice" } })
                {
                    // The first round changes the password and the second puts it back, each
                    // followed by a new login with the new password.
                    Find(page, "txtOldPassword").Text = p[0];
                    // The chained assignment puts the same value in the new and repeat fields.
                    Find(page, "txtNewPassword").Text = Find(page, "txtRePassword").Text = p[1];
                    Assert.True(page.CheckInputValidate(), page.ErrMsg);
                    Assert.True(Save(page), page.ErrMsg);
                    CloseConnections();
                    // Login fails the test if the server did not take the new password.
                    Login("alice", p[1]);
                }
            }
        }

        [Fact]
        public void WrongOldPasswordOrMismatchedNewOnesAreRefused()
        {
            // No login here: the old password is checked against this session credential, where a
            // wrong value fails and the credential's own password passes.
            UserCredential credential = new UserCredential("alice", "alice", "democo");
            credential.UserId = "2";
            HJSession.Instance.Credential = credential;

            using (FrmPersonalInfor page = new FrmPersonalInfor())
            {
                // A name is filled in so that only the password fields decide the outcome.
                Find(page, "txtName").Text = "Alice";

                Find(page, "txtOldPassword").Text = "wrong";
                Find(page, "txtNewPassword").Text = "n1";
                Find(page, "txtRePassword").Text = "n1";
                Assert.False(page.CheckInputValidate());
                Assert.Equal("原密码不正确。", page.ErrMsg);

                Find(page, "txtOldPassword").Text = "alice";
                // The old password is now correct, but the repeat differs from the new one, which
                // gives the resource's mismatch text.
                Find(page, "txtRePassword").Text = "n2";
                Assert.False(page.CheckInputValidate());
                Assert.Equal(ResourceHelper.Instance.GetString("SMainUISecondPwdError"), page.ErrMsg);

                Find(page, "txtRePassword").Text = "n1";
                Assert.True(page.CheckInputValidate());

                // No password fields at all: the profile alone may be saved.
                Find(page, "txtOldPassword").Text = "";
                Find(page, "txtNewPassword").Text = "";
                Find(page, "txtRePassword").Text = "";
                // With all three password fields empty the check passes, so a profile-only save
                // leaves the password as it is.
                Assert.True(page.CheckInputValidate());
            }
        }

        /// <summary>The dialogs' message label (designed 4 px wide) grows to the text it is given.</summary>
        [Fact]
        public void FeedbackLabelSizesToItsText()
        {
            using (Form form = new Form())
            {
                var label = new HJMainUI.HJControls.HJFeedBackLabel();
                // Starts at the designed width of 4, which SetTextWithImage must widen.
                label.Size = new System.Drawing.Size(4, 18);
                form.Controls.Add(label);
                label.SetTextWithImage(HJMainUI.HJControls.FeedBackState.Failure, "原密码不正确。");
                // The width must reach the label's preferred width and exceed the starting 4.
                Assert.True(label.Width >= label.PreferredWidth && label.Width > 4, "width " + label.Width);
            }
        }

        [Fact]
        public void PageOpenedFromTheMenuTakesInputInTheDialog()
        {
            UserCredential credential = new UserCredential("alice", "alice", "democo");
            credential.UserId = "2";
            HJSession.Instance.Credential = credential;

            // Opened on the personal-info page, as the menu opens it.
            using (FrmPersonalSettingMain dialog = new FrmPersonalSettingMain(SettingType.PersonalInfor))
            {
                bool canFocus = false;
                // BeginInvoke runs the check from the message loop after the Shown handler has
                // returned, and Close then ends ShowDialog.
                dialog.Shown += delegate { dialog.BeginInvoke(new MethodInvoker(delegate { canFocus = Find(dialog, "txtName").CanFocus; dialog.Close(); })); };
                dialog.ShowDialog();
                Assert.True(canFocus);
            }
        }

        /// <summary>邀请语's 确定 sends the listed phrases (9224), and the reply's list takes their place.</summary>
        [Fact]
        public void InvitePhrasesAreSavedAsListed()
        {
            Login("alice", "alice");
            using (FrmPersonalInvite page = new FrmPersonalInvite())
            {
                // Shown before the rows are counted.
                page.Show();
                var grid = (HJMainUI.HJControls.HJRichDataGrid)Find(page, "hjRichDataGrid1");
                // The row count before saving is what the reply's list must match.
                int listed = grid.Rows.Count;
                page.SaveData();
                // The reply comes to the page's thread (this one) by Control.Invoke.
                Assert.True(VisitorMonitorTests.WaitFor(() => { Application.DoEvents(); return page.IsSaveSuccess; }, 20000), page.ErrMsg);
                Assert.Equal(listed, grid.Rows.Count);
                page.Close();
            }
        }

        /// <summary>邀请语: phrases added beside the company's (hidden by the view, as after login) take IDs of their own, so the
        /// double-clicked one is the one 修改 edits.</summary>
        [Fact]
        public void AddedInvitePhraseDoubleClickedIsTheOneEdited()
        {
            UserCredential credential = new UserCredential("alice", "alice", "democo");
            credential.UserId = "2";
            HJSession.Instance.Credential = credential;
            // The shared local table is emptied and given one company row with OperID 0, which the
            // page's view hides.
            DataSetInviteWord.InviteWordDataTable table = DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord;
            table.Clear();
            table.AddInviteWordRow("2", "1", "0", "您好，需要帮助吗？", 1, "B");
            // The handlers are private, so they are called by reflection with the arguments their
            // signatures take.
            const System.Reflection.BindingFlags NP = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            using (FrmPersonalInvite page = new FrmPersonalInvite())
            {
                page.Show();
                var grid = (HJMainUI.HJControls.HJRichDataGrid)Find(page, "hjRichDataGrid1");
                Control box = Find(page, "textBoxAddInvite");
                // Each phrase goes through the add handler, so the grid holds rows 0 and 1 beside
                // the hidden row.
                foreach (string text in new[] { "第一条邀请语", "第二条邀请语" })
                {
                    box.Text = text;
                    typeof(FrmPersonalInvite).GetMethod("buttonAdd_Click", NP).Invoke(page, new object[] { null, EventArgs.Empty });
                }
                // The second added row is made active; the double-click handler copies it into the
                // text box.
                grid.ActiveRow = grid.Rows[1];
                typeof(FrmPersonalInvite).GetMethod("hjRichDataGrid1_CellDoubleClicked", NP).Invoke(page, new object[] { EventArgs.Empty });
                Assert.Equal("第二条邀请语", box.Text);
                box.Text = "Edited second";
                // The edit handler writes the box's text back into the active row.
                typeof(FrmPersonalInvite).GetMethod("hjAddEditButton1_EditClicked", NP).Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Equal("Edited second", grid.Rows[1].Cells["MessageContent"].Value);
                // The hidden company row keeps its text, so the edit reached only the added row.
                Assert.Equal("您好，需要帮助吗？", table.Select("OperID='0'")[0]["MessageContent"]);
                page.Close();
            }
            // Emptied again because the table belongs to the shared data-access center.
            table.Clear();
        }

        [Fact]
        public void GeneralSettingsAreSavedAndReadBackAfterTheFormRestarts()
        {
            // A user ID of its own keeps these settings apart from the rows of other tests.
            UserCredential credential = new UserCredential("p1user", "pw", "P1TestCompany");
            credential.UserId = "9901";
            HJSession.Instance.Credential = credential;

            using (FrmPersonalNormal page = new FrmPersonalNormal())
            {
                page.Show();
                // Processes the shown page's pending messages before its controls are changed.
                Application.DoEvents();
                ((CheckBox)Find(page, "checkBoxAutoLogin")).Checked = true;
                ((RadioButton)Find(page, "radioButtonCtrlEnter")).Checked = true;
                ((RadioButton)Find(page, "rbSystemPlate")).Checked = true;
                ((NumericUpDown)Find(page, "numericUpDownInvite")).Value = 7;
                ((CheckBox)Find(page, "checkBoxAutoChangeState")).Checked = true;
                ((NumericUpDown)Find(page, "numericUpDownChangeTime")).Value = 12;
                ((NumericUpDown)Find(page, "numericUpDown1")).Value = 45;
                // IsChange is true after the edits, and Save returns true only on SaveSuccess.
                Assert.True(page.IsChange);
                Assert.True(Save(page));
                page.Close();
            }

            // A new page, so these values come from the stored settings rather than from the first
            // page's controls.
            using (FrmPersonalNormal page = new FrmPersonalNormal())
            {
                page.Show();
                Application.DoEvents();
                Assert.True(((CheckBox)Find(page, "checkBoxAutoLogin")).Checked);
                Assert.True(((RadioButton)Find(page, "radioButtonCtrlEnter")).Checked);
                Assert.False(((RadioButton)Find(page, "radioButtonEnter")).Checked);
                Assert.True(((RadioButton)Find(page, "rbSystemPlate")).Checked);
                Assert.Equal(7m, ((NumericUpDown)Find(page, "numericUpDownInvite")).Value);
                Assert.True(((CheckBox)Find(page, "checkBoxAutoChangeState")).Checked);
                Assert.Equal(12m, ((NumericUpDown)Find(page, "numericUpDownChangeTime")).Value);
                Assert.Equal(45m, ((NumericUpDown)Find(page, "numericUpDown1")).Value);
                // A freshly loaded page reports no change.
                Assert.False(page.IsChange);
                page.Close();
            }

            // Kept locally: a second data-access center reads the same values from LiveChatProfile.
            IDataAccessCenter other = (IDataAccessCenter)Shell.CreateInstance(Application.StartupPath + "\\HJDataAccess.dll", "HJDataAccess.DataAccessCenter", null);
            DataSetPersonalSettings.PersonalNormalRow saved = other.LocalPersonalSettings.PersonalNormal.FindByUserId("9901");
            Assert.True(saved.CtrlEnterSendMsg);
            // The asserts show rbSystemPlate stored as ReduceType "1" and the numeric boxes stored
            // as strings.
            Assert.Equal("1", saved.ReduceType);
            Assert.Equal("7", saved.InviteExpireTime);
            Assert.Equal("12", saved.ChangeStateTime);
        }
    }
}

// Tests of 010's leave-words and canned messages. They need the stand-in server (CI starts it
// on 127.0.0.1:8080/8081/8082, from HJLiveChat.exe.config) and Xvfb (WinForms). The reply mail goes to the
// SMTP server named by appSettings SmtpHost/SmtpPort of the running program's config (in the test host:
// tests/HJLiveChat.Tests/App.config); the test listens there itself and records the mail.
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.HJBusiness;
using HJCommon.Helper;
using HJMainUI;
using HJMainUI.CommonClass;
using HJMainUI.HJControls;
using HJMainUI.SectionLeaveWord;
using HJMainUI.SectionProvisionMessage;
using HJSystemParams;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// Tests in the server collection run one at a time, which matters because they all share the
    /// logged-in client, the business helpers and the local tables held by DataAccessHelper.
    /// </summary>
    [Collection("server")]
    public class LeaveWordTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts with
        /// TestProfile.Prepare and a fresh login as alice, and Dispose logs out after it.
        /// </summary>
        public LeaveWordTests()
        {
            TestProfile.Prepare();
            LW.LoginAs("alice", "alice");
        }

        public void Dispose()
        {
            LW.Logout();
        }

        [Fact]
        public void VisitorLeaveWord_ShowsInTheList_AndReadingItChangesItsState()
        {
            // A random tag makes the visitor's name, e-mail and subject unique, so LoadList, which
            // filters by subject, finds only this leave-word and nothing left by earlier tests.
            string tag = LW.Tag();
            LW.Visitor("word v" + tag + " " + tag + "@example.com " + tag + " 请尽快回电");

            LW.LoadList(tag);   // WEB 1 count, WEB 2 first page, into the local table, as LeaveWordControl does
            var subject = new LeaveWordSubject();
            // The subject object creates the leave-word form; once shown, its grid is expected to
            // list the one row LoadList put in the local table.
            FrmLeaveWord view = subject.FrmLeaveWord;
            view.Show();
            try
            {
                // The pump's result is not checked here, because the next line asserts the row
                // count anyway.
                LW.Pump(() => view.DataGrid != null && view.DataGrid.Rows.Count == 1, 5000);
                Assert.Equal(1, view.DataGrid.Rows.Count);
                // Row 0 of the local table is the leave-word just loaded, since LoadList asserts
                // that the table holds exactly one row.
                var row = (DataSetLeaveWord.LeaveWordRow)DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.Rows[0];
                Assert.Equal(tag, row.Subject);
                Assert.Equal(tag + "@example.com", row.Email);
                Assert.True(row.li_status == "0" || row.li_status == "", "a new leave-word is unread");

                // selecting it reads it: 9240, and the reply sets the state
                view.DataGrid.ActiveRow = view.DataGrid.Rows[0];
                // Setting ActiveRow and then calling the selection handler directly does what a
                // click on the row would, which sends the read request.
                view.DataGrid_AfterSelectChange(null, null);
                // The state changes only when the server's reply is processed, so the loop is
                // pumped for up to ten seconds instead of being checked at once.
                Assert.True(LW.Pump(() => row.li_status == "1", 10000), "no 9240 reply");
                Assert.Equal("未处理", row.LeaveStatus);

                // 访客信息: 9243 answers with the visitor's information, which the tab shows (the view locks its section meanwhile)
                var section = new OutlookLeaveWord();
                section.InitlizeSectionControl();
                view.Section = section;
                var tabs = LW.Field<HJTabControl>(view, "hjTabControl1");
                // Tabs[2] is the third tab; selecting it sends 9243, and the row's FileContent
                // fills once the reply arrives.
                tabs.SelectedTab = tabs.Tabs[2];
                Assert.True(LW.Pump(() => row.FileContent != "", 10000), "no 9243 reply");
                // The visitor-name label inside the info control must contain v+tag, the name
                // given in the Visitor command.
                Assert.Contains("v" + tag, LW.Field<Control>(LW.Field<HJVisiterInfo>(view, "hjVisiterInfo1"), "lblShowVisitorName").Text);
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the form open for the
                // next test.
                view.Close();
            }
        }

        [Fact]
        public void LeaveWordList_ReloadedAndItsSelectedRowDeleted_Goes_On()
        {
            string tag = LW.Tag();
            LW.Visitor("word v" + tag + " " + tag + "@example.com " + tag + " 请回电");
            LW.LoadList(tag);
            // A copy of the loaded data set, with a second row cloned from the first under ID
            // 2+tag, becomes the two-row page the view is reloaded with below.
            DataSetLeaveWord page = (DataSetLeaveWord)DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Copy();
            DataRow second = page.LeaveWord.NewRow();
            // ItemArray copies every column value, and only ID is then changed, so the clone
            // differs from the original by its key alone.
            second.ItemArray = page.LeaveWord.Rows[0].ItemArray;
            second["ID"] = "2" + tag;
            page.LeaveWord.Rows.Add(second);
            var main = new HJMainForm();
            main.Show();
            // Opening the section through the main form's explorer bar gives the view as the
            // program itself builds it, not one created through a subject object.
            main.MainExplorerBar.SelectSection("OutlookLeaveWord");
            var view = (FrmLeaveWord)main.MainExplorerBar.ActiveSection.ActiveView;
            try
            {
                LW.Pump(() => view.DataGrid.Rows.Count == 1, 5000);
                // The first ResumeSelf selects the first row, so the reload that follows happens
                // while a row is selected.
                view.ResumeSelf();      // after a download the first row is selected
                // downloaded again while a row is selected, as LeaveWordControl takes a page
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Clear();
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Merge(page);
                view.ResumeSelf();
                Assert.Equal("客服", view.DataGrid.Rows[1].Cells["ReceiveType"].Value);   // each reloaded row had its InitializeRow
                // The first row is the server's leave-word; the private deleted-completed handler
                // is then invoked by reflection with an empty error and that ID, as the business
                // layer would call it after a delete.
                string id = ((DataSetLeaveWord.LeaveWordRow)DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.Rows[0]).ID;
                typeof(FrmLeaveWord).GetMethod("IhjBusinessControl_LeaveWordDeletedCompleted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { "", id });
                // One row must remain, and the active row must move to the clone, which is the
                // only one left.
                Assert.Equal(1, view.DataGrid.Rows.Count);
                Assert.Equal("2" + tag, view.DataGrid.ActiveRow.Cells["ID"].Value);
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void ReplyMail_ReachesTheSmtpServer_AndIsRecorded()
        {
            string tag = LW.Tag();
            LW.Visitor("word v" + tag + " " + tag + "@example.com " + tag + " 请尽快回电");
            LW.LoadList(tag);
            // The single loaded row supplies the ID, e-mail, subject and content that the reply
            // form is given.
            var row = (DataSetLeaveWord.LeaveWordRow)DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.Rows[0];

            string recordedSubject = null, recordedID = null, err = null;
            // The handler keeps only the error text, the leave-word ID and the subject from the
            // 9260 reply; the other arguments are ignored.
            LeaveWordNewResponseCompletedEventHandler onRecorded = (e, id, lwID, date, subj, content) => { err = e; recordedID = lwID; recordedSubject = subj; };
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordNewResponseCompleted += onRecorded;
            ConfigManager config = new ConfigManager();   // where the form sends the mail
            // The recorder must already be listening before the send button is pressed, and it
            // serves just one connection.
            using (var smtp = new LW.SmtpRecorder(config.GetKeyString("SmtpHost"), int.Parse(config.GetKeyString("SmtpPort"))))
            {
                var mail = new FrmSendWordMail();
                try
                {
                    // The form gets the leave-word's ID, its e-mail as recipient, Re: plus the
                    // original subject, and the original text.
                    mail.SetNewLeaveWord(row.ID, row.Email, "Re:" + row.Subject, row.Content);
                    mail.Show();
                    LW.Field<HJTextBox>(mail, "textBoxContent").Text = "您好，已收到 " + tag;
                    // Judging by the assertions below, clicking the send button both sends the
                    // mail and reports the reply to the server as 9260.
                    LW.Field<HJBaseButton>(mail, "hjButton1").PerformClick();

                    // Done is set when the recorder sees the lone dot that ends the mail's data,
                    // so a successful wait means a whole message arrived.
                    Assert.True(smtp.Done.WaitOne(10000), "no mail at the SMTP server");
                    Assert.True(LW.Pump(() => recordedID != null, 10000), "no 9260 reply");
                }
                finally
                {
                    // Unsubscribing in finally keeps the handler off the shared business control
                    // even when an assertion fails.
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordNewResponseCompleted -= onRecorded;
                    mail.Dispose();
                }
                // These are the exact SMTP command lines the client sent, with the recipient taken
                // from the row and alice's sender address.
                Assert.Contains("RCPT TO: <" + tag + "@example.com>", smtp.Lines);
                Assert.Contains("MAIL FROM: <alice@democo.example>", smtp.Lines);
                // Subject holds the first Subject header of the mail, Base64-decoded when it came
                // as a UTF-8 encoded-word.
                Assert.Equal("Re:" + tag, smtp.Subject);
                Assert.Contains("您好，已收到 " + tag, smtp.Lines);
            }
            // An empty error string is how the 9260 reply reports success.
            Assert.Equal("", err);
            Assert.Equal(row.ID, recordedID);
            Assert.Equal("Re:" + tag, recordedSubject);
            // LoadList itself asserts a count of one, so this call passes only if, with isReply 2,
            // the tag's leave-word is now found.
            LW.LoadList(tag, "2");   // listed under 已回复
        }

        [Fact]
        public void Reply_SentAndThenDownloaded_IsListedOnce()
        {
            // FrmLeaveWord adds the sent reply (9260) locally; HJLeaveWordResponse merges the 9261 download
            string tag = LW.Tag();
            var replies = DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse;
            // A bare row with only ID and LeaveWordID set takes the place of the reply the form
            // adds locally after sending.
            var sent = replies.LeaveWordResponse.NewLeaveWordResponseRow();
            sent.ID = tag;
            sent.LeaveWordID = "lw" + tag;
            replies.LeaveWordResponse.AddLeaveWordResponseRow(sent);
            var download = new DatasetLeaveWordResponse();
            // ImportRow copies the row into a separate data set, so the downloaded copy carries
            // the same ID as the local one.
            download.LeaveWordResponse.ImportRow(sent);
            // Merge folds the downloaded copy into the local table, and the assertion requires it
            // to land on the existing row rather than add a second row with the same LeaveWordID.
            replies.Merge(download);
            Assert.Single(replies.LeaveWordResponse.Select("LeaveWordID = 'lw" + tag + "'"));
        }

        [Fact]
        public void ReplyOfAnotherOperator_IsStoredWithItsSubjectAndDate()
        {
            string tag = LW.Tag();
            LW.Visitor("word v" + tag + " " + tag + "@example.com " + tag + " 留言");
            LW.LoadList(tag);
            string id = ((DataSetLeaveWord.LeaveWordRow)DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.Rows[0]).ID;
            var replies = DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse.LeaveWordResponse;
            // admin sends the reply over its own connection while alice stays logged in through
            // the program's client, whose local table should receive the broadcast.
            using (var admin = LW.OperatorWire.Login("admin", "admin"))
            {
                // The 9260 fields are the leave-word ID, the operator's name, the subject and the
                // reply text, separated by semicolons.
                admin.Send("9260;" + id + ";管理员;Re:" + tag + ";已处理");   // broadcast to alice as 9262
                // Waiting inside the using keeps admin connected until alice's table holds the
                // row.
                Assert.True(LW.Pump(() => replies.Select("LeaveWordID = '" + id + "'").Length == 1, 10000), "no 9262 broadcast");
            }
            var row = (DatasetLeaveWordResponse.LeaveWordResponseRow)replies.Select("LeaveWordID = '" + id + "'")[0];
            Assert.Equal("Re:" + tag, row.ResponseSubject);
            // The stored date is compared in yyyy-MM-dd form with today's local date.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), row.ResponseDate);
        }

        [Fact]
        public void MovedLeaveWord_GoesToTheChosenOperator()
        {
            string tag = LW.Tag();
            LW.Visitor("word v" + tag + " " + tag + "@example.com " + tag + " 请转给管理员");
            LW.LoadList(tag);
            var row = (DataSetLeaveWord.LeaveWordRow)DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.Rows[0];

            // The move form is given the loaded row itself, so the assertions after it can read
            // the changes it made to that row.
            var move = new FrmMoveLeaveWord(row);
            try
            {
                move.Show();
                // The operator combo is set by value; alice, who makes the move, shows up below as
                // MoveOPID 2.
                LW.Field<HJComBox>(move, "CBOperator").Value = "1";   // admin
                LW.Field<HJTextBox>(move, "txtRemark").Text = "请处理 " + tag;
                LW.Field<HJBaseButton>(move, "hjBaseButton1").PerformClick();   // 9241
                // DialogResult becomes OK once the move is confirmed, and the failure text names
                // the missing 9241 reply.
                Assert.True(LW.Pump(() => move.DialogResult == DialogResult.OK, 10000), "no 9241 reply");
            }
            finally
            {
                move.Dispose();
            }
            // After the move, the receiver is admin (1), the mover is alice (2), and the remark
            // appears both in the content and in MoveText.
            Assert.Equal("1", row.ReceiveOPID);
            Assert.Equal("2", row.MoveOPID);
            Assert.Contains("请处理 " + tag, row.Content);
            Assert.Contains("请处理 " + tag, move.MoveText);
        }

        [Fact]
        public void CannedMessage_AddedByOneOperator_ReachesTheOther()
        {
            // admin listens on its own connection while alice adds the message through the
            // program, so the broadcast can be seen from outside it.
            using (var admin = LW.OperatorWire.Login("admin", "admin"))
            {
                FrmProvisionMessageMain view = LW.OpenCannedMessages();
                try
                {
                    string tag = LW.Tag();
                    LW.AddCannedMessage(view, tag);
                    // The 9161 frame is the broadcast of an added message to the other operator,
                    // and the tag between semicolons shows it is the one just added.
                    string broadcast = admin.WaitFor("9161;", 10000);
                    Assert.NotNull(broadcast);
                    Assert.Contains(";" + tag + ";", broadcast);
                }
                finally
                {
                    view.Close();
                }
            }
        }

        [Fact]
        public void CannedMessage_SavedAgain_ShowsItsNewModifyTime()
        {
            FrmProvisionMessageMain view = LW.OpenCannedMessages();
            try
            {
                string tag = LW.Tag();
                var row = LW.AddCannedMessage(view, tag);
                // ModifyDate as set by the add reply is kept to compare with its value after the
                // edit.
                string added = row.ModifyDate;
                Thread.Sleep(1100);   // the server's times are in seconds
                var grid = LW.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(view, "dataGridMessage");
                // Making the grid row whose bound DataRow is the added row active selects it, as a
                // click would.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow r in grid.Rows)
                    if (((DataRowView)r.ListObject).Row == row) grid.ActiveRow = r;   // clicked: 保存修改
                // Running the selection handler loads the selected message into the edit fields,
                // so the edit below saves that message.
                view.DataGrid_AfterSelectChange(grid, null);
                LW.Field<HJTextBox>(view, "txtSubject").Text = tag + "b";
                view.RightAddEditButton_EditClicked(null, EventArgs.Empty);   // 9162
                Assert.True(LW.Pump(() => row.Subject == tag + "b", 10000), "no 9162 reply");
                // A changed ModifyDate needs the one-second wait above; UIModifyDate must then be
                // the long display form of the new value.
                Assert.NotEqual(added, row.ModifyDate);
                Assert.Equal(FunctionUtility.Instance.FormatLongDateTime(row.ModifyDate), row.UIModifyDate);
            }
            finally
            {
                view.Close();
            }
        }

        [Fact]
        public void CannedMessage_WithAnEmptySubject_IsRefused()
        {
            FrmProvisionMessageMain view = LW.OpenCannedMessages();
            try
            {
                var table = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
                // The row count taken before the attempt shows afterwards whether anything was
                // added.
                int before = table.Rows.Count;
                bool answered = false;
                ProvisionMessageAddCompletedEventHandler onAdded = (e, type, id, date) => answered = true;
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageAddCompleted += onAdded;
                try
                {
                    // Add mode is entered first, then the subject is emptied and the add button
                    // pressed.
                    view.AddEditButton_AddClicked(null, EventArgs.Empty);
                    LW.Field<HJTextBox>(view, "txtSubject").Text = "";
                    view.RightAddEditButton_AddClicked(null, EventArgs.Empty);
                    // The two-second pump gives a wrongly sent request time to be answered; its
                    // return value is ignored because a timeout is the expected outcome.
                    LW.Pump(() => answered, 2000);
                }
                finally
                {
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageAddCompleted -= onAdded;
                }
                Assert.False(answered, "an empty subject was sent (9160)");
                Assert.Equal(before, table.Rows.Count);
            }
            finally
            {
                view.Close();
            }
        }

        [Fact]
        public void CannedMessages_AddedOneAfterTheOtherToAnEmptyList_KeepTheirShortcuts()
        {
            var table = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
            // Removing every row of MsgType 0 first means the two messages are added to an empty
            // list, the case this test is about.
            foreach (DataRow r in table.Select("MsgType = '0'")) table.Rows.Remove(r);
            FrmProvisionMessageMain view = LW.OpenCannedMessages();
            try
            {
                foreach (string key in new[] { "Ctrl + 2", "Ctrl + 3" })
                {
                    string tag = LW.Tag();
                    Thread.Sleep(1000);   // a later ModifyDate: the new row is listed first
                    LW.Field<HJTextBox>(view, "txtSubject").Text = tag;
                    LW.Field<HJShortcutTextBox>(view, "txtShortCut").Text = key;
                    view.RightAddEditButton_AddClicked(null, EventArgs.Empty);   // 9160
                    Assert.True(LW.Pump(() => table.Select("Subject = '" + tag + "'").Length == 1, 10000), "no 9160 reply");
                    // GetShortCutRow with kind 0 and the message's ID finds the shortcut saved for
                    // it, which must be Ctrl + 2 for the first message and Ctrl + 3 for the
                    // second.
                    var saved = FunctionUtility.Instance.GetShortCutRow("0", (string)table.Select("Subject = '" + tag + "'")[0]["ID"]);
                    Assert.Equal(key, saved == null ? null : saved.KeyName);
                }
                // the reply just added (listed first, selected in code, the form cleared for the next) opens when clicked
                var grid = LW.Field<HJRichDataGrid>(view, "dataGridMessage");
                // The display rectangle of row 0 in the first visible column gives a point inside
                // the top row's first shown cell.
                var cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, 0, false);
                // OnMouseDown is protected on Control, so it is invoked by reflection with a left
                // click two pixels inside that cell.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
                // The click must load the top row's subject into the edit box, which the last add
                // had cleared.
                Assert.Equal(grid.Rows[0].Cells["Subject"].Value, LW.Field<HJTextBox>(view, "txtSubject").Text);
            }
            finally
            {
                view.Close();
            }
        }

        /// <summary>
        /// A file added under 预存文件 with a shortcut: the shortcut names the file that the chat window sends for it
        /// (SProSaveFileDownUrl + "/" + the shortcut's value), which downloads the file.
        /// </summary>
        [Fact]
        public void CannedFile_AddedWithAShortcut_IsWhatTheShortcutLinksTo()
        {
            // The file view is a private field of a new ProvisionSubject; it is read by reflection
            // and shown on its own.
            FrmProvisionFile view = LW.Field<FrmProvisionFile>(new ProvisionSubject(), "frmFile");
            view.Show();
            try
            {
                // A temp file named after a fresh tag holds unique content, so the downloaded
                // bytes can match only this upload.
                string local = Path.Combine(Path.GetTempPath(), LW.Tag() + ".txt");
                File.WriteAllText(local, "canned file " + LW.Tag());
                view.AddEditButton_AddClicked(null, EventArgs.Empty);
                var post = LW.Field<HJHttpPostFile>(view, "hjHttpPostFile");
                // localFileName is private and is normally filled by the browse dialog, so it is
                // set by reflection, and HttpFileName is then derived from the same path.
                typeof(HJHttpPostFile).GetField("localFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(post, local);   // chosen with 浏览
                post.HttpFileName = FunctionUtility.Instance.GetHttpPostFileName(local);
                LW.Field<HJTextBox>(view, "txtContent").Text = "file";
                LW.Field<HJShortcutTextBox>(view, "txtShortCut").Text = "Ctrl + 5";
                view.RightAddEditButton_AddClicked(null, EventArgs.Empty);   // upload (ft=3), then 9160
                var shortcuts = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut;
                // The twenty-second wait covers both the upload and the 9160 reply that follows
                // it.
                Assert.True(LW.Pump(() => shortcuts.FindByKeyName("Ctrl + 5") != null, 20000), "not added");
                // The shortcut's DataValue, appended to the download base URL after a slash, names
                // the stored file.
                string url = SystemParams.Instance.SProSaveFileDownUrl + "/" + shortcuts.FindByKeyName("Ctrl + 5").DataValue;
                // Byte-for-byte equality with the local file shows the link leads to the uploaded
                // file.
                Assert.Equal(File.ReadAllBytes(local), new WebClient().DownloadData(url));
            }
            finally
            {
                view.Close();
            }
        }

        /// <summary>
        /// A personal message with a shortcut, shown under 个人预存 and saved as a department's (9162), leaves the list:
        /// its shortcut stays, and with no row selected the form is then in add mode.
        /// </summary>
        [Fact]
        public void CannedMessage_SavedOutOfTheShownKind_KeepsItsShortcut()
        {
            FrmProvisionMessageMain view = LW.OpenCannedMessages();
            try
            {
                // The message is added with shortcut Ctrl + 2, while the view still shows its
                // default listing.
                var row = LW.AddCannedMessage(view, LW.Tag(), "Ctrl + 2");
                // The DataFilter of OpID not equal to 0 changes which messages the grid lists;
                // that is the personal listing named in the note.
                LW.Field<ProvisionSubject>(view, "subject").DataFilter = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.OpIDColumn.ColumnName + " <>  '0'";   // 显示方式 个人预存
                var grid = LW.Field<HJRichDataGrid>(view, "dataGridMessage");
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow r in grid.Rows)
                    if (((DataRowView)r.ListObject).Row == row) grid.ActiveRow = r;   // clicked
                view.DataGrid_AfterSelectChange(grid, null);
                // Choosing the department radio button and the first department makes the edit
                // save the message as a department's.
                LW.Field<HJRadioButton>(view, "rbDept").Checked = true;   // 类别预存
                LW.Field<HJMainUI.HJControls.HJUserRoleControl.HJOpDepartCombox>(view, "comBoxDept").SelectedIndex = 0;
                view.RightAddEditButton_EditClicked(null, EventArgs.Empty);   // 9162
                // DeptID moves off 0 once the 9162 reply has been applied to the row.
                Assert.True(LW.Pump(() => row.DeptID != "0", 10000), "no 9162 reply");
                // The form clears itself after the save; this pump waits for that, and the last
                // assertion checks it.
                LW.Pump(() => LW.Field<HJTextBox>(view, "txtSubject").Text == "", 2000);
                var shortcut = FunctionUtility.Instance.GetShortCutRow("0", row.ID);
                Assert.Equal("Ctrl + 2", shortcut == null ? null : shortcut.KeyName);
                // Under the filter, the saved row must have dropped out of the grid.
                Assert.DoesNotContain(grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>(), r => ((DataRowView)r.ListObject).Row == row);
                // currDoing is a private field whose text form must read Add.
                Assert.Equal("Add", LW.Field<object>(view, "currDoing").ToString());
                Assert.Equal("", LW.Field<HJTextBox>(view, "txtSubject").Text);
            }
            finally
            {
                view.Close();
            }
        }
    }

    /// <summary>Helpers of the leave-word and canned-message tests.</summary>
    static class LW
    {
        /// <summary>
        /// LW followed by ten hex digits of a new GUID, unique for each call, so each test finds
        /// only its own data.
        /// </summary>
        public static string Tag()
        {
            return "LW" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null, and the
        /// call then throws.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Runs the message loop until cond holds or ms pass (events of the business thread are marshalled to the forms).</summary>
        public static bool Pump(Func<bool> cond, int ms)
        {
            // The deadline is checked only after cond fails, so a cond that is already true
            // returns at once, even with ms of zero.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                if (DateTime.Now > end) return false;
                // DoEvents runs queued UI work on this thread, including the business thread's
                // marshalled events, and the sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static void LoginAs(string user, string password)
        {
            // TestProfile.Login returns an empty string on success, so any other text is the error
            // shown by the failed assertion.
            Assert.Equal("", TestProfile.Login(user, password));
        }

        public static void Logout()
        {
            TestProfile.Disconnect();
            // The INITDATA session entry is dropped along with the connection, so the next test
            // does not inherit it.
            HJSession.Instance.RemoveSession("INITDATA");
        }

        /// <summary>One command on the stand-in server's visitor port (LSPort + 2), one answer line back.</summary>
        public static string Visitor(string command)
        {
            // The visitor port is LSPort plus 2 on LSHost; a connection is opened for each command
            // and closed by the using.
            using (TcpClient c = new TcpClient(SystemParams.Instance.LSHost, int.Parse(SystemParams.Instance.LSPort) + 2))
            {
                // UTF-8 without a byte-order mark, so the first line the server reads begins with
                // the command itself.
                StreamWriter w = new StreamWriter(c.GetStream(), new UTF8Encoding(false));
                w.WriteLine(command);
                w.Flush();
                string answer = new StreamReader(c.GetStream(), Encoding.UTF8).ReadLine();
                // Any answer not starting with ok fails the calling test here.
                Assert.StartsWith("ok", answer);
                return answer;
            }
        }

        /// <summary>The leave-word list as LeaveWordControl fetches it (all, no department, yesterday to today, by subject and state).</summary>
        public static void LoadList(string title, string isReply = "")
        {
            IHJBusinessWeb web = BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb;
            // The range runs from yesterday to today in the short date format, so a leave-word
            // made moments ago is inside it, even just after midnight.
            string begin = FunctionUtility.Instance.FormatShortDateTime(DateTime.Today.AddDays(-1));
            string end = FunctionUtility.Instance.FormatShortDateTime(DateTime.Today);
            int count = -1;
            DataSetLeaveWord page = null;
            var counted = new ManualResetEvent(false);
            var got = new ManualResetEvent(false);
            // Each completion handler stores its result and sets its own event, because the web
            // calls answer asynchronously and the test blocks on those events.
            WebGetLeaveWordCountCompletedEventHandler onCount = (e, n) => { count = n; counted.Set(); };
            WebDownloadLeaveWordCompletedEventHandler onPage = (e, ds) => { page = ds; got.Set(); };
            web.WebGetLeaveWordCountCompleted += onCount;
            web.WebDownloadLeaveWordCompleted += onPage;
            try
            {
                // Arguments are all (0), no department, the date range, the subject filter and the
                // reply state; the count must then be exactly one, the tag's leave-word.
                web.WebGetLeaveWordCount("0", string.Empty, begin, end, title, isReply);
                Assert.True(counted.WaitOne(20000), "no WEB 1 answer");
                Assert.Equal(1, count);
                // The first page starts at 0 and is StepLenth rows long, as the control requests
                // it.
                web.WebDownloadLeaveWord("0", string.Empty, begin, end, "0", SystemParams.Instance.StepLenth, title, isReply);
                Assert.True(got.WaitOne(20000), "no WEB 2 answer");
            }
            finally
            {
                web.WebGetLeaveWordCountCompleted -= onCount;
                web.WebDownloadLeaveWordCompleted -= onPage;
            }
            DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Clear();
            // Clearing before merging leaves the local table holding just this page, which the
            // tests then read as row 0.
            DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Merge(page);
            Assert.Equal(1, DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.Count);
        }

        /// <summary>Adds a canned message with this subject and shortcut (添加, 9160) and returns its row once the server has answered.</summary>
        public static DataSetProvisionMessage.ProvisionMessageRow AddCannedMessage(FrmProvisionMessageMain view, string subject, string shortcut = "")
        {
            // Add mode must be entered before the fields are filled, so the add button creates a
            // new message rather than saving another.
            view.AddEditButton_AddClicked(null, EventArgs.Empty);
            Field<HJTextBox>(view, "txtSubject").Text = subject;
            Field<HJShortcutTextBox>(view, "txtShortCut").Text = shortcut;
            view.RightAddEditButton_AddClicked(null, EventArgs.Empty);   // 9160
            var table = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
            // Selecting by subject relies on tags being unique, and exactly one row means the
            // reply has been merged.
            Assert.True(Pump(() => table.Select("Subject = '" + subject + "'").Length == 1, 10000), "no 9160 reply");
            return (DataSetProvisionMessage.ProvisionMessageRow)table.Select("Subject = '" + subject + "'")[0];
        }

        /// <summary>The canned-message view of the section, shown, with its editor page (FormatMsg.htm) loaded.</summary>
        public static FrmProvisionMessageMain OpenCannedMessages()
        {
            var subject = new ProvisionSubject();
            // ActiveView of a new subject is the message view; it is cast directly rather than
            // looked up.
            var view = (FrmProvisionMessageMain)subject.ActiveView;
            view.Show();
            // isDocumentComplete is the view's private flag for its editor page, and the wait ends
            // when it turns true.
            Assert.True(Pump(() => Field<bool>(view, "isDocumentComplete"), 10000), "FormatMsg.htm not loaded");
            return view;
        }

        /// <summary>A loopback SMTP server that takes one mail and records its lines.</summary>
        public class SmtpRecorder : IDisposable
        {
            readonly TcpListener listener;
            /// <summary>
            /// Lines holds every line received, commands and mail text alike, in arrival order; it
            /// is concurrent because the serving thread writes to it while the test reads.
            /// </summary>
            public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
            /// <summary>
            /// Done is signalled at the end of the first mail's data.
            /// </summary>
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            /// <summary>
            /// Subject is the first Subject header in the data; the serving thread sets it and the
            /// test reads it after Done.
            /// </summary>
            public string Subject;

            public SmtpRecorder(string host, int port)
            {
                // host must be a literal IP address, since IPAddress.Parse does not resolve names.
                listener = new TcpListener(IPAddress.Parse(host), port);
                listener.Start();
                // A background thread serves the connection, so a test that never sends mail does
                // not keep the process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                try
                {
                    // Only one client is accepted, and a second connection to the port is never
                    // served.
                    using (TcpClient c = listener.AcceptTcpClient())
                    {
                        var r = new StreamReader(c.GetStream(), Encoding.UTF8);
                        // SMTP lines end in CR LF, and AutoFlush sends each reply at once, which
                        // the client waits for before its next command.
                        var w = new StreamWriter(c.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\r\n" };
                        w.WriteLine("220 127.0.0.1 ESMTP");
                        // data is true from DATA up to the lone dot line, and every line in that
                        // span is mail text, not a command.
                        bool data = false;
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            Lines.Enqueue(line);
                            if (data)
                            {
                                // The pattern takes a Subject header either as a UTF-8 Base64
                                // encoded-word, captured in group 1, or as plain text, captured in
                                // group 2.
                                Match m = Regex.Match(line, @"^Subject: (?:=\?utf-8\?B\?(.*)\?=|(.*))$", RegexOptions.IgnoreCase);
                                if (m.Success && Subject == null)
                                    Subject = m.Groups[1].Success ? Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value)) : m.Groups[2].Value;
                                if (line == ".") { data = false; w.WriteLine("250 queued"); Done.Set(); }
                                continue;
                            }
                            // Outside the data, the first word decides the reply: DATA opens the
                            // text, QUIT ends the session, and anything else, such as EHLO, MAIL
                            // FROM or RCPT TO, is accepted with 250.
                            string verb = line.Split(' ')[0].ToUpperInvariant();
                            if (verb == "DATA") { data = true; w.WriteLine("354 end with ."); }
                            else if (verb == "QUIT") { w.WriteLine("221 bye"); break; }
                            else w.WriteLine("250 ok");
                        }
                    }
                }
                catch (Exception) { }
            }

            public void Dispose()
            {
                // Stopping the listener makes a pending AcceptTcpClient throw; Serve's catch
                // swallows that, and the thread ends.
                listener.Stop();
            }
        }

        /// <summary>A second operator on the stand-in server, spoken to on the wire (the program's own client is one per process).</summary>
        public class OperatorWire : IDisposable
        {
            readonly TcpClient client;
            /// <summary>
            /// frames keeps every decoded command from the server and nothing is removed, so
            /// WaitFor can match a frame that arrived before it was called.
            /// </summary>
            readonly ConcurrentQueue<string> frames = new ConcurrentQueue<string>();

            OperatorWire()
            {
                // The operator port is LSPort itself, two below the visitor port.
                client = new TcpClient(SystemParams.Instance.LSHost, int.Parse(SystemParams.Instance.LSPort));
                // The reader thread starts at once, so no frame sent after connecting is missed.
                new Thread(Read) { IsBackground = true }.Start();
            }

            public static OperatorWire Login(string user, string password)
            {
                var o = new OperatorWire();
                // 9000 with democo comes first; the part at index 4 of its answer, split on
                // semicolons, goes into the 9001 login.
                o.Send("9000;democo");
                string ls = o.WaitFor("9000;0;", 10000);
                Assert.NotNull(ls);
                // The 9001 fields are the user, the password, the value taken from the 9000
                // answer, and democo.
                o.Send("9001;" + user + ";" + password + ";" + ls.Split(';')[4] + ";democo");
                Assert.NotNull(o.WaitFor("9001;0;", 10000));
                return o;
            }

            public void Send(string command)
            {
                // Each command is framed as $<M><C>command</C></M>^, the same markers Read splits
                // frames on.
                byte[] b = Encoding.UTF8.GetBytes("$<M><C>" + command + "</C></M>^");
                client.GetStream().Write(b, 0, b.Length);
            }

            void Read()
            {
                var frame = new System.Collections.Generic.List<byte>();
                try
                {
                    NetworkStream s = client.GetStream();
                    int b;
                    while ((b = s.ReadByte()) >= 0)
                    {
                        // A $ starts a new frame and drops any partial bytes, a ^ ends it, and
                        // every other byte is collected.
                        if (b == '$') { frame.Clear(); continue; }
                        if (b != '^') { frame.Add((byte)b); continue; }
                        // Bytes are decoded as UTF-8 only once a frame is complete, so multibyte
                        // characters split across reads stay intact; the C element's text is then
                        // HTML-decoded.
                        Match m = Regex.Match(Encoding.UTF8.GetString(frame.ToArray()), "<C>(.*?)</C>", RegexOptions.Singleline);
                        if (m.Success) frames.Enqueue(WebUtility.HtmlDecode(m.Groups[1].Value));
                    }
                }
                catch (Exception) { }
            }

            /// <summary>The first frame whose code and arguments start with prefix, or null after ms.</summary>
            public string WaitFor(string prefix, int ms)
            {
                DateTime end = DateTime.Now.AddMilliseconds(ms);
                while (DateTime.Now < end)
                {
                    // FirstOrDefault scans the whole queue each time, and a matching frame is not
                    // removed, so two waits for the same prefix return the same frame.
                    string hit = frames.FirstOrDefault(f => f.StartsWith(prefix));
                    if (hit != null) return hit;
                    Thread.Sleep(20);
                }
                return null;
            }

            public void Dispose()
            {
                // Closing the client ends the Read thread through its catch.
                client.Close();
            }
        }
    }
}

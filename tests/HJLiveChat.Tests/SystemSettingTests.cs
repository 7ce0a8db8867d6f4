// Tests of the system settings and telephone sections of 010. They need the stand-in server on
// 127.0.0.1:8080 (as for LoginTests) and a display (Xvfb): the views are real forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJMainUI.HJControls;
using HJMainUI.SectionSystemSetting;
using HJMainUI.SectionTelphone;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// A second operator, logged in from its own AppDomain (the client keeps one session per domain),
    /// recording the department broadcasts it receives.
    /// </summary>
    public class OtherOperator : MarshalByRefObject
    {
        /// <summary>
        /// Written by the broadcast handler and read through HasDepartment from the test's domain,
        /// so both sides lock the list.
        /// </summary>
        readonly List<string> addedDepartments = new List<string>();

        public static OtherOperator Start(string user, string password, out AppDomain domain)
        {
            // The new domain copies the current setup so it loads the same test assemblies, and
            // gets its own copies of the client's singletons.
            domain = AppDomain.CreateDomain(user, null, AppDomain.CurrentDomain.SetupInformation);
            // OtherOperator is a MarshalByRefObject, so this returns a proxy; Login and
            // HasDepartment then run inside the new domain.
            var other = (OtherOperator)domain.CreateInstanceAndUnwrap(typeof(OtherOperator).Assembly.FullName, typeof(OtherOperator).FullName);
            // A failed or timed-out login fails the test here, before any department is added.
            Assert.True(other.Login(user, password), user + " did not log in");
            return other;
        }

        public bool Login(string user, string password)
        {
            TestProfile.Prepare();
            // Each user gets its own cache directory under the temp folder ("SS1-" plus the user
            // name), so this domain's cached tables do not overwrite those of the test's own
            // login.
            CacheHelper.Instance.directoryName = Path.Combine(Path.GetTempPath(), "HJLiveChat.Tests", "SS1-" + user, "LiveChatProfile");
            var done = new ManualResetEvent(false);
            bool ok = false;
            // Both handlers are attached before Login is sent, so a fast reply cannot arrive
            // unheard; ok is assigned before Set, so the waiting thread sees it.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LoginCompleted += (success, msg, id) => { ok = success; done.Set(); };
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastDepartmentAdded += row => { lock (addedDepartments) addedDepartments.Add(row.DepartmentName); };
            // The credential and working state are set first because Login itself is passed only
            // an empty string.
            HJSession.Instance.Credential = new UserCredential(user, password, "democo");
            HJSession.Instance.WorkingStateCode = "C";
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.Login("");
            // Returns false both when no reply comes within 20 seconds and when the reply reports
            // failure.
            return done.WaitOne(20000) && ok;
        }

        public bool HasDepartment(string name)
        {
            lock (addedDepartments) return addedDepartments.Contains(name);
        }

        public void Logout()
        {
            // Only disconnects; unloading the domain is left to the caller.
            TestProfile.Disconnect();
        }
    }

    /// <summary>
    /// The administrator's views as the program joins them: the system-setting pages and the telephone
    /// section, each created the way its subject creates it, against the stand-in server.
    /// </summary>
    [Collection("server")]
    public class SystemSettingTests : IDisposable
    {
        /// <summary>
        /// Every form opened through Show is collected here and disposed in Dispose, whether the
        /// test passed or not.
        /// </summary>
        readonly List<Form> forms = new List<Form>();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with its own
        /// administrator login; an empty string means success.
        /// </summary>
        public SystemSettingTests()
        {
            TestProfile.Prepare();
            Assert.Equal("", TestProfile.Login("admin", "admin"));
        }

        public void Dispose()
        {
            foreach (Form f in forms)
                f.Dispose();
            // Disconnecting and dropping INITDATA leaves the session ready for the next test's
            // login.
            TestProfile.Disconnect();
            HJSession.Instance.RemoveSession("INITDATA");
        }

        T Show<T>(T form) where T : Form
        {
            forms.Add(form);
            form.Show();
            // One pump lets the Load and Shown handlers run before the test reads or sets
            // controls.
            Application.DoEvents();
            return form;
        }

        static object Field(object o, string name)
        {
            // Reads an instance field, public or private; a misspelt name makes GetField return
            // null and the call fail with NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            // Arguments are passed as given, so event handlers are called with a sender and an
            // EventArgs.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Pumps the form messages until the condition holds.</summary>
        static bool WaitFor(Func<bool> condition, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // The condition is tested first, so one already true returns at once without pumping.
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                // Replies reach the forms as posted messages, so the loop pumps them between 50 ms
                // sleeps; the default limit is 20 seconds.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        static bool ViewHas(DataView view, string column, string value)
        {
            // Values are compared as strings, so any column type works; a DataView holds only the
            // rows passing its filter.
            foreach (DataRowView row in view)
                if (row[column].ToString() == value)
                    return true;
            return false;
        }

        [Fact]
        public void DepartmentAdded_ShowsInTheList_AndReachesTheOtherOperator()
        {
            AppDomain domain;
            // The second operator is logged in before the department is added, so it is connected
            // when the broadcast goes out.
            OtherOperator alice = OtherOperator.Start("alice", "alice", out domain);
            try
            {
                // Ticks modulo 100000 give a suffix from 0 to 99999, so repeated runs add a
                // department with a new name.
                string name = "售后" + DateTime.Now.Ticks % 100000;
                var form = Show(new FrmSysDepartmentSetting());
                ((HJTextBox)Field(form, "txtDepartmentName")).Text = name;
                ((HJTextBox)Field(form, "txtDepartmentEmail")).Text = "after@democo.example";
                var language = (HJMainUI.HJControls.HJUserRoleControl.HJLanguageCombox)Field(form, "ComboBoxLanguageId");
                // The first language of the local list is picked so the form has a valid value for
                // the combo.
                language.Value = DataAccessHelper.Instance.AccessCenter.LocalLanguages.Languages[0].ID;

                // The add handler is called directly; it does not use its sender or arguments
                // here.
                form.RightAddEditButton_AddClicked(null, null);

                // The grid is bound to a DataView over the local table, so the server's reply
                // shows up in this view.
                DataView list = (DataView)((UltraGrid)Field(form, "dataGridViewDepartment")).DataSource;
                Assert.True(WaitFor(() => ViewHas(list, "DepartmentName", name)), "the new department is not in the list");
                // HasDepartment runs in the other domain, so this waits for the broadcast to have
                // reached the second client.
                Assert.True(WaitFor(() => alice.HasDepartment(name)), "the other operator got no broadcast");

                // Deleted again through the delete dialog (its operators go to the first other
                // department), so the server's seed stays as the other tests expect it.
                var department = (DataSetDepartment.DepartmentRow)DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Select("DepartmentName = '" + name + "'")[0];
                var delete = Show(new FrmDeleteDepartmentSetting(department.DepartmentId));
                // A non-empty transfer id shows the dialog found another department to take over
                // the operators.
                Assert.NotEqual("", delete.TransferDeptID);
                Call(delete, "btnOK_Click", null, EventArgs.Empty);
                // The dialog sets DialogResult to OK once the server has confirmed the deletion,
                // so this waits on that rather than on the table.
                Assert.True(WaitFor(() => delete.DialogResult == DialogResult.OK), "the department was not deleted");
                Assert.False(ViewHas(list, "DepartmentName", name));
            }
            finally
            {
                // The connection is closed from inside the domain before unloading it, which also
                // ends the proxy.
                alice.Logout();
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void OperatorWithAUserNameThatExists_IsRefused()
        {
            var form = Show(new FrmSysOperatorSetting());
            // This puts the form into add mode; the fields below are filled only afterwards, as an
            // operator does.
            form.AddEditButton_AddClicked(null, null);
            ((HJTextBox)Field(form, "txtUsername")).Text = "alice";
            ((HJTextBox)Field(form, "txtDisplayName")).Text = "Alice 2";
            ((HJTextBox)Field(form, "txtEmail")).Text = "alice2@democo.example";
            ((HJTextBox)Field(form, "txtPassword")).Text = "secret";
            ((HJTextBox)Field(form, "txtRepassword")).Text = "secret";
            // The count is taken before the submit so the check below can show nothing was added.
            int before = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Count;

            form.RightAddEditButton_AddClicked(null, null);

            var toolbar = (HJBottomPanelToolbar)Field(form, "hjBottomPanelToolbar1");
            // The refusal text is read right after the call, so the name check runs before
            // anything is sent.
            Assert.Equal(ResourceHelper.Instance.GetString("SMainUIExistUserName"), toolbar.ResponseText);
            Thread.Sleep(500);
            Application.DoEvents();
            // After half a second and one pump, the local operator list still has the same number
            // of rows.
            Assert.Equal(before, DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Count);
        }

        [Fact]
        public void OperatorGivenADepartment_ByItsManagerCheckBox()
        {
            var form = Show(new FrmSysOperatorSetting());
            form.AddEditButton_AddClicked(null, null);
            var grid = (UltraGrid)Field(form, "dataGridViewDepartment");
            // The UltraGrid is cast to DataGridView, so its rows and cells are those of a
            // DataGridView; row 0 is the first listed department.
            DataGridViewCell check = ((DataGridView)grid).Rows[0].Cells["UIdataGridDeptCheckManagerColumn"];
            Assert.IsType<DataGridViewCheckBoxColumn>(check.OwningColumn);
            grid.CurrentCell = check;
            // a click on the box, as the DataGridView passes it on
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(check.ColumnIndex, 0) });
            // After the click the row's relation column holds "2" and the box shows as checked.
            Assert.Equal("2", grid.Rows[0].Cells["UIdataGridDeptCurrentRelationColumn"].Value);
            Assert.Equal(true, check.FormattedValue);
        }

        [Fact]
        public void BlockedVisitorUnblocked_LeavesTheList()
        {
            // Three visitors are blocked as the monitor's LockVisiter does (9230); the block list is
            // downloaded as the main form does after login (9013).
            string snid = "ss1v" + DateTime.Now.Ticks % 100000;
            // Three ids sharing the time-based prefix, with suffixes a, b and c, so the LIKE
            // filter below counts exactly these three.
            foreach (string s in new[] { snid + "a", snid + "b", snid + "c" })
            {
                var m = new MsgPack();
                m.commandCode = "9230";
                m.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId, HJSession.Instance.Credential.UserId, s, "1", "test", "127.0.0.1", "v", "here" };
                // Each block is sent straight to the server under the session's server key.
                CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), m.toStringPack(CommunicationHelper.IXmlParse));
            }
            HJCommon.HJBusiness.DownloadBlankIPCompletedEventHandler merge = (err, ds) =>
            {
                // The handler replaces the local table with the downloaded one instead of adding
                // to it, so repeated downloads do not duplicate rows.
                DataAccessHelper.Instance.AccessCenter.LocalBlankIP.Clear();
                DataAccessHelper.Instance.AccessCenter.LocalBlankIP.Merge(ds);
            };
            // The handler stays attached only for this wait and is removed in finally, so later
            // tests do not merge into the table.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadBlankIPCompleted += merge;
            try
            {
                DataSetBlankIP.BlankIPDataTable table = DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP;
                Assert.True(WaitFor(() =>
                {
                    if (table.Select("SNID LIKE '" + snid + "%'").Length == 3)
                        return true;
                    // While fewer than three rows match, the list is asked for again and the loop
                    // sleeps half a second before WaitFor pumps.
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadBlankIP();
                    Thread.Sleep(500);
                    return false;
                }), "the visitors were not blocked");
            }
            finally
            {
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadBlankIPCompleted -= merge;
            }

            // the first listed row is unblocked: it leaves the view's filter, the others stay with their own times
            var form = Show(new FrmSysBlankIP());
            var grid = (UltraGrid)Field(form, "dataGridViewBlankIP");
            DataView list = (DataView)grid.DataSource;
            // The row count and first SNID are taken before unblocking, to compare with
            // afterwards.
            int count = grid.Rows.Count;
            string first = grid.Rows[0].Cells["SNID"].Value.ToString();
            // Setting ActiveRow stands for the operator's selection that the unblock button acts
            // on.
            grid.ActiveRow = grid.Rows[0];

            // The button handler is called with null sender and arguments.
            Call(form, "hjBaseButton1_Click", null, null);

            Assert.True(WaitFor(() => !ViewHas(list, "SNID", first)), "the unblocked visitor is still in the list");
            // no row is selected, and that is reported once the reply's handler has returned: the details are cleared
            Assert.True(WaitFor(() => ((Control)Field(form, "sNIDTextBox")).Text == ""), "the unblocked visitor's details are still shown");
            Assert.Null(grid.ActiveRow);
            // Exactly one row left the view.
            Assert.Equal(count - 1, ((DataGridView)grid).Rows.Count);
            var blocked = DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP;
            foreach (DataGridViewRow row in ((DataGridView)grid).Rows)
            {
                var data = (DataSetBlankIP.BlankIPRow)blocked.Select("SNID = '" + row.Cells["SNID"].Value + "'")[0];
                // The remaining rows are unchanged: still no unblocking operator, and each grid
                // time equals its data row's BlankTime.
                Assert.Equal("", data.UnBlankOperatorID);
                Assert.Equal(data.BlankTime.ToString(), row.Cells["BlankTime"].Value.ToString());
            }
        }

        /// <summary>The section as OutlookTelphone builds it: subject (three views) and control, the record view shown.</summary>
        TelphoneControl TelephoneSection()
        {
            var subject = new TelphoneSubject();
            var control = new TelphoneControl();
            // The subject is assigned before the control is placed on a form and activated, the
            // order the section itself uses.
            control.Subject = subject;
            var host = new Form();
            host.Controls.Add(control);
            Show(host);
            control.OnControlActiveChanged();
            // The record view is a private field of the subject and is shown only here, so its
            // query controls are live.
            Show((TelphoneRecordForm)Field(subject, "recordForm"));
            return control;
        }

        [Fact]
        public void CallRecordQuery_ReturnsOnlyTheCallsInTheDateRange()
        {
            var control = TelephoneSection();
            var records = DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord;

            int answers = 0;
            // Each download reply bumps the counter; the tests wait on the count because the table
            // may already hold rows from an earlier query.
            HJCommon.HJBusiness.VoipRecordDownloadCompletedEventHandler count = (err, ds) => answers++;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipRecordDownloadCompleted += count;
            try
            {
                // The seed has one call, on 2024-01-02. The answer ends with a total row (合计).
                Query(control, new DateTime(2024, 1, 1), new DateTime(2024, 1, 3));
                Assert.True(WaitFor(() => answers == 1), "no answer to the query");
                // Rows whose RecordDate starts with the total label are left out, leaving only
                // real calls.
                DataRow[] calls = records.Select("RecordDate NOT LIKE '合计%'");
                Assert.Single(calls);
                Assert.StartsWith("2024-01-02", ((DatasetVoipRecord.VoipRecordRow)calls[0]).RecordDate);

                // A range with no seeded call must leave nothing but the total row.
                Query(control, new DateTime(2024, 2, 1), new DateTime(2024, 2, 28));
                Assert.True(WaitFor(() => answers == 2), "no answer to the query");
                Assert.Empty(records.Select("RecordDate NOT LIKE '合计%'"));
            }
            finally
            {
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipRecordDownloadCompleted -= count;
            }
        }

        [Fact]
        public void CallRecordQuery_OfAPhone_ListsThatPhonesCalls()
        {
            // 9814 query type 1 with the phone's 800 number: the seeded call was made on the seeded phone (010-1).
            var control = TelephoneSection();
            var phones = (HJMainUI.HJControls.HJUserRoleControl.HJTelphone)Field(control, "hjTelphone1");
            // The seeded phone arrives from the server, so the list is polled until its 800 number
            // is present.
            Assert.True(WaitFor(() => phones.Items.IndexOfDataValue("4008100001") >= 0), "the seeded phone is not listed");
            // A number with no calls is added locally only, so querying it must return none.
            phones.Items.Add("4008999998", "013900000000");
            var records = DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord;
            int answers = 0;
            HJCommon.HJBusiness.VoipRecordDownloadCompletedEventHandler count = (err, ds) => answers++;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipRecordDownloadCompleted += count;
            try
            {
                foreach (string number800 in new[] { "4008100001", "4008999998" })
                {
                    phones.Value = number800;
                    Query(control, new DateTime(2024, 1, 1), new DateTime(2024, 1, 3));
                    Assert.True(WaitFor(() => answers > 0), "no answer to the query");
                    // The seeded number gives one call in the range and the added number none.
                    Assert.Equal(number800 == "4008100001" ? 1 : 0, records.Select("RecordDate NOT LIKE '合计%'").Length);
                    // Reset so the next round waits for its own reply.
                    answers = 0;
                }
            }
            finally
            {
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipRecordDownloadCompleted -= count;
            }
        }

        [Fact]
        public void TelephoneAdded_GetsItsNumber800AndTime()
        {
            // 9820 as TelphoneForm sends it; its handler shows number800 and modifiedTime in the new row
            string number800 = null, time = null;
            // The reply's time doubles as the signal: it is non-null only once the handler ran.
            HJCommon.HJBusiness.VoipTelAddCompletedEventHandler added = (err, n, t) => { number800 = n; time = t; };
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelAddCompleted += added;
            try
            {
                // The phone is "0139" plus eight digits from the ticks, zero-padded; for example
                // ticks ending in 12345 give "013900012345", so each run adds a new number.
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelAdd("0139" + (DateTime.Now.Ticks % 100000000).ToString("D8"), "0");
                Assert.True(WaitFor(() => time != null), "no 9820 reply");
            }
            finally
            {
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelAddCompleted -= added;
            }
            // The server assigns an 800 number starting with "4008" and stamps the time with the
            // current date in yyyy-MM-dd form.
            Assert.StartsWith("4008", number800);
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), time);
        }

        [Fact]
        public void WebChatSetting_OpensTheCheckedPage()
        {
            // 对话窗口按钮设置: the security code page, then CommonCheckUrl with the MD5 the view computes from it
            var view = Show(new FrmWebChatSetting());
            // Activating the view starts the navigation; the page then loads asynchronously in the
            // browser.
            view.OnViewActivedChanged();
            var browser = (HJWebbrowser)Field(view, "webBrowser");
            Assert.True(WaitFor(() => browser.HTMLDocument != null && ((mshtml.DispHTMLDocument)browser.HTMLDocument).body.innerText.Contains("对话窗口按钮设置")), "the checked page was not shown");
            // The checked page shows the company id of the logged-in session.
            Assert.Contains("democo", ((mshtml.DispHTMLDocument)browser.HTMLDocument).body.innerText);
        }

        [Fact]
        public void MonitorFilterRows_WithoutAFilter_AreSelectedEachByItsOwnRow()
        {
            // placeholder rows (ID "") as the main form adds them for operators without a filter
            var table = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter;
            // Two placeholder rows share the empty ID and differ only by operator and last column,
            // so matching by ID alone would select the wrong one.
            table.AddMonitorFilterRow("", "001", "", "无过滤条件", "1", "a");
            var second = table.AddMonitorFilterRow("", "002", "", "无过滤条件", "1", "b");
            var form = Show(new FrmSysMonitorFilter());
            var grid = (UltraGrid)Field(form, "dataGridViewMonitorFilter");
            grid.ActiveRow = grid.Rows[grid.Rows.Count - 1];
            form.DataGrid_AfterSelectChange(grid, null);
            // The selected row must be the very row object of the last grid row, not the first row
            // with the same ID.
            Assert.Same(second, Field(form, "selectedRow"));
        }

        [Fact]
        public void MonitorFilterRows_OfOnePage_EachShowThePage()
        {
            var page = (DataSetMonitorPage.MonitorPageRow)DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.Rows[0];
            var table = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter;
            table.AddMonitorFilterRow("91", "001", page.PageId, page.PageName, "1", "a");
            // Two rows with different IDs point at the same page.
            table.AddMonitorFilterRow("92", "002", page.PageId, page.PageName, "1", "b");
            var form = Show(new FrmSysMonitorFilter());
            var grid = (UltraGrid)Field(form, "dataGridViewMonitorFilter");
            // one row, the other with the same page, the same row again: the page box is cleared and set each time
            foreach (int i in new[] { grid.Rows.Count - 2, grid.Rows.Count - 1, grid.Rows.Count - 1 })
            {
                grid.ActiveRow = grid.Rows[i];
                form.DataGrid_AfterSelectChange(grid, null);
                // The page box shows the page's name for each pick, including selecting the same
                // row twice.
                Assert.Equal(page.PageName, ((HJComBox)Field(form, "comboBoxPage")).Text);
            }
        }

        [Fact]
        public void PagePickedAgainAfterAnAreaRow_IsShownAndNamed()
        {
            var page = (DataSetMonitorPage.MonitorPageRow)DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.Rows[0];
            var table = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter;
            table.AddMonitorFilterRow("93", "001", page.PageId, page.PageName, "1", "a");
            // An area row follows the page row, so picking it clears the page box.
            table.AddMonitorFilterRow("94", "001", "001", "地区", "0", "a");
            var form = Show(new FrmSysMonitorFilter());
            var grid = (UltraGrid)Field(form, "dataGridViewMonitorFilter");
            var pages = (HJComBox)Field(form, "comboBoxPage");
            // the page row, then the area row (the page box is cleared), then the same page picked in the box
            foreach (int i in new[] { grid.Rows.Count - 2, grid.Rows.Count - 1 })
            {
                grid.ActiveRow = grid.Rows[i];
                form.DataGrid_AfterSelectChange(grid, null);
            }
            ((RadioButton)Field(form, "hjRadioButton1")).Checked = true;
            // The page is picked again by its data value, after the radio button is checked.
            for (int i = 0; i < pages.Items.Count; i++)
                if (page.PageId.Equals(pages.Items[i].DataValue)) pages.SelectedIndex = i;
            Assert.Equal(page.PageName, pages.Text);
            // The private GetPageNameByCombox must end with two spaces and the page name.
            Assert.EndsWith("  " + page.PageName, (string)form.GetType().GetMethod("GetPageNameByCombox", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
        }

        [Fact]
        public void AreaFilterRow_ShowsItsCountryProvinceAndCity()
        {
            // an area code of three-character ids (中国, 上海, 浦东新区), as GetAreaCodeByCombox builds it
            var table = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter;
            // The area code is three ids of three characters each, for country, province and city.
            table.AddMonitorFilterRow("ss1area", "1", "001002002", "地区", "0", "");
            var form = Show(new FrmSysMonitorFilter());
            var grid = (UltraGrid)Field(form, "dataGridViewMonitorFilter");
            grid.ActiveRow = grid.Rows[grid.Rows.Count - 1];
            // The select handler is called directly after setting the active row.
            form.DataGrid_AfterSelectChange(grid, null);
            Assert.Equal("中国", ((HJComBox)Field(form, "comboBoxCountry")).Text);
            Assert.Equal("上海", ((HJComBox)Field(form, "comboBoxProvince")).Text);
            Assert.Equal("浦东新区", ((HJComBox)Field(form, "comboBoxCity")).Text);
        }

        [Fact]
        public void CustomerForm_Reset_KeepsItsCaptions()
        {
            var form = new HJMainUI.SectionClientManage.ClientInfor();
            // The form is not shown and not registered for disposal; Reset must leave the label
            // captions in place.
            form.Reset();
            Assert.Equal("姓名:", ((HJLabel)Field(form, "label1")).Text);
        }

        [Fact]
        public void ModifiedTelephone_ShowsItsNewNumberUnderTheSame800Number()
        {
            var phones = DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone;
            var phone = phones.NewTelphoneRow();
            phone.Number800 = "4008999999";
            phone.Telphone = "013000000001";
            // The row is added so the list built below contains its 800 number.
            phones.AddTelphoneRow(phone);
            var list = new HJMainUI.HJControls.HJUserRoleControl.HJTelphone();
            list.InitializeTelphone();
            var modified = phones.NewTelphoneRow();
            modified.Number800 = "4008999999";
            modified.Telphone = "013000000002";
            // A row with the same 800 number but a new phone is passed without being added to the
            // table.
            HJMainUI.FunctionUtility.Instance.OnCurrentTelphoneChanged("1", modified);
            // The list's last item now shows the new phone under the unchanged 800 number.
            Assert.Equal("013000000002", list.Items[list.Items.Count - 1].DisplayText);
            Assert.Equal("4008999999", list.Items[list.Items.Count - 1].DataValue);
        }

        [Fact]
        public void MobileNumberThatIsListed_IsRefusedAsADuplicate()
        {
            // stored as TelphoneForm stores a mobile number: "0" + the number typed
            var phones = DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone;
            var phone = phones.NewTelphoneRow();
            phone.Number800 = "4008999998";
            phone.Telphone = "013000000003";
            // The stored number is "0" plus the mobile number typed below.
            phones.AddTelphoneRow(phone);
            var form = Show(new TelphoneForm());
            ((HJComBox)Field(form, "cboTelType")).SelectedIndex = 0;
            ((HJTextBox)Field(form, "txtMobileNumber")).Text = "13000000003";
            // EnumDoing is a private enum nested in FrmUIBase, so its Add value is obtained by
            // reflection.
            object add = Enum.Parse(typeof(FrmUIBase).GetNestedType("EnumDoing", BindingFlags.NonPublic), "Add");
            // The check runs in add mode and returns false, refusing the duplicate.
            Assert.False((bool)typeof(TelphoneForm).GetMethod("CheckInputValue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { add, "" }));
        }

        [Fact]
        public void TelephoneListInitializedAgain_ListsEachPhoneOnce()
        {
            // TelphoneControl initializes its list again on each download of the phones
            var list = new HJMainUI.HJControls.HJUserRoleControl.HJTelphone();
            list.InitializeTelphone();
            list.InitializeTelphone();
            // Initializing twice still gives one item per phone in the table plus one more item,
            // so the second call replaced the items rather than appending.
            Assert.Equal(DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Count + 1, list.Items.Count);
        }

        static void Query(TelphoneControl control, DateTime start, DateTime end)
        {
            ((DateTimePicker)Field(control, "dtStart")).Value = start;
            ((DateTimePicker)Field(control, "dtEnd")).Value = end;
            // The pickers are set first, then the query button's handler is called with no sender.
            Call(control, "btnQuery_Click", null, EventArgs.Empty);
        }
    }
}

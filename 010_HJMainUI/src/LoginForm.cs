/*
 * Collects company, user and password, checks them, and drives an asynchronous login through the
 * business control's events, holding a logining state until there is a final outcome. StartLogin
 * checks the inputs, disables them, drops old connections, stores a new credential in the session
 * and calls Login. LSLoginOK only updates the status text. LoginCompleted either saves settings
 * and requests system functions, with a 10-second timer as a fallback, or resets the form and
 * re-enables input. The function reply or the timer ends in LoginFinished, which closes the dialog
 * with OK, and the logining flag makes late or duplicate callbacks do nothing.
 */
namespace HJMainUI
{
    using HJCommon;
    using HJCommon.DataAccess;
    using HJCommon.Helper;
    using HJMainUI.HJControls;
    using System;
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// 登录窗体。Program.Main 通过反射创建并以对话框显示：DialogResult.OK 表示已登录（随后打开 HJMainForm），
    /// 其它结果结束程序。登录走 BusinessHelper → HJBusinessControl.Login，等待 LoginCompleted；
    /// 成功后再取 9022（版本与功能权限）存入 HJSession，主窗体按它创建各个功能区。
    /// </summary>
    public class LoginForm : HJCommon.HJFormbase
    {
        private HJMainUI.HJControls.HJLabel labelCompany;
        private HJMainUI.HJControls.HJLabel labelUser;
        private HJMainUI.HJControls.HJLabel labelPassword;
        private HJMainUI.HJControls.HJTextBox textBoxCompany;
        private HJMainUI.HJControls.HJTextBox textBoxUser;
        private HJMainUI.HJControls.HJTextBox textBoxPassword;
        private HJMainUI.HJControls.HJCheckBox checkBoxAutoLogin;
        private HJMainUI.HJControls.HJBaseButton buttonLogin;
        private HJMainUI.HJControls.HJCancelButton buttonCancel;
        private HJMainUI.HJControls.HJLabel labelState;
        private System.Windows.Forms.Timer timerFunction;
        /// <summary>
        /// This container owns timerFunction and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //登录设置中记住的公司名、用户名、密码所在的列（DataSetLoginSetting.PersonalSetting 有这些列时才保存）
        private const string CompanyNameColumn = "CompanyName";
        private const string UserNameColumn = "UserName";
        private const string PasswordColumn = "Password";

        /// <summary>
        /// True from a successful StartLogin until LoginFinished, a failed LoginCompleted, or
        /// FormClosed. It blocks a second start and turns stale callbacks into no-ops.
        /// </summary>
        private bool logining = false;
        /// <summary>
        /// The delegates are kept in fields so FormClosed can remove the same instances. The
        /// business control outlives this form, and without removal it would keep calling into a
        /// closed form.
        /// </summary>
        private HJCommon.HJBusiness.LoginCompletedEventHandler loginCompletedHandler;
        private HJCommon.HJBusiness.LSLoginOKHandler lsLoginOKHandler;
        private HJCommon.HJBusiness.DownloadSystemFunctionCompletedEventHandler systemFunctionHandler;

        public LoginForm()
        {
            InitializeComponent();
            this.Text = HJSystemParams.SystemParams.Instance.ProductName + " - 登录";
            // The same message goes to all three boxes; CheckEmpty prefixes it with the matching
            // label's text.
            string emptyMsg = ResourceHelper.Instance.GetString("NotAllowNull");
            this.textBoxCompany.EmptyErrMessage = emptyMsg;
            this.textBoxUser.EmptyErrMessage = emptyMsg;
            this.textBoxPassword.EmptyErrMessage = emptyMsg;
            // Fields are filled before the handlers are attached, and LoginForm_Shown later
            // decides from these values whether to auto-login.
            LoadLoginSetting();

            loginCompletedHandler = new HJCommon.HJBusiness.LoginCompletedEventHandler(IhjBusinessControl_LoginCompleted);
            lsLoginOKHandler = new HJCommon.HJBusiness.LSLoginOKHandler(IhjBusinessControl_LSLoginOK);
            systemFunctionHandler = new HJCommon.HJBusiness.DownloadSystemFunctionCompletedEventHandler(IhjBusinessControl_DownloadSystemFunctionCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LoginCompleted += loginCompletedHandler;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LSLoginOK += lsLoginOKHandler;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadSystemFunctionCompleted += systemFunctionHandler;
        }

        #region 记住的登录信息
        /// <summary>
        /// 登录设置只有一行（FrmPersonalNormal 读写 PersonalSetting[0].AutoLogin），没有时建一行
        /// </summary>
        private DataSetLoginSetting.PersonalSettingRow LoginSettingRow
        {
            get
            {
                DataSetLoginSetting settings = DataAccessHelper.Instance.AccessCenter.LocalLoginSettings;
                if (settings.PersonalSetting.Count == 0)
                    settings.PersonalSetting.AddPersonalSettingRow(false, "", "", "");
                // Any read, including GetSetting, creates the row in the dataset if it is missing,
                // so index 0 always exists.
                return settings.PersonalSetting[0];
            }
        }

        private string GetSetting(string column)
        {
            DataSetLoginSetting.PersonalSettingRow row = LoginSettingRow;
            // A column the dataset lacks, or a DBNull value, gives "", so the matching text box
            // starts empty.
            if (!row.Table.Columns.Contains(column) || row.IsNull(column))
                return "";
            return row[column].ToString();
        }

        private void SetSetting(string column, string value)
        {
            DataSetLoginSetting.PersonalSettingRow row = LoginSettingRow;
            // Writing to a missing column is silently skipped rather than added.
            if (row.Table.Columns.Contains(column))
                row[column] = value;
        }

        /// <summary>
        /// 本次进程中登录过的凭据优先（重新登录），否则用登录设置中记住的值
        /// </summary>
        private void LoadLoginSetting()
        {
            UserCredential credential = HJSession.Instance.Credential;
            // A non-null credential means this form opened again in the same process, so the last
            // typed values win over saved ones.
            if (credential != null)
            {
                this.textBoxCompany.Text = credential.CompanyName;
                this.textBoxUser.Text = credential.UserName;
                this.textBoxPassword.Text = credential.Password;
            }
            else
            {
                this.textBoxCompany.Text = GetSetting(CompanyNameColumn);
                this.textBoxUser.Text = GetSetting(UserNameColumn);
                this.textBoxPassword.Text = GetSetting(PasswordColumn);
            }
            // The checkbox always comes from the saved row, even when the text came from the
            // session credential.
            this.checkBoxAutoLogin.Checked = LoginSettingRow.AutoLogin;
        }

        /// <summary>
        /// 登录成功后保存：公司名、用户名总是记住，密码只在自动登录时记住
        /// </summary>
        private void SaveLoginSetting()
        {
            LoginSettingRow.AutoLogin = this.checkBoxAutoLogin.Checked;
            SetSetting(CompanyNameColumn, this.textBoxCompany.Text.Trim());
            SetSetting(UserNameColumn, this.textBoxUser.Text.Trim());
            // When auto-login is unchecked, the stored password becomes "". The next start then
            // fills an empty password box, and LoginForm_Shown does not log in by itself.
            SetSetting(PasswordColumn, this.checkBoxAutoLogin.Checked ? this.textBoxPassword.Text : "");
            DataAccessHelper.Instance.AccessCenter.SaveLoginSettings();

            //主窗体（最小化方式、空闲切换、自动运行）要用当前客服的常规设置行
            DataSetPersonalSettings personal = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings;
            // A default PersonalNormal row is created, and the settings saved, only when none
            // exists for this UserId; an existing row is left untouched.
            if (personal.PersonalNormal.FindByUserId(HJSession.Instance.Credential.UserId) == null)
            {
                personal.PersonalNormal.AddPersonalNormalRow(HJSession.Instance.Credential.UserId, false, false, false, "", "", "", "", "", "");
                DataAccessHelper.Instance.AccessCenter.SaveLocalPersonalSettings();
            }
        }
        #endregion

        #region 登录
        /// <summary>
        /// 自动登录：勾选了自动登录且三项都已记住时，窗体一显示就登录
        /// </summary>
        private void LoginForm_Shown(object sender, EventArgs e)
        {
            // Company and user are trimmed, but the password is tested as typed, matching how
            // StartLogin builds the credential.
            if (this.checkBoxAutoLogin.Checked && this.textBoxCompany.Text.Trim() != "" && this.textBoxUser.Text.Trim() != "" && this.textBoxPassword.Text != "")
                StartLogin();
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            StartLogin();
        }

        /// <summary>
        /// 空的项不连接服务器，提示字符串表中的信息
        /// </summary>
        private bool CheckEmpty(HJTextBox textBox, HJLabel label)
        {
            // Whitespace-only counts as empty. Because StartLogin chains the checks with ||, only
            // the first empty box, in company, user, password order, gets a message and focus.
            if (textBox.Text.Trim() == "")
            {
                textBox.CheckIsNullEmpty();
                ShowState(label.Text + textBox.EmptyErrMessage);
                textBox.Focus();
                return true;
            }
            // A box that passes has any earlier error message cleared.
            textBox.ShowErrorMessage("");
            return false;
        }

        private void StartLogin()
        {
            // Pressing Enter or clicking again while a login is running does nothing.
            if (logining)
                return;
            if (CheckEmpty(this.textBoxCompany, this.labelCompany) || CheckEmpty(this.textBoxUser, this.labelUser) || CheckEmpty(this.textBoxPassword, this.labelPassword))
                return;

            logining = true;
            SetInputEnabled(false);
            ShowState("正在连接服务器...");
            //新的登录从没有连接开始（ConnectedToServer 在"连接"状态下不再连接）
            CloseConnections();
            // This replaces any earlier credential, so if the form is shown again it is filled
            // with these values.
            HJSession.Instance.Credential = new UserCredential(this.textBoxUser.Text.Trim(), this.textBoxPassword.Text, this.textBoxCompany.Text.Trim());
            //登录完成时发送 9008 需要当前状态，默认在线
            if (HJSession.Instance.WorkingStateCode == "" || HJSession.Instance.WorkingStateCode == "A")
                HJSession.Instance.WorkingStateCode = "C";
            // Pumps pending messages so the disabled inputs and status text are painted before
            // Login starts.
            Application.DoEvents();
            // The outcome arrives through LoginCompleted, not through a return value.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.Login("");
        }

        private void IhjBusinessControl_LSLoginOK(bool loginOk, string ip, string port, string checkWord)
        {
            // Progress text appears only during an active attempt.
            if (logining)
                ShowState("正在登录服务器 " + ip + ":" + port + " ...");
        }

        /// <summary>
        /// 失败时显示错误（ErrorIDEnum 的 FSError 字符串），关闭连接，可以再试
        /// </summary>
        private void IhjBusinessControl_LoginCompleted(bool isSuccess, string errMsg, string errID)
        {
            // Callbacks that arrive after a cancel, close or finish are ignored.
            if (!logining)
                return;
            if (isSuccess)
            {
                // The session is marked as logged in before SaveLoginSetting, which reads the
                // credential's UserId.
                HJSession.Instance.IsLogined = true;
                SaveLoginSetting();
                ShowState("登录成功，正在读取系统功能...");
                //等待 9022 的回复（版本与功能权限），超时也进入主窗体
                this.timerFunction.Start();
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadSystemFunction();
            }
            else
            {
                // The flag is cleared first, so anything that arrives for this failed attempt is
                // ignored.
                logining = false;
                if (errMsg == null || errMsg == "")
                    errMsg = HJCommon.HJEnum.ErrorIDEnum.GetErrorString(errID);
                // Connections are dropped so a retry starts from a disconnected state.
                CloseConnections();
                ShowState(errMsg);
                SetInputEnabled(true);
                this.textBoxPassword.Focus();
                this.textBoxPassword.SelectAll();
            }
        }

        /// <summary>
        /// 9022 的回复：版本号、版本名、可用功能（ControlCommandCenter.SetFunctionPopedom 读取）
        /// </summary>
        private void IhjBusinessControl_DownloadSystemFunctionCompleted(string errMsg, string versionNo, string versionName, string functions)
        {
            // The values are stored even if logining is already false, for example when the timer
            // fired first, so a late reply still updates the session.
            HJSession.Instance.VersionNo = versionNo;
            HJSession.Instance.VersionName = versionName;
            HJSession.Instance.FunctionParm = functions;
            if (logining)
                LoginFinished();
        }

        private void timerFunction_Tick(object sender, EventArgs e)
        {
            // If no reply arrives within the 10000 ms interval, the form proceeds with whatever
            // function values the session already holds.
            LoginFinished();
        }

        /// <summary>
        /// 主窗体按当前客服的角色（系统管理员、类别管理员、普通客服）创建功能区，先据登录下载的客服、类别表算出角色
        /// </summary>
        private void LoginFinished()
        {
            // Runs once per successful login. The reply path checks logining and the timer is
            // stopped here, so whichever of the two comes second does nothing.
            this.timerFunction.Stop();
            logining = false;
            FunctionUtility.Instance.GenerateAllUIFilters();
            // Setting DialogResult on the modal form closes it, and FormClosed then sees OK and
            // keeps the connections.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 断开登录中建立的连接；状态随之为断开（ConnectedToServer 在"连接"状态下不再连接）
        /// </summary>
        private void CloseConnections()
        {
            // The keys are copied into an ArrayList first, so removing connections does not
            // disturb the enumeration.
            foreach (string key in new ArrayList(CommunicationHelper.IXmlParse.MPs.Keys))
                CommunicationHelper.CommunicationInstance.RemoveCommunictionSystem(key);
            HJSession.Instance.SocketState = HJCommon.HJEnum.SocketState.断开;
        }

        private void ShowState(string text)
        {
            this.labelState.Text = text;
            // Refresh paints the label immediately, because login work runs on the UI thread
            // between messages.
            this.labelState.Refresh();
        }

        private void SetInputEnabled(bool enabled)
        {
            this.textBoxCompany.Enabled = enabled;
            this.textBoxUser.Enabled = enabled;
            this.textBoxPassword.Enabled = enabled;
            this.checkBoxAutoLogin.Enabled = enabled;
            this.buttonLogin.Enabled = enabled;
        }

        /// <summary>
        /// 取消或关闭：登录中的连接断开；事件在窗体关闭后不再接收
        /// </summary>
        private void LoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.timerFunction.Stop();
            // Connections are closed only when a login is still pending and the result is not OK.
            // A successful login leaves them open for the main form.
            if (this.DialogResult != DialogResult.OK && logining)
                CloseConnections();
            logining = false;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LoginCompleted -= loginCompletedHandler;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LSLoginOK -= lsLoginOKHandler;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadSystemFunctionCompleted -= systemFunctionHandler;
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the timer created with it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the control layout and wiring. The timer interval here sets the wait for the
        /// system-function reply, the Cancel button's DialogResult closes the dialog with Cancel,
        /// and Shown and FormClosed hook in auto-login and cleanup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelCompany = new HJMainUI.HJControls.HJLabel();
            this.labelUser = new HJMainUI.HJControls.HJLabel();
            this.labelPassword = new HJMainUI.HJControls.HJLabel();
            this.textBoxCompany = new HJMainUI.HJControls.HJTextBox();
            this.textBoxUser = new HJMainUI.HJControls.HJTextBox();
            this.textBoxPassword = new HJMainUI.HJControls.HJTextBox();
            this.checkBoxAutoLogin = new HJMainUI.HJControls.HJCheckBox();
            this.buttonLogin = new HJMainUI.HJControls.HJBaseButton();
            this.buttonCancel = new HJMainUI.HJControls.HJCancelButton();
            this.labelState = new HJMainUI.HJControls.HJLabel();
            this.timerFunction = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelCompany
            // 
            this.labelCompany.Location = new System.Drawing.Point(24, 24);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(72, 20);
            this.labelCompany.Text = "公司名称：";
            // 
            // labelUser
            // 
            this.labelUser.Location = new System.Drawing.Point(24, 56);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(72, 20);
            this.labelUser.Text = "用户名：";
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(24, 88);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(72, 20);
            this.labelPassword.Text = "密码：";
            // 
            // textBoxCompany
            // 
            this.textBoxCompany.Location = new System.Drawing.Point(100, 22);
            this.textBoxCompany.Name = "textBoxCompany";
            this.textBoxCompany.Size = new System.Drawing.Size(180, 21);
            this.textBoxCompany.TabIndex = 0;
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(100, 54);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(180, 21);
            this.textBoxUser.TabIndex = 1;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(100, 86);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(180, 21);
            this.textBoxPassword.TabIndex = 2;
            // 
            // checkBoxAutoLogin
            // 
            this.checkBoxAutoLogin.Location = new System.Drawing.Point(100, 114);
            this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
            this.checkBoxAutoLogin.Size = new System.Drawing.Size(180, 21);
            this.checkBoxAutoLogin.TabIndex = 3;
            this.checkBoxAutoLogin.Text = "自动登录";
            // 
            // labelState
            // 
            this.labelState.Location = new System.Drawing.Point(24, 140);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(270, 36);
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(112, 184);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(80, 24);
            this.buttonLogin.TabIndex = 4;
            this.buttonLogin.Text = "登录";
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(200, 184);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 5;
            // 
            // timerFunction
            // 
            this.timerFunction.Interval = 10000;
            this.timerFunction.Tick += new System.EventHandler(this.timerFunction_Tick);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.buttonLogin;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(312, 222);
            this.Controls.Add(this.labelCompany);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxCompany);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.checkBoxAutoLogin);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.LoginForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoginForm_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

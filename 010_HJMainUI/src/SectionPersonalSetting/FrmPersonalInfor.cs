/*
 * Personal-information page of the personal settings host. The constructor fills the fields from
 * the current user's local operator row and subscribes to the modify-operator reply; Load starts
 * change tracking. After CheckInputValidate passes, SaveData sends a detached row, and the reply
 * handler, which only accepts replies while isSaving is set, updates the local operator table. If
 * the password changed it also replaces the session credential, then reports success or failure to
 * the base.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJFramework.HJCryptography;
using HJMainUI.CommonClass;
using HJMainUI.HJControls;

namespace HJMainUI.SectionPersonalSetting
{
    /// <summary>
    /// 个人信息页：修改自己的名称、邮件、电话、职务、备注和密码(9254)
    /// </summary>
    public class FrmPersonalInfor : FrmPersonalBase
    {
        private HJGroupBox hjGroupBox1;
        private HJGroupBox hjGroupBox2;
        private HJLabel labelUserName;
        private HJLabel labelName;
        private HJLabel labelEmail;
        private HJLabel labelMobile;
        private HJLabel labelTel;
        private HJLabel labelDuty;
        private HJLabel labelRemark;
        private HJLabel labelOldPassword;
        private HJLabel labelNewPassword;
        private HJLabel labelRePassword;
        private HJTextBox txtUserName;
        private HJTextBox txtName;
        private HJTextBox txtEmail;
        private HJTextBox txtMobile;
        private HJTextBox txtTel;
        private HJTextBox txtDuty;
        private HJTextBox txtRemark;
        private HJTextBox txtOldPassword;
        private HJTextBox txtNewPassword;
        private HJTextBox txtRePassword;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The same hashing is used to check the old password and to encode the new one, so both
        /// match what is stored.
        /// </summary>
        private MD5HashProvider md5 = new MD5HashProvider();
        //已发出9254、等待回复
        private bool isSaving = false;
        //本次保存是否修改了密码
        private bool passwordChanged = false;

        public FrmPersonalInfor()
        {
            InitializeComponent();
            this.SettingType = SettingType.PersonalInfor;
            BindControls();
            // The reply event is shared by the business control; Dispose removes this handler with
            // an equal delegate.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.PersonalSettingModifyOperatorCompleted += new HJCommon.HJBusiness.PersonalSettingModifyOperatorCompletedEventHandler(IhjBusinessControl_PersonalSettingModifyOperatorCompleted);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.PersonalSettingModifyOperatorCompleted -= new HJCommon.HJBusiness.PersonalSettingModifyOperatorCompletedEventHandler(IhjBusinessControl_PersonalSettingModifyOperatorCompleted);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private HJLabel NewLabel(string text, int y)
        {
            HJLabel label = new HJLabel();
            // Right-aligned in a 112-wide box from x=8, so the text ends just before the text
            // boxes at x=128; y+3 lines it up with a box at the same y.
            label.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            label.BackColor = Color.Transparent;
            label.ControlText = text;
            label.Text = text;
            label.Location = new Point(8, y + 3);
            label.Size = new Size(112, 14);
            return label;
        }

        private HJTextBox NewTextBox(string name, int y, int maxLength, int tabIndex)
        {
            HJTextBox textBox = new HJTextBox();
            // Built-in empty and special-character checks are off; CheckInputValidate only checks
            // the name and the password boxes.
            textBox.CheckSpecialChar = false;
            textBox.ControlText = "";
            textBox.DataType = HJDataType.String;
            textBox.DefaultProperty = true;
            textBox.EmptyErrMessage = "该项不允许为空！";
            textBox.IsCheckingEmpty = false;
            textBox.Location = new Point(128, y);
            textBox.MaxLength = maxLength;
            textBox.Name = name;
            textBox.Size = new Size(200, 21);
            textBox.TabIndex = tabIndex;
            return textBox;
        }

        /// <summary>
        /// Positions in hjGroupBox2 restart at 24 because they are relative to that group. Both
        /// groups dock to the top; hjGroupBox1 is added to the form last, so it is docked first and
        /// sits above the password group.
        /// </summary>
        private void InitializeComponent()
        {
            this.hjGroupBox1 = new HJGroupBox();
            this.hjGroupBox2 = new HJGroupBox();
            this.labelUserName = NewLabel("登录名", 24);
            this.txtUserName = NewTextBox("txtUserName", 24, 50, 0);
            this.labelName = NewLabel("名称", 52);
            this.txtName = NewTextBox("txtName", 52, 50, 1);
            this.labelEmail = NewLabel("电子邮件", 80);
            this.txtEmail = NewTextBox("txtEmail", 80, 100, 2);
            this.labelMobile = NewLabel("手机", 108);
            this.txtMobile = NewTextBox("txtMobile", 108, 20, 3);
            this.labelTel = NewLabel("电话", 136);
            this.txtTel = NewTextBox("txtTel", 136, 30, 4);
            this.labelDuty = NewLabel("职务", 164);
            this.txtDuty = NewTextBox("txtDuty", 164, 50, 5);
            this.labelRemark = NewLabel("备注", 192);
            this.txtRemark = NewTextBox("txtRemark", 192, 200, 6);
            this.labelOldPassword = NewLabel("原密码", 24);
            this.txtOldPassword = NewTextBox("txtOldPassword", 24, 30, 7);
            this.labelNewPassword = NewLabel("新密码", 52);
            this.txtNewPassword = NewTextBox("txtNewPassword", 52, 30, 8);
            this.labelRePassword = NewLabel("确认新密码", 80);
            this.txtRePassword = NewTextBox("txtRePassword", 80, 30, 9);
            this.SuspendLayout();
            // 
            // hjGroupBox1
            // 
            this.txtUserName.ReadOnly = true;
            this.hjGroupBox1.Controls.Add(this.labelUserName);
            this.hjGroupBox1.Controls.Add(this.txtUserName);
            this.hjGroupBox1.Controls.Add(this.labelName);
            this.hjGroupBox1.Controls.Add(this.txtName);
            this.hjGroupBox1.Controls.Add(this.labelEmail);
            this.hjGroupBox1.Controls.Add(this.txtEmail);
            this.hjGroupBox1.Controls.Add(this.labelMobile);
            this.hjGroupBox1.Controls.Add(this.txtMobile);
            this.hjGroupBox1.Controls.Add(this.labelTel);
            this.hjGroupBox1.Controls.Add(this.txtTel);
            this.hjGroupBox1.Controls.Add(this.labelDuty);
            this.hjGroupBox1.Controls.Add(this.txtDuty);
            this.hjGroupBox1.Controls.Add(this.labelRemark);
            this.hjGroupBox1.Controls.Add(this.txtRemark);
            this.hjGroupBox1.Dock = DockStyle.Top;
            this.hjGroupBox1.Location = new Point(0, 0);
            this.hjGroupBox1.Name = "hjGroupBox1";
            this.hjGroupBox1.Size = new Size(424, 224);
            this.hjGroupBox1.TabIndex = 0;
            this.hjGroupBox1.Text = "个人资料";
            // 
            // hjGroupBox2
            // 
            this.txtOldPassword.PasswordChar = '*';
            this.txtNewPassword.PasswordChar = '*';
            this.txtRePassword.PasswordChar = '*';
            this.hjGroupBox2.Controls.Add(this.labelOldPassword);
            this.hjGroupBox2.Controls.Add(this.txtOldPassword);
            this.hjGroupBox2.Controls.Add(this.labelNewPassword);
            this.hjGroupBox2.Controls.Add(this.txtNewPassword);
            this.hjGroupBox2.Controls.Add(this.labelRePassword);
            this.hjGroupBox2.Controls.Add(this.txtRePassword);
            this.hjGroupBox2.Dock = DockStyle.Top;
            this.hjGroupBox2.Location = new Point(0, 224);
            this.hjGroupBox2.Name = "hjGroupBox2";
            this.hjGroupBox2.Size = new Size(424, 112);
            this.hjGroupBox2.TabIndex = 1;
            this.hjGroupBox2.Text = "修改密码(不修改请留空)";
            // 
            // FrmPersonalInfor
            // 
            this.AutoScaleBaseSize = new Size(6, 14);
            this.ClientSize = new Size(424, 350);
            this.Controls.Add(this.hjGroupBox2);
            this.Controls.Add(this.hjGroupBox1);
            this.Name = "FrmPersonalInfor";
            this.Text = "个人信息";
            this.Load += new System.EventHandler(this.FrmPersonalInfor_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 当前客服在本地客服表中的行
        /// </summary>
        private DataSetOperator.OperatorRow CurrentOperatorRow
        {
            get
            {
                // Looked up fresh on every access; it is null when the user has no row in the
                // local table, and every caller checks for that.
                return DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(HJSession.Instance.Credential.UserId);
            }
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindControls()
        {
            DataSetOperator.OperatorRow row = CurrentOperatorRow;
            // The login name always comes from the session credential, even when no operator row
            // exists; a missing row leaves the other fields empty.
            this.txtUserName.ControlText = HJSession.Instance.Credential.UserName;
            this.txtName.ControlText = row == null ? "" : row.Name;
            this.txtEmail.ControlText = row == null ? "" : row.Email;
            this.txtMobile.ControlText = row == null ? "" : row.Mobile;
            this.txtTel.ControlText = row == null ? "" : row.Tel;
            this.txtDuty.ControlText = row == null ? "" : row.Duty;
            this.txtRemark.ControlText = row == null ? "" : row.Remark;
            // Password boxes are cleared on every bind, which also runs from CancelData.
            this.txtOldPassword.ControlText = "";
            this.txtNewPassword.ControlText = "";
            this.txtRePassword.ControlText = "";
        }

        private void FrmPersonalInfor_Load(object sender, EventArgs e)
        {
            // Created only on Load, after the constructor has filled the fields, so the first
            // binding happens before any change handler is attached.
            checkedControlValue = new CheckedControlValue();
            checkedControlValue.RegisterEvent(this);
            checkedControlValue.CheckedValueChanged += new ValueChangedEventHandler(checkedControlValue_CheckedValueChanged);
        }

        private void checkedControlValue_CheckedValueChanged(object sender)
        {
            bool isChanged = false;
            // Recomputes the change state over the whole page instead of trusting the single
            // control that fired.
            checkedControlValue.CheckedIsChanged(this, ref isChanged);
            IsChange = isChanged;
            if (IsChange)
                ClearFeedBackContent();
        }

        /// <summary>
        /// 输入的原密码是否为当前密码(登录时的密码或本地客服表中保存的密码，明文或MD5)
        /// </summary>
        private bool IsOldPassword(string input)
        {
            // Input "abc" matches when a stored value is "abc" itself or equals the hash of "abc"
            // in any letter case.
            string inputMd5 = md5.CreateStringUseKey(input);
            string[] known = new string[] { HJSession.Instance.Credential.Password, CurrentOperatorRow == null ? null : CurrentOperatorRow.Password };
            foreach (string pwd in known)
            {
                // Empty stored values are skipped, so when both are empty no input is accepted as
                // the old password.
                if (FunctionUtility.Instance.IsNullOrEmpty(pwd))
                    continue;
                if (pwd == input || string.Equals(pwd, inputMd5, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        #region 继承于基类
        public override bool CheckInputValidate()
        {
            if (this.txtName.Text.Trim() == "")
            {
                ErrMsg = ResourceHelper.Instance.GetString("SMainUINotFullData");
                this.txtName.ShowErrorMessage(ErrMsg);
                return false;
            }
            // 三个密码框都为空时不修改密码
            if (this.txtOldPassword.Text != "" || this.txtNewPassword.Text != "" || this.txtRePassword.Text != "")
            {
                // Filling only the confirm box still runs this check with an empty old password,
                // which fails against any non-empty stored password.
                if (!IsOldPassword(this.txtOldPassword.Text))
                {
                    ErrMsg = "原密码不正确。";
                    this.txtOldPassword.ShowErrorMessage(ErrMsg);
                    return false;
                }
                // A new password of only spaces counts as empty; comparison with the confirm box
                // also uses trimmed text.
                if (this.txtNewPassword.Text.Trim() == "")
                {
                    ErrMsg = ResourceHelper.Instance.GetString("SMainUINotFullData");
                    this.txtNewPassword.ShowErrorMessage(ErrMsg);
                    return false;
                }
                if (this.txtNewPassword.Text.Trim() != this.txtRePassword.Text.Trim())
                {
                    ErrMsg = ResourceHelper.Instance.GetString("SMainUISecondPwdError");
                    this.txtRePassword.ShowErrorMessage(ErrMsg);
                    return false;
                }
            }
            ErrMsg = "";
            return true;
        }

        public override void SaveData()
        {
            // Base bookkeeping runs before the request is built and sent.
            base.SaveData();
            DataSetOperator.OperatorRow row = CurrentOperatorRow;
            // 发送用的行不加入表中，回复成功后才修改本地客服表
            DataSetOperator.OperatorRow modifyRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.NewOperatorRow();
            modifyRow.ID = HJSession.Instance.Credential.UserId;
            modifyRow.Name = this.txtName.Text.Trim();
            modifyRow.Email = this.txtEmail.Text.Trim();
            modifyRow.Mobile = this.txtMobile.Text.Trim();
            modifyRow.Tel = this.txtTel.Text.Trim();
            modifyRow.Duty = this.txtDuty.Text.Trim();
            modifyRow.Remark = this.txtRemark.Text.Trim();
            // 新密码以MD5发送(与客服设置相同)，未修改时发送原密码
            passwordChanged = this.txtNewPassword.Text.Trim() != "";
            // Decided from the trimmed new-password box and read again by the reply handler.
            if (passwordChanged)
                modifyRow.Password = md5.CreateStringUseKey(this.txtNewPassword.Text.Trim());
            else if (row != null && !FunctionUtility.Instance.IsNullOrEmpty(row.Password))
                modifyRow.Password = row.Password;
            else
                modifyRow.Password = HJSession.Instance.Credential.Password;

            // Set before sending so the reply is accepted whenever it arrives.
            isSaving = true;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.PersonalSettingModifyOperator(modifyRow);
        }

        public override void CancelData()
        {
            // Restores the fields from the local row before the base resets its own state.
            BindControls();
            base.CancelData();
        }
        #endregion

        private void IhjBusinessControl_PersonalSettingModifyOperatorCompleted(string errMsg, string id, string name, string email, string password, string mobile, string tel, string duty, string remark)
        {
            // Replies to sends made elsewhere are ignored; clearing the flag first also drops a
            // duplicate reply.
            if (!isSaving)
                return;
            isSaving = false;
            if (errMsg != "")
            {
                // isSaving is already cleared, so the user can fix the input and save again.
                IsSaveSuccess = false;
                ErrMsg = errMsg;
                OnSaveFailure();
                return;
            }
            // 服务器已保存：更新本地客服表(HJSession的名称即取自此表)
            lock (DataAccessHelper.Instance.AccessCenter.AsyncOperatorList)
            {
                DataSetOperator.OperatorRow row = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(id);
                if (row != null)
                {
                    row.Name = name;
                    row.Email = email;
                    // The reply's password is stored as sent: the hash for a new password,
                    // otherwise the previous value.
                    row.Password = password;
                    row.Mobile = mobile;
                    row.Tel = tel;
                    row.Duty = duty;
                    row.Remark = remark;
                    // Commits the edits so the row no longer counts as modified in the local
                    // table.
                    row.AcceptChanges();
                }
            }
            // 密码已改：重新登录时使用新密码
            if (passwordChanged && id == HJSession.Instance.Credential.UserId)
            {
                UserCredential old = HJSession.Instance.Credential;
                // A new credential is built because the password goes through the constructor;
                // UserId, CompanyId and IdentifierCode are copied from the old one.
                UserCredential credential = new UserCredential(old.UserName, password, old.CompanyName);
                credential.UserId = old.UserId;
                credential.CompanyId = old.CompanyId;
                credential.IdentifierCode = old.IdentifierCode;
                HJSession.Instance.Credential = credential;
            }
            IsSaveSuccess = true;
            ErrMsg = "";
            OnSaveSuccess();
            // Cleared after OnSaveSuccess so the page counts as unchanged from here on.
            IsChange = false;
        }
    }
}

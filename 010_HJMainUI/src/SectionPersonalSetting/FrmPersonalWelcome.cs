/*
 * Lets the signed-in operator edit their own welcome and closing messages, which are loaded from
 * that operator's row in the local operator list. SaveData sends both texts to the server and
 * raises the isSaving flag. The shared completion event is handled only while that flag is up. On
 * success the handler copies the server's values into the local row and reports success; on
 * failure it reports the error. A change checker wired in Load keeps IsChange in step with the
 * text boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJMainUI.CommonClass;
using HJMainUI.HJControls;

namespace HJMainUI.SectionPersonalSetting
{
    /// <summary>
    /// 问候语页：客服自己的欢迎语和结束语(9250)
    /// </summary>
    public class FrmPersonalWelcome : FrmPersonalBase
    {
        private HJGroupBox hjGroupBox1;
        private HJGroupBox hjGroupBox2;
        private HJTextBox txtHello;
        private HJTextBox txtBye;
        private System.ComponentModel.Container components = null;

        //已发出9250、等待回复
        private bool isSaving = false;

        public FrmPersonalWelcome()
        {
            InitializeComponent();
            this.SettingType = SettingType.Welcome;
            BindControls();
            // The handler is attached for the life of the form and detached in Dispose; every
            // completion event reaches it, so isSaving is what filters out completions this page
            // did not request.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorModifyHelloWordCompleted += new HJCommon.HJBusiness.SysOperatorModifyHelloWordCompletedEventHandler(IhjBusinessControl_SysOperatorModifyHelloWordCompleted);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate instance still detaches the handler, because delegate equality
                // compares target and method.
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorModifyHelloWordCompleted -= new HJCommon.HJBusiness.SysOperatorModifyHelloWordCompletedEventHandler(IhjBusinessControl_SysOperatorModifyHelloWordCompleted);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.hjGroupBox1 = new HJGroupBox();
            this.hjGroupBox2 = new HJGroupBox();
            this.txtHello = new HJTextBox();
            this.txtBye = new HJTextBox();
            this.hjGroupBox1.SuspendLayout();
            this.hjGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // hjGroupBox1
            // 
            this.hjGroupBox1.Controls.Add(this.txtHello);
            this.hjGroupBox1.Dock = DockStyle.Top;
            this.hjGroupBox1.Location = new Point(0, 0);
            this.hjGroupBox1.Name = "hjGroupBox1";
            this.hjGroupBox1.Size = new Size(424, 150);
            this.hjGroupBox1.TabIndex = 0;
            this.hjGroupBox1.Text = "欢迎语(对话开始时发给访客)";
            // 
            // txtHello
            // 
            this.txtHello.CheckSpecialChar = false;
            this.txtHello.ControlText = "";
            this.txtHello.DataType = HJDataType.String;
            this.txtHello.DefaultProperty = true;
            this.txtHello.IsCheckingEmpty = false;
            this.txtHello.Location = new Point(8, 20);
            this.txtHello.MaxLength = 500;
            this.txtHello.Multiline = true;
            this.txtHello.Name = "txtHello";
            this.txtHello.Size = new Size(408, 120);
            this.txtHello.TabIndex = 0;
            // 
            // hjGroupBox2
            // 
            this.hjGroupBox2.Controls.Add(this.txtBye);
            this.hjGroupBox2.Dock = DockStyle.Top;
            this.hjGroupBox2.Location = new Point(0, 150);
            this.hjGroupBox2.Name = "hjGroupBox2";
            this.hjGroupBox2.Size = new Size(424, 150);
            this.hjGroupBox2.TabIndex = 1;
            this.hjGroupBox2.Text = "结束语(对话结束时发给访客)";
            // 
            // txtBye
            // 
            this.txtBye.CheckSpecialChar = false;
            this.txtBye.ControlText = "";
            this.txtBye.DataType = HJDataType.String;
            this.txtBye.DefaultProperty = true;
            this.txtBye.IsCheckingEmpty = false;
            this.txtBye.Location = new Point(8, 20);
            this.txtBye.MaxLength = 500;
            this.txtBye.Multiline = true;
            this.txtBye.Name = "txtBye";
            this.txtBye.Size = new Size(408, 120);
            this.txtBye.TabIndex = 1;
            // 
            // FrmPersonalWelcome
            // 
            this.AutoScaleBaseSize = new Size(6, 14);
            this.ClientSize = new Size(424, 350);
            this.Controls.Add(this.hjGroupBox2);
            this.Controls.Add(this.hjGroupBox1);
            this.Name = "FrmPersonalWelcome";
            this.Text = "问候语";
            this.Load += new System.EventHandler(this.FrmPersonalWelcome_Load);
            this.hjGroupBox1.ResumeLayout(false);
            this.hjGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindControls()
        {
            // FindByID returns null when the current user is not in the local list, and both boxes
            // are then left empty.
            DataSetOperator.OperatorRow row = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(HJSession.Instance.Credential.UserId);
            this.txtHello.ControlText = row == null ? "" : row.Hello;
            this.txtBye.ControlText = row == null ? "" : row.Bey;
        }

        private void FrmPersonalWelcome_Load(object sender, EventArgs e)
        {
            // The checker is created on Load, so change events are wired only after the
            // constructor has already filled the boxes.
            checkedControlValue = new CheckedControlValue();
            checkedControlValue.RegisterEvent(this);
            checkedControlValue.CheckedValueChanged += new ValueChangedEventHandler(checkedControlValue_CheckedValueChanged);
        }

        private void checkedControlValue_CheckedValueChanged(object sender)
        {
            bool isChanged = false;
            // CheckedIsChanged reports through the ref argument whether any registered control
            // differs, and IsChange takes that result.
            checkedControlValue.CheckedIsChanged(this, ref isChanged);
            IsChange = isChanged;
            if (IsChange)
                ClearFeedBackContent();
        }

        #region 继承于基类
        public override bool CheckInputValidate()
        {
            // 欢迎语和结束语以';'分隔发送，不能包含';'
            if (this.txtHello.Text.IndexOf(';') >= 0 || this.txtBye.Text.IndexOf(';') >= 0)
            {
                // For example, a welcome of "Hi; welcome" is rejected, while text without ';'
                // passes with ErrMsg cleared.
                ErrMsg = "问候语中不能包含“;”。";
                return false;
            }
            ErrMsg = "";
            return true;
        }

        public override void SaveData()
        {
            base.SaveData();
            // The flag is raised before the request, so a completion raised during the call is
            // still accepted.
            isSaving = true;
            // The texts are sent trimmed; trimming cannot add or remove a ';', so the validation
            // result still holds.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorModifyHelloWord(HJSession.Instance.Credential.UserId, this.txtHello.Text.Trim(), this.txtBye.Text.Trim());
        }

        public override void CancelData()
        {
            // The local row changes only after a confirmed save, so rebinding from it discards
            // unsaved edits.
            BindControls();
            base.CancelData();
        }
        #endregion

        private void IhjBusinessControl_SysOperatorModifyHelloWordCompleted(string errMsg, string id, string welcomeMsg, string goodByMsg)
        {
            if (!isSaving)
                return;
            isSaving = false;
            // Any non-empty errMsg counts as failure; IsChange stays true, so the edits remain
            // pending.
            if (errMsg != "")
            {
                IsSaveSuccess = false;
                ErrMsg = errMsg;
                OnSaveFailure();
                return;
            }
            // 服务器已保存：更新本地客服表
            lock (DataAccessHelper.Instance.AccessCenter.AsyncOperatorList)
            {
                // The row is looked up by the id from the reply, not by the current session user.
                DataSetOperator.OperatorRow row = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(id);
                if (row != null)
                {
                    row.Hello = welcomeMsg;
                    row.Bey = goodByMsg;
                    // AcceptChanges marks the row as unchanged, so the local table does not treat
                    // these values as pending edits.
                    row.AcceptChanges();
                }
            }
            IsSaveSuccess = true;
            ErrMsg = "";
            OnSaveSuccess();
            // IsChange is cleared only after OnSaveSuccess has run.
            IsChange = false;
        }
    }
}

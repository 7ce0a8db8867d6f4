/*
 * Settings page for binding, changing or cancelling the mobile number used for SMS notices. On
 * first Load it asks the shared business control to download the current binding, and the
 * completion handler fills the box, remembers the number in telphone and sets bindState.
 * CheckInputValidate demands a matching second entry when a number is added or changed. SaveData
 * then sends bind request "9700" when nothing was bound, "9701" when a number was, or a cancel
 * when the box is cleared. Completion events from the business control report back through
 * OnSaveSuccess or OnSaveFailure.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using HJCommon.Helper;
using HJMainUI.HJOutLook;
using HJMainUI;
using HJMainUI.HJControls;
using HJCommon;
using HJMainUI.CommonClass;

namespace HJMainUI.SectionPersonalSetting
{
    public class FrmNoteMessageBind : FrmPersonalBase
    {
        /// <summary>
        /// Last number known to be bound, from the download or a successful save; CancelData
        /// restores it and CheckInputValidate compares against it.
        /// </summary>
        string telphone;//存放之前状态手机号码
        private HJMainUI.HJControls.HJGroupBox hjGroupBox1;
        private HJMainUI.HJControls.HJLabel hjLabel1;
        private HJMainUI.HJControls.HJLabel hjLabel2;
        private HJMainUI.HJControls.HJTextBox txtPhone;
        private HJMainUI.HJControls.HJTextBox txtRePhone;
        /// <summary>
        /// Guards Load so the download request is sent only once per form instance.
        /// </summary>
        bool isDownloaded = false;

        /// <summary>
        /// Treated as unbound until the download completes; it decides which request SaveData sends
        /// and which checks CheckInputValidate applies.
        /// </summary>
        BindState bindState = BindState.无绑定信息;
        private System.ComponentModel.Container components = null;

        public FrmNoteMessageBind()
        {
            InitializeComponent();
            this.SettingType = SettingType.SmsSetting;
            // Handlers stay attached to the shared business control for the form's lifetime and
            // are detached in Dispose.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadNoteMessageCompleted += new HJCommon.HJBusiness.DownloadNoteMessageCompletedEventHandler(IhjBusinessControl_DownloadNoteMessageCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.NoteMessageBindedCompleted += new HJCommon.HJBusiness.NoteMessageBindedCompletedEventHandler(IhjBusinessControl_NoteMessageBindedCompleted);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing with a fresh delegate works because delegates compare equal by target
                // and method; without this the shared control would keep referencing the form and
                // call into it after disposal.
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadNoteMessageCompleted -= new HJCommon.HJBusiness.DownloadNoteMessageCompletedEventHandler(IhjBusinessControl_DownloadNoteMessageCompleted);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.NoteMessageBindedCompleted -= new HJCommon.HJBusiness.NoteMessageBindedCompletedEventHandler(IhjBusinessControl_NoteMessageBindedCompleted);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.hjGroupBox1 = new HJMainUI.HJControls.HJGroupBox();
            this.txtPhone = new HJMainUI.HJControls.HJTextBox();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.txtRePhone = new HJMainUI.HJControls.HJTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).BeginInit();
            this.hjGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRePhone)).BeginInit();
            this.SuspendLayout();
            // 
            // hjGroupBox1
            // 
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox1.Appearance = appearance1;
            this.hjGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BackColor2 = System.Drawing.Color.Transparent;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox1.ContentAreaAppearance = appearance2;
            this.hjGroupBox1.Controls.Add(this.txtPhone);
            this.hjGroupBox1.Controls.Add(this.hjLabel1);
            this.hjGroupBox1.Controls.Add(this.hjLabel2);
            this.hjGroupBox1.Controls.Add(this.txtRePhone);
            this.hjGroupBox1.DefaultProperty = true;
            this.hjGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            this.hjGroupBox1.HeaderAppearance = appearance3;
            this.hjGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.hjGroupBox1.Name = "hjGroupBox1";
            this.hjGroupBox1.Size = new System.Drawing.Size(424, 144);
            this.hjGroupBox1.SupportThemes = false;
            this.hjGroupBox1.TabIndex = 0;
            this.hjGroupBox1.Text = "手机号码绑定";
            // 
            // txtPhone
            // 
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtPhone.Appearance = appearance4;
            this.txtPhone.CheckSpecialChar = false;
            this.txtPhone.ColumnName = null;
            this.txtPhone.ControlText = "";
            this.txtPhone.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtPhone.DefaultProperty = true;
            this.txtPhone.EmptyErrMessage = "该项不允许为空！";
            this.txtPhone.IsCheckingEmpty = false;
            this.txtPhone.Location = new System.Drawing.Point(128, 32);
            this.txtPhone.MaxLength = 12;
            this.txtPhone.Name = "txtPhone";
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtPhone.NullTextAppearance = appearance5;
            this.txtPhone.Size = new System.Drawing.Size(144, 21);
            this.txtPhone.TabIndex = 1;
            // 
            // hjLabel1
            // 
            appearance6.TextHAlign = Infragistics.Win.HAlign.Right;
            this.hjLabel1.Appearance = appearance6;
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "请输入手机号码";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(8, 36);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(112, 14);
            this.hjLabel1.TabIndex = 0;
            this.hjLabel1.Text = "请输入手机号码";
            // 
            // hjLabel2
            // 
            appearance7.TextHAlign = Infragistics.Win.HAlign.Right;
            this.hjLabel2.Appearance = appearance7;
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "请再次输入";
            this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(6, 66);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(112, 14);
            this.hjLabel2.TabIndex = 0;
            this.hjLabel2.Text = "请再次输入";
            // 
            // txtRePhone
            // 
            appearance8.BorderColor = System.Drawing.SystemColors.Control;
            appearance8.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtRePhone.Appearance = appearance8;
            this.txtRePhone.CheckSpecialChar = false;
            this.txtRePhone.ColumnName = null;
            this.txtRePhone.ControlText = "";
            this.txtRePhone.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtRePhone.DefaultProperty = true;
            this.txtRePhone.EmptyErrMessage = "该项不允许为空！";
            this.txtRePhone.IsCheckingEmpty = false;
            this.txtRePhone.Location = new System.Drawing.Point(128, 64);
            this.txtRePhone.MaxLength = 12;
            this.txtRePhone.Name = "txtRePhone";
            appearance9.BorderColor = System.Drawing.SystemColors.Control;
            appearance9.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtRePhone.NullTextAppearance = appearance9;
            this.txtRePhone.Size = new System.Drawing.Size(144, 21);
            this.txtRePhone.TabIndex = 1;
            // 
            // FrmNoteMessageBind
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(424, 350);
            this.Controls.Add(this.hjGroupBox1);
            this.Name = "FrmNoteMessageBind";
            this.Text = "手机绑定";
            this.Load += new System.EventHandler(this.FrmNoteMessageBind_Load);
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).EndInit();
            this.hjGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRePhone)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public override void SaveData()
        {
            // The confirmation box is emptied before sending, so it has to be retyped for the next
            // change.
            txtRePhone.IsCheckingEmpty = false;
            txtRePhone.Text = "";
            if (bindState == BindState.无绑定信息)//添加绑定
            {
                // With nothing bound and an empty box, no request is sent, so no completion event
                // and no success or failure follows.
                if (txtPhone.Text.Trim() != "")//之前状态为未绑定，那么检查输入的手机号是否都不为空
                    HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.NodeMessageBind("9700", txtPhone.Text.Trim(), "", "", "", "", "", "");
            }
            else if (bindState == BindState.有绑定信息)
            {
                // With a number bound, clearing the box cancels the binding; any other text,
                // including the unchanged number, is sent as "9701".
                if (txtPhone.Text.Trim() == "")
                    HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.NodeMessageBindCancel();
                else
                    HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.NodeMessageBind("9701", txtPhone.Text.Trim(), "", "", "", "", "", ""); 
            }
        }

        public override void CancelData()
        {
            txtPhone.Text = telphone;//还原
            txtRePhone.IsCheckingEmpty = false;
            txtPhone.IsCheckingEmpty = false;
            base.CancelData();
        }

        /// <summary>
        /// Any non-empty errMsg counts as failure. On success the typed number becomes the new
        /// baseline, so an emptied box leaves the state unbound.
        /// </summary>
        void IhjBusinessControl_NoteMessageBindedCompleted(string processid, string errMsg)
        {
            if (errMsg != "")
            {
                ErrMsg = errMsg;
                OnSaveFailure();
            }
            else
            {
                telphone = txtPhone.Text.Trim();
                if (telphone == "")
                    bindState = BindState.无绑定信息;
                else
                    bindState = BindState.有绑定信息;
                OnSaveSuccess();
            }
        }

        /// <summary>
        /// The telphone parameter shadows the field, hence this.telphone; the progress bar opened
        /// in Load is closed first whatever the outcome.
        /// </summary>
        void IhjBusinessControl_DownloadNoteMessageCompleted(string errMsg, string telphone, string systemtip, string requesttip, string leavewordtip, string questiontip, string logintip, string advantagetip)
        {
            if (FrmMain != null)
                FrmMain.ClosePrograssBar();
            if (errMsg != "")
            {
                ErrMsg = errMsg;
                OnSaveFailure();
            }
            else
            {
                txtPhone.ControlText = telphone;
                this.telphone = telphone;
                if (this.telphone == "")
                    bindState = BindState.无绑定信息;
                else
                    bindState = BindState.有绑定信息;
                OnSaveSuccess();

            }
        }
        public override bool CheckInputValidate()
        {
            txtRePhone.IsCheckingEmpty = true;
            // Rejects a non-empty confirmation that differs, in any state; an empty confirmation
            // passes here and is judged below.
            if (txtRePhone.Text.Trim() != "" && txtRePhone.Text.Trim() != txtPhone.Text.Trim())
            {
                txtRePhone.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUINotSameTelphone"));
                ErrMsg = ResourceHelper.Instance.GetString("SMainUINotSameTelphone");
                return false;
            }
            // Unbound: leaving the number empty is accepted with no further checks.
            if (bindState == BindState.无绑定信息)  //之前未绑定 ,添加绑定，那么不判断重号码留演示下面是否为空
            {
                if (txtPhone.Text.Trim() != "")//如果绑定手机号不为空才判断
                {
                    if (txtRePhone.IsEmpty)
                    {
                        ErrMsg = ResourceHelper.Instance.GetString("SMainUINotFullData");
                        return false;
                    }
                    if (txtPhone.Text.Trim() != txtRePhone.Text.Trim())
                    {
                        txtRePhone.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUINotSameTelphone"));
                        ErrMsg = ResourceHelper.Instance.GetString("SMainUINotSameTelphone");
                        return false;
                    }
                }
            }
            else if (bindState == BindState.有绑定信息)//之前是有绑定信息
            {
                // Example: bound to number N and the box cleared: telphone differs, the empty
                // check is skipped because the number is empty, and "" is then compared with an
                // empty confirmation (a non-empty one already failed above). Validation passes and
                // SaveData cancels the binding. An unchanged number skips every check here.
                if (telphone != txtPhone.Text.Trim())//修改绑定，而这次绑定的和之前不一致
                {
                    // This if governs only the IsEmpty check below; the equality check after it
                    // runs whenever the number changed.
                    if (txtPhone.Text.Trim() != "")
                    if (txtRePhone.IsEmpty)
                    {
                        ErrMsg = ResourceHelper.Instance.GetString("SMainUINotFullData");
                        return false;
                    }
                    if (txtPhone.Text.Trim() != txtRePhone.Text.Trim())
                    {
                        txtRePhone.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUINotSameTelphone"));
                        ErrMsg = ResourceHelper.Instance.GetString("SMainUINotSameTelphone");
                        return false;
                    }
                }
            }
            // Reset so the confirmation box is not flagged as empty outside validation.
            txtRePhone.IsCheckingEmpty = false;
            return true;
        }


        private void FrmNoteMessageBind_Load(object sender, EventArgs e)
        {
            if (!isDownloaded)
            {
                isDownloaded = true;
                if (FrmMain != null)
                    FrmMain.OpenDownLoadPrograssBar(120, new bool[] { false });
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadNodeMessageBind();
                txtPhone.IsCheckingEmpty = false;
            }
            // A new CheckedControlValue is created and hooked on every Load, after the download
            // request has been started.
            checkedControlValue = new CheckedControlValue();
            checkedControlValue.RegisterEvent(this);
            checkedControlValue.CheckedValueChanged+=new HJMainUI.CommonClass.ValueChangedEventHandler(checkedControlValue_CheckedValueChanged);
        }

        /// <summary>
        /// Recomputes IsChange over the registered controls on each value change; any change clears
        /// earlier save feedback.
        /// </summary>
        private void checkedControlValue_CheckedValueChanged(object sender)
        {
            bool isChanged = false;
            checkedControlValue.CheckedIsChanged(this, ref isChanged);
            IsChange = isChanged;
            if (IsChange)
                ClearFeedBackContent();
        }

        /// <summary>
        /// Zero means no number is bound; the other value means one is.
        /// </summary>
        public enum BindState
        {
            无绑定信息 = 0,
            有绑定信息
        }
    }
}

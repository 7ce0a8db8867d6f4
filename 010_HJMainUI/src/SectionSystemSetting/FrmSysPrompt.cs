/*
 * Edits three session-held options on a settings page: greeting prompts, automatic distribution of
 * visitor requests and the visitor-side tip interval. Each activation copies the HJSession values
 * into the controls. Save sends one business request per value that differs from the session. Each
 * reply arrives through its own completion event; a successful one writes the value back into the
 * session. Every reply then goes through RequestDone, which counts down pending and ends the
 * working state once all have returned.
 */
using System;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;
using HJMainUI.HJControls;
using HJMainUI.HJOutLook;

namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 参数设置：问候语提示(9119)、访客请求自动分配(9121)、访客端提示时间(9255)
    /// </summary>
    public class FrmSysPrompt : OutLookViewbase
    {
        private HJCheckBox chkMovePrompt;
        private HJCheckBox chkAutoDistribute;
        private System.Windows.Forms.Label lblTipTime;
        private System.Windows.Forms.NumericUpDown numTipTime;
        private HJSaveButton btnSave;
        //尚未返回的修改请求数
        private int pending = 0;

        public FrmSysPrompt()
        {
            InitializeComponent();
            this.Caption = "参数设置";

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.MovePromptModifyCompleted += new HJCommon.HJBusiness.MovePromptModifyCompletedEventHandler(IhjBusinessControl_MovePromptModifyCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.AutoDistributeModifyCompleted += new HJCommon.HJBusiness.AutoDistributeModifyCompletedEventHandler(IhjBusinessControl_AutoDistributeModifyCompleted);
            // A broadcast only updates the session value; the checkbox keeps what it shows until
            // BindControls runs again.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastAutoDistributeModify += new HJCommon.HJBusiness.BroadCastAutoDistributeModifyEventHandler(IhjBusinessControl_BroadCastAutoDistributeModify);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyTipTimeEvent += new HJCommon.HJBusiness.ModifyTipsTimeCompletedHandler(IhjBusinessControl_ModifyTipTimeEvent);
        }

        #region 方法

        public override void OnViewActivedChanged()
        {
            this.BindControls();
            base.OnViewActivedChanged();
        }

        /// <summary>
        /// 显示会话中保存的当前值(登录时由9118/9256取得)
        /// </summary>
        private void BindControls()
        {
            chkMovePrompt.Checked = HJSession.Instance.MovePrompt;
            chkAutoDistribute.Checked = HJSession.Instance.AutoDistribute;
            decimal tipTime;
            // The stored time is text; it is shown only when it parses and lies in the control's 0
            // to 1440 range, otherwise the control keeps its previous value.
            if (decimal.TryParse(HJSession.Instance.TipTime, out tipTime) && tipTime >= numTipTime.Minimum && tipTime <= numTipTime.Maximum)
                numTipTime.Value = tipTime;
        }

        private void RequestDone(string errMsg)
        {
            if (errMsg != "")
                MsgBoxHelper.ShowErrorMessage(errMsg);
            // Clamping at zero means a reply arriving with nothing outstanding cannot leave a
            // negative count that would delay StopWorking on the next save.
            if (--pending <= 0)
            {
                pending = 0;
                this.StopWorking();
            }
        }

        #endregion

        #region 事件处理程序

        private void btnSave_Click(object sender, EventArgs e)
        {
            // 只提交改变了的参数
            pending = 0;
            // Every change is counted before any request is sent, so an early reply cannot bring
            // pending to zero while requests are still to go.
            if (chkMovePrompt.Checked != HJSession.Instance.MovePrompt)
                pending++;
            if (chkAutoDistribute.Checked != HJSession.Instance.AutoDistribute)
                pending++;
            // The comparison is on text: a session value of "05" against a control value of 5
            // compares "05" with "5", so it counts as changed and is sent.
            if (numTipTime.Value.ToString() != HJSession.Instance.TipTime)
                pending++;
            if (pending == 0)
                return;

            this.StartSaveWorking(30);
            if (chkMovePrompt.Checked != HJSession.Instance.MovePrompt)
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyMovePrompt(chkMovePrompt.Checked ? "0" : "1");
            if (chkAutoDistribute.Checked != HJSession.Instance.AutoDistribute)
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyAutoDistribute(chkAutoDistribute.Checked ? "1" : "0");
            if (numTipTime.Value.ToString() != HJSession.Instance.TipTime)
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyWebTipsTime(numTipTime.Value.ToString());
        }

        private void IhjBusinessControl_MovePromptModifyCompleted(string errMsg)
        {
            // Only on success does the session take the checkbox state as it is when the reply
            // arrives; after a failure the session keeps the old value, so the next save sends it
            // again.
            if (errMsg == "")
                HJSession.Instance.MovePrompt = chkMovePrompt.Checked;
            RequestDone(errMsg);
        }

        private void IhjBusinessControl_AutoDistributeModifyCompleted(string errMsg)
        {
            if (errMsg == "")
                HJSession.Instance.AutoDistribute = chkAutoDistribute.Checked;
            RequestDone(errMsg);
        }

        private void IhjBusinessControl_BroadCastAutoDistributeModify(bool isAuto)
        {
            HJSession.Instance.AutoDistribute = isAuto;
        }

        /// <summary>
        /// 9255的返回：errMsg为"0"表示成功
        /// </summary>
        private void IhjBusinessControl_ModifyTipTimeEvent(string errMsg, string time)
        {
            if (errMsg == "0")
            {
                // Success stores the time carried by the reply, not the control's value; failure
                // is reported with the common business error text.
                HJSession.Instance.TipTime = time;
                RequestDone("");
            }
            else
                RequestDone(ResourceHelper.Instance.GetString("SBusinessCommonError"));
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.chkMovePrompt = new HJMainUI.HJControls.HJCheckBox();
            this.chkAutoDistribute = new HJMainUI.HJControls.HJCheckBox();
            this.lblTipTime = new System.Windows.Forms.Label();
            this.numTipTime = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new HJMainUI.HJControls.HJSaveButton();
            ((System.ComponentModel.ISupportInitialize)(this.numTipTime)).BeginInit();
            this.SuspendLayout();
            // 
            // chkMovePrompt
            // 
            this.chkMovePrompt.Location = new System.Drawing.Point(32, 32);
            this.chkMovePrompt.Name = "chkMovePrompt";
            this.chkMovePrompt.Size = new System.Drawing.Size(360, 20);
            this.chkMovePrompt.TabIndex = 0;
            this.chkMovePrompt.Text = "对话开始和结束时向访客发送客服的问候语";
            // 
            // chkAutoDistribute
            // 
            this.chkAutoDistribute.Location = new System.Drawing.Point(32, 64);
            this.chkAutoDistribute.Name = "chkAutoDistribute";
            this.chkAutoDistribute.Size = new System.Drawing.Size(360, 20);
            this.chkAutoDistribute.TabIndex = 1;
            this.chkAutoDistribute.Text = "访客请求对话时自动分配客服";
            // 
            // lblTipTime
            // 
            this.lblTipTime.Location = new System.Drawing.Point(32, 100);
            this.lblTipTime.Name = "lblTipTime";
            this.lblTipTime.Size = new System.Drawing.Size(200, 20);
            this.lblTipTime.Text = "访客端提示时间间隔(分钟)：";
            // 
            // numTipTime
            // 
            this.numTipTime.Location = new System.Drawing.Point(236, 98);
            this.numTipTime.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.numTipTime.Name = "numTipTime";
            this.numTipTime.Size = new System.Drawing.Size(80, 21);
            this.numTipTime.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(32, 140);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 24);
            this.btnSave.TabIndex = 3;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmSysPrompt
            // 
            this.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.ClientSize = new System.Drawing.Size(664, 486);
            this.Controls.Add(this.chkMovePrompt);
            this.Controls.Add(this.chkAutoDistribute);
            this.Controls.Add(this.lblTipTime);
            this.Controls.Add(this.numTipTime);
            this.Controls.Add(this.btnSave);
            this.Name = "FrmSysPrompt";
            ((System.ComponentModel.ISupportInitialize)(this.numTipTime)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

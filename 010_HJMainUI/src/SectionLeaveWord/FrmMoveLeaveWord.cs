/*
 * Moves one leave-word row to another operator. The constructor stores the row, fills the operator
 * list from it and subscribes to the business control's LeaveWordMoveCompleted event. The transfer
 * button validates the input, builds the move note, shows a progress bar and sends the move; the
 * completion handler patches the local row and closes with OK. OnClosing removes the subscription,
 * and the caller reads MoveText after an OK result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using HJMainUI.HJControls;
using static HJCommon.DataAccess.DataSetLeaveWord;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJCommon;
using HJCommon.HJBusiness;

namespace HJMainUI.SectionLeaveWord
{
    /// <summary>
    /// 转移留言窗口：选择接收的客服并填写转移说明，发送9241
    /// </summary>
    public class FrmMoveLeaveWord : FrmUIBase
    {
        #region UI控件
        private HJBaseButton hjBaseButton1;
        private HJBaseButton hjBaseButton2;
        private HJTextBox txtRemark;
        private HJComBox CBOperator;
        private HJLabel hjLabel2;
        private HJLabel hjLabel1;
        #endregion
        #region Field
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Row being moved; on success the caller's row object is edited in place.
        /// </summary>
        private LeaveWordRow _selectRow = null;
        /// <summary>
        /// Rebuilt on every send attempt; after OK it equals the text already appended to the row's
        /// Content.
        /// </summary>
        private string moveText = "";
        /// <summary>
        /// Receiver's operator id, taken from the combo box value when sending.
        /// </summary>
        private string receiveOpID = "";
        #endregion
        #region Ctor
        public FrmMoveLeaveWord(LeaveWordRow selectRow)
        {
            InitializeComponent();
            _selectRow = selectRow;
            // initOperator reads _selectRow.ReceiveOPID, so the row must be assigned before this
            // call.
            this.initOperator();
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordMoveCompleted += new LeaveWordMoveCompletedEventHandler(IhjBusinessControl_LeaveWordMoveCompleted);
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 设计器生成的代码
        private void InitializeComponent()
        {
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.CBOperator = new HJMainUI.HJControls.HJComBox();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.txtRemark = new HJMainUI.HJControls.HJTextBox();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.hjBaseButton2 = new HJMainUI.HJControls.HJBaseButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CBOperator)).BeginInit();
            this.SuspendLayout();
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.Location = new System.Drawing.Point(8, 10);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(70, 14);
            this.hjLabel1.TabIndex = 67;
            this.hjLabel1.Text = "转移给：";
            // 
            // CBOperator
            // 
            this.CBOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CBOperator.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.CBOperator.Location = new System.Drawing.Point(84, 8);
            this.CBOperator.Name = "CBOperator";
            this.CBOperator.Size = new System.Drawing.Size(188, 21);
            this.CBOperator.TabIndex = 0;
            // 
            // hjLabel2
            // 
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.Location = new System.Drawing.Point(8, 32);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(70, 14);
            this.hjLabel2.TabIndex = 68;
            this.hjLabel2.Text = "转移说明：";
            // 
            // txtRemark
            // 
            this.txtRemark.AcceptsReturn = true;
            this.txtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemark.Location = new System.Drawing.Point(4, 52);
            this.txtRemark.MaxLength = 200;
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemark.Size = new System.Drawing.Size(268, 116);
            this.txtRemark.TabIndex = 1;
            // 
            // hjBaseButton1
            // 
            this.hjBaseButton1.Location = new System.Drawing.Point(140, 174);
            this.hjBaseButton1.Name = "hjBaseButton1";
            this.hjBaseButton1.Size = new System.Drawing.Size(66, 24);
            this.hjBaseButton1.TabIndex = 2;
            this.hjBaseButton1.Text = "转 移";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
            // 
            // hjBaseButton2
            // 
            this.hjBaseButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hjBaseButton2.Location = new System.Drawing.Point(208, 174);
            this.hjBaseButton2.Name = "hjBaseButton2";
            this.hjBaseButton2.Size = new System.Drawing.Size(66, 24);
            this.hjBaseButton2.TabIndex = 3;
            this.hjBaseButton2.Text = "取 消";
            this.hjBaseButton2.Click += new System.EventHandler(this.hjBaseButton2_Click);
            // 
            // FrmMoveLeaveWord
            // 
            this.AcceptButton = this.hjBaseButton1;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.hjBaseButton2;
            this.ClientSize = new System.Drawing.Size(280, 207);
            this.Controls.Add(this.CBOperator);
            this.Controls.Add(this.hjLabel2);
            this.Controls.Add(this.hjLabel1);
            this.Controls.Add(this.hjBaseButton2);
            this.Controls.Add(this.hjBaseButton1);
            this.Controls.Add(this.txtRemark);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMoveLeaveWord";
            this.Text = "转移留言";
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CBOperator)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region 属性
        /// <summary>
        /// 转移说明文字，转移成功后追加到留言内容
        /// </summary>
        public string MoveText
        {
            get { return moveText; }
        }
        #endregion
        #region Method
        /// <summary>
        /// 可选的客服：除自己和当前接收人外的所有客服
        /// </summary>
        private void initOperator()
        {
            this.CBOperator.Items.Clear();
            foreach (DataSetOperator.OperatorRow opRow in DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Rows)
            {
                // Skips deleted rows and the row whose id is DefaultRowID.
                if (opRow.RowState == DataRowState.Deleted || opRow.ID == DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                    continue;
                // The user and the current receiver are never offered; if nobody remains the list
                // stays empty and the transfer button only shows a prompt.
                if (opRow.ID == HJSession.Instance.Credential.UserId || opRow.ID == _selectRow.ReceiveOPID)
                    continue;
                // Each item holds the operator id as value and the user name as display text, so
                // Value.ToString() later yields the id.
                this.CBOperator.Items.Add(opRow.ID, opRow.Username);
            }
            if (this.CBOperator.Items.Count > 0)
                this.CBOperator.SelectedIndex = 0;
        }

        private void hjBaseButton1_Click(object sender, EventArgs e)
        {
            if (_selectRow == null)
                return;
            if (this.CBOperator.SelectedIndex < 0 || this.CBOperator.Value == null)
            {
                MsgBoxHelper.ShowInformation("请选择接收留言的客服！");
                this.CBOperator.Focus();
                return;
            }
            string errMsg = string.Empty;
            // Only a non-empty remark is checked for special characters; an empty remark still
            // produces the separator and header lines.
            if (txtRemark.Text.Trim() != "" && !FunctionUtility.Instance.CheckSpecilize(txtRemark.Text.Trim(), out errMsg))
            {
                MsgBoxHelper.ShowInformation(errMsg + "！");
                txtRemark.Focus();
                return;
            }
            receiveOpID = this.CBOperator.Value.ToString();
            // 说明格式与添加备注一致：分隔线、谁于何时转移给谁、说明文字
            string name = AuthorizationHelper.Instance.GetUserNameByID(HJSession.Instance.Credential.UserId);
            moveText = "---------------------------" + Environment.NewLine;
            // With sender A and receiver B the note is a dashed line, then "A 于 <current time>
            // 将留言转移给 B：", then the remark as typed and untrimmed, each ending with a newline.
            moveText += string.Format("{0} 于 {1} 将留言转移给 {2}：", name, DateTime.Now.ToString(), AuthorizationHelper.Instance.GetUserNameByID(receiveOpID)) + Environment.NewLine;
            moveText += txtRemark.Text + Environment.NewLine;
            this.OpenSavePrograssBar(120, false);
            // The result arrives later through LeaveWordMoveCompleted; the form stays open until
            // then.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordMove(_selectRow.ID, receiveOpID, moveText, _selectRow.FileURL);
        }

        private void hjBaseButton2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 转移完成：更新本地留言行(与转移广播的处理一致)后关闭
        /// </summary>
        private void IhjBusinessControl_LeaveWordMoveCompleted(string errMsg, string ID, string receiveOpID)
        {
            ClosePrograssBar();
            // Once IsOverTime is set, a late reply is dropped without touching the row.
            if (IsOverTime) return;
            // On error the form stays open, so the user can pick again and resend.
            if (errMsg != "")
                MsgBoxHelper.ShowErrorMessage(errMsg);
            else if (_selectRow != null)
            {
                _selectRow.MoveOPID = HJSession.Instance.Credential.UserId;
                _selectRow.ReceiveOPID = receiveOpID;
                _selectRow.Content += this.moveText;
                // "0" is 新留言 in EnumLeaveWord, so the moved message shows as new to its receiver.
                _selectRow.LeaveStatus = "0";
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // A new delegate for the same method on this instance removes the earlier
            // subscription, so a closed form no longer gets replies.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordMoveCompleted -= new LeaveWordMoveCompletedEventHandler(IhjBusinessControl_LeaveWordMoveCompleted);
        }
        #endregion
    }
}

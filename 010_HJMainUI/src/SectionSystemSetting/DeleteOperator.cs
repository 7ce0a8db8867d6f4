/*
 * Dialog for deleting an operator. Setting DeleteID fills a drop-down with every other local
 * operator, and the caller reads TransferOperID after the dialog closes with OK. The dialog sends
 * nothing to the server itself.
 */
using System;
using System.Data;
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJMainUI.HJControls;

namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 删除客服：选择其数据(对话、留言等)转给哪位客服；调用者以OK后的 TransferOperID 提交删除(9194)
    /// </summary>
    public class DeleteOperator : HJCommon.HJFormbase
    {
        private System.Windows.Forms.Label lblTransfer;
        private System.Windows.Forms.ComboBox cmbTransfer;
        private HJBaseButton btnOK;
        private HJCancelButton btnCancel;
        private string deleteID = "";

        public DeleteOperator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要删除的客服ID；设置时列出其余客服供选择
        /// </summary>
        public string DeleteID
        {
            get { return deleteID; }
            set
            {
                deleteID = value;
                // The list is rebuilt on every assignment, so changing DeleteID refreshes the
                // choices.
                DataTable transferTable = new DataTable();
                transferTable.Columns.Add("ID");
                transferTable.Columns.Add("Name");
                foreach (DataSetOperator.OperatorRow row in DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select())
                {
                    // Display text combines name and username; for example, a Name of "Li" and a
                    // Username of "li01" show as "Li(li01)".
                    if (row.ID != deleteID)
                        transferTable.Rows.Add(row.ID, row.Name + "(" + row.Username + ")");
                }
                cmbTransfer.DisplayMember = "Name";
                cmbTransfer.ValueMember = "ID";
                cmbTransfer.DataSource = transferTable;
                // When the operator being deleted is the only one in the list, no target exists
                // and OK stays disabled.
                btnOK.Enabled = transferTable.Rows.Count > 0;
            }
        }

        /// <summary>
        /// 接收数据的客服ID
        /// </summary>
        public string TransferOperID
        {
            // Empty when nothing is selected.
            get { return cmbTransfer.SelectedValue == null ? "" : cmbTransfer.SelectedValue.ToString(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // In a modal dialog, setting DialogResult closes the form.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblTransfer = new System.Windows.Forms.Label();
            this.cmbTransfer = new System.Windows.Forms.ComboBox();
            this.btnOK = new HJMainUI.HJControls.HJBaseButton();
            this.btnCancel = new HJMainUI.HJControls.HJCancelButton();
            this.SuspendLayout();
            // 
            // lblTransfer
            // 
            this.lblTransfer.Location = new System.Drawing.Point(16, 20);
            this.lblTransfer.Name = "lblTransfer";
            this.lblTransfer.Size = new System.Drawing.Size(300, 18);
            this.lblTransfer.Text = "该客服的数据转给：";
            // 
            // cmbTransfer
            // 
            this.cmbTransfer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransfer.Location = new System.Drawing.Point(16, 44);
            this.cmbTransfer.Name = "cmbTransfer";
            this.cmbTransfer.Size = new System.Drawing.Size(300, 20);
            this.cmbTransfer.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(136, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "删 除";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(230, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DeleteOperator
            // 
            this.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.ClientSize = new System.Drawing.Size(334, 124);
            this.Controls.Add(this.lblTransfer);
            this.Controls.Add(this.cmbTransfer);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteOperator";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}

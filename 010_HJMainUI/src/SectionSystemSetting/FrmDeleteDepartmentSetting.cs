/*
 * Dialog for deleting a business department. The drop-down holds a "no transfer" entry followed by
 * every other local department. OK sends the delete and disables the inputs until the completion
 * event arrives. On error the inputs are re-enabled. On success the department, its operator
 * relations and its provision messages are updated in local data, UI filters are rebuilt, and the
 * dialog closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJCommon.HJBusiness;
using HJMainUI.HJControls;

namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 删除业务类别：选择其客服转到哪个类别(或不转移)，向服务器提交删除(9184)，成功后更新本地数据并以OK关闭
    /// </summary>
    public class FrmDeleteDepartmentSetting : HJCommon.HJFormbase
    {
        private System.Windows.Forms.Label lblTransfer;
        private System.Windows.Forms.ComboBox cmbTransfer;
        private HJBaseButton btnOK;
        private HJCancelButton btnCancel;
        private string deptID;

        public FrmDeleteDepartmentSetting(string deptID)
        {
            InitializeComponent();
            this.deptID = deptID;

            DataSetDepartment.DepartmentRow deptRow = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(deptID);
            if (deptRow != null)
                this.Text = "删除类别：" + deptRow.DepartmentName;

            // 第一项为不转移：其客服与该类别的关系一并删除
            DataTable transferTable = new DataTable();
            transferTable.Columns.Add("ID");
            transferTable.Columns.Add("Name");
            // The empty ID comes first, so TransferDeptID returns "" for the "no transfer" choice.
            transferTable.Rows.Add("", "不转移(删除其客服关系)");
            foreach (DataSetDepartment.DepartmentRow row in DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Select())
            {
                if (row.DepartmentId != deptID)
                    transferTable.Rows.Add(row.DepartmentId, row.DepartmentName);
            }
            cmbTransfer.DisplayMember = "Name";
            cmbTransfer.ValueMember = "ID";
            cmbTransfer.DataSource = transferTable;
            // Preselects the first real department if one exists; if the deleted department is the
            // only one, Rows.Count is 1 and "no transfer" (index 0) is chosen.
            cmbTransfer.SelectedIndex = transferTable.Rows.Count > 1 ? 1 : 0;

            // Detached in OnFormClosed, so a completion arriving after the dialog closes no longer
            // reaches this form.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentDeletedCompleted += new SysDepartmentDeletedCompletedEventHandler(IhjBusinessControl_SysDepartmentDeletedCompleted);
        }

        /// <summary>
        /// 选定的转入类别ID；不转移时为空串
        /// </summary>
        public string TransferDeptID
        {
            get { return cmbTransfer.SelectedValue == null ? "" : cmbTransfer.SelectedValue.ToString(); }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentDeletedCompleted -= new SysDepartmentDeletedCompletedEventHandler(IhjBusinessControl_SysDepartmentDeletedCompleted);
            base.OnFormClosed(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both controls stay disabled while the request is pending, which blocks a second
            // submit and keeps the chosen target fixed until the reply arrives.
            btnOK.Enabled = false;
            cmbTransfer.Enabled = false;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentDelete(deptID, TransferDeptID);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 删除本地的类别，把客服关系转到选定的类别(已在该类别的客服只删除旧关系)，并删除该类别的预存信息
        /// </summary>
        private void IhjBusinessControl_SysDepartmentDeletedCompleted(string errMsg, string id)
        {
            if (errMsg != "")
            {
                MsgBoxHelper.ShowErrorMessage(errMsg);
                btnOK.Enabled = true;
                cmbTransfer.Enabled = true;
                return;
            }
            // Because the combo was disabled at submit time, this is the same target that was sent
            // to the server.
            string transferID = TransferDeptID;
            DataSetDepartment.DepartmentRow deptRow = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(id);
            // 行从表中移除(而不是标记为删除)：遍历本地表的代码不会读到已删除的行
            if (deptRow != null)
                DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.RemoveDepartmentRow(deptRow);

            DataSetOperDept.OperDeptDataTable operDept = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept;
            // Select returns an array, so rows can be removed while looping. Example with X
            // deleted and Y chosen: an operator in both X and Y loses only the X row, and an
            // operator only in X has that row moved to Y. With no transfer, every X row is
            // removed.
            foreach (DataSetOperDept.OperDeptRow row in operDept.Select(operDept.DepIDColumn.ColumnName + " = '" + id + "'"))
            {
                if (transferID == ""
                    || operDept.Select(operDept.OperIDColumn.ColumnName + " = '" + row.OperID + "' And " + operDept.DepIDColumn.ColumnName + " = '" + transferID + "'").Length > 0)
                    operDept.RemoveOperDeptRow(row);
                else
                    row.DepID = transferID;
            }

            DataSetProvisionMessage.ProvisionMessageDataTable provision = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
            // Provision messages of the deleted department are removed outright, whatever the
            // transfer choice.
            foreach (DataRow row in provision.Select(provision.DeptIDColumn.ColumnName + " = '" + id + "'"))
                provision.Rows.Remove(row);

            // Filters are rebuilt only after all local tables are updated.
            FunctionUtility.Instance.GenerateAllUIFilters();
            this.DialogResult = DialogResult.OK;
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
            this.lblTransfer.Text = "该类别的客服转到：";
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
            // FrmDeleteDepartmentSetting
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
            this.Name = "FrmDeleteDepartmentSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "删除类别";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

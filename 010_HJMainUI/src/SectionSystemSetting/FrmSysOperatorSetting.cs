/*
 * Builds the operator (客服) account settings view: a grid of operator rows on top, an edit panel
 * below, and a department grid whose check columns record whether the operator is a non-member,
 * member or manager of each department. Selecting a row moves the form between Add and Edit
 * through SetEditState and BindBottomControlsByOperatorRow, and every input change runs
 * ChangeControlsState to decide whether save and cancel are enabled. Saving validates the panel in
 * GetOperatorRowByTextBox and sends the row and its relation changes to the business control. The
 * local tables change only in the Completed handlers, which rebuild the row from the still-filled
 * text boxes. The nextUpStep flag and CommandState carry a pending Add, Edit or Next command
 * across that asynchronous save, so it can be replayed once the save finishes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using HJFramework.HJCryptography;
using Infragistics.Win.UltraWinGrid;
using HJMainUI.HJOutLook;
using HJMainUI.CommonClass;
using HJMainUI.HJControls;

using HJCommon;
using HJCommon.Helper;
using HJCommon.HJBusiness;
using HJCommon.DataAccess;
using Infragistics.Win.Misc;



namespace HJMainUI.SectionSystemSetting
{
	/// <summary>
	/// 客服帐号设置界面.
	/// </summary>
	public class FrmSysOperatorSetting : OutLookViewbase
    {

        /// <summary>
        /// Lowercase account name. Usernames are trimmed and lowercased before they are compared
        /// with it. The account with this name has its role and status radio buttons locked, cannot
        /// be deleted, and no other account may be given the name.
        /// </summary>
        private string adminName = "admin";
        /// <summary>
        /// 客服DataView.
        /// </summary>
        private DataView dvOperatorSource;
        /// <summary>
        /// 部门数据集.
        /// </summary>
        private DataSetDepartment.DepartmentDataTable localDepartment=null;
        /// <summary>
        /// 部门DataView.
        /// </summary>
		private DataView dvDepartmentSource;
		/// <summary>
		/// MD5算法类.
		/// </summary>
		private MD5HashProvider md5=null;

        # region 辅助变量，用于进行步骤转移(自动保存时).
        /// <summary>
        /// 是否进行下一步.
        /// </summary>
        private bool nextUpStep = false;
        /// <summary>
        /// 删除后转移到的客服ID.
        /// </summary>
        private string transferOperID;
        # endregion

		#region 私有属性===================================================
        /// <summary>
        /// 当前客服列表中选中的记录.
        /// </summary>
        private DataSetOperator.OperatorRow SelectedOperatorRow
        {
            // Returns null when the grid has no current row, or when that row is not an
            // OperatorRow, because the `as` cast yields null instead of throwing. Callers treat
            // null as "nothing selected" and switch to Add.
            get 
            {
                return dataGridViewOperator.CurrentRowFromDataView as DataSetOperator.OperatorRow;
            }
        }
		#endregion
        
        #region 控件变量========================================================
		/// <summary>
		/// 客服DataGrid
		/// </summary>
		private HJControls.HJRichDataGrid dataGridViewOperator;
		/// <summary>
		/// 客服客户端部门权限列表.
		/// </summary>
		private HJControls.HJRichDataGrid dataGridViewDepartment;
        # endregion

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 当前WebSubject.
        /// </summary>
        private SystemSettingSubject subject;

        #region 构造函数
        /// <summary>
        /// 构造函数.
        /// </summary>
        public FrmSysOperatorSetting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The caption comes from the resource table, so the designer text has no effect on the
            // title.
            this.Caption = ResourceHelper.Instance.GetString("SMainUISysOperatorForm");
		}


		#endregion

		# region 窗体载入操作

        /// <summary>
        /// Order matters here. localDepartment must be set before the department view is built,
        /// because its column names are used as cell keys everywhere. Both grids must exist before
        /// the final DataGrid_AfterSelectChange call, which reads the selection and fills the
        /// department grid.
        /// </summary>
        private void FrmSysOperatorSetting_Load(object sender, System.EventArgs e)
        {
            localDepartment = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department;

            #region 创建页面上的客服DataGrid
            // Used only by GetOperatorRowByTextBox to turn a typed password into the stored
            // string, so it must exist before any save can run.
            md5 = new MD5HashProvider();

            dvOperatorSource = new DataView(DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator);
            // Hides the row whose ID equals DefaultRowID, so that row can never appear, be
            // selected or be edited on this form. The ID is wrapped in single quotes to form a
            // string comparison in the filter expression.
            dvOperatorSource.RowFilter = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn.ColumnName
                + " <> '" + DataAccessHelper.Instance.AccessCenter.DefaultRowID + "'";
            dataGridViewOperator = new HJRichDataGrid();
            dataGridViewOperator.TableName = "OperatorSetting";
            dataGridViewOperator.Create();
            dataGridViewOperator.DataSource = dvOperatorSource;

            this.pnlTop.Controls.Add(dataGridViewOperator);
            this.dataGridViewOperator.Dock = DockStyle.Fill;
            // Hands the operator grid to the base view through its DataGrid property.
            this.DataGrid = dataGridViewOperator;
            #endregion

            #region 客服所属部门
            dvDepartmentSource = new DataView(localDepartment);
            // The same DefaultRowID filter leaves one grid row per real department. Every loop
            // over dataGridViewDepartment.Rows in this form walks exactly these rows.
            dvDepartmentSource.RowFilter = localDepartment.DepartmentIdColumn.ColumnName
                + " <> '" + DataAccessHelper.Instance.AccessCenter.DefaultRowID + "'";
            dataGridViewDepartment = new HJRichDataGrid();
            dataGridViewDepartment.TableName = "OperatorDeptRelation";
            dataGridViewDepartment.Create();
            dataGridViewDepartment.DataSource = dvDepartmentSource;
            this.groupBoxRoles.Controls.Add(dataGridViewDepartment);
            this.dataGridViewDepartment.Dock = DockStyle.Fill;
            // Each checkbox click runs SelectedCheckBoxDataGridCell to keep the three check cells
            // exclusive and update the current-relation cell. It then runs ChangeControlsState,
            // because a relation change counts as an edit.
            this.dataGridViewDepartment.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dataGridViewDepartment_CellChange);
            #endregion

            #region 客服业务控制
            // The form does not change local tables when it sends a save or delete. These four
            // completion events carry the server result, and the matching handlers apply it
            // locally and update the panel.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.PersonalSettingModifyOperatorCompleted +=
                new PersonalSettingModifyOperatorCompletedEventHandler(IhjBusinessControl_PersonalSettingModifyOperatorCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorAddCompleted +=
                new SysOperatorAddCompletedEventHandler(IhjBusinessControl_SysOperatorAddCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorModifyCompleted +=
                new SysOperatorModifyCompletedEventHandler(IhjBusinessControl_SysOperatorModifyCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorDeletedCompleted +=
                new SysOperatorDeletedCompletedEventHandler(this.IhjBusinessControl_SysOperatorDeletedCompleted);
            #endregion

            // Both activation and a role change rebuild the UIDepartment and UIAdmin display
            // columns through FillUIFormattingFields.
            this.ViewActivedChanged += new SectionActivedChangedEventHandler(this.FrmSysOperatorSetting_ViewActivedChanged);
            FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(this.Instance_CurrentUserRoleChanged);
            // Called with null arguments to set up the panel on load: with no selection the form
            // enters Add with empty boxes, otherwise Edit bound to the current row. The handler
            // never reads its arguments.
            this.DataGrid_AfterSelectChange(null, null);
        }

        /// <summary>
        /// 新区域第一次被激活.
        /// </summary>
        /// <param name="firstActived">是否是第一次激活.</param>
        private void FrmSysOperatorSetting_ViewActivedChanged(bool firstActived)
        {
            // FillUIFormattingFields runs a relation query for every operator. It is therefore run
            // on the first activation only, not on every later one.
            if (firstActived)
            {
                this.FillUIFormattingFields();
            }
        }

        private void Instance_CurrentUserRoleChanged(FunctionUtility.EnumCurrUserRole newRole)
        {
            // The display columns are rebuilt on every change of the current user's role, whatever
            // the new role is.
            this.FillUIFormattingFields();
        }
		# endregion

		# region 绑定客服时操作
        /// <summary>
        /// 在选择DataGrid中客服前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void DataGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            // 为了安全起见，重新获得一遍客服
            DataSetOperator.OperatorRow operRow = this.SelectedOperatorRow;
            // 如果操作列表为空，则进入添加界面
            if (operRow == null)
            {
                // The state is set before binding. SetEditState clears the response text and sets
                // the empty-check flags and buttons, and binding then fills the boxes. The
                // ValueChanged events this fires are evaluated in the new state.
                this.SetEditState(FrmUIBase.EnumDoing.Add);
            }
            else
            {
                this.SetEditState(FrmUIBase.EnumDoing.Edit);
            }

            // 绑定选中的列
            this.BindBottomControlsByOperatorRow(operRow);
        }

        /// <summary>
        /// 根据客服行绑定编辑区域的控件，客服行为空时清空编辑区域.
        /// </summary>
        /// <param name="bindRow">要绑定的客服行.</param>
        private void BindBottomControlsByOperatorRow(DataSetOperator.OperatorRow bindRow)
        {
            // A non-null row copies its values into the panel. A null row clears the panel for a
            // fresh entry. Both paths end by loading the department relations for the same row.
            if (bindRow != null)
            {
                this.txtUsername.Text = bindRow.Username;
                this.txtDisplayName.Text = bindRow.Name;
                this.txtEmail.Text = bindRow.Email;
                // Only Type "A" shows as manager; any other value selects rbNoManager. These are
                // the same codes GetOperatorRowByTextBox writes back.
                this.rbYesManager.Checked = (bindRow.Type == "A");
                this.rbNoManager.Checked = !this.rbYesManager.Checked;
                // Only Active "N" shows as normal. The forbidden radio is set to the complement
                // further down, so any other stored value shows as forbidden.
                this.rbNormalStatus.Checked = (bindRow.Active == "N");
                // Password boxes always start blank. In Edit, a blank password keeps the stored
                // value, while any typed text counts as a change in ChangeControlsState.
                this.txtPassword.Text = "";
                this.txtRepassword.Text = "";
                // 1900-01-01 表示没有记录
                this.lblLastLogin.Text = bindRow.Login.IndexOf("1900-01-01") == -1 ? bindRow.Login : "";
                this.lblLastLogout.Text = bindRow.Logout.IndexOf("1900-01-01") == -1 ? bindRow.Logout : "";
                // An empty Onlinetime is written back into the shared table row as "0" so that
                // int.Parse gets a number. The stored text must otherwise already be a whole
                // number of seconds.
                bindRow.Onlinetime = bindRow.Onlinetime == "" ? "0" : bindRow.Onlinetime;
                // The integer number of seconds is passed to GetParmFromSecond for display. For
                // example, a stored "3600" reaches it as 3600.
                this.lblTotalLogin.Text = FunctionUtility.Instance.GetParmFromSecond(int.Parse(bindRow.Onlinetime));
                // admin账户的角色和状态不能修改
                if (bindRow.Username.ToLower().Trim() == adminName)
                {
                    // For the admin account the role and status radios are locked and forced to
                    // manager and normal. These assignments come after the ones taken from the
                    // row, so they override whatever Type and Active hold.
                    this.rbYesManager.Enabled = false;
                    this.rbNoManager.Enabled = false;
                    this.rbNormalStatus.Enabled = false;
                    this.rbForbitStatus.Enabled = false;
                    this.rbYesManager.Checked = true;
                    this.rbNormalStatus.Checked = true;
                }
                else
                {
                    // Re-enables the radios for other accounts, because they stay disabled after
                    // an admin row was shown.
                    this.rbYesManager.Enabled = true;
                    this.rbNoManager.Enabled = true;
                    this.rbNormalStatus.Enabled = true;
                    this.rbForbitStatus.Enabled = true;
                }
            }
            else
            {
                this.txtUsername.Text = "";
                this.txtDisplayName.Text = "";
                this.txtEmail.Text = "";
                this.txtPassword.Text = "";
                this.txtRepassword.Text = "";
                // An empty panel defaults to non-manager and normal status. The username box is
                // enabled here because Edit state disables it.
                this.rbNoManager.Checked = true;
                this.rbNormalStatus.Checked = true;
                this.lblLastLogin.Text = "";
                this.lblLastLogout.Text = "";
                this.lblTotalLogin.Text = "";
                this.txtUsername.Enabled = true;
                this.rbYesManager.Enabled = true;
                this.rbNoManager.Enabled = true;
                this.rbNormalStatus.Enabled = true;
                this.rbForbitStatus.Enabled = true;
            }
            // Keeps the status pair exclusive in both branches, including after the admin
            // override.
            this.rbForbitStatus.Checked = !this.rbNormalStatus.Checked;
            // 绑定部门关系
            this.AcceptRelationChanges(bindRow);
        }
        #endregion

		/// <summary>
		/// 设置当前Subject.
		/// </summary>
		public override IOutLookSubject Subject
		{
			// Keeps a typed copy of the subject. The copy is null when the value is not a
			// SystemSettingSubject, and it is used by the Next navigation paths.
			set
			{
				base.Subject = value;
				subject = value as SystemSettingSubject;
			}
        }

		#region 设置界面编辑状态================================================
        /// <summary>
        /// 设置界面的状态是单纯显示，还是编辑，还是添加.
        /// </summary>
        /// <param name="newDoing">显示状态.</param>
        protected override void SetEditState(FrmUIBase.EnumDoing newDoing)
        {
            // 设置当前状态
            this.currDoing = newDoing;
            // In Edit, username, display name and email are checked for empty while the password
            // boxes are not, since a blank password means "keep". Any other state reverses this.
            // SaveCurrentRow later sets all five to checking before it validates.
            bool isEditing = (newDoing == FrmUIBase.EnumDoing.Edit);
            // 用于检查空值
            this.txtUsername.IsCheckingEmpty = isEditing;
            this.txtDisplayName.IsCheckingEmpty = isEditing;
            this.txtPassword.IsCheckingEmpty = !isEditing;
            this.txtRepassword.IsCheckingEmpty = !isEditing;
            this.txtEmail.IsCheckingEmpty = isEditing;
            // 清除所有响应信息
            this.hjBottomPanelToolbar1.ClearResponseText();

            // 添加状态
            if (newDoing == FrmUIBase.EnumDoing.Add)
            {
                // 转换成添加状态
                this.btnLeftAddEdit.AddEdit = false;
                // Cancel is shown in Add so the user can return to an existing row. Whether it is
                // enabled depends on whether the grid has any rows, decided just below.
                this.btnCancel.Visible = true;
                this.txtUsername.Enabled = true;

                // Focus moves to the username box, since in Add it is the field to fill first and
                // it is enabled just above.
                this.txtUsername.Focus();
                // 如果列表中已经有记录，则取消按钮可用，否则不可用
                if (this.dataGridViewOperator.Rows.Count > 0)
                {
                    // With at least one row there is something to return to, so cancel is usable.
                    // With an empty grid both the left add/edit button and cancel are disabled,
                    // and Add is the only reachable state.
                    this.btnLeftAddEdit.AddEdit = false;
                    this.btnCancel.Enabled = true;
                }
                else
                {
                    this.btnLeftAddEdit.Enabled = false;
                    this.btnCancel.Enabled = false;
                }

                // The right button shows its add text and starts disabled. ChangeControlsState
                // enables it once all five text boxes are filled.
                this.btnAddSave.AddEdit = true;
                this.btnAddSave.Enabled = false;

                // Delete needs an existing, edited row, so it is off while a new operator is being
                // entered.
                this.btnDelete.Enabled = false;


                // 第一步提示
                this.hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUISysOperatorAddAwoke"));

            }
            else if (newDoing == FrmUIBase.EnumDoing.Edit)
            {
                // The username is locked in Edit, so an edit never renames the account from this
                // panel.
                this.btnLeftAddEdit.AddEdit = true;
                this.btnLeftAddEdit.Enabled = true;
                this.txtUsername.Enabled = false;

                this.btnAddSave.AddEdit = false;
                // Save starts disabled in Edit and is enabled by ChangeControlsState only when the
                // panel differs from the selected row.
                this.btnAddSave.Enabled = false;

                this.btnCancel.Enabled = false;

                this.btnDelete.Enabled = true;

                // 第一步提示
                this.hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUISysOperatorEditAwoke"));
            }
            
            // 改变 上一条 和 下一条 按钮的可用状态
            // 如果没有记录、点击任何 新增 状态时， 上下条按钮都不可用
            if (this.dataGridViewOperator.Rows.Count <= 1)
            {
                // Sets the previous and next buttons from the row count and the active index. With
                // 0 or 1 rows both are off. Index 0 enables only next, and the last index enables
                // only previous. For example, with 5 rows and active index 4, previous is on and
                // next is off. With several rows and no active row, both are on.
                this.btnPreview.Enabled = false;
                this.btnNext.Enabled = false;
            }
            else if (this.dataGridViewOperator.ActiveRow != null && this.dataGridViewOperator.ActiveRow.Index == 0)
            {
                this.btnPreview.Enabled = false;
                this.btnNext.Enabled = true;
            }
            else if (this.dataGridViewOperator.ActiveRow != null && this.dataGridViewOperator.ActiveRow.Index == this.dataGridViewOperator.Rows.Count - 1)
            {
                this.btnPreview.Enabled = true;
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
                this.btnPreview.Enabled = true;
            }

            // 绑定文本里面的步骤
            if (isEditing)
            {
                // The step caption follows the same Edit/other split as the empty checks above.
                this.hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUISysOperEdit"));
            }
            else
            {
                this.hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUISysOperAdd"));
            }
        }
        #endregion

        #region GetOperatorRowByTextBox 根据编辑框的值生产一行
        /// <summary>
        /// 根据编辑框的值生产一行.
        /// </summary>
        /// <returns>返回一个客服行.</returns>
        private void GetOperatorRowByTextBox(ref DataSetOperator.OperatorRow operRow, ref ArrayList operDeptRows)
        {
            // Results come back through the ref parameters. On any validation failure the method
            // shows a message and returns, and operRow keeps the caller's value (null in every
            // caller here), which SaveCurrentRow treats as "stop". The checks run in order:
            // required fields, then (Add only) passwords, '~' in the display name, password match,
            // email format, reserved name, and finally duplicate names.
            if (this.txtUsername.IsEmpty || this.txtDisplayName.IsEmpty || this.txtEmail.IsEmpty)
            {
                this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUINotFullData"));
                return;
            }
            // Only Add requires a password. In Edit a blank pair is allowed and means the stored
            // password is kept.
            if (currDoing == FrmUIBase.EnumDoing.Add)
            {
                if (this.txtPassword.IsEmpty || this.txtRepassword.IsEmpty)
                {
                    this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUINotFullData"));
                    return;
                }
            }
            // Runs after the empty checks. When called from SaveCurrentRow, checkVisit has already
            // rejected '~' in the display name, so this path mostly serves the Completed handlers
            // that call this method again.
            if ((this.txtDisplayName.Text.IndexOf('~') != -1))//下波浪
            {
                this.txtDisplayName.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIDisplayNameError"));
                this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIDisplayNameError"));
                return;
            }

            // Both sides are trimmed, so "abc " and "abc" match. Two blank boxes also match, which
            // lets an Edit pass without a new password.
            if (this.txtPassword.Text.Trim() != this.txtRepassword.Text.Trim())
            {
                this.txtRepassword.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUISecondPwdError"));
                this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUISecondPwdError"));
                return;
            }
            // The trimmed address is passed to CheckEmail. The same trimmed text is what is stored
            // in the row below.
            if (!(FunctionUtility.Instance.CheckEmail(this.txtEmail.Text.Trim())))
            {
                this.txtEmail.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIEmailError"));
                this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIEmailError"));
                return;
            }

            // Null in Add when nothing is selected. The Edit branch below reads it without a null
            // check.
            DataSetOperator.OperatorRow currOperatorRow = this.SelectedOperatorRow;
            string usernameColumnName = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.UsernameColumn.ColumnName;
            // Single quotes in the typed name are doubled so an apostrophe cannot break the Select
            // filter expression. For example, O'Neil becomes 'O''Neil'.
            DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(usernameColumnName + " = '" + this.txtUsername.Text.Trim().Replace("'", "''") + "'");
            // 如果是编辑
            if (currDoing == FrmUIBase.EnumDoing.Edit)
            {
                // In Edit, only a non-admin account whose typed name is "admin" (after
                // lowercasing) is refused. The admin account keeping its own name passes.
                if (currOperatorRow.Username.ToLower().Trim() != adminName && this.txtUsername.Text.ToLower()==adminName)
                {
                    this.txtUsername.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIAdminNameError"));
                    this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIAdminNameError"));
                    return;
                }
                // 如果与当前的用户名不相同，判断数据库中有没有这个重复的名字
                foreach (DataRow row in rows)
                {
                    DataSetOperator.OperatorRow operRowTemp = (DataSetOperator.OperatorRow)row;
                    if (operRowTemp.ID != currOperatorRow.ID && operRowTemp.Username == currOperatorRow.Username)
                    {
                        this.txtUsername.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIExistUserName"));
                        this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIExistUserName"));
                        return;
                    }
                }
            }
            else
            {
                // 如果是新增
                if (this.txtUsername.Text.ToLower()==adminName)
                {
                    // In Add the reserved name is refused in any letter case, because the typed
                    // text is lowercased before the comparison.
                    this.txtUsername.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIAdminNameError"));
                    this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIAdminNameError"));
                    return;
                }
                // 判断数据库中有没有这个重复的名字
                foreach (DataRow row in rows)
                {
                    DataSetOperator.OperatorRow operRowTemp = (DataSetOperator.OperatorRow)row;
                    // Any row returned by the Select whose username equals the trimmed input
                    // blocks the add.
                    if (operRowTemp.Username == this.txtUsername.Text.Trim())
                    {
                        this.txtUsername.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIExistUserName"));
                        this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIExistUserName"));
                        return;
                    }
                }
            }
           
            // NewOperatorRow builds a detached row with the table's schema. It is not added here:
            // the Add handler adds it, and the Modify handler only copies its fields onto the
            // selected row.
            operRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.NewOperatorRow();
            operRow.Username = this.txtUsername.Text.Trim();
            operRow.Name = this.txtDisplayName.Text.Trim();
            operRow.Email = this.txtEmail.Text.Trim();
            if (currDoing == FrmUIBase.EnumDoing.Add)
            {
                // A new account always gets its trimmed password passed through
                // CreateStringUseKey. The plain text is never put into the row.
                operRow.Password = md5.CreateStringUseKey(this.txtPassword.Text.Trim());
            }
            if (currDoing == FrmUIBase.EnumDoing.Edit)
            {
                // 编辑状态，如果密码为空，则用原来的密码，否则加密重新设置密码
                if (FunctionUtility.Instance.IsNullOrEmpty(this.txtPassword.Text.Trim()))
                {
                    // A blank password in Edit copies the stored value unchanged. This avoids
                    // hashing an already-stored value a second time.
                    operRow.Password = currOperatorRow.Password;
                }
                else
                {
                    operRow.Password = md5.CreateStringUseKey(this.txtPassword.Text.Trim());
                }
            }
            // Writes the same codes that BindBottomControlsByOperatorRow reads: Type "A"/"B" for
            // manager or not, and Active "N"/"B" for normal or forbidden.
            operRow.Type = this.rbYesManager.Checked ? "A" : "B";
            operRow.Active = this.rbNormalStatus.Checked ? "N" : "B";

            if (currOperatorRow != null)
            {
                // In Add, a row that happens to be selected also lends its ID here.
                // IhjBusinessControl_SysOperatorAddCompleted overwrites it with the server's ID
                // before the row is added.
                operRow.ID = currOperatorRow.ID;
            }


            # region DataSetOperDept.OperDeptRow[] 获得客服与部门的关系
            // The list is created only after every check has passed, so on success it is never
            // null, though it may be empty.
            operDeptRows = new ArrayList();
            if (this.currDoing == FrmUIBase.EnumDoing.Add)
            {
                // Add sends every department whose current relation is not "0" (or empty) as a new
                // relation. Each has BusinessFlag "0" and an empty ID, which the server is
                // expected to assign.
                for (int i = 0; i < dataGridViewDepartment.Rows.Count; i++)
                {
                    object obj = dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptCurrentRelationColumnColumn.ColumnName].Value;
                    if (obj != null && obj.ToString() != "0")
                    {
                        DataSetOperDept.OperDeptRow operDeptRow = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();
                        operDeptRow.DepID = dataGridViewDepartment.Rows[i].Cells[localDepartment.DepartmentIdColumn.ColumnName].Value.ToString();
                        // The manager check cell holds the text "true" or "false", written by
                        // SelectedCheckBoxDataGridCell, so a current relation of "2" always yields
                        // Admin "1".
                        if (dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptCheckManagerColumnColumn.ColumnName].Value.ToString() == "true")
                            operDeptRow.Admin = "1";
                        else
                            operDeptRow.Admin = "0";
                        operDeptRow.BusinessFlag = "0";
                        operDeptRow.ID = "";
                        operDeptRows.Add(operDeptRow);
                    }
                }
            }
            else if (currDoing == FrmUIBase.EnumDoing.Edit)
            {
                // Edit sends only the departments whose current relation differs from the
                // original, with null or empty treated as "0". The flag is "2" when the relation
                // was removed (only the ID is set), "1" when a stored relation ID exists, and "0"
                // when none does. For example, original "1", current "2" and a stored ID give
                // Admin "1" with flag "1".
                for (int i = 0; i < dataGridViewDepartment.Rows.Count; i++)
                {
                    object orignalObj = dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptOriginalRelationColumnColumn.ColumnName].Value;
                    object currObj = dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptCurrentRelationColumnColumn.ColumnName].Value;
                    if (orignalObj == null || orignalObj.ToString() == "") orignalObj = "0";
                    if (currObj == null || currObj.ToString() == "") currObj = "0";
                    if (currObj.ToString() != orignalObj.ToString())
                    {
                        DataSetOperDept.OperDeptRow operDeptRow = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();
                        object temp = dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridOperDeptIDColumnColumn.ColumnName].Value;
                        // The hidden relation-ID cell is filled by AcceptRelationChanges. It is
                        // empty for departments the operator was not in.
                        operDeptRow.ID = (temp == null ? "" : temp.ToString());
                        if (currObj.ToString() == "0")
                        {
                            operDeptRow.BusinessFlag = "2";
                        }
                        else
                        {
                            operDeptRow.DepID = dataGridViewDepartment.Rows[i].Cells[localDepartment.DepartmentIdColumn.ColumnName].Value.ToString();
                            if (currObj.ToString() == "2")
                                operDeptRow.Admin = "1";
                            else
                                operDeptRow.Admin = "0";
                            if (operDeptRow.ID != "")
                                operDeptRow.BusinessFlag = "1";
                            else
                                operDeptRow.BusinessFlag = "0";
                        }
                        operDeptRows.Add(operDeptRow);
                    }
                }
            }
            # endregion
        }
        #endregion

        #region 各个按钮的响应

		#region 在下一步按钮按下去的时候要激发的事件.
        /// <summary>
        /// 保存或者检查是否有未保存的修改，如果一切正常，进入下一步.
        /// </summary>
        /// <returns>当需要进行下一步时，返回true，否则返回false.</returns>
        protected override bool NextStepCheck()
        {
            // 如果当前状态，是修改状态，提示用户先保存
            if (this.btnAddSave.Enabled)
            {
                // btnAddSave.Enabled serves as the unsaved-changes flag, because
                // ChangeControlsState enables it only when the panel differs. If the user answers
                // Yes, the save is started and true is returned, so callers defer their command to
                // the Completed handler. No, or nothing pending, returns false and the caller acts
                // at once.
                string prompt = ResourceHelper.Instance.GetString("FrmSysDepartmentSettingUpdateAwoke");
                if (MsgBoxHelper.ShowYesNoQuestion(prompt) == DialogResult.Yes)
                {
                    // 此时已经获得了待添加的客服和修改的客服
                    this.SaveCurrentRow();
                    return true;//保存到数据库需要时间，故无法判断是否保存成功
                }
                return false;
            }
            // 如果已经保存过了，跳到下一步
            return false;
        }
        #endregion

        /// <summary>
        /// 改变界面上的控件的状态，改变保存按钮与取消按钮的显示状态与可用状态
        /// </summary>
        /// <param name="sender">激发者.</param>
        /// <param name="e">激发时所带的事件参数.</param>
        private void ChangeControlsState(object sender, System.EventArgs e)
        {
            // 获得编辑的行
            DataSetOperator.OperatorRow currOper = this.SelectedOperatorRow;

            // 如果是编辑状态
            if (currDoing == FrmUIBase.EnumDoing.Edit && currOper != null)
            {
                // In Edit with a selected row, save and cancel are enabled as soon as one
                // difference is found. The checks run in order: relation grid first, then the
                // trimmed username and display name, the untrimmed email, role, status, and
                // finally any text in either password box.
                bool isSaveBtEnable = false;

                # region 验证编辑界面上的数据与原数据是否相同

                if (this.CheckRelationChanged())
                    isSaveBtEnable = true;
                else if (this.txtUsername.Text.Trim() != currOper.Username.Trim())
                    isSaveBtEnable = true;
                else if (this.txtDisplayName.Text.Trim() != currOper.Name.Trim())
                    isSaveBtEnable = true;
                else if (this.txtEmail.Text != currOper.Email)
                    isSaveBtEnable = true;
                else if ((this.rbYesManager.Checked && currOper.Type == "B")
                    || (this.rbNoManager.Checked && currOper.Type == "A"))
                    isSaveBtEnable = true;
                else if ((this.rbNormalStatus.Checked && currOper.Active == "B")
                    || (this.rbForbitStatus.Checked && currOper.Active == "N"))
                    isSaveBtEnable = true;
                else if (this.txtPassword.Text.Trim() != "" || this.txtRepassword.Text.Trim() != "")
                    isSaveBtEnable = true;
                # endregion

                // 如果发生了修改，保存按钮和取消按钮可用
                this.btnAddSave.Enabled = isSaveBtEnable;
                // Cancel follows save in Edit, so it is only offered while there is something to
                // undo.
                this.btnCancel.Enabled = isSaveBtEnable;

            }
            // 否则为增加状态
            else if (currDoing == FrmUIBase.EnumDoing.Add)
            {
                // 如果列表中已经有记录，则取消按钮可用，否则判断编辑框中是否都为空，有一个不为空即可用
                if (this.dataGridViewOperator.Rows.Count > 0)
                    this.btnCancel.Enabled = true;
                else
                    if (this.txtUsername.Text.Trim() != ""
                        || this.txtDisplayName.Text.Trim() != ""
                        || this.txtPassword.Text != ""
                        || this.txtEmail.Text != ""
                        || this.txtRepassword.Text != "")
                    this.btnCancel.Enabled = true;
                else
                    this.btnCancel.Enabled = false;

                // 判断保存按钮是否可用，需要所有编辑框都不为空
                if (this.txtUsername.Text.Trim() != ""
                    && this.txtDisplayName.Text.Trim() != ""
                    && this.txtPassword.Text != ""
                    && this.txtRepassword.Text != ""
                    && this.txtEmail.Text != "")
                    this.btnAddSave.Enabled = true;
                else
                    this.btnAddSave.Enabled = false;
            }
        }
        /// <summary>
        /// 判断部门关系是否改变。
        /// </summary>
        /// <returns></returns>
        private bool CheckRelationChanged()
        {
            // Compares the original and current relation cells of each department row, treating
            // null and "" as "0", and stops at the first mismatch. For example, original null with
            // current "0" counts as unchanged.
            bool isChange = false;
            for (int i = 0; i < dataGridViewDepartment.Rows.Count; i++)
            {
                object orignalObj = dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptOriginalRelationColumnColumn.ColumnName].Value;
                if (orignalObj == null || orignalObj.ToString() == "") orignalObj = "0";
                object currObj = dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptCurrentRelationColumnColumn.ColumnName].Value;
                if (currObj == null || currObj.ToString() == "") currObj = "0";
                if (orignalObj.ToString() != currObj.ToString())
                {
                    isChange = true; break; ;
                }
            }
            return isChange;
        }
        /// <summary>
        /// 模拟当前页面按钮事件.
        /// </summary>
        protected override void ExecuteCommandByCommandState()
        {
            // Replays the command stored in CommandState after a deferred save has completed. Add
            // and Edit mirror the button handlers. Next only switches CurrSetting, without the
            // section Execute call that btnNextStep_Click makes.
            switch (this.CommandState)
            {
                case CommandState.Next:
                    this.subject.CurrSetting = EnumSystemSetting.页面名称;
                    break;
                case CommandState.Add:
                    this.SetEditState(FrmUIBase.EnumDoing.Add);
                    this.BindBottomControlsByOperatorRow(null);
                    break;
                case CommandState.Edit:
                    this.SetEditState(FrmUIBase.EnumDoing.Edit);
                    this.BindBottomControlsByOperatorRow(this.SelectedOperatorRow);
                    break;
            }
        }
        # region 客服时间格式化，可用，不可用；角色格式化，可用，不可用；部门格式化
		/// <summary>
		/// 第一次加载或者角色发生了变化后，格式化以下内容：角色格式化，可用，不可用；部门格式化
		/// </summary>
		private void FillUIFormattingFields()
		{
            // 根据当前用户角色，设置该作为条件的列，是否可见（通过固定的DataView）
            // 现在没有“根据当前用户角色”操作。
            // 格式化客服中的角色管理员是否，所属部门
            foreach (DataSetOperator.OperatorRow row in DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator)
            {
                //所属部门
                string doDepFilter = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.OperIDColumn.ColumnName + " = '" + row.ID + "'";
                // Selects the relation rows for this operator. Each department ID is turned into a
                // display name through AuthorizationHelper.
                DataRow[] odRows = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(doDepFilter);
                string currentand = "";
                for (int i = 0; i < odRows.Length; i++)
                {
                    DataSetOperDept.OperDeptRow odRow = odRows[i] as DataSetOperDept.OperDeptRow;
                    string depatName = AuthorizationHelper.Instance.GetDepartmentName(odRow.DepID);
                    // Names are joined with "/", and empty names are skipped. For example,
                    // departments named Sales, "" and Support give "Sales/Support": "Sales/"
                    // first, nothing for the empty one, then "Support".
                    if(depatName!="") currentand += depatName;
                    if (i != odRows.Length - 1 && depatName != "")
                        currentand += "/";
                }
                row.UIDepartment = currentand;
                // 角色是否为管理员
                if (row.Type == "A")
                    row.UIAdmin = ResourceHelper.Instance.GetString("SMainUIYES");
                else
                    row.UIAdmin = ResourceHelper.Instance.GetString("SMainUINO");
            }
		}
        #endregion
        /// <summary>
        /// IM服务器部门修改客服完成后执行界面显示.
        /// </summary>
        /// <param name="errMsg">错误信息.</param>
        /// <param name="modifyRows">修改的客服部门关系行.</param>
        private void IhjBusinessControl_SysOperatorModifyCompleted(string errMsg, DataSetOperDept.OperDeptRow[] modifyRows)
        {
            // Ends the busy state first, so it is lifted whether the server reports success or an
            // error.
            this.StopWorking();

            // 如果没有错误
            if (errMsg.Length == 0)
            {
                // 得到界面上输入的客服副本
                DataSetOperator.OperatorRow inputOperRow = null;
                ArrayList opDepRowsArray = null;
                // 得到用户输入的客服行，不能有任何为空的值
                this.GetOperatorRowByTextBox(ref inputOperRow, ref opDepRowsArray);
                // 把修改后的值设置到对象中
                DataSetOperator.OperatorRow currOperRow = this.SelectedOperatorRow;
                // The selected row is updated in place, field by field, so the grid keeps the same
                // row object and selection.
                currOperRow.Username = inputOperRow.Username;
                currOperRow.Name = inputOperRow.Name;
                currOperRow.Email = inputOperRow.Email;
                currOperRow.Password = inputOperRow.Password;
                currOperRow.Type = inputOperRow.Type;
                currOperRow.Active = inputOperRow.Active;

                # region 管理自定义数据集
                // The manage center is told after the fields are updated, so listeners see the new
                // values.
                MainUIManageCenter.Instance.OnOperatorChanged(currOperRow, EnumOperatorChangedType.修改);
                # endregion

                # region 更新操作部门关系

                // Applies each returned relation by its BusinessFlag. The codes match those built
                // in GetOperatorRowByTextBox.
                if (modifyRows != null)
                    foreach (DataSetOperDept.OperDeptRow row in modifyRows)
                    {
                        if (row.BusinessFlag == "0")
                        {
                            // Flag "0": the returned row is added to the local relation table.
                            DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.AddOperDeptRow(row);
                        }
                        else if (row.BusinessFlag == "1")
                        {
                            // Flag "1": only Admin is updated on the row with the same ID. An ID
                            // not found locally is ignored.
                            DataSetOperDept.OperDeptRow modifyRow = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.FindByID(row.ID);
                            if (modifyRow != null) modifyRow.Admin = row.Admin;
                        }
                        else
                        {
                            // Any other flag (the removal code "2") deletes the local relation
                            // with that ID, if it exists.
                            DataSetOperDept.OperDeptRow delRow = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.FindByID(row.ID);
                            if (delRow != null) delRow.Delete();
                        }
                    }
                # endregion
                // 转换成编辑状态
                this.SetEditState(FrmUIBase.EnumDoing.Edit);
                // Reloads the relation grid from the updated table, so the original cells match
                // the current ones again. CheckRelationChanged then reports no change, which keeps
                // save disabled.
                AcceptRelationChanges(currOperRow);

                // Rebuilds the UI filters after the operator and relation tables have changed.
                FunctionUtility.Instance.GenerateAllUIFilters();
                this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIEditCommonSuccess"));

                if (this.nextUpStep)
                {
                    // The flag is cleared before the replay, so the replayed command cannot
                    // trigger a second replay.
                    this.nextUpStep = false;

                    this.ExecuteCommandByCommandState();
                }
            }
            else
            {
                // On a server error the pending command is dropped, and the user stays on the
                // unsaved panel with the error text.
                this.nextUpStep = false;
                this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }
        /// <summary>
        /// 修改操作设置后更新关系表并且begincheck.
        /// </summary>
        /// <param name="operRow"></param>
        private void AcceptRelationChanges(DataSetOperator.OperatorRow operRow)
        {
            // Null clears the grid for a new operator: no relation ID, no original value, and
            // non-member selected. That gives current "0" against original null, which the
            // comparisons treat as equal. A non-null argument only selects the other branch; the
            // lookup itself uses SelectedOperatorRow.
            if (operRow == null)
            {
                for (int i = 0; i < dataGridViewDepartment.Rows.Count; i++)
                {
                    dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptOriginalRelationColumnColumn.ColumnName].Value = null;
                    dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridOperDeptIDColumnColumn.ColumnName].Value = null;//添加时候应该也要设置
                    // 将对应的部门关系列的CheckBox状态都默认设置为选中非管理者，并将CheckBox置为false
                    this.SelectedCheckBoxDataGridCell(i, localDepartment.UIdataGridCheckNotDeptMemberColumnColumn.ColumnName);
                }
            }
            // 接受下面的Begincheck方法
            else
            {
                DataSetOperator.OperatorRow currOper = this.SelectedOperatorRow;
                // A filter prefix ending in "DepID = ". Each department's quoted ID is appended
                // per row below.
                string depOperFilter = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.OperIDColumn.ColumnName + " = '" + currOper.ID + "' And "
                    + DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.DepIDColumn.ColumnName + " = ";

                for (int i = 0; i < dataGridViewDepartment.Rows.Count; i++)
                {
                    // The relation-ID cell is reset first, so a department without a relation
                    // never keeps an ID left over from the previously bound operator.
                    dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridOperDeptIDColumnColumn.ColumnName].Value = null;//添加时候应该也要设置
                    string currDepID = dataGridViewDepartment.Rows[i].Cells[localDepartment.DepartmentIdColumn.ColumnName].Value.ToString();

                    string curr = depOperFilter + "'" + currDepID + "'";
                    DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(curr);
                    // Only the first matching relation row is used for each department.
                    if (rows.Length > 0)
                    {
                        DataSetOperDept.OperDeptRow currRow = rows[0] as DataSetOperDept.OperDeptRow;
                        // Admin "1" selects manager with original "2"; otherwise member with
                        // original "1". These are the same values SelectedCheckBoxDataGridCell
                        // writes into the current cell, so a freshly loaded row shows no change.
                        if (currRow.Admin == "1")
                        {
                            this.SelectedCheckBoxDataGridCell(i, localDepartment.UIdataGridDeptCheckManagerColumnColumn.ColumnName);
                            dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptOriginalRelationColumnColumn.ColumnName].Value = "2";
                        }
                        else
                        {
                            this.SelectedCheckBoxDataGridCell(i, localDepartment.UIdataGridDeptCheckMemberColumnColumn.ColumnName);
                            dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptOriginalRelationColumnColumn.ColumnName].Value = "1";
                        }
                        dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridOperDeptIDColumnColumn.ColumnName].Value = currRow.ID;//添加时候应该也要设置
                    }
                    else
                    {
                        // With no relation, non-member is selected and the original is null, so
                        // the row counts as unchanged.
                        this.SelectedCheckBoxDataGridCell(i, localDepartment.UIdataGridCheckNotDeptMemberColumnColumn.ColumnName);
                        dataGridViewDepartment.Rows[i].Cells[localDepartment.UIdataGridDeptOriginalRelationColumnColumn.ColumnName].Value = null;
                    }
                }
            }
        }
        /// <summary>
        /// CheckBox单击修改选择状态。
        /// </summary>
        /// <param name="rowIndex">行数。</param>
        /// <param name="columnName">列名。</param>
        private void SelectedCheckBoxDataGridCell(int rowIndex, string columnName)
        {
            // 将对应的部门关系列的CheckBox状态都默认设置为false
            dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridCheckNotDeptMemberColumnColumn.ColumnName].Value = "false";
            // All three check cells are reset to "false" and then the chosen one is set to "true",
            // which keeps them exclusive. The current-relation cell records the choice as "0", "1"
            // or "2". A column name that matches none of the three leaves all three at "false" and
            // the current cell untouched.
            dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridDeptCheckMemberColumnColumn.ColumnName].Value = "false";
            dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridDeptCheckManagerColumnColumn.ColumnName].Value = "false";
            if (columnName == localDepartment.UIdataGridCheckNotDeptMemberColumnColumn.ColumnName)
            {
                dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridDeptCurrentRelationColumnColumn.ColumnName].Value = "0";
                dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridCheckNotDeptMemberColumnColumn.ColumnName].Value = "true";
            }
            else if (columnName == localDepartment.UIdataGridDeptCheckMemberColumnColumn.ColumnName)
            {
                dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridDeptCurrentRelationColumnColumn.ColumnName].Value = "1";
                dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridDeptCheckMemberColumnColumn.ColumnName].Value = "true";
            }
            else if (columnName == localDepartment.UIdataGridDeptCheckManagerColumnColumn.ColumnName)
            {
                dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridDeptCurrentRelationColumnColumn.ColumnName].Value = "2";
                dataGridViewDepartment.Rows[rowIndex].Cells[localDepartment.UIdataGridDeptCheckManagerColumnColumn.ColumnName].Value = "true";
            }

        }
        /// <summary>
        /// IM服务器添加客服后执行界面显示.
        /// </summary>
        /// <param name="errMsg">操作返回信息.</param>
        /// <param name="operID">添加的客服ID.</param>
        private void IhjBusinessControl_SysOperatorAddCompleted(string errMsg, string operID, DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            // The busy state is ended for both outcomes before anything else runs.
            this.StopWorking();

            // 如果没有错误
            if (errMsg.Length == 0)
            {
                // 得到界面上输入的客服副本
                DataSetOperator.OperatorRow inputOperRow = null;
                ArrayList deptRowsArray = null;
                // 得到用户输入的客服行，不能有任何为空的值
                this.GetOperatorRowByTextBox(ref inputOperRow, ref deptRowsArray);
                inputOperRow.ID = operID;
                inputOperRow.CompanyID = HJSession.Instance.Credential.CompanyId;
                // 把本地数据库增加一条记录
                DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.AddOperatorRow(inputOperRow);

                # region 管理自定义数据集
                // The row is already in the local table when the manage center is told about it.
                MainUIManageCenter.Instance.OnOperatorChanged(inputOperRow, EnumOperatorChangedType.新增);
                # endregion

                # region 增加操作部门关系记录
                // The relation rows the server returns are added as they are, and the locally
                // built list is not used.
                if (operDeptRow != null)
                {
                    foreach (DataSetOperDept.OperDeptRow row in operDeptRow)
                        DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.AddOperDeptRow(row);
                }
                # endregion

                FunctionUtility.Instance.GenerateAllUIFilters();
                // The new row is selected first. The panel is then put back into a blank Add
                // state, so the next operator can be entered at once.
                this.dataGridViewOperator.SelectCurrentRow(new string[]{inputOperRow.ID});
                // 转换成添加状态 在选择的时候会进行添加状态显示
                this.SetEditState(FrmUIBase.EnumDoing.Add);
                this.BindBottomControlsByOperatorRow(null);

                this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUICommonAddSuccess"));

                // Replays a pending Add, Edit or Next now that the save has finished, clearing the
                // flag first.
                if (this.nextUpStep)
                {
                    this.nextUpStep = false;
                    this.ExecuteCommandByCommandState();
                }
            }
            else
            {
                this.nextUpStep = false;
                this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }

        /// <summary>
        /// IM服务器删除客服完成后处理.
        /// </summary>
        /// <param name="errMsg">错误信息.</param>
        /// <param name="delOperID">删除的客服ID.</param>
        private void IhjBusinessControl_SysOperatorDeletedCompleted(string errMsg, string delOperID)
        {
            // Ends the busy state started by StartDeleteWorking, whatever the result.
            this.StopWorking();

            if (errMsg.Length == 0)
            {
                // FindByID can return null. In that case the operator row is skipped, but the
                // relation, monitor-filter and provision-message rows for the ID are still
                // deleted.
                DataSetOperator.OperatorRow operRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(delOperID);
                if (operRow != null)
                {
                    #region 管理自定义数据集
                    MainUIManageCenter.Instance.OnOperatorChanged(operRow, EnumOperatorChangedType.删除);
                    #endregion
                    // The active index is read before Delete. An index above zero is passed to
                    // ActiveCurrentRow afterwards. At zero, or with no active row, the selection
                    // handler is run directly, so the panel binds to whatever row is now current
                    // or falls back to Add.
                    int i = -1;
                    //当删除后，取消删除前选中的行，和删除后转到部门账户表最上面一行被选中相同
                    if (this.dataGridViewOperator.ActiveRow != null)
                        i = this.dataGridViewOperator.ActiveRow.Index;
                    // DataRow.Delete removes a newly added row and marks any other row as Deleted.
                    // The filtered DataView hides both, so the row leaves the grid.
                    operRow.Delete();
                    if (i > 0)
                        dataGridViewOperator.ActiveCurrentRow(i);
                    else
                    {
                        this.DataGrid_AfterSelectChange(null, null);
                    }
                }
                // 删除对于客服的映射
                string depOperIdColumnName = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.OperIDColumn.ColumnName;
                // 要求 客服ID = delOperID
                string depOperFilter = depOperIdColumnName + " = '" + delOperID + "' ";
                // Removes every department relation held by the deleted operator.
                DataRow[] depOperRows = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(depOperFilter);
                if (depOperRows != null)
                {
                    foreach (DataRow row in depOperRows)
                        row.Delete();
                }
				# region 删除筛选表

                // 设置 在线监控筛选表 里面的
                string monitorFilterColumnName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.OpIDColumn.ColumnName;
                // Removes the monitor-filter rows that reference the operator.
                DataRow[] delMonitorFilterRow = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(monitorFilterColumnName + " = '" + delOperID + "'");
                foreach (DataRow filterRow in delMonitorFilterRow)
                    filterRow.Delete();
                // 删除要一并删除紧急留言
                string provisionColumnName = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.OpIDColumn.ColumnName;
                depOperFilter = provisionColumnName + " = '" + delOperID + "' ";
                // Removes the provision-message rows that reference the operator.
                DataRow[] delRow = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.Select(depOperFilter);
                foreach (DataRow row in delRow)
                    row.Delete();
                # endregion
                // Rebuilds the UI filters once, after all dependent rows are gone.
                FunctionUtility.Instance.GenerateAllUIFilters();
                this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUICommonDelSuccess"));
            }
            else
            {
                this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }

        }
        /// <summary>
        /// IM服务器修改设置操作成功.
        /// 注意:这个应该是自己修改自己，个人信息设置中修改DataGrid和文本框都会跟着改变，
        /// 在操作设置中修改文本框，DataGrid也会跟着改变，但邮件文本框不会跟着改变，
        /// 可能是客户端的BUG。
        /// </summary>
        /// <param name="errMsg">错误信息.</param>
        /// <param name="name">黄页名称.</param>
        /// <param name="email">邮件地址.</param>
        /// <param name="password">密码.</param>
        /// <param name="mobile">手机.</param>
        /// <param name="tel">电话.</param>
        /// <param name="duty">职务.</param>
        /// <param name="remark">备注.</param>
        // 自己修改自己的设置操作，这边执行需要处理界面上可直接修改的属性项：黄页名，电子邮件，密码
        private void IhjBusinessControl_PersonalSettingModifyOperatorCompleted(
            string errMsg, string id, string name, string email,
            string password, string mobile, string tel, string duty, string remark)
        {
            // 如果没有错误
            DataSetOperator.OperatorRow operRow = SelectedOperatorRow;
            // Acts only when the changed account is the one shown in the panel. Name, email and
            // password go into the text boxes, with the same password in both boxes so they match.
            // The operator row itself is not changed here.
            if (errMsg == "" && operRow != null && operRow.ID == id)
            {
                this.txtDisplayName.Text = name;
                this.txtEmail.Text = email;
                this.txtPassword.Text = password;
                this.txtRepassword.Text = password;
            }
        }

        /// <summary>
        /// 新增按钮操作.
        /// </summary>
        /// <param name="sender">激发者.</param>
        /// <param name="e">激发时所带的事件参数.</param>
        public override void AddEditButton_AddClicked(object sender, System.EventArgs e)
        {
            // CommandState is set before NextStepCheck. If a save is started, the Completed
            // handler can then replay Add through ExecuteCommandByCommandState.
            this.CommandState = CommandState.Add;

            this.nextUpStep = this.NextStepCheck();
            // False means nothing was saved: either there were no changes or the user answered No.
            // The switch to Add happens at once, and any edits are discarded.
            if (!this.nextUpStep)
            {
                // 转换成添加状态 在选择的时候会进行添加状态显示
                this.SetEditState(FrmUIBase.EnumDoing.Add);
                this.BindBottomControlsByOperatorRow(null);
            }
        }

        /// <summary>
        /// 编辑按钮操作.
        /// </summary>
        /// <param name="sender">激发者.</param>
        /// <param name="e">激发时所带的事件参数.</param>
        public override void AddEditButton_EditClicked(object sender, System.EventArgs e)
        {
            // Same deferral as Add: Edit is stored first, then replayed after a save, or applied
            // immediately when nothing is saved.
            this.CommandState = CommandState.Edit;
            this.nextUpStep = this.NextStepCheck();
            if (!this.nextUpStep)
            {
                this.SetEditState(FrmUIBase.EnumDoing.Edit);
                this.BindBottomControlsByOperatorRow(this.SelectedOperatorRow);
            }
        }

        /// <summary>
        /// 保存新增.
        /// </summary>
        /// <param name="sender">激发者.</param>
        /// <param name="e">激发时所带的事件参数.</param>
        public override void RightAddEditButton_AddClicked(object sender, System.EventArgs e)
        {
            // Saving an add and saving an edit share one path. currDoing decides whether
            // SysOperatorAdd or SysOperatorModify is sent.
            this.SaveCurrentRow();
        }

        /// <summary>
        /// 保存编辑状态下的客服信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void RightAddEditButton_EditClicked(object sender, System.EventArgs e)
        {
            this.SaveCurrentRow();
        }
        // 保存当前行.
		private void SaveCurrentRow()
		{
            // The special-character scan comes first. The text boxes are then made to check for
            // empty, a second special-character check runs over the whole bottom panel, and only
            // after that is the row built.
            if (this.checkVisit())
            {
                this.hjBottomPanelToolbar1.ClearResponseText();
                this.txtUsername.IsCheckingEmpty = true;
                this.txtDisplayName.IsCheckingEmpty = true;
                this.txtPassword.IsCheckingEmpty = true;
                this.txtRepassword.IsCheckingEmpty = true;
                this.txtEmail.IsCheckingEmpty = true;

                if (ControlCommandCenter.Instance.HasSpecialChar(this.pnlBottom))
                {
                    string errMsg = FunctionUtility.Instance.GetSpecilizeMsgError();
                    this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
                    return;
                }
                // 得到编辑框中输入的新一行
                DataSetOperator.OperatorRow operRow = null;
                ArrayList deptRowsArray = null;
                this.GetOperatorRowByTextBox(ref operRow, ref deptRowsArray);
                // A null row means validation failed and its message is already shown. Nothing is
                // sent and no busy state is started.
                if (operRow == null) return;
                // The busy state started here is ended by StopWorking in the matching Completed
                // handler.
                this.StartSaveWorking(60);
                // 进行添加或者修改操作
                // 添加状态
                if (this.currDoing == FrmUIBase.EnumDoing.Add)
                {
                    // 发送添加一行的信息给服务器
                    if (deptRowsArray != null)
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorAdd(operRow, deptRowsArray.ToArray(typeof(DataSetOperDept.OperDeptRow)) as DataSetOperDept.OperDeptRow[]);
                    else
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorAdd(operRow, null);
                }
                // 修改状态
                else if (currDoing == FrmUIBase.EnumDoing.Edit)
                {
                    // 发送修改一行的信息给服务器
                    if (deptRowsArray != null)
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorModify(operRow, deptRowsArray.ToArray(typeof(DataSetOperDept.OperDeptRow)) as DataSetOperDept.OperDeptRow[]);
                    else
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorModify(operRow, null);
                }
            }
            else
            {
                // Shown when checkVisit finds one of its listed characters in the username,
                // display name or email.
                System.Windows.Forms.MessageBox.Show("不能含有以下非法字符\r\n$;<>~＜＞\\" + "^" + "&", "输入不正确");
            }
		}
        private bool checkVisit()
        {
            // The set includes full-width angle brackets as well as the ASCII ones.
            string a = "$;<>＜＞\\~^&";
            bool flag = true;
            for (int i = 0; i < a.Length; i++)
            {
                if (this.txtUsername.Text.IndexOf(a.ToCharArray()[i]) != -1 || this.txtDisplayName.Text.IndexOf(a.ToCharArray()[i]) != -1 || this.txtEmail.Text.IndexOf(a.ToCharArray()[i]) != -1)
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// 清除当前编辑框的值.
        /// </summary>
        /// <param name="sender">激发者.</param>
        /// <param name="e">激发时所带的事件参数.</param>
        public override void RecallButton_Click(object sender, System.EventArgs e)
        {
            // 绑定当前选中的一行的值，如果有行
            if (this.dataGridViewOperator.Rows.Count == 0)
            {
                // Cancel rebinds before setting the state. SetEditState then runs last and resets
                // the buttons and response text, overriding whatever the ValueChanged events
                // enabled during binding.
                this.BindBottomControlsByOperatorRow(null);
                this.SetEditState(FrmUIBase.EnumDoing.Add);
            }
            else
            {
                this.BindBottomControlsByOperatorRow(this.SelectedOperatorRow);
                this.SetEditState(FrmUIBase.EnumDoing.Edit);
            }

        }
        # endregion

        /// <summary>
        /// 将选定的一行删除.
        /// </summary>
        /// <param name="sender">激发者.</param>
        /// <param name="e">激发时所带的事件参数.</param>
        public override void DeleteButton_Click(object sender, System.EventArgs e)
        {
            this.hjBottomPanelToolbar1.ClearResponseText();
            DataSetOperator.OperatorRow operRow = SelectedOperatorRow;
            if (operRow != null)
            {
                #region 不能删除admin账户
                // The admin account is refused before any dialog is shown.
                if (operRow.Username.ToLower().Trim() == adminName)
                {
                    this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIDelAdminError"));
                    return;
                }
                #endregion
                #region 生成转移操作窗口.
                // Deletion is refused while the operator still has OperatorTelphone rows. In that
                // case no transfer dialog opens.
                if (this.CheckDeleteValue(operRow.ID))
                {
                    DeleteOperator deleteForm = new DeleteOperator();
                    deleteForm.DeleteID = operRow.ID;
                    deleteForm.Text = ResourceHelper.Instance.GetString("SMainUISysOperDelFormCaption", operRow.Name);
                    if (deleteForm.ShowDialog() == DialogResult.OK)
                    {
                        this.StartDeleteWorking(60);
                        // The transfer target chosen in the dialog is sent with the delete. The
                        // local cleanup happens in IhjBusinessControl_SysOperatorDeletedCompleted.
                        this.transferOperID = deleteForm.TransferOperID;
                        // 删除客服，并将其数据转移到选定的客服
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysOperatorDelete(operRow.ID, "", deleteForm.TransferOperID);
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 检查是否可以删除
        /// </summary>
        /// <returns>判断可否删除条件是否满足.</returns>
        private bool CheckDeleteValue(string operID)
        {
            if (operID != null || operID != "")
            {
                string operIDColumn = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.OperIDColumn.ColumnName;
                DataSetOperatorTelphone.OperatorTelphoneDataTable dataTable = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone;
                // Any OperatorTelphone row with this OperID blocks the deletion and shows an error
                // box.
                string checkCondition = operIDColumn + "='" + operID + "'";
                if (dataTable.Select(checkCondition).Length > 0)
                {
                    MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIOperIDIsUsed"));
                    return false;
                }
                else
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 下一步.
        /// </summary>
        /// <param name="sender">激发者.</param>
        /// <param name="e">激发时所带的事件参数.</param>
        private void btnNextStep_Click(object sender, System.EventArgs e)
        {
            // Next is stored first, so a save started by NextStepCheck can replay it. Without a
            // save, the section control executes the target page and CurrSetting is updated at
            // once.
            this.CommandState = CommandState.Next;
            this.nextUpStep = this.NextStepCheck();
            if (!this.nextUpStep)
            {
                this.nextUpStep = false;
                subject.ActiveView.Section.SectionControl.Execute(EnumSystemSetting.页面名称.ToString());
                subject.CurrSetting = EnumSystemSetting.页面名称;
            }
        }

        # region 部门DataGrid中行改变时的处理
        /// <summary>
        /// dataGridViewDepartment中行值改变时激发.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The event data that is associated with the event.</param>
        private void dataGridViewDepartment_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // 单击导致值改变时
            this.SelectedCheckBoxDataGridCell(e.Cell.Row.Index, e.Cell.Column.Key);

            // A relation change is one of the differences checked in Edit, so the buttons are
            // recomputed after every checkbox click.
            this.ChangeControlsState(null, null);
        }
        # endregion

		# region 窗体声明变量=================================

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

        /// <summary>
        /// Hosts the operator grid created in the Load handler, docked to fill.
        /// </summary>
        private System.Windows.Forms.Panel pnlTop;
        private HJHSplitButton hjhSplitButton1;
        private HJPanel pnlBottom;
        private HJBottomPanelToolbar hjBottomPanelToolbar1;
        private HJLabel hjLabel1;
        private HJLabel hjLabel2;
        private HJLabel hjLabel3;
        private HJTextBox txtUsername;
        private HJTextBox txtDisplayName;
        private HJTextBox txtEmail;
        private HJGroupBox hjGroupBox1;
        private HJTextBox txtRepassword;
        private HJTextBox txtPassword;
        private HJLabel hjLabel4;
        private HJLabel hjLabel5;
        private HJPanel hjPanel1;
        private HJLabel hjLabel6;
        private HJRadioButton rbYesManager;
        private HJRadioButton rbNoManager;
        private HJPanel hjPanel2;
        private HJRadioButton rbNormalStatus;
        private HJLabel hjLabel7;
        private HJRadioButton rbForbitStatus;
        private HJLabel hjLabel8;
        private HJLabel lblLastLogin;
        private HJLabel hjLabel10;
        private HJLabel lblLastLogout;
        private HJLabel lblTotalLogin;
        private HJLabel hjLabel13;
        private HJPanel hjPanel3;
        private HJBaseButton btnNextStep;
        private HJPrivouseButton btnPreview;
        private HJNextButton btnNext;
        private HJCancelButton btnCancel;
        private HJDeleteButton btnDelete;
        private HJAddEditButton btnLeftAddEdit;
        private HJAddEditButton btnAddSave;
        private HJLabel hjLabel9;
        /// <summary>
        /// Hosts the department relation grid created in the Load handler.
        /// </summary>
        private HJPanel groupBoxRoles;
        /// <summary>
        /// Besides layout, this wires ValueChanged on the five text boxes and CheckedChanged on the
        /// four radios to ChangeControlsState, and Leave on both password boxes to the length
        /// checks. It also hands the buttons to the base view's AddEditButton, RightAddEditButton,
        /// DeleteButton, RecallButton, NextButton and PrivouseButton; btnCancel is both
        /// CancelButton and RecallButton.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSysOperatorSetting));
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.pnlBottom = new HJMainUI.HJControls.HJPanel();
            this.groupBoxRoles = new HJMainUI.HJControls.HJPanel();
            this.hjPanel3 = new HJMainUI.HJControls.HJPanel();
            this.btnDelete = new HJMainUI.HJControls.HJDeleteButton();
            this.btnAddSave = new HJMainUI.HJControls.HJAddEditButton();
            this.btnCancel = new HJMainUI.HJControls.HJCancelButton();
            this.btnNext = new HJMainUI.HJControls.HJNextButton();
            this.btnPreview = new HJMainUI.HJControls.HJPrivouseButton();
            this.btnNextStep = new HJMainUI.HJControls.HJBaseButton();
            this.btnLeftAddEdit = new HJMainUI.HJControls.HJAddEditButton();
            this.hjPanel1 = new HJMainUI.HJControls.HJPanel();
            this.rbYesManager = new HJMainUI.HJControls.HJRadioButton();
            this.hjLabel6 = new HJMainUI.HJControls.HJLabel();
            this.rbNoManager = new HJMainUI.HJControls.HJRadioButton();
            this.hjGroupBox1 = new HJMainUI.HJControls.HJGroupBox();
            this.txtRepassword = new HJMainUI.HJControls.HJTextBox();
            this.txtPassword = new HJMainUI.HJControls.HJTextBox();
            this.hjLabel4 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel5 = new HJMainUI.HJControls.HJLabel();
            this.txtUsername = new HJMainUI.HJControls.HJTextBox();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.hjBottomPanelToolbar1 = new HJMainUI.HJControls.HJBottomPanelToolbar();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel3 = new HJMainUI.HJControls.HJLabel();
            this.txtDisplayName = new HJMainUI.HJControls.HJTextBox();
            this.txtEmail = new HJMainUI.HJControls.HJTextBox();
            this.hjPanel2 = new HJMainUI.HJControls.HJPanel();
            this.rbNormalStatus = new HJMainUI.HJControls.HJRadioButton();
            this.hjLabel7 = new HJMainUI.HJControls.HJLabel();
            this.rbForbitStatus = new HJMainUI.HJControls.HJRadioButton();
            this.hjLabel8 = new HJMainUI.HJControls.HJLabel();
            this.lblLastLogin = new HJMainUI.HJControls.HJLabel();
            this.hjLabel10 = new HJMainUI.HJControls.HJLabel();
            this.lblLastLogout = new HJMainUI.HJControls.HJLabel();
            this.lblTotalLogin = new HJMainUI.HJControls.HJLabel();
            this.hjLabel13 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel9 = new HJMainUI.HJControls.HJLabel();
            this.pnlBottom.SuspendLayout();
            this.hjPanel3.SuspendLayout();
            this.hjPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).BeginInit();
            this.hjGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisplayName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
            this.hjPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(711, 236);
            this.pnlTop.TabIndex = 0;
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjhSplitButton1.BottomControl = this.pnlBottom;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 236);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(711, 10);
            this.hjhSplitButton1.TabIndex = 1;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.pnlTop;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.groupBoxRoles);
            this.pnlBottom.Controls.Add(this.hjPanel3);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnPreview);
            this.pnlBottom.Controls.Add(this.btnNextStep);
            this.pnlBottom.Controls.Add(this.btnLeftAddEdit);
            this.pnlBottom.Controls.Add(this.hjPanel1);
            this.pnlBottom.Controls.Add(this.hjGroupBox1);
            this.pnlBottom.Controls.Add(this.txtUsername);
            this.pnlBottom.Controls.Add(this.hjLabel1);
            this.pnlBottom.Controls.Add(this.hjBottomPanelToolbar1);
            this.pnlBottom.Controls.Add(this.hjLabel2);
            this.pnlBottom.Controls.Add(this.hjLabel3);
            this.pnlBottom.Controls.Add(this.txtDisplayName);
            this.pnlBottom.Controls.Add(this.txtEmail);
            this.pnlBottom.Controls.Add(this.hjPanel2);
            this.pnlBottom.Controls.Add(this.hjLabel8);
            this.pnlBottom.Controls.Add(this.lblLastLogin);
            this.pnlBottom.Controls.Add(this.hjLabel10);
            this.pnlBottom.Controls.Add(this.lblLastLogout);
            this.pnlBottom.Controls.Add(this.lblTotalLogin);
            this.pnlBottom.Controls.Add(this.hjLabel13);
            this.pnlBottom.Controls.Add(this.hjLabel9);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 246);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(711, 272);
            this.pnlBottom.TabIndex = 0;
            // 
            // groupBoxRoles
            // 
            this.groupBoxRoles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxRoles.Location = new System.Drawing.Point(318, 66);
            this.groupBoxRoles.Name = "groupBoxRoles";
            this.groupBoxRoles.Size = new System.Drawing.Size(280, 116);
            this.groupBoxRoles.TabIndex = 15;
            // 
            // hjPanel3
            // 
            this.hjPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hjPanel3.Controls.Add(this.btnDelete);
            this.hjPanel3.Controls.Add(this.btnAddSave);
            this.hjPanel3.Controls.Add(this.btnCancel);
            this.hjPanel3.Location = new System.Drawing.Point(602, 46);
            this.hjPanel3.Name = "hjPanel3";
            this.hjPanel3.Size = new System.Drawing.Size(104, 114);
            this.hjPanel3.TabIndex = 14;
            // 
            // btnDelete
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDelete.Appearance = appearance1;
            this.btnDelete.AwokeInfor = null;
            this.btnDelete.ControlContainer = null;
            this.btnDelete.DefaultProperty = true;
            this.btnDelete.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDelete.HotTrackAppearance = appearance2;
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnDelete.IsAwoke = true;
            this.btnDelete.Location = new System.Drawing.Point(10, 64);
            this.btnDelete.Name = "btnDelete";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDelete.PressedAppearance = appearance3;
            this.btnDelete.ShowFocusRect = false;
            this.btnDelete.Size = new System.Drawing.Size(80, 24);
            this.btnDelete.SupportThemes = false;
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "删除";
            // 
            // btnAddSave
            // 
            this.btnAddSave.AddEdit = true;
            this.btnAddSave.AddText = "添加";
            this.btnAddSave.EditText = "保存修改";
            this.btnAddSave.Location = new System.Drawing.Point(10, 4);
            this.btnAddSave.Name = "btnAddSave";
            this.btnAddSave.Size = new System.Drawing.Size(80, 24);
            this.btnAddSave.TabIndex = 11;
            // 
            // btnCancel
            // 
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance4.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnCancel.Appearance = appearance4;
            this.btnCancel.ControlContainer = null;
            this.btnCancel.DefaultProperty = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatMode = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.HotTrackAppearance = appearance5;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnCancel.Location = new System.Drawing.Point(10, 34);
            this.btnCancel.Name = "btnCancel";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.PressedAppearance = appearance6;
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.SupportThemes = false;
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消";
            // 
            // btnNext
            // 
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNext.Appearance = appearance7;
            this.btnNext.ControlContainer = null;
            this.btnNext.DefaultProperty = true;
            this.btnNext.FlatMode = true;
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNext.HotTrackAppearance = appearance8;
            this.btnNext.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnNext.Location = new System.Drawing.Point(402, 240);
            this.btnNext.Name = "btnNext";
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNext.PressedAppearance = appearance9;
            this.btnNext.ShowFocusRect = false;
            this.btnNext.Size = new System.Drawing.Size(75, 24);
            this.btnNext.SupportThemes = false;
            this.btnNext.TabIndex = 23;
            this.btnNext.Text = "下一条";
            // 
            // btnPreview
            // 
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance10.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnPreview.Appearance = appearance10;
            this.btnPreview.ControlContainer = null;
            this.btnPreview.DefaultProperty = true;
            this.btnPreview.FlatMode = true;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnPreview.HotTrackAppearance = appearance11;
            this.btnPreview.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnPreview.Location = new System.Drawing.Point(320, 240);
            this.btnPreview.Name = "btnPreview";
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnPreview.PressedAppearance = appearance12;
            this.btnPreview.ShowFocusRect = false;
            this.btnPreview.Size = new System.Drawing.Size(75, 24);
            this.btnPreview.SupportThemes = false;
            this.btnPreview.TabIndex = 22;
            this.btnPreview.Text = "上一条";
            // 
            // btnNextStep
            // 
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance13.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNextStep.Appearance = appearance13;
            this.btnNextStep.ControlContainer = null;
            this.btnNextStep.DefaultProperty = true;
            this.btnNextStep.FlatMode = true;
            appearance14.BackColor = System.Drawing.Color.White;
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNextStep.HotTrackAppearance = appearance14;
            this.btnNextStep.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnNextStep.Location = new System.Drawing.Point(160, 240);
            this.btnNextStep.Name = "btnNextStep";
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNextStep.PressedAppearance = appearance15;
            this.btnNextStep.ShowFocusRect = false;
            this.btnNextStep.Size = new System.Drawing.Size(112, 24);
            this.btnNextStep.SupportThemes = false;
            this.btnNextStep.TabIndex = 21;
            this.btnNextStep.Text = "下一步绑定域名";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // btnLeftAddEdit
            // 
            this.btnLeftAddEdit.AddEdit = true;
            this.btnLeftAddEdit.AddText = "添加客服";
            this.btnLeftAddEdit.EditText = "编辑客服";
            this.btnLeftAddEdit.Location = new System.Drawing.Point(26, 240);
            this.btnLeftAddEdit.Name = "btnLeftAddEdit";
            this.btnLeftAddEdit.Size = new System.Drawing.Size(88, 24);
            this.btnLeftAddEdit.TabIndex = 20;
            // 
            // hjPanel1
            // 
            this.hjPanel1.Controls.Add(this.rbYesManager);
            this.hjPanel1.Controls.Add(this.hjLabel6);
            this.hjPanel1.Controls.Add(this.rbNoManager);
            this.hjPanel1.Location = new System.Drawing.Point(10, 186);
            this.hjPanel1.Name = "hjPanel1";
            this.hjPanel1.Size = new System.Drawing.Size(298, 22);
            this.hjPanel1.TabIndex = 0;
            // 
            // rbYesManager
            // 
            this.rbYesManager.BackColor = System.Drawing.Color.Transparent;
            this.rbYesManager.CheckedValue = "true";
            this.rbYesManager.ColumnName = null;
            this.rbYesManager.ControlText = "false";
            this.rbYesManager.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbYesManager.Location = new System.Drawing.Point(86, 2);
            this.rbYesManager.Name = "rbYesManager";
            this.rbYesManager.Size = new System.Drawing.Size(54, 18);
            this.rbYesManager.TabIndex = 7;
            this.rbYesManager.Text = "是";
            this.rbYesManager.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjLabel6
            // 
            this.hjLabel6.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel6.ColumnName = null;
            this.hjLabel6.ControlText = "系统管理员:";
            this.hjLabel6.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel6.DefaultProperty = true;
            this.hjLabel6.Location = new System.Drawing.Point(4, 4);
            this.hjLabel6.Name = "hjLabel6";
            this.hjLabel6.Size = new System.Drawing.Size(80, 14);
            this.hjLabel6.TabIndex = 0;
            this.hjLabel6.Text = "系统管理员:";
            // 
            // rbNoManager
            // 
            this.rbNoManager.BackColor = System.Drawing.Color.Transparent;
            this.rbNoManager.CheckedValue = "true";
            this.rbNoManager.ColumnName = null;
            this.rbNoManager.ControlText = "false";
            this.rbNoManager.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbNoManager.Location = new System.Drawing.Point(168, 2);
            this.rbNoManager.Name = "rbNoManager";
            this.rbNoManager.Size = new System.Drawing.Size(60, 18);
            this.rbNoManager.TabIndex = 8;
            this.rbNoManager.Text = "否";
            this.rbNoManager.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjGroupBox1
            // 
            this.hjGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance16.BorderColor = System.Drawing.SystemColors.Control;
            appearance16.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox1.Appearance = appearance16;
            this.hjGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BackColor2 = System.Drawing.Color.Transparent;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance17.BorderColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox1.ContentAreaAppearance = appearance17;
            this.hjGroupBox1.Controls.Add(this.txtRepassword);
            this.hjGroupBox1.Controls.Add(this.txtPassword);
            this.hjGroupBox1.Controls.Add(this.hjLabel4);
            this.hjGroupBox1.Controls.Add(this.hjLabel5);
            this.hjGroupBox1.DefaultProperty = true;
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BackColor2 = System.Drawing.Color.Transparent;
            this.hjGroupBox1.HeaderAppearance = appearance18;
            this.hjGroupBox1.Location = new System.Drawing.Point(10, 120);
            this.hjGroupBox1.Name = "hjGroupBox1";
            this.hjGroupBox1.Size = new System.Drawing.Size(294, 64);
            this.hjGroupBox1.SupportThemes = false;
            this.hjGroupBox1.TabIndex = 4;
            this.hjGroupBox1.Text = "设置密码";
            // 
            // txtRepassword
            // 
            this.txtRepassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance19.BorderColor = System.Drawing.SystemColors.Control;
            appearance19.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtRepassword.Appearance = appearance19;
            this.txtRepassword.CheckSpecialChar = false;
            this.txtRepassword.ColumnName = null;
            this.txtRepassword.ControlText = "";
            this.txtRepassword.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtRepassword.DefaultProperty = true;
            this.txtRepassword.EmptyErrMessage = "该项不允许为空！";
            this.txtRepassword.IsCheckingEmpty = false;
            this.txtRepassword.Location = new System.Drawing.Point(72, 40);
            this.txtRepassword.MaxLength = 20;
            this.txtRepassword.Name = "txtRepassword";
            appearance20.BorderColor = System.Drawing.SystemColors.Control;
            appearance20.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtRepassword.NullTextAppearance = appearance20;
            this.txtRepassword.PasswordChar = '*';
            this.txtRepassword.Size = new System.Drawing.Size(208, 21);
            this.txtRepassword.TabIndex = 6;
            this.txtRepassword.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            this.txtRepassword.Leave += new System.EventHandler(this.txtRepassword_Leave);
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance21.BorderColor = System.Drawing.SystemColors.Control;
            appearance21.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtPassword.Appearance = appearance21;
            this.txtPassword.CheckSpecialChar = false;
            this.txtPassword.ColumnName = null;
            this.txtPassword.ControlText = "";
            this.txtPassword.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtPassword.DefaultProperty = true;
            this.txtPassword.EmptyErrMessage = "该项不允许为空！";
            this.txtPassword.IsCheckingEmpty = false;
            this.txtPassword.Location = new System.Drawing.Point(72, 16);
            this.txtPassword.MaxLength = 32;
            this.txtPassword.Name = "txtPassword";
            appearance22.BorderColor = System.Drawing.SystemColors.Control;
            appearance22.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtPassword.NullTextAppearance = appearance22;
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(208, 21);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            this.txtPassword.Leave += new System.EventHandler(this.txtPassword_Leave);
            // 
            // hjLabel4
            // 
            this.hjLabel4.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel4.ColumnName = null;
            this.hjLabel4.ControlText = "密    码:";
            this.hjLabel4.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel4.DefaultProperty = true;
            this.hjLabel4.Location = new System.Drawing.Point(6, 20);
            this.hjLabel4.Name = "hjLabel4";
            this.hjLabel4.Size = new System.Drawing.Size(66, 12);
            this.hjLabel4.TabIndex = 1;
            this.hjLabel4.Text = "密    码:";
            // 
            // hjLabel5
            // 
            this.hjLabel5.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel5.ColumnName = null;
            this.hjLabel5.ControlText = "重复密码:";
            this.hjLabel5.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel5.DefaultProperty = true;
            this.hjLabel5.Location = new System.Drawing.Point(6, 44);
            this.hjLabel5.Name = "hjLabel5";
            this.hjLabel5.Size = new System.Drawing.Size(66, 12);
            this.hjLabel5.TabIndex = 1;
            this.hjLabel5.Text = "重复密码:";
            // 
            // txtUsername
            // 
            this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance23.BorderColor = System.Drawing.SystemColors.Control;
            appearance23.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtUsername.Appearance = appearance23;
            this.txtUsername.CheckSpecialChar = false;
            this.txtUsername.ColumnName = null;
            this.txtUsername.ControlText = "";
            this.txtUsername.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtUsername.DefaultProperty = true;
            this.txtUsername.EmptyErrMessage = "该项不允许为空！";
            this.txtUsername.IsCheckingEmpty = false;
            this.txtUsername.Location = new System.Drawing.Point(76, 48);
            this.txtUsername.Name = "txtUsername";
            appearance24.BorderColor = System.Drawing.SystemColors.Control;
            appearance24.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtUsername.NullTextAppearance = appearance24;
            this.txtUsername.Size = new System.Drawing.Size(228, 21);
            this.txtUsername.TabIndex = 1;
            this.txtUsername.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "用 户 ID:";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(10, 52);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(66, 12);
            this.hjLabel1.TabIndex = 1;
            this.hjLabel1.Text = "用 户 ID:";
            // 
            // hjBottomPanelToolbar1
            // 
            this.hjBottomPanelToolbar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjBottomPanelToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hjBottomPanelToolbar1.Location = new System.Drawing.Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new System.Drawing.Size(711, 42);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            // 
            // hjLabel2
            // 
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "显示名称:";
            this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(10, 76);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(66, 12);
            this.hjLabel2.TabIndex = 1;
            this.hjLabel2.Text = "显示名称:";
            // 
            // hjLabel3
            // 
            this.hjLabel3.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel3.ColumnName = null;
            this.hjLabel3.ControlText = "电子邮件:";
            this.hjLabel3.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel3.DefaultProperty = true;
            this.hjLabel3.Location = new System.Drawing.Point(10, 100);
            this.hjLabel3.Name = "hjLabel3";
            this.hjLabel3.Size = new System.Drawing.Size(66, 12);
            this.hjLabel3.TabIndex = 1;
            this.hjLabel3.Text = "电子邮件:";
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance25.BorderColor = System.Drawing.SystemColors.Control;
            appearance25.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtDisplayName.Appearance = appearance25;
            this.txtDisplayName.CheckSpecialChar = false;
            this.txtDisplayName.ColumnName = null;
            this.txtDisplayName.ControlText = "";
            this.txtDisplayName.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtDisplayName.DefaultProperty = true;
            this.txtDisplayName.EmptyErrMessage = "该项不允许为空！";
            this.txtDisplayName.IsCheckingEmpty = false;
            this.txtDisplayName.Location = new System.Drawing.Point(76, 72);
            this.txtDisplayName.MaxLength = 20;
            this.txtDisplayName.Name = "txtDisplayName";
            appearance26.BorderColor = System.Drawing.SystemColors.Control;
            appearance26.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtDisplayName.NullTextAppearance = appearance26;
            this.txtDisplayName.Size = new System.Drawing.Size(228, 21);
            this.txtDisplayName.TabIndex = 2;
            this.txtDisplayName.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance27.BorderColor = System.Drawing.SystemColors.Control;
            appearance27.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtEmail.Appearance = appearance27;
            this.txtEmail.CheckSpecialChar = false;
            this.txtEmail.ColumnName = null;
            this.txtEmail.ControlText = "";
            this.txtEmail.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtEmail.DefaultProperty = true;
            this.txtEmail.EmptyErrMessage = "该项不允许为空！";
            this.txtEmail.IsCheckingEmpty = false;
            this.txtEmail.Location = new System.Drawing.Point(76, 96);
            this.txtEmail.MaxLength = 50;
            this.txtEmail.Name = "txtEmail";
            appearance28.BorderColor = System.Drawing.SystemColors.Control;
            appearance28.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtEmail.NullTextAppearance = appearance28;
            this.txtEmail.Size = new System.Drawing.Size(228, 21);
            this.txtEmail.TabIndex = 3;
            this.txtEmail.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjPanel2
            // 
            this.hjPanel2.Controls.Add(this.rbNormalStatus);
            this.hjPanel2.Controls.Add(this.hjLabel7);
            this.hjPanel2.Controls.Add(this.rbForbitStatus);
            this.hjPanel2.Location = new System.Drawing.Point(10, 210);
            this.hjPanel2.Name = "hjPanel2";
            this.hjPanel2.Size = new System.Drawing.Size(298, 22);
            this.hjPanel2.TabIndex = 10;
            // 
            // rbNormalStatus
            // 
            this.rbNormalStatus.BackColor = System.Drawing.Color.Transparent;
            this.rbNormalStatus.CheckedValue = "true";
            this.rbNormalStatus.ColumnName = null;
            this.rbNormalStatus.ControlText = "false";
            this.rbNormalStatus.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbNormalStatus.Location = new System.Drawing.Point(86, 2);
            this.rbNormalStatus.Name = "rbNormalStatus";
            this.rbNormalStatus.Size = new System.Drawing.Size(60, 18);
            this.rbNormalStatus.TabIndex = 9;
            this.rbNormalStatus.Text = "正常";
            this.rbNormalStatus.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjLabel7
            // 
            this.hjLabel7.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel7.ColumnName = null;
            this.hjLabel7.ControlText = "客服状态:";
            this.hjLabel7.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel7.DefaultProperty = true;
            this.hjLabel7.Location = new System.Drawing.Point(4, 4);
            this.hjLabel7.Name = "hjLabel7";
            this.hjLabel7.Size = new System.Drawing.Size(78, 14);
            this.hjLabel7.TabIndex = 0;
            this.hjLabel7.Text = "客服状态:";
            // 
            // rbForbitStatus
            // 
            this.rbForbitStatus.BackColor = System.Drawing.Color.Transparent;
            this.rbForbitStatus.CheckedValue = "true";
            this.rbForbitStatus.ColumnName = null;
            this.rbForbitStatus.ControlText = "false";
            this.rbForbitStatus.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbForbitStatus.Location = new System.Drawing.Point(168, 2);
            this.rbForbitStatus.Name = "rbForbitStatus";
            this.rbForbitStatus.Size = new System.Drawing.Size(62, 18);
            this.rbForbitStatus.TabIndex = 10;
            this.rbForbitStatus.Text = "禁用";
            this.rbForbitStatus.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjLabel8
            // 
            this.hjLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hjLabel8.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel8.ColumnName = null;
            this.hjLabel8.ControlText = "上次登录:";
            this.hjLabel8.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel8.DefaultProperty = true;
            this.hjLabel8.Location = new System.Drawing.Point(318, 186);
            this.hjLabel8.Name = "hjLabel8";
            this.hjLabel8.Size = new System.Drawing.Size(66, 12);
            this.hjLabel8.TabIndex = 1;
            this.hjLabel8.Text = "上次登录:";
            // 
            // lblLastLogin
            // 
            this.lblLastLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblLastLogin.ColumnName = null;
            this.lblLastLogin.ControlText = "时间";
            this.lblLastLogin.DataType = HJMainUI.HJControls.HJDataType.String;
            this.lblLastLogin.DefaultProperty = true;
            this.lblLastLogin.Location = new System.Drawing.Point(384, 186);
            this.lblLastLogin.Name = "lblLastLogin";
            this.lblLastLogin.Size = new System.Drawing.Size(222, 12);
            this.lblLastLogin.TabIndex = 1;
            this.lblLastLogin.Text = "时间";
            // 
            // hjLabel10
            // 
            this.hjLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hjLabel10.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel10.ColumnName = null;
            this.hjLabel10.ControlText = "上次退出:";
            this.hjLabel10.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel10.DefaultProperty = true;
            this.hjLabel10.Location = new System.Drawing.Point(318, 204);
            this.hjLabel10.Name = "hjLabel10";
            this.hjLabel10.Size = new System.Drawing.Size(66, 12);
            this.hjLabel10.TabIndex = 1;
            this.hjLabel10.Text = "上次退出:";
            // 
            // lblLastLogout
            // 
            this.lblLastLogout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastLogout.BackColor = System.Drawing.Color.Transparent;
            this.lblLastLogout.ColumnName = null;
            this.lblLastLogout.ControlText = "时间";
            this.lblLastLogout.DataType = HJMainUI.HJControls.HJDataType.String;
            this.lblLastLogout.DefaultProperty = true;
            this.lblLastLogout.Location = new System.Drawing.Point(384, 204);
            this.lblLastLogout.Name = "lblLastLogout";
            this.lblLastLogout.Size = new System.Drawing.Size(222, 12);
            this.lblLastLogout.TabIndex = 1;
            this.lblLastLogout.Text = "时间";
            // 
            // lblTotalLogin
            // 
            this.lblTotalLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalLogin.ColumnName = null;
            this.lblTotalLogin.ControlText = "总计登录";
            this.lblTotalLogin.DataType = HJMainUI.HJControls.HJDataType.String;
            this.lblTotalLogin.DefaultProperty = true;
            this.lblTotalLogin.Location = new System.Drawing.Point(384, 222);
            this.lblTotalLogin.Name = "lblTotalLogin";
            this.lblTotalLogin.Size = new System.Drawing.Size(222, 12);
            this.lblTotalLogin.TabIndex = 1;
            this.lblTotalLogin.Text = "总计登录";
            // 
            // hjLabel13
            // 
            this.hjLabel13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hjLabel13.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel13.ColumnName = null;
            this.hjLabel13.ControlText = "总计登录:";
            this.hjLabel13.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel13.DefaultProperty = true;
            this.hjLabel13.Location = new System.Drawing.Point(318, 222);
            this.hjLabel13.Name = "hjLabel13";
            this.hjLabel13.Size = new System.Drawing.Size(66, 12);
            this.hjLabel13.TabIndex = 1;
            this.hjLabel13.Text = "总计登录:";
            // 
            // hjLabel9
            // 
            this.hjLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hjLabel9.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel9.ColumnName = null;
            this.hjLabel9.ControlText = "类别权限设置:";
            this.hjLabel9.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel9.DefaultProperty = true;
            this.hjLabel9.Location = new System.Drawing.Point(318, 50);
            this.hjLabel9.Name = "hjLabel9";
            this.hjLabel9.Size = new System.Drawing.Size(82, 12);
            this.hjLabel9.TabIndex = 1;
            this.hjLabel9.Text = "类别权限设置:";
            // 
            // FrmSysOperatorSetting
            // 
            this.AddEditButton = this.btnLeftAddEdit;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(711, 518);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.pnlBottom);
            this.DeleteButton = this.btnDelete;
            this.Name = "FrmSysOperatorSetting";
            this.NextButton = this.btnNext;
            this.PrivouseButton = this.btnPreview;
            this.RecallButton = this.btnCancel;
            this.RightAddEditButton = this.btnAddSave;
            this.Load += new System.EventHandler(this.FrmSysOperatorSetting_Load);
            this.pnlBottom.ResumeLayout(false);
            this.hjPanel3.ResumeLayout(false);
            this.hjPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).EndInit();
            this.hjGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtRepassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisplayName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
            this.hjPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #endregion

        private void txtPassword_Leave(object sender, EventArgs e)
        {
            // A non-empty password shorter than 6 characters is cleared and focus returns to the
            // box, while an empty box is allowed so Edit can keep the stored password. For
            // example, "abc" is cleared and "abcdef" is kept. Clearing fires ValueChanged, which
            // re-runs ChangeControlsState.
            if (this.txtPassword.Text.Length < 6 && this.txtPassword.Text != string.Empty)
            {
                this.txtPassword.Text = "";
                this.txtPassword.Focus();

                this.hjBottomPanelToolbar1.SetResponseText(true, "密码长度不够!");
            }
        }

        private void txtRepassword_Leave(object sender, EventArgs e)
        {
            // Applies the same rule to the repeat box, so a short entry there is cleared
            // separately. The match check in GetOperatorRowByTextBox then fails until both are
            // re-entered.
            if (this.txtRepassword.Text.Length < 6 && this.txtRepassword.Text != string.Empty)
            {
                this.txtRepassword.Text = "";
                this.txtRepassword.Focus();

                this.hjBottomPanelToolbar1.SetResponseText(true, "密码长度不够!");
            }
        }

    }
}

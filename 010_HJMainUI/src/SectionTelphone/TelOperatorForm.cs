/*
 * Lets the user link an operator to a telephone number, shown in a grid bound to the shared local
 * OperatorTelphone table. On load, InitData builds the grid and fills both combo boxes, and
 * InitEvent subscribes to combo changes, global telephone changes and the business layer's add,
 * modify and delete completion events. Row selection sets the shared currDoing to Add or Edit.
 * SetEditState then sets the buttons, and ChangeControlsState re-enables Save and Cancel as the
 * combos change. Saves and deletes are sent to the business layer, and the local table changes
 * only in the completion handlers, after a success reply.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using HJMainUI.HJControls;
using HJMainUI.HJOutLook;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using HJCommon.Helper;
using HJCommon.DataAccess;

namespace HJMainUI.SectionTelphone
{
	public class TelOperatorForm: OutLookViewbase
	{
        private HJPanel pnlTop;
        private HJHSplitButton hjhSplitButton1;
        private HJPanel pnlBottom;
        private HJPanel pnlButtons;
        private HJAddEditButton btnAddSave;
        private HJCancelButton btnCancel;
        private HJDeleteButton btnDelete;
        private HJBottomPanelToolbar hjBottomPanelToolbar1;
        private HJLabel label_Rich;
        private HJLabel label_Phone;
        private HJControls.HJUserRoleControl.HJManagedOperator cmbOperator;
        private HJAddEditButton btnLeftAddEdit;
        private HJNextButton btnNext;
        private HJPrivouseButton btnPreview;
        public HJControls.HJUserRoleControl.HJTelphone cmbTelphone;
        private HJRichDataGrid dataGridVoipPhone;
        /// <summary>
        /// Default view of the shared local table. Rows that the completion handlers add or remove
        /// appear in the grid without rebinding.
        /// </summary>
        private DataView dv;

        #region 属性

        /// <summary>
        /// Casts the grid's current row. It is null when no row is current, and every Add/Edit
        /// choice in this form depends on that null check.
        /// </summary>
        DataSetOperatorTelphone.OperatorTelphoneRow SelectedVoipRow
        {
            get
            {
                return dataGridVoipPhone.CurrentRowFromDataView as DataSetOperatorTelphone.OperatorTelphoneRow;
            }
        }

        #endregion

        #region 控件事件

        #region 窗体加载事件

		public TelOperatorForm()
		{
			InitializeComponent();
			Caption = "座席设置";
		}

        /// <summary>
        /// InitData must run first because it creates the grid that SelectedVoipRow and
        /// SetEditState read. The last call passes nulls only to derive the starting Add or Edit
        /// state from whatever row is current.
        /// </summary>
        private void TelOperatorForm_Load(object sender, EventArgs e)
        {
            InitData();

            InitEvent();

            DataGrid_AfterSelectChange(null, null);
        }

        private void InitData()
        {
            // The grid is built in code rather than in the designer, then docked into pnlTop,
            // which InitializeComponent leaves empty.
            dataGridVoipPhone = new HJRichDataGrid();
            dataGridVoipPhone.TableName = "OperatorTelphone";
            dataGridVoipPhone.Create();
            dv = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.DefaultView;
            dataGridVoipPhone.DataSource = dv;
            pnlTop.Controls.Add(dataGridVoipPhone);
            dataGridVoipPhone.Dock = DockStyle.Fill;

            cmbOperator.DefaultRowText = "--请选择客服--";
            cmbOperator.InitializeOperator();

            cmbTelphone.DefaultRowText = "--请选择电话--";
            cmbTelphone.InitializeTelphone();

            DataGrid = dataGridVoipPhone;
        }

        private void InitEvent()
        {
            // Keeps the Telphone display column of bound rows in step when a telephone changes
            // elsewhere in the program.
            FunctionUtility.Instance.CurrentTelphoneChanged += new FunctionUtility.CurrentTelphoneChangedEventHandler(Instance_CurrentTelphoneChanged);
            AddRemoveComBoxValueChanged(true);

            // Add, modify and delete are asynchronous: the request methods return at once, and the
            // outcome arrives through these handlers, which also call StopWorking.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipOperatorAddCompleted += new HJCommon.HJBusiness.VoipOperatorAddCompletedEventHandler(IhjBusinessControl_VoipOperatorAddCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipOperatorModifyCompleted += new HJCommon.HJBusiness.VoipOperatorModifyCompletedEventHandler(IhjBusinessControl_VoipOperatorModifyCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipOperatorDeleteCompleted += new HJCommon.HJBusiness.VoipOperatorDeleteCompletedEventHandler(IhjBusinessControl_VoipOperatorDeleteCompleted);
        }

        #region AddRemoveValueChanged

        /// <summary>
        /// Given a row, this locks the operator combo so only the phone can change, then shows the
        /// row's values. Given null, it unlocks the operator combo and resets both combos to index
        /// 0, the placeholder row whose value is DefaultRowID.
        /// </summary>
        private void BindTextBoxByVoipRow(DataSetOperatorTelphone.OperatorTelphoneRow voipRow)
        {
            if (voipRow != null)
            {
                cmbOperator.Enabled = false;
                cmbOperator.Value = voipRow.OperID;
                cmbTelphone.Value = voipRow.Number800;
            }
            else
            {
                cmbOperator.Enabled = true;
                cmbOperator.SelectedIndex = 0;
                cmbTelphone.SelectedIndex = 0;
            }

        }

        #endregion

        #endregion

        #endregion

        #region 右方窗体菜单
        /// <summary>
        /// 检查添加和编辑区域内的客服和电话是否有空值
        /// 若有，则重置为第一个不可见的值（即显示为《默认》选项）
        /// </summary>
        private void CheckComBoxNullValue()
        {
            // The handler is detached around each reset. Setting SelectedIndex raises
            // ValueChanged, and ChangeControlsState calls this method, so leaving it attached
            // would re-enter it.
            if (cmbOperator.Value == null)
            {
                AddRemoveComBoxValueChanged(false);
                cmbOperator.SelectedIndex = 0;//显示《默认》
                AddRemoveComBoxValueChanged(true);
            }
            if (cmbTelphone.Value == null)
            {
                AddRemoveComBoxValueChanged(false);
                cmbTelphone.SelectedIndex = 0;//显示《默认》
                AddRemoveComBoxValueChanged(true);
            }
        }

        /// <summary>
        /// Calls are paired as false then true. Two true calls in a row would attach the handler
        /// twice and run it twice per change.
        /// </summary>
        private void AddRemoveComBoxValueChanged(bool add)
        {
            if (add)
            {
                cmbTelphone.ValueChanged += ChangeControlsState;
                cmbOperator.ValueChanged += ChangeControlsState;
            }
            else
            {
                cmbTelphone.ValueChanged -= ChangeControlsState;
                cmbOperator.ValueChanged -= ChangeControlsState;
            }
        }

        /// <summary>
        /// Runs on grid selection changes and is called with nulls from Load and from the delete
        /// handler. No current row means Add mode, otherwise Edit. The state is set before binding,
        /// so the combos reset in Add mode and then take the row's values in Edit mode.
        /// </summary>
        public override void DataGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            DataSetOperatorTelphone.OperatorTelphoneRow selectedVoip = this.SelectedVoipRow;
            if (selectedVoip == null)
            {
                currDoing = EnumDoing.Add;
                SetEditState(currDoing);
            }
            else
            {
                currDoing = EnumDoing.Edit;
                SetEditState(currDoing);
            }
            this.BindTextBoxByVoipRow(selectedVoip);
        }

        /// <summary>
        /// Central button table. In Add mode the combos are enabled and reset, Save starts disabled
        /// until ChangeControlsState sees both combos chosen, and Cancel is enabled only if the
        /// grid has a row to return to. In Edit mode Save and Cancel start disabled until a value
        /// differs, and Delete is enabled.
        /// </summary>
        protected override void SetEditState(EnumDoing newDoing)
        {
            currDoing = newDoing;
            bool edit = (newDoing == EnumDoing.Edit);
            //对点击当前编辑后，清掉显示信息区显示的文字
            this.hjBottomPanelToolbar1.ClearResponseText();

            if (newDoing == EnumDoing.Add)
            {
                this.btnLeftAddEdit.AddEdit = false;
                this.cmbOperator.Enabled = true;
                this.cmbTelphone.Enabled = true;
                this.cmbOperator.Focus();
                this.cmbOperator.SelectedIndex = 0;
                this.cmbTelphone.SelectedIndex = 0;

                if (this.dataGridVoipPhone.Rows.Count > 0)
                {
                    this.btnLeftAddEdit.AddEdit = false;
                    this.btnCancel.Enabled = true;
                }
                else
                {
                    this.btnLeftAddEdit.Enabled = false;
                    this.btnCancel.Enabled = false;
                }

                this.btnAddSave.AddEdit = true;
                this.btnAddSave.Enabled = false;
                this.btnDelete.Enabled = false;
                this.hjBottomPanelToolbar1.SetTips("请选择客服并输入电话号码，单击“添加”新建");

            }
            else if (newDoing == EnumDoing.Edit)
            {
                this.btnLeftAddEdit.AddEdit = true;
                this.btnLeftAddEdit.Enabled = true;
                this.btnAddSave.AddEdit = false;
                this.btnAddSave.Enabled = false;
                this.btnCancel.Enabled = false;
                this.btnDelete.Enabled = true;
                this.hjBottomPanelToolbar1.SetTips("请修改电话号码，单击“保存修改”完成");
            }
            // Navigation example: with 0 or 1 rows both buttons are off. With 3 rows, active index
            // 0 gives Previous off and Next on, and index 2 gives Previous on and Next off. Index
            // 1, or no active row, turns both on.
            if (this.dataGridVoipPhone.Rows.Count <= 1)
            {
                this.btnPreview.Enabled = false;
                this.btnNext.Enabled = false;
            }
            else
            {
                if ((this.dataGridVoipPhone.ActiveRow != null) && (this.dataGridVoipPhone.ActiveRow.Index == 0))
                {
                    this.btnPreview.Enabled = false;
                    this.btnNext.Enabled = true;
                }
                else if ((this.dataGridVoipPhone.ActiveRow != null) && (this.dataGridVoipPhone.ActiveRow.Index == this.dataGridVoipPhone.Rows.Count - 1))
                {
                    this.btnPreview.Enabled = true;
                    this.btnNext.Enabled = false;
                }
                else
                {
                    this.btnNext.Enabled = true;
                    this.btnPreview.Enabled = true;
                }
            }
            if (edit)
            {
                hjBottomPanelToolbar1.SetStepCaption("请修改电话号码，单击“保存修改”完成"); 
            }
            else
            {
                hjBottomPanelToolbar1.SetStepCaption("请选择客服并输入电话号码，单击“添加”新建");
            }
        }
        #endregion

        #region override OutlookViewbase
        /// <summary>
        /// Both the Add and Edit states of the right-hand button go through SaveCurrentRow, which
        /// branches on currDoing.
        /// </summary>
        public override void RightAddEditButton_AddClicked(object sender, EventArgs e)
        {
            this.SaveCurrentRow();
        }

        public override void RightAddEditButton_EditClicked(object sender, EventArgs e)
        {
            this.SaveCurrentRow();
        }

        /// <summary>
        /// Forces Add mode and clears the combos even when a grid row is still selected.
        /// </summary>
        public override void AddEditButton_AddClicked(object sender, EventArgs e)
        {
            this.currDoing = EnumDoing.Add;
            this.SetEditState(EnumDoing.Add);
            this.BindTextBoxByVoipRow(null);
        }

        public override void AddEditButton_EditClicked(object sender, EventArgs e)
        {
            this.currDoing = EnumDoing.Edit;
            this.SetEditState(EnumDoing.Edit);
            this.BindTextBoxByVoipRow(this.SelectedVoipRow);
        }

        /// <summary>
        /// With an empty grid there is no row to return to, so the form stays in Add mode.
        /// Otherwise it goes back to Edit with the selected row's values, or reset combos if no row
        /// is current.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            if (this.dataGridVoipPhone.Rows.Count == 0)
            {
                this.SetEditState(EnumDoing.Add);
                this.BindTextBoxByVoipRow(null);
            }
            else
            {
                this.SetEditState(EnumDoing.Edit);
                BindTextBoxByVoipRow(this.SelectedVoipRow);
            }
        }

        /// <summary>
        /// After the user confirms, the busy state starts. The row is removed from the local table
        /// only when the delete completion handler reports success.
        /// </summary>
        public override void DeleteButton_Click(object sender, EventArgs e)
        {
            DataSetOperatorTelphone.OperatorTelphoneRow selectedVoip = this.SelectedVoipRow;
            if (selectedVoip == null) return;

            if (DialogResult.Yes == MsgBoxHelper.ShowYesNoQuestion(ResourceHelper.Instance.GetString("SMainUIVoipOperatorTelphone")))
            {
                this.StartDeleteWorking(30);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipOperatorDelete(SelectedVoipRow.ID);
            }
        }

        #endregion

        #region 功能函数

        /// <summary>
        /// Checks run in order: operator placeholder, then phone placeholder, then in Add mode a
        /// duplicate check. Each failure only shows a message and sends nothing.
        /// </summary>
        private void SaveCurrentRow()
        {
            if (cmbOperator.Value.ToString() == DataAccessHelper.Instance.AccessCenter.DefaultRowID)
            {
                hjBottomPanelToolbar1.SetResponseText(true, "请选择客服！");
            }
            else if (cmbTelphone.Value.ToString() == DataAccessHelper.Instance.AccessCenter.DefaultRowID)
            {
                hjBottomPanelToolbar1.SetResponseText(true, "请选择电话！");
            }
            else
            {
                //如果是添加操作 
                if (currDoing == EnumDoing.Add)
                {
                    //查找是否有已经为该客服绑定的电话
                    DataRowCollection operTels = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.Rows;
                    // Only an exact operator plus number pair blocks the add. The same operator
                    // with a different number passes this loop.
                    foreach (DataSetOperatorTelphone.OperatorTelphoneRow operTel in operTels)
                    {
                        //如果查找到，则告诉用户，不应添加
                        if (operTel.OperID == cmbOperator.Value.ToString() && operTel.Number800 == cmbTelphone.Value.ToString())
                        {
                            hjBottomPanelToolbar1.SetResponseText(true, "该客服已经绑定了电话,要想修改电话，请编辑修改！");
                            return;
                        }
                    }
                }
                // A detached new row used only to carry values to the business call. It is not
                // added to the table here.
                DataSetOperatorTelphone.OperatorTelphoneRow row = this.GetVoipRowByTextBox();


                hjBottomPanelToolbar1.SetResponseText(false, "");
                // The busy state starts before the request and ends in the matching completion
                // handler.
                if (currDoing == EnumDoing.Add)
                {
                    //如果是增加，add操作
                    this.StartSaveWorking(120);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipOperatorAdd(row.OperID, row.Number800);
                }
                else if (currDoing == EnumDoing.Edit)
                {
                    //如果是编辑，modify操作
                    this.StartSaveWorking(120);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipOperatorModify(row.ID, row.OperID, row.Number800);
                }
            }
        }

        /// <summary>
        /// An enabled Save button means input is pending. AddEdit true selects the add prompt and
        /// false the modify prompt. Answering Yes saves and returns true, No returns false, and
        /// nothing pending also returns false.
        /// </summary>
        protected override bool NextStepCheck()
        {
            string msg = "";
            if (this.btnAddSave.AddEdit && this.btnAddSave.Enabled)
            {
                msg = ResourceHelper.Instance.GetString("FrmSysDepartmentSettingAddAwoke");

                if (DialogResult.Yes == MsgBoxHelper.ShowYesNoQuestion(msg))
                {
                    this.SaveCurrentRow();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if ((!this.btnAddSave.AddEdit) && this.btnAddSave.Enabled)
            {
                msg = ResourceHelper.Instance.GetString("FrmSysDepartmentSettingUpdateAwoke");

                if (DialogResult.Yes == MsgBoxHelper.ShowYesNoQuestion(msg))
                {
                    this.SaveCurrentRow();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        #region 获取客服电话

        /// <summary>
        /// ItemArray copies every column of the selected row, including ID, so a modify keeps the
        /// row's ID. OperID and Number800 are then overwritten with the combo values. In Add mode a
        /// copied ID is ignored, because only OperID and Number800 are sent and the add handler
        /// replaces ID.
        /// </summary>
        private DataSetOperatorTelphone.OperatorTelphoneRow GetVoipRowByTextBox()
        {
            DataSetOperatorTelphone.OperatorTelphoneRow selectedVoip = this.SelectedVoipRow;
            DataSetOperatorTelphone.OperatorTelphoneRow row = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.NewOperatorTelphoneRow();
            if (selectedVoip != null) row.ItemArray = selectedVoip.ItemArray;

            row.OperID = cmbOperator.Value.ToString();
            row.Number800 = cmbTelphone.Value.ToString();
            return row;
        }

        #endregion

        #endregion

        #region VoipOperator Event

        /// <summary>
        /// The row is rebuilt from the combos, so they must still hold the submitted values, which
        /// they do because nothing resets them before this point. The server ID and the display
        /// columns Telphone and OperName are filled before the row is added and selected. The form
        /// then returns to Add mode with cleared combos. On error the input stays for a retry.
        /// </summary>
        private void IhjBusinessControl_VoipOperatorAddCompleted(string errMsg,string id)
        {
            this.StopWorking();

            if (errMsg.Length == 0)
            {
                DataSetOperatorTelphone.OperatorTelphoneRow row = GetVoipRowByTextBox();
                row.ID = id;
                row.Telphone = FunctionUtility.Instance.GetTelephoneBy800Number(row.Number800);
                row.OperName = AuthorizationHelper.Instance.GetUserNameByID(row.OperID);
                DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.AddOperatorTelphoneRow(row);
                dataGridVoipPhone.SelectCurrentRow(new string[] { row.ID });
                this.SetEditState(EnumDoing.Add);
                this.BindTextBoxByVoipRow(null);
                hjBottomPanelToolbar1.SetResponseText(false, "添加成功");
            }
            else
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }

        /// <summary>
        /// Updates the selected row in place, which assumes the selection has not changed since the
        /// save was sent. Edit state is then reapplied, so Save and Cancel go off now that the
        /// values match.
        /// </summary>
        private void IhjBusinessControl_VoipOperatorModifyCompleted(string errMsg)
        {
            this.StopWorking();

            if (errMsg.Length == 0)
            {
                DataSetOperatorTelphone.OperatorTelphoneRow row = this.SelectedVoipRow;
                row.OperID = cmbOperator.Value.ToString();
                row.Number800 = cmbTelphone.Value.ToString();
                row.Telphone = FunctionUtility.Instance.GetTelephoneBy800Number(row.Number800);
                row.OperID = cmbOperator.Value.ToString();
                this.SetEditState(EnumDoing.Edit);
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIVoipOperModifySuccess"));
            }
            else
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }


        /// <summary>
        /// Any non-empty message is treated as a failure. The row is found by the returned ID, not
        /// by the current selection.
        /// </summary>
        private void IhjBusinessControl_VoipOperatorDeleteCompleted(string errMsg, string id)
        {
            this.StopWorking();

            if (errMsg != "")
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
            else
            {
                DataSetOperatorTelphone.OperatorTelphoneRow rowToDelete = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.FindByID(id);
                if (rowToDelete != null)
                {
                    // The active index is captured before removal. Example: rows A, B, C with B
                    // active at index 1; deleting B reactivates index 1, which is now C. With
                    // index 0 or no active row, the state is recomputed instead.
                    int oldIndex = -1;
                    if (dataGridVoipPhone.ActiveRow != null)
                        oldIndex = dataGridVoipPhone.ActiveRow.Index;

                    DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.RemoveOperatorTelphoneRow(rowToDelete);

                    if (oldIndex > 0)
                        dataGridVoipPhone.ActiveCurrentRow(oldIndex);
                    else
                        this.DataGrid_AfterSelectChange(null, null);

                    hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUICommonDelSuccess"));
                }
            }
        }

        /// <summary>
        /// Handler for both combos' ValueChanged. In Edit mode, Save and Cancel are enabled only
        /// when either combo differs from the selected row. In Add mode, Cancel is on if the grid
        /// has rows or either combo is off its placeholder, and Save needs both off the
        /// placeholder. Example: empty grid, operator chosen, phone still default gives Cancel on
        /// and Save off.
        /// </summary>
        private void ChangeControlsState(object sender, EventArgs e)
        {
            //第一步，判断操作是否因控件值选有空而导致的
            CheckComBoxNullValue();
            //然后再获取当前行
            DataSetOperatorTelphone.OperatorTelphoneRow selectedVoip = this.SelectedVoipRow;

            //若是《编辑》状态
            if (currDoing == EnumDoing.Edit && selectedVoip != null)
            {
                //默认---不允许---保存
                bool valueChanged = false;
                //下面判断所选行的每一项，再与当前修改的值是否一致，不一致则 --允许--保存
                if (cmbOperator.Value.ToString() != selectedVoip.OperID || cmbTelphone.Value.ToString() != selectedVoip.Number800)
                    valueChanged = true;

                btnAddSave.Enabled = valueChanged;
                btnCancel.Enabled = valueChanged;
            }
            //否则，若当前是《添加》状态
            else if (currDoing == EnumDoing.Add)
            {
                //若器已添加行不为空
                if (dataGridVoipPhone.Rows.Count > 0)
                {
                    //则允许取消
                    btnCancel.Enabled = true;
                }
                else
                {
                    //若客服不等于“默认”，电话不等于“默认”
                    if (cmbOperator.Value.ToString() != DataAccessHelper.Instance.AccessCenter.DefaultRowID || cmbTelphone.Value.ToString() != DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                            //允许取消
                            btnCancel.Enabled = true;
                    else
                        //否则，客服和电话都是“默认”时不允许
                        btnCancel.Enabled = false;
                }
                //当客服和电话都不是“默认”则允许添加
                if (cmbOperator.Value.ToString() != DataAccessHelper.Instance.AccessCenter.DefaultRowID && cmbTelphone.Value.ToString() != DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                    btnAddSave.Enabled = true;
                //否则，不允许
                else
                    btnAddSave.Enabled = false;
            }
        }

        /// <summary>
        /// Acts only when operFlag is "1". Each local row whose Number800 matches gets the new
        /// Telphone display text.
        /// </summary>
        private void Instance_CurrentTelphoneChanged(string operFlag, DataSetVoipPhone.TelphoneRow telRow)
        {
            if (operFlag == "1")
            {
                // Single quotes are doubled because DataTable.Select filter syntax uses quoted
                // string literals; this keeps a number containing a quote from breaking the
                // expression.
                string where = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.Number800Column.ColumnName + " = '" + telRow.Number800.Replace("'", "''") + "'";
                DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.Select(where);
                DataSetOperatorTelphone.OperatorTelphoneRow operTelRow;
                if (rows.Length > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        operTelRow = (DataSetOperatorTelphone.OperatorTelphoneRow)row;
                        operTelRow.Telphone = telRow.Telphone;
                    }
                }
                int count = DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.Count;
                for (int i = 0; i < count; i++)
                {
                    if (DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.Number800Column.ColumnName == telRow.Number800)
                        DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.Number800Column.ColumnName = telRow.Telphone;
                }
            }
        }

        #endregion

        #region 界面初始化

        /// <summary>
        /// Designer layout: pnlTop is the grid area, the split button divides it from pnlBottom,
        /// and pnlBottom holds the combos, navigation buttons and the Add/Save, Cancel and Delete
        /// column. The final block assigns these buttons to base-class properties whose names match
        /// the overridden handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TelOperatorForm));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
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
            this.pnlTop = new HJPanel();
            this.hjhSplitButton1 = new HJHSplitButton();
            this.pnlBottom = new HJPanel();
            this.cmbTelphone = new HJControls.HJUserRoleControl.HJTelphone();
            this.btnNext = new HJNextButton();
            this.btnPreview = new HJPrivouseButton();
            this.btnLeftAddEdit = new HJAddEditButton();
            this.cmbOperator = new HJControls.HJUserRoleControl.HJManagedOperator();
            this.pnlButtons = new HJPanel();
            this.btnAddSave = new HJAddEditButton();
            this.btnCancel = new HJCancelButton();
            this.btnDelete = new HJDeleteButton();
            this.label_Rich = new HJLabel();
            this.hjBottomPanelToolbar1 = new HJBottomPanelToolbar();
            this.label_Phone = new HJLabel();
            this.pnlBottom.SuspendLayout();
            ((ISupportInitialize)(this.cmbTelphone)).BeginInit();
            ((ISupportInitialize)(this.cmbOperator)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = DockStyle.Fill;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(872, 460);
            this.pnlTop.TabIndex = 6;
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = Color.FromArgb(247, 248, 253);
            this.hjhSplitButton1.BottomControl = this.pnlBottom;
            this.hjhSplitButton1.Dock = DockStyle.Bottom;
            this.hjhSplitButton1.Location = new Point(0, 460);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new Size(872, 10);
            this.hjhSplitButton1.TabIndex = 8;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.pnlTop;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = Color.FromArgb(247, 248, 253);
            this.pnlBottom.Controls.Add(this.cmbTelphone);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnPreview);
            this.pnlBottom.Controls.Add(this.btnLeftAddEdit);
            this.pnlBottom.Controls.Add(this.cmbOperator);
            this.pnlBottom.Controls.Add(this.pnlButtons);
            this.pnlBottom.Controls.Add(this.label_Rich);
            this.pnlBottom.Controls.Add(this.hjBottomPanelToolbar1);
            this.pnlBottom.Controls.Add(this.label_Phone);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.ImeMode = ImeMode.On;
            this.pnlBottom.Location = new Point(0, 470);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(872, 208);
            this.pnlBottom.TabIndex = 7;
            // 
            // cmbTelphone
            // 
            appearance1.BackColor = Color.White;
            appearance1.BorderColor = SystemColors.Control;
            appearance1.BorderColor3DBase = SystemColors.Control;
            this.cmbTelphone.Appearance = appearance1;
            appearance2.BackColor = SystemColors.Control;
            appearance2.BackColor2 = SystemColors.Control;
            appearance2.BackGradientStyle = GradientStyle.Vertical;
            this.cmbTelphone.ButtonAppearance = appearance2;
            this.cmbTelphone.ColumnName = null;
            this.cmbTelphone.ControlText = "hjTelphone1";
            this.cmbTelphone.DataType = HJDataType.String;
            this.cmbTelphone.DefaultProperty = true;
            this.cmbTelphone.DropDownStyle = DropDownStyle.DropDown;
            appearance3.BackColor = Color.White;
            appearance3.BackColor2 = Color.White;
            this.cmbTelphone.ItemAppearance = appearance3;
            this.cmbTelphone.Location = new Point(52, 100);
            this.cmbTelphone.Name = "cmbTelphone";
            this.cmbTelphone.Size = new Size(272, 21);
            this.cmbTelphone.TabIndex = 21;
            this.cmbTelphone.Text = "hjTelphone1";
            // 
            // btnNext
            // 
            appearance4.BackColor = Color.FromArgb(245, 245, 245);
            appearance4.BackColor2 = Color.FromArgb(180, 175, 190);
            appearance4.BackColorAlpha = Alpha.Opaque;
            appearance4.BackGradientStyle = GradientStyle.Vertical;
            appearance4.BorderColor = Color.FromArgb(116, 149, 203);
            appearance4.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            appearance4.Image = resources.GetObject("appearance4.Image");
            appearance4.ImageHAlign = HAlign.Right;
            appearance4.ImageVAlign = VAlign.Middle;
            appearance4.TextVAlign = VAlign.Middle;
            this.btnNext.Appearance = appearance4;
            this.btnNext.ControlContainer = null;
            this.btnNext.DefaultProperty = true;
            this.btnNext.Enabled = false;
            this.btnNext.FlatMode = true;
            appearance5.BackColor = Color.White;
            appearance5.BackColor2 = Color.FromArgb(116, 149, 203);
            appearance5.BorderColor = Color.FromArgb(116, 149, 203);
            appearance5.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            this.btnNext.HotTrackAppearance = appearance5;
            this.btnNext.ImeMode = ImeMode.On;
            this.btnNext.Location = new Point(288, 170);
            this.btnNext.Name = "btnNext";
            appearance6.BorderColor = Color.FromArgb(116, 149, 203);
            appearance6.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            this.btnNext.PressedAppearance = appearance6;
            this.btnNext.ShowFocusRect = false;
            this.btnNext.Size = new Size(75, 24);
            this.btnNext.SupportThemes = false;
            this.btnNext.TabIndex = 20;
            this.btnNext.Text = "下一条";
            // 
            // btnPreview
            // 
            appearance7.BackColor = Color.FromArgb(245, 245, 245);
            appearance7.BackColor2 = Color.FromArgb(180, 175, 190);
            appearance7.BackColorAlpha = Alpha.Opaque;
            appearance7.BackGradientStyle = GradientStyle.Vertical;
            appearance7.BorderColor = Color.FromArgb(116, 149, 203);
            appearance7.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            appearance7.Image = resources.GetObject("appearance7.Image");
            appearance7.ImageHAlign = HAlign.Left;
            appearance7.ImageVAlign = VAlign.Middle;
            appearance7.TextVAlign = VAlign.Middle;
            this.btnPreview.Appearance = appearance7;
            this.btnPreview.ControlContainer = null;
            this.btnPreview.DefaultProperty = true;
            this.btnPreview.Enabled = false;
            this.btnPreview.FlatMode = true;
            appearance8.BackColor = Color.White;
            appearance8.BackColor2 = Color.FromArgb(116, 149, 203);
            appearance8.BorderColor = Color.FromArgb(116, 149, 203);
            appearance8.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            this.btnPreview.HotTrackAppearance = appearance8;
            this.btnPreview.ImeMode = ImeMode.On;
            this.btnPreview.Location = new Point(202, 170);
            this.btnPreview.Name = "btnPreview";
            appearance9.BorderColor = Color.FromArgb(116, 149, 203);
            appearance9.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            this.btnPreview.PressedAppearance = appearance9;
            this.btnPreview.ShowFocusRect = false;
            this.btnPreview.Size = new Size(75, 24);
            this.btnPreview.SupportThemes = false;
            this.btnPreview.TabIndex = 19;
            this.btnPreview.Text = "上一条";
            // 
            // btnLeftAddEdit
            // 
            this.btnLeftAddEdit.AddEdit = true;
            this.btnLeftAddEdit.AddText = "添加座席设置";
            this.btnLeftAddEdit.EditText = "编辑座席设置";
            this.btnLeftAddEdit.Enabled = false;
            this.btnLeftAddEdit.Location = new Point(66, 170);
            this.btnLeftAddEdit.Name = "btnLeftAddEdit";
            this.btnLeftAddEdit.Size = new Size(114, 24);
            this.btnLeftAddEdit.TabIndex = 18;
            // 
            // cmbOperator
            // 
            appearance10.BackColor = Color.White;
            appearance10.BorderColor = SystemColors.Control;
            appearance10.BorderColor3DBase = SystemColors.Control;
            this.cmbOperator.Appearance = appearance10;
            appearance11.BackColor = SystemColors.Control;
            appearance11.BackColor2 = SystemColors.Control;
            appearance11.BackGradientStyle = GradientStyle.Vertical;
            this.cmbOperator.ButtonAppearance = appearance11;
            this.cmbOperator.ColumnName = null;
            this.cmbOperator.ControlText = "hjManagedOperator1";
            this.cmbOperator.DataType = HJDataType.String;
            this.cmbOperator.DefaultProperty = true;
            this.cmbOperator.DropDownStyle = DropDownStyle.DropDown;
            this.cmbOperator.Enabled = false;
            appearance12.BackColor = Color.White;
            appearance12.BackColor2 = Color.White;
            this.cmbOperator.ItemAppearance = appearance12;
            this.cmbOperator.Location = new Point(52, 68);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new Size(270, 21);
            this.cmbOperator.TabIndex = 11;
            this.cmbOperator.Text = "hjManagedOperator1";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlButtons.BackColor = Color.FromArgb(247, 248, 253);
            this.pnlButtons.Controls.Add(this.btnAddSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.ImeMode = ImeMode.On;
            this.pnlButtons.Location = new Point(764, 44);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(106, 146);
            this.pnlButtons.TabIndex = 10;
            // 
            // btnAddSave
            // 
            this.btnAddSave.AddEdit = true;
            this.btnAddSave.AddText = "添加";
            this.btnAddSave.EditText = "保存修改";
            this.btnAddSave.Enabled = false;
            this.btnAddSave.Location = new Point(16, 12);
            this.btnAddSave.Name = "btnAddSave";
            this.btnAddSave.Size = new Size(80, 24);
            this.btnAddSave.TabIndex = 4;
            // 
            // btnCancel
            // 
            appearance13.BackColor = Color.FromArgb(245, 245, 245);
            appearance13.BackColor2 = Color.FromArgb(180, 175, 190);
            appearance13.BackColorAlpha = Alpha.Opaque;
            appearance13.BackGradientStyle = GradientStyle.Vertical;
            appearance13.BorderColor = Color.FromArgb(116, 149, 203);
            appearance13.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            appearance13.TextVAlign = VAlign.Middle;
            this.btnCancel.Appearance = appearance13;
            this.btnCancel.ControlContainer = null;
            this.btnCancel.DefaultProperty = true;
            this.btnCancel.Enabled = false;
            this.btnCancel.FlatMode = true;
            appearance14.BackColor = Color.White;
            appearance14.BackColor2 = Color.FromArgb(116, 149, 203);
            appearance14.BorderColor = Color.FromArgb(116, 149, 203);
            appearance14.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            this.btnCancel.HotTrackAppearance = appearance14;
            this.btnCancel.ImeMode = ImeMode.On;
            this.btnCancel.Location = new Point(16, 44);
            this.btnCancel.Name = "btnCancel";
            appearance15.BorderColor = Color.FromArgb(116, 149, 203);
            appearance15.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            this.btnCancel.PressedAppearance = appearance15;
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.SupportThemes = false;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            appearance16.BackColor = Color.FromArgb(245, 245, 245);
            appearance16.BackColor2 = Color.FromArgb(180, 175, 190);
            appearance16.BackColorAlpha = Alpha.Opaque;
            appearance16.BackGradientStyle = GradientStyle.Vertical;
            appearance16.BorderColor = Color.FromArgb(116, 149, 203);
            appearance16.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            appearance16.TextVAlign = VAlign.Middle;
            this.btnDelete.Appearance = appearance16;
            this.btnDelete.AwokeInfor = null;
            this.btnDelete.ControlContainer = null;
            this.btnDelete.DefaultProperty = true;
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatMode = true;
            appearance17.BackColor = Color.White;
            appearance17.BackColor2 = Color.FromArgb(116, 149, 203);
            appearance17.BorderColor = Color.FromArgb(116, 149, 203);
            appearance17.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            this.btnDelete.HotTrackAppearance = appearance17;
            this.btnDelete.ImeMode = ImeMode.On;
            this.btnDelete.IsAwoke = true;
            this.btnDelete.Location = new Point(16, 76);
            this.btnDelete.Name = "btnDelete";
            appearance18.BorderColor = Color.FromArgb(116, 149, 203);
            appearance18.BorderColor3DBase = Color.FromArgb(116, 149, 203);
            this.btnDelete.PressedAppearance = appearance18;
            this.btnDelete.ShowFocusRect = false;
            this.btnDelete.Size = new Size(80, 24);
            this.btnDelete.SupportThemes = false;
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            // 
            // label_Rich
            // 
            this.label_Rich.AutoSize = true;
            this.label_Rich.BackColor = Color.Transparent;
            this.label_Rich.ColumnName = null;
            this.label_Rich.ControlText = "客服";
            this.label_Rich.DataType = HJDataType.String;
            this.label_Rich.DefaultProperty = true;
            this.label_Rich.Location = new Point(8, 70);
            this.label_Rich.Name = "label_Rich";
            this.label_Rich.Size = new Size(29, 16);
            this.label_Rich.TabIndex = 2;
            this.label_Rich.Text = "客服";
            // 
            // hjBottomPanelToolbar1
            // 
            this.hjBottomPanelToolbar1.BackColor = Color.FromArgb(247, 248, 253);
            this.hjBottomPanelToolbar1.Dock = DockStyle.Top;
            this.hjBottomPanelToolbar1.ImeMode = ImeMode.On;
            this.hjBottomPanelToolbar1.Location = new Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new Size(872, 56);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            // 
            // label_Phone
            // 
            this.label_Phone.AutoSize = true;
            this.label_Phone.BackColor = Color.Transparent;
            this.label_Phone.ColumnName = null;
            this.label_Phone.ControlText = "电话";
            this.label_Phone.DataType = HJDataType.String;
            this.label_Phone.DefaultProperty = true;
            this.label_Phone.Location = new Point(8, 100);
            this.label_Phone.Name = "label_Phone";
            this.label_Phone.Size = new Size(29, 16);
            this.label_Phone.TabIndex = 2;
            this.label_Phone.Text = "电话";
            // 
            // TelOperatorForm
            // 
            this.AddEditButton = this.btnLeftAddEdit;
            this.AutoScaleBaseSize = new Size(6, 14);
            this.ClientSize = new Size(872, 678);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.pnlBottom);
            this.DeleteButton = this.btnDelete;
            this.Name = "TelOperatorForm";
            this.NextButton = this.btnNext;
            this.PrivouseButton = this.btnPreview;
            this.RecallButton = this.btnCancel;
            this.RightAddEditButton = this.btnAddSave;
            this.Load += new EventHandler(this.TelOperatorForm_Load);
            this.pnlBottom.ResumeLayout(false);
            ((ISupportInitialize)(this.cmbTelphone)).EndInit();
            ((ISupportInitialize)(this.cmbOperator)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Lists the locally cached provision messages of type "2" (file entries with a description) in a
 * grid, newest first, and edits the selected entry in the bottom panel. Adding a file is a chain
 * of asynchronous steps: SaveCurrentRow validates and starts the upload,
 * hjHttpPostFile_HttpPostWorkingCompleted sends ProvisionMessageAdd, and
 * IhjBusinessControl_ProvisionMessageAddCompleted stores the row locally. Edits and deletes go
 * straight to the business control, and their completion handlers update the local table. Each
 * completion handler rebuilds the row from the editor controls, so those controls must not change
 * while a request is pending. currDoing (Add or Edit), dvSource and selectedShortcutRow are shared
 * by every handler.
 */
#region

using HJCommon;
using HJCommon.Helper;
using HJMainUI.HJControls;
using HJMainUI.HJControls.HJUserRoleControl;
using HJMainUI.HJOutLook;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Web;

#endregion

namespace HJMainUI.SectionProvisionMessage
{
    /// <summary>
    /// The designer code assigns btnLeftAddEdit, btnAddSave, btnCancel, btnDelete, btnNext and
    /// btnPreview to the base class's AddEditButton, RightAddEditButton, RecallButton,
    /// DeleteButton, NextButton and PrivouseButton properties, and the overrides below carry the
    /// names of those roles.
    /// </summary>
    public class FrmProvisionFile : OutLookViewbase
    {
        #region 变量定义

        /// <summary>
        /// The grid is built in the constructor rather than by the designer, and it is handed to
        /// the base class through DataGrid.
        /// </summary>
        private HJRichDataGrid dataGridFile;

        /// <summary>
        /// Holds "MsgType = '2'", written in the constructor; every filter the subject applies is
        /// ANDed onto it.
        /// </summary>
        private string defaultFilter = "";
        private string defaultSort = "";
        /// <summary>
        /// A view over the shared local table, so rows added, changed or deleted in that table show
        /// up in the grid without rebinding.
        /// </summary>
        private DataView dvSource = null;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 构造函数

        public FrmProvisionFile()
        {
            InitializeComponent();
            Caption = ResourceHelper.Instance.GetString("SMainUIProvisionFileCaption");

            // Only message type "2" belongs to this form; GetProvisionRowByTextBox stamps the same
            // value on every row it builds.
            defaultFilter =
                DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.MsgTypeColumn.ColumnName +
                " = '2'";
            // Sorting by ModifyDate descending puts the most recently saved entry at row 0.
            defaultSort =
                DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.ModifyDateColumn.
                    ColumnName + " DESC ";

            dvSource = new DataView(DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage);
            dvSource.RowFilter = defaultFilter;
            dvSource.Sort = defaultSort;

            // TableName is set before Create, which prepares the grid for that table name.
            dataGridFile = new HJRichDataGrid();
            dataGridFile.TableName = "ProvisionFile";
            dataGridFile.Create();
            dataGridFile.DataSource = dvSource;
            this.pnlTop.Controls.Add(dataGridFile);
            dataGridFile.Dock = DockStyle.Fill;
            // Once handed to the base class, the grid's selection changes reach the
            // DataGrid_AfterSelectChange override.
            DataGrid = dataGridFile;
        }

        #endregion

        #region HJMessage 事件注册相关函数

        /// <summary>
        /// 重写载入类，增加自定义的事件注册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmProvisionFile_Load(object sender, EventArgs e)
        {
            // The department list is loaded without a default row, so comBoxDept.Value stays null
            // until a real department is picked; GetProvisionRowByTextBox rejects that case.
            comBoxDept.HasDefaultRow = false;
            comBoxDept.InitializeDepartment();

            // These business events fire for every message type, which is why each handler first
            // returns unless msgType is "2".
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageAddCompleted +=
                new HJCommon.HJBusiness.ProvisionMessageAddCompletedEventHandler(
                    IhjBusinessControl_ProvisionMessageAddCompleted);

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageDeleteCompleted +=
                new HJCommon.HJBusiness.ProvisionMessageDeleteCompletedEventHandler(
                    IhjBusinessControl_ProvisionMessageDeleteCompleted);

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageModifyCompleted +=
                new HJCommon.HJBusiness.ProvisionMessageModifyCompletedEventHandler(
                    IhjBusinessControl_ProvisionMessageModifyCompleted);
            // subject is null unless Subject was set to a ProvisionSubject, so that must happen
            // before Load.
            subject.DataFilterChanged += new DataFilterChangedEventHandler(FrmProvisionFile_DataFilterChanged);
            hjHttpPostFile.FileNameChanged += new FileNameChangedEventHandler(hjHttpPostFile_FileNameChanged);
            hjHttpPostFile.BeginHttpPostWorking += new BeginHttpPostWorkingEventHandler(hjHttpPostFile_BeginHttpPostWorking);
            hjHttpPostFile.HttpPostWorkingCompleted += new HttpPostWorkingCompletedEventHandler(hjHttpPostFile_HttpPostWorkingCompleted);

            // Button states are computed first, and then the editor is switched to Edit for the
            // selected row, or to Add when there is none.
            ChangeControlsState(null, null);
            DataGrid_AfterSelectChange(null, null);
        }

        #endregion

        #region 覆盖基类功能

        public override IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                // A typed copy is kept so that Load can subscribe to DataFilterChanged; any other
                // subject type leaves it null.
                subject = value as ProvisionSubject;
            }
        }

        private ProvisionSubject subject;

        /// <summary>
        /// Called by the grid, and also with nulls after filtering, deleting and loading, so it
        /// only reads SelectedProvisionRow.
        /// </summary>
        public override void DataGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow selectedProvisionRow = SelectedProvisionRow;
            if (selectedProvisionRow == null)
                SetEditState(FrmUIBase.EnumDoing.Add);
            else
            {
                SetEditState(FrmUIBase.EnumDoing.Edit);
            }
            BindTextBoxByProvisionRow(selectedProvisionRow);
        }

        /// <summary>
        /// Sets the mode and the matching buttons and tips. BindTextBoxByProvisionRow fills the
        /// fields afterwards, and ChangeControlsState later re-enables Save.
        /// </summary>
        protected override void SetEditState(FrmUIBase.EnumDoing newDoing)
        {
            currDoing = newDoing;
            bool bEditState = newDoing == FrmUIBase.EnumDoing.Edit;
            // Empty checks are on only in Edit mode here; SaveCurrentRow switches them on for both
            // modes just before validating.
            txtContent.IsCheckingEmpty = bEditState;
            hjHttpPostFile.IsCheckingEmpty = bEditState;

            hjBottomPanelToolbar1.ClearResponseText();
            if (newDoing == FrmUIBase.EnumDoing.Add)
            {
                btnLeftAddEdit.AddEdit = false;

                hjHttpPostFile.IsUploadStatus = true;
                hjHttpPostFile.Focus();

                // When rows exist, Cancel stays available so the user can return to the selected
                // entry; RecallButton_Click then reloads it in Edit mode.
                if (dataGridFile.Rows.Count > 0)
                {
                    btnLeftAddEdit.AddEdit = false;
                    btnCancel.Enabled = true;
                }
                else
                {
                    btnLeftAddEdit.Enabled = false;
                    btnCancel.Enabled = false;
                }

                // Save shows its add caption but stays disabled until ChangeControlsState sees
                // both a file name and a description.
                btnAddSave.AddEdit = true;
                btnAddSave.Enabled = false;
                btnDelete.Enabled = false;
                hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmProvisionFileMainAddAwoke"));
            }
            else if (newDoing == FrmUIBase.EnumDoing.Edit)
            {
                btnLeftAddEdit.AddEdit = true;
                btnLeftAddEdit.Enabled = true;

                hjHttpPostFile.IsUploadStatus = false;
                // Edit mode reads SelectedProvisionRow without a null check, so it is entered only
                // when a grid row is selected.
                hjHttpPostFile.HttpFileName = SelectedProvisionRow.Subject;

                btnAddSave.AddEdit = false;
                btnAddSave.Enabled = false;
                btnCancel.Enabled = false;
                btnDelete.Enabled = true;
                hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmProvisionFileMainEditAwoke"));
            }

            // 设置上下条箭头的状态
            if (dataGridFile.Rows.Count <= 1)
            {
                // With zero or one row there is nothing to step to.
                btnPreview.Enabled = false;
                btnNext.Enabled = false;
            }
            else if (dataGridFile.ActiveRow != null && dataGridFile.ActiveRow.Index == 0)
            {
                btnPreview.Enabled = false;
                btnNext.Enabled = true;
            }
            else if (dataGridFile.ActiveRow != null && dataGridFile.ActiveRow.Index == dataGridFile.Rows.Count - 1)
            {
                btnPreview.Enabled = true;
                btnNext.Enabled = false;
            }
            else
            {
                // This branch covers middle rows, and also rows that exist while no row is active;
                // for example, 3 rows with active index 1 enable both arrows.
                btnNext.Enabled = true;
                btnPreview.Enabled = true;
            }

            // The step caption depends only on the mode, not on the arrow state.
            if (bEditState)
                hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUIProvisionFileEditMessage"));
            else
                hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUIProvisionFileAddMessage"));

        }

        /// <summary>
        /// 当数据过滤器有更改后，同步唯一的过滤器。
        /// </summary>
        private void FrmProvisionFile_DataFilterChanged(string newFilter)
        {
            // 和描述过滤器结合使用
            if (newFilter == "")
                dvSource.RowFilter = defaultFilter;
            else
                dvSource.RowFilter = defaultFilter + " And " + newFilter;

            // The filter has just been rebuilt as defaultFilter alone, or for a subject filter "X"
            // as "MsgType = '2' And X". The first remaining row is activated so the editor shows
            // an entry that survived the filter.
            if (dataGridFile.Rows.Count > 0)
            {
                dataGridFile.ActiveRow = dataGridFile.Rows[0];
                dataGridFile.Rows[0].Selected = true;
            }

            // When the filter leaves no rows, SelectedProvisionRow is null and the editor drops
            // back to a blank Add form.
            DataGrid_AfterSelectChange(null, null);
        }

        #endregion

        #region 辅助函数

        /// <summary>
        /// A null row clears the editor for a new entry; otherwise the row's fields are shown. The
        /// enable flags are set in layers, with later assignments overriding earlier ones: role
        /// first, then CanEditProvisionMessage, then the scope branch.
        /// </summary>
        private void BindTextBoxByProvisionRow(HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow msgRow)
        {
            rbPersonal.Enabled = true;

            // Only a system administrator may pick the department or system scope, whereas the
            // personal scope is always allowed at this point.
            rbDept.Enabled = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
            rbSystem.Enabled = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
            if (msgRow == null)                                     // 添加新的公告
            {
                hjHttpPostFile.HttpFileName = "";
                hjHttpPostFile.IsUploadStatus = true;
                txtContent.Text = "";
                cbStatus.Checked = false;
                rbPersonal.Checked = true;
                txtContent.ReadOnly = false;
                cbStatus.Enabled = true;
                txtShortCut.Enabled = true;
                txtShortCut.Text = "";
                // Clearing this makes ChangeControlsState treat any shortcut text as a new
                // shortcut.
                selectedShortcutRow = null;
            }
            else
            {
                // Shortcuts of provision files are stored with ReferenceObject "0" and
                // ReferenceKey equal to the message ID, matching what SaveShortcut writes.
                selectedShortcutRow = FunctionUtility.Instance.GetShortCutRow("0", msgRow.ID);
                hjHttpPostFile.IsUploadStatus = false;
                hjHttpPostFile.HttpFileName = msgRow.Subject;
                txtContent.Text = msgRow.MsgContent;
                // Status "B" means the box is checked and "A" means it is not, the same mapping
                // GetProvisionRowByTextBox uses when saving.
                cbStatus.Checked = (msgRow.Status == "B");
                if (selectedShortcutRow != null)
                    txtShortCut.Text = selectedShortcutRow.KeyName;
                else
                    txtShortCut.Text = "";

                // Without edit rights the entry is shown read-only, and deleting, rescoping and
                // changing the shortcut are disabled as well.
                bool bCanEdit = FunctionUtility.Instance.CanEditProvisionMessage(msgRow);
                txtContent.ReadOnly = !bCanEdit;
                cbStatus.Enabled = bCanEdit;
                btnDelete.Enabled = bCanEdit;
                rbDept.Enabled = rbSystem.Enabled = bCanEdit;
                txtShortCut.Enabled = bCanEdit;

                // The scope is decoded in this order: a non-"0" OpID means personal, else a
                // non-"0" DeptID means department, else system. This mirrors how
                // GetProvisionRowByTextBox encodes it.
                if (msgRow.OpID != "0")
                {
                    rbPersonal.Checked = true;
                    // For a personal entry, a non-administrator gets every scope control locked,
                    // even when CanEditProvisionMessage allowed editing.
                    if (FunctionUtility.Instance.currUserRole != FunctionUtility.EnumCurrUserRole.系统管理员)
                        rbPersonal.Enabled = rbSystem.Enabled = rbDept.Enabled = comBoxDept.Enabled = false;
                    else
                        rbPersonal.Enabled = rbSystem.Enabled = rbDept.Enabled = comBoxDept.Enabled = true;
                }
                else if (msgRow.DeptID != "0")
                {
                    rbDept.Checked = true;
                    // The department is preselected only when the list has been loaded, because
                    // setting Value on an empty list has no item to match.
                    if (comBoxDept.Items.Count > 0)
                        comBoxDept.Value = msgRow.DeptID;
                    rbPersonal.Enabled = (FunctionUtility.Instance.currUserRole ==
                                          FunctionUtility.EnumCurrUserRole.系统管理员);
                    comBoxDept.Enabled = rbDept.Enabled = (FunctionUtility.Instance.currUserRole ==
                                          FunctionUtility.EnumCurrUserRole.系统管理员);
                }
                else
                {
                    rbSystem.Checked = true;
                    rbPersonal.Enabled = (FunctionUtility.Instance.currUserRole ==
                                          FunctionUtility.EnumCurrUserRole.系统管理员);

                    comBoxDept.Enabled = rbDept.Enabled = (FunctionUtility.Instance.currUserRole ==
                                          FunctionUtility.EnumCurrUserRole.系统管理员);
                }
            }
        }

        /// <summary>
        /// Validates the editor, then either starts the upload (Add) or sends the modify request
        /// (Edit). Each failed check shows its message and returns without changing any data.
        /// </summary>
        private void SaveCurrentRow()
        {
            if (currDoing == FrmUIBase.EnumDoing.Add)
            {
                // The count uses the whole local table with defaultFilter, not the filtered view,
                // so the subject filter does not affect it. With 10 type-"2" rows already cached,
                // an eleventh add is refused.
                if (DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.Select(defaultFilter).Length >= 10)
                {
                    hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIProvisionFileOverFlow"));
                    return;
                }
            }

            // 检查快捷键是否重复
            if (txtShortCut.Text != "")
            {
                // In Add mode any existing key blocks the save. In Edit mode an existing key is
                // accepted only if it is this entry's own shortcut (ReferenceObject "0" and
                // ReferenceKey equal to the selected ID).
                HJCommon.DataAccess.DataSetShortcut.ShortcutRow existsShortcutRow = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.FindByKeyName(txtShortCut.Text);
                if ((currDoing == FrmUIBase.EnumDoing.Add) && (existsShortcutRow != null))
                {
                    MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIProvisionFileSameExistShortcut"));
                    return;
                }
                if ((currDoing == FrmUIBase.EnumDoing.Edit) && (existsShortcutRow != null))
                    if (existsShortcutRow.ReferenceObject != "0" || existsShortcutRow.ReferenceKey != SelectedProvisionRow.ID)
                    {
                        MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIProvisionFileSameExistShortcut"));
                        return;
                    }

            }

            // Forcing the empty checks on makes IsEmpty in GetProvisionRowByTextBox report blank
            // fields in Add mode too.
            txtContent.IsCheckingEmpty = true;
            hjHttpPostFile.IsCheckingEmpty = true;
            if (HasSpecialChar(pnlBottom))
            {
                string errMsg = FunctionUtility.Instance.GetSpecilizeMsgError();
                MsgBoxHelper.ShowInformation(errMsg);
                return;
            }
            // The row is built here mainly to run its validation. In Add mode it is discarded and
            // rebuilt once the upload finishes.
            HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow provisionRow = GetProvisionRowByTextBox();
            if (provisionRow == null)
                return;

            // Add sends no business request here: hjHttpPostFile_HttpPostWorkingCompleted sends
            // ProvisionMessageAdd after a successful upload.
            if (currDoing == FrmUIBase.EnumDoing.Add)
                hjHttpPostFile.AsyncUploadFile();
            else if (currDoing == FrmUIBase.EnumDoing.Edit)
            {
                StartSaveWorking(60);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageModify(provisionRow);
            }
        }

        /// <summary>
        /// Returns null when the file or description is empty, or when department scope is chosen
        /// with no department selected. Otherwise it returns a detached row holding the editor's
        /// values.
        /// </summary>
        private HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow GetProvisionRowByTextBox()
        {
            if (hjHttpPostFile.IsEmpty || txtContent.IsEmpty)
                return null;
            if (rbDept.Checked && comBoxDept.Value == null)
            {
                string Message = ResourceHelper.Instance.GetString("FrmProvisionMessageMainSelect");
                hjBottomPanelToolbar1.SetResponseText(true, Message);
                return null;
            }
            HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow provisionRow =
                DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.NewProvisionMessageRow();
            // Copying the selected row keeps its ID, Subject, FileSize and other columns for an
            // edit. In Add mode the ID is later replaced by the one the server returns.
            if (SelectedProvisionRow != null)
                provisionRow.ItemArray = SelectedProvisionRow.ItemArray;

            if (currDoing == FrmUIBase.EnumDoing.Add)
            {
                // The stored subject is the URL-decoded remote address of the upload, and the size
                // is written as text, for example 12 becomes "12KB".
                provisionRow.Subject = HttpUtility.UrlDecode(hjHttpPostFile.RemoteFileUrl);
                provisionRow.FileSize = hjHttpPostFile.FileKBSize.ToString() + "KB";
            }
            provisionRow.MsgContent = txtContent.Text.Trim();
            provisionRow.Status = (cbStatus.Checked ? "B" : "A");
            // In Add mode personal scope records the current user as OpID and any other scope
            // stores "0". In Edit mode a personal entry keeps its existing owner, and only an
            // entry that had OpID "0" becomes owned by the current user.
            if (currDoing == FrmUIBase.EnumDoing.Add)
                provisionRow.OpID = (rbPersonal.Checked ? HJSession.Instance.Credential.UserId : "0");
            else
            {
                HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow selectedProvisionRow = SelectedProvisionRow;
                if (rbPersonal.Checked && selectedProvisionRow.OpID == "0")
                    provisionRow.OpID = HJCommon.HJSession.Instance.Credential.UserId;
                else if (rbPersonal.Checked && selectedProvisionRow.OpID != "0")
                    provisionRow.OpID = selectedProvisionRow.OpID;
                else
                    provisionRow.OpID = "0";
            }
            // At most one of OpID and DeptID ends up non-"0": personal sets OpID, department sets
            // DeptID, and system leaves both at "0".
            provisionRow.DeptID = (rbDept.Checked ? comBoxDept.Value.ToString() : "0");
            provisionRow.MsgType = "2";
            return provisionRow;
        }

        /// <summary>
        /// Wired to every editor control's change event and to file name changes. It enables Save
        /// and Cancel from the differences between the controls and the stored row, or from the
        /// required fields in Add mode.
        /// </summary>
        private void ChangeControlsState(object sender, EventArgs e)
        {
            HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow selectedProvisionRow = SelectedProvisionRow;
            comBoxDept.Enabled = rbDept.Checked;
            if (currDoing == FrmUIBase.EnumDoing.Edit && selectedProvisionRow != null)
            {
                bool hasChanged = false;
                // Keeping a personal entry personal counts as no change, because only a switch
                // from OpID "0" is detected. The shortcut counts as changed when it is added,
                // removed or retyped.
                if ((hjHttpPostFile.HttpFileName != selectedProvisionRow.Subject ||
                    txtContent.Text.Trim() != selectedProvisionRow.MsgContent) ||
                    (rbPersonal.Checked && selectedProvisionRow.OpID == "0") ||
                    (rbDept.Checked && comBoxDept.Value != null && selectedProvisionRow.DeptID != comBoxDept.Value.ToString()) ||
                    (rbSystem.Checked && (selectedProvisionRow.OpID != "0" || selectedProvisionRow.DeptID != "0")) ||
                    (cbStatus.Checked && selectedProvisionRow.Status != "B") ||
                    (!cbStatus.Checked && selectedProvisionRow.Status != "A") ||
                    (selectedShortcutRow == null && txtShortCut.Text != "") ||
                     (selectedShortcutRow != null && selectedShortcutRow.KeyName != txtShortCut.Text))
                    if (rbDept.Checked && comBoxDept.Items.Count == 0)
                        hasChanged = false;
                    else
                        hasChanged = true;

                btnAddSave.Enabled = hasChanged;
                btnCancel.Enabled = hasChanged;
            }
            else if (currDoing == FrmUIBase.EnumDoing.Add)
            {
                // Cancel is always available while rows exist; with no rows it is enabled only
                // once something has been typed or chosen.
                if (dataGridFile.Rows.Count > 0)
                    btnCancel.Enabled = true;
                else
                {
                    if ((hjHttpPostFile.HttpFileName != "") ||
                        (txtContent.Text.Trim() != ""))
                        btnCancel.Enabled = true;
                    else
                        btnCancel.Enabled = false;
                }
                if (hjHttpPostFile.HttpFileName != "" && txtContent.Text.Trim() != "")
                    btnAddSave.Enabled = true;
                else
                    btnAddSave.Enabled = false;
            }
        }

        /// <summary>
        /// Both captions of the right-hand button lead to SaveCurrentRow, which uses currDoing to
        /// choose between upload and modify.
        /// </summary>
        public override void RightAddEditButton_AddClicked(object sender, EventArgs e)
        {
            SaveCurrentRow();
        }
        public override void RightAddEditButton_EditClicked(object sender, EventArgs e)
        {
            SaveCurrentRow();
        }
        public override void AddEditButton_AddClicked(object sender, EventArgs e)
        {
            SetEditState(FrmUIBase.EnumDoing.Add);
            BindTextBoxByProvisionRow(null);
        }

        public override void AddEditButton_EditClicked(object sender, EventArgs e)
        {
            SetEditState(FrmUIBase.EnumDoing.Edit);
            BindTextBoxByProvisionRow(SelectedProvisionRow);
        }

        /// <summary>
        /// The local row is not removed here: after the confirmation, only the delete request is
        /// sent, and IhjBusinessControl_ProvisionMessageDeleteCompleted removes the row when the
        /// server reports success.
        /// </summary>
        public override void DeleteButton_Click(object sender, EventArgs e)
        {
            HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow selectedProvisionRow = SelectedProvisionRow;
            if (selectedProvisionRow != null)
            {
                if (MsgBoxHelper.ShowYesNoQuestion(ResourceHelper.Instance.GetString("SMainUIProvisionFileDelQuestion")) == DialogResult.Yes)
                {
                    StartDeleteWorking(30);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageDelete(selectedProvisionRow.ID, "2");
                }
            }
        }

        /// <summary>
        /// Cancel discards unsaved input by rebinding: a blank form when there are no rows,
        /// otherwise the selected entry in Edit mode.
        /// </summary>
        public override void RecallButton_Click(object sender, EventArgs e)
        {
            if (dataGridFile.Rows.Count == 0)
            {
                SetEditState(FrmUIBase.EnumDoing.Add);
                BindTextBoxByProvisionRow(null);
            }
            else
            {
                SetEditState(FrmUIBase.EnumDoing.Edit);
                BindTextBoxByProvisionRow(SelectedProvisionRow);
            }
        }

        /// <summary>
        /// Runs after the server accepted the add that followed a successful upload. The row is
        /// rebuilt from the controls, so they still hold the values that were uploaded.
        /// </summary>
        void IhjBusinessControl_ProvisionMessageAddCompleted(string errMsg, string msgType, string ID, string modifyDate)
        {
            if (msgType != "2")
                return;
            StopWorking();
            if (errMsg.Length == 0)
            {
                HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow provisionRow = GetProvisionRowByTextBox();
                // The server supplies the ID and ModifyDate; the ID must be set before
                // SaveShortcut uses it as the shortcut's ReferenceKey.
                provisionRow.ID = ID;
                provisionRow.ModifyDate = modifyDate;
                FunctionUtility.Instance.FillProvisionFormattingFields(provisionRow);
                SaveShortcut(provisionRow);
                DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.AddProvisionMessageRow(provisionRow);
                // The new row is selected in the grid, and then the editor is reset to a blank Add
                // form for the next file.
                dataGridFile.SelectCurrentRow(new string[] { provisionRow.ID });
                SetEditState(FrmUIBase.EnumDoing.Add);
                BindTextBoxByProvisionRow(null);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("2");
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIProvisionAddSuccess"));
            }
            else
            {
                // The add failed after the upload succeeded, so the uploaded file is deleted;
                // failures of that delete are not shown (see
                // hjHttpPostFile_HttpPostWorkingCompleted).
                hjHttpPostFile.AsyncDeleteFile();
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }
        /// <summary>
        /// Copies the edited values into the selected row in place, so the grid updates without a
        /// new row being added and the entry stays selected in Edit mode.
        /// </summary>
        void IhjBusinessControl_ProvisionMessageModifyCompleted(string errMsg, string msgType, string ID, string modifyDate)
        {
            if (msgType != "2")
                return;
            StopWorking();
            if (errMsg.Length == 0)
            {
                HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow savedRow = GetProvisionRowByTextBox();
                HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow curSelectedRow = SelectedProvisionRow;
                // savedRow was itself copied from the selected row, so columns the editor does not
                // touch keep their values.
                curSelectedRow.ItemArray = savedRow.ItemArray;
                curSelectedRow.ModifyDate = modifyDate;
                FunctionUtility.Instance.FillProvisionFormattingFields(curSelectedRow);
                SaveShortcut(curSelectedRow);
                SetEditState(FrmUIBase.EnumDoing.Edit);// 保存成功后， 切换到非编辑状态。
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("2");
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIProvisionEditSuccess"));
            }
            else
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
        }
        /// <summary>
        /// Removes the row, its shortcut and its file once the server reports success. A row that
        /// is already missing locally still gets the success message.
        /// </summary>
        void IhjBusinessControl_ProvisionMessageDeleteCompleted(string errMsg, string msgType, string id)
        {
            if (msgType != "2")
                return;
            StopWorking();
            if (errMsg.Length == 0)
            {
                HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow deletedRow = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.FindByID(id);
                if (deletedRow != null)
                {
                    FunctionUtility.Instance.DeleteShortcutRow("0", id);
                    hjHttpPostFile.AsyncDeleteFile();
                    // The active index is read before Delete, because deleting the row changes the
                    // grid's row list.
                    int selectedIndex = -1;
                    if (dataGridFile.ActiveRow != null)
                        selectedIndex = dataGridFile.ActiveRow.Index;
                    deletedRow.Delete();
                    // For a deleted row past the first, the row at the same index is reactivated.
                    // When index 0 or no active row was deleted, the editor is refreshed through
                    // DataGrid_AfterSelectChange instead.
                    if (selectedIndex > 0)
                        dataGridFile.ActiveCurrentRow(selectedIndex);
                    else
                        DataGrid_AfterSelectChange(null, null);

                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("2");
                }
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIProvisionDelSuccess"));
            }
            else
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
        }

        /// <summary>
        /// Syncs the local shortcut table with txtShortCut for this entry: empty text deletes an
        /// existing shortcut, non-empty text updates or creates one, and empty text with no
        /// shortcut does nothing. Each change is saved at once.
        /// </summary>
        private void SaveShortcut(HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow provisionRow)
        {
            HJCommon.DataAccess.DataSetShortcut.ShortcutRow shortcutRow = FunctionUtility.Instance.GetShortCutRow("0", provisionRow.ID);
            if (shortcutRow != null && txtShortCut.Text == "")
            {
                shortcutRow.Delete();
                DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
            }
            else if (txtShortCut.Text != "")
            {
                // isAdd stays true for an existing shortcut row and turns false when a new row has
                // to be appended to the table.
                bool isAdd = true;
                if (shortcutRow == null)
                {
                    isAdd = false;
                    shortcutRow = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.NewShortcutRow();
                }
                shortcutRow.KeyName = txtShortCut.Text;
                // Only the file name part is stored, for example "docs\report.doc" becomes
                // "report.doc".
                shortcutRow.DataValue = Path.GetFileName(hjHttpPostFile.HttpFileName);
                shortcutRow.DataType = "2";
                shortcutRow.Description = "Provision File";
                shortcutRow.ReferenceObject = "0";
                shortcutRow.ReferenceKey = provisionRow.ID;
                if (!isAdd)
                    DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.AddShortcutRow(shortcutRow);
                DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
            }
        }

        #region HJHttpPost 的回调事件

        /// <summary>
        /// Typing or picking a file changes the conditions that ChangeControlsState checks, so the
        /// buttons are recomputed.
        /// </summary>
        private void hjHttpPostFile_FileNameChanged(string oldFile, string newFile)
        {
            ChangeControlsState(null, null);
        }

        /// <summary>
        /// Uploads and downloads show a busy indicator with 60 as its argument. Other operation
        /// types, such as deleting, show none.
        /// </summary>
        private void hjHttpPostFile_BeginHttpPostWorking(EnumHttpPostType operatorType)
        {
            ViewLabelController.Enabled = false;
            if (operatorType == EnumHttpPostType.上传文件)
                StartWorking(ResourceHelper.Instance.GetString("SMainUIUploadProvisionFile"),60);
            else if (operatorType == EnumHttpPostType.下载文件)
                StartWorking(ResourceHelper.Instance.GetString("SMainUIDownloadProvisionFile"), 60);
        }

        /// <summary>
        /// A successful upload continues the add by sending ProvisionMessageAdd; any other
        /// successful operation just stops the busy indicator.
        /// </summary>
        private void hjHttpPostFile_HttpPostWorkingCompleted(EnumHttpPostType operatorType, string errMsg)
        {
            if (errMsg == "")
            {
                if (operatorType == EnumHttpPostType.上传文件)
                {
                    StartSaveWorking(30);
                    // The row is rebuilt from the controls; it carries the RemoteFileUrl and
                    // FileKBSize that hjHttpPostFile reports after the upload.
                    HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow provisionRow = GetProvisionRowByTextBox();
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageAdd(provisionRow);
                }
                else
                    StopWorking();
            }
            else
            {
                // Delete errors are ignored, since those deletes run after a failed add or a
                // finished delete and started no busy indicator.
                if (operatorType != EnumHttpPostType.删除文件)
                {
                    StopWorking();
                    MsgBoxHelper.ShowErrorMessage(errMsg);
                }
            }
        }

        #endregion

        #endregion

        #region 用户生成的代码

        private HJControls.HJPanel pnlBottom;
        private HJControls.HJHSplitButton hjhSplitButton1;
        private HJControls.HJPanel pnlTop;
        private HJControls.HJBottomPanelToolbar hjBottomPanelToolbar1;
        private HJControls.HJHttpPostFile hjHttpPostFile;
        private HJControls.HJLabel hjLabel1;
        private HJControls.HJLabel hjLabel2;
        private HJControls.HJTextBox txtContent;
        private HJControls.HJCheckBox cbStatus;
        private HJControls.HJGroupBox hjGroupBox1;
        private HJControls.HJRadioButton rbDept;
        private HJControls.HJRadioButton rbPersonal;
        private HJControls.HJRadioButton rbSystem;
        private HJControls.HJUserRoleControl.HJOpDepartCombox comBoxDept;
        private HJControls.HJGroupBox hjGroupBox2;
        private HJControls.HJShortcutTextBox txtShortCut;
        /// <summary>
        /// The shortcut stored for the entry shown in the editor, or null for a new entry or one
        /// without a shortcut. ChangeControlsState compares it with txtShortCut.
        /// </summary>
        private HJCommon.DataAccess.DataSetShortcut.ShortcutRow selectedShortcutRow;
        private HJControls.HJLabel hjLabel3;
        private HJControls.HJPanel pnlButtons;
        private HJControls.HJDeleteButton btnDelete;
        private HJControls.HJNextButton btnNext;
        private HJControls.HJPrivouseButton btnPreview;
        private HJControls.HJLabel hjLabel4;
        private HJControls.HJLabel hjLabel5;
        private HJControls.HJCancelButton btnCancel;
        private HJControls.HJAddEditButton btnAddSave;
        private HJControls.HJAddEditButton btnLeftAddEdit;


        /// <summary>
        /// Returns null when the grid has no current row or when that row is not a
        /// ProvisionMessageRow, which is what puts the editor into Add mode.
        /// </summary>
        private HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow SelectedProvisionRow
        {
            get { return this.dataGridFile.CurrentRowFromDataView as HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow; }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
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
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmProvisionFile));
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this.pnlTop = new HJMainUI.HJControls.HJPanel();
            this.pnlBottom = new HJMainUI.HJControls.HJPanel();
            this.pnlButtons = new HJMainUI.HJControls.HJPanel();
            this.btnAddSave = new HJMainUI.HJControls.HJAddEditButton();
            this.btnCancel = new HJMainUI.HJControls.HJCancelButton();
            this.btnDelete = new HJMainUI.HJControls.HJDeleteButton();
            this.hjGroupBox2 = new HJMainUI.HJControls.HJGroupBox();
            this.hjLabel4 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel5 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel3 = new HJMainUI.HJControls.HJLabel();
            this.txtShortCut = new HJMainUI.HJControls.HJShortcutTextBox();
            this.hjGroupBox1 = new HJMainUI.HJControls.HJGroupBox();
            this.comBoxDept = new HJMainUI.HJControls.HJUserRoleControl.HJOpDepartCombox();
            this.rbDept = new HJMainUI.HJControls.HJRadioButton();
            this.rbPersonal = new HJMainUI.HJControls.HJRadioButton();
            this.rbSystem = new HJMainUI.HJControls.HJRadioButton();
            this.btnNext = new HJMainUI.HJControls.HJNextButton();
            this.btnPreview = new HJMainUI.HJControls.HJPrivouseButton();
            this.btnLeftAddEdit = new HJMainUI.HJControls.HJAddEditButton();
            this.cbStatus = new HJMainUI.HJControls.HJCheckBox();
            this.txtContent = new HJMainUI.HJControls.HJTextBox();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.hjHttpPostFile = new HJMainUI.HJControls.HJHttpPostFile();
            this.hjBottomPanelToolbar1 = new HJMainUI.HJControls.HJBottomPanelToolbar();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.pnlBottom.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox2)).BeginInit();
            this.hjGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtShortCut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).BeginInit();
            this.hjGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContent)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(789, 284);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlButtons);
            this.pnlBottom.Controls.Add(this.hjGroupBox2);
            this.pnlBottom.Controls.Add(this.hjGroupBox1);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnPreview);
            this.pnlBottom.Controls.Add(this.btnLeftAddEdit);
            this.pnlBottom.Controls.Add(this.cbStatus);
            this.pnlBottom.Controls.Add(this.txtContent);
            this.pnlBottom.Controls.Add(this.hjLabel1);
            this.pnlBottom.Controls.Add(this.hjHttpPostFile);
            this.pnlBottom.Controls.Add(this.hjBottomPanelToolbar1);
            this.pnlBottom.Controls.Add(this.hjLabel2);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 294);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(789, 232);
            this.pnlBottom.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.Controls.Add(this.btnAddSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Location = new System.Drawing.Point(694, 44);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(94, 146);
            this.pnlButtons.TabIndex = 10;
            // 
            // btnAddSave
            // 
            this.btnAddSave.AddEdit = true;
            this.btnAddSave.AddText = "添加";
            this.btnAddSave.EditText = "保存修改";
            this.btnAddSave.Location = new System.Drawing.Point(6, 12);
            this.btnAddSave.Name = "btnAddSave";
            this.btnAddSave.Size = new System.Drawing.Size(80, 24);
            this.btnAddSave.TabIndex = 4;
            // 
            // btnCancel
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnCancel.Appearance = appearance1;
            this.btnCancel.ControlContainer = null;
            this.btnCancel.DefaultProperty = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.HotTrackAppearance = appearance2;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnCancel.Location = new System.Drawing.Point(6, 42);
            this.btnCancel.Name = "btnCancel";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.PressedAppearance = appearance3;
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.SupportThemes = false;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // btnDelete
            // 
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance4.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDelete.Appearance = appearance4;
            this.btnDelete.AwokeInfor = null;
            this.btnDelete.ControlContainer = null;
            this.btnDelete.DefaultProperty = true;
            this.btnDelete.FlatMode = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDelete.HotTrackAppearance = appearance5;
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnDelete.IsAwoke = true;
            this.btnDelete.Location = new System.Drawing.Point(6, 74);
            this.btnDelete.Name = "btnDelete";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDelete.PressedAppearance = appearance6;
            this.btnDelete.ShowFocusRect = false;
            this.btnDelete.Size = new System.Drawing.Size(80, 24);
            this.btnDelete.SupportThemes = false;
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            // 
            // hjGroupBox2
            // 
            this.hjGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BorderColor = System.Drawing.SystemColors.Control;
            appearance7.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox2.Appearance = appearance7;
            this.hjGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded3;
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BackColor2 = System.Drawing.Color.Transparent;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.BorderColor = System.Drawing.SystemColors.Control;
            appearance8.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox2.ContentAreaAppearance = appearance8;
            this.hjGroupBox2.Controls.Add(this.hjLabel4);
            this.hjGroupBox2.Controls.Add(this.hjLabel5);
            this.hjGroupBox2.Controls.Add(this.hjLabel3);
            this.hjGroupBox2.Controls.Add(this.txtShortCut);
            this.hjGroupBox2.DefaultProperty = true;
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BackColor2 = System.Drawing.Color.Transparent;
            this.hjGroupBox2.HeaderAppearance = appearance9;
            this.hjGroupBox2.Location = new System.Drawing.Point(458, 120);
            this.hjGroupBox2.Name = "hjGroupBox2";
            this.hjGroupBox2.Size = new System.Drawing.Size(234, 106);
            this.hjGroupBox2.SupportThemes = false;
            this.hjGroupBox2.TabIndex = 9;
            this.hjGroupBox2.Text = "快捷键设置";
            // 
            // hjLabel4
            // 
            this.hjLabel4.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel4.ColumnName = null;
            this.hjLabel4.ControlText = "切换到英文输入法后，方可设置  ";
            this.hjLabel4.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel4.DefaultProperty = true;
            this.hjLabel4.Location = new System.Drawing.Point(8, 66);
            this.hjLabel4.Name = "hjLabel4";
            this.hjLabel4.Size = new System.Drawing.Size(186, 14);
            this.hjLabel4.TabIndex = 3;
            this.hjLabel4.Text = "切换到英文输入法后，方可设置  ";
            // 
            // hjLabel5
            // 
            this.hjLabel5.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel5.ColumnName = null;
            this.hjLabel5.ControlText = "快捷键设置是不支持小键盘,英文字符.";
            this.hjLabel5.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel5.DefaultProperty = true;
            this.hjLabel5.Location = new System.Drawing.Point(8, 84);
            this.hjLabel5.Name = "hjLabel5";
            this.hjLabel5.Size = new System.Drawing.Size(238, 14);
            this.hjLabel5.TabIndex = 2;
            this.hjLabel5.Text = "快捷键设置是不支持小键盘,英文字符.";
            // 
            // hjLabel3
            // 
            this.hjLabel3.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel3.ColumnName = null;
            this.hjLabel3.ControlText = "例:Ctrl + Alt + 或 Ctrl + [1-9]";
            this.hjLabel3.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel3.DefaultProperty = true;
            this.hjLabel3.Location = new System.Drawing.Point(10, 46);
            this.hjLabel3.Name = "hjLabel3";
            this.hjLabel3.Size = new System.Drawing.Size(204, 16);
            this.hjLabel3.TabIndex = 1;
            this.hjLabel3.Text = "例:Ctrl + Alt + 或 Ctrl + [1-9]";
            // 
            // txtShortCut
            // 
            appearance10.BorderColor = System.Drawing.SystemColors.Control;
            appearance10.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtShortCut.Appearance = appearance10;
            this.txtShortCut.CheckSpecialChar = false;
            this.txtShortCut.ColumnName = null;
            this.txtShortCut.ControlText = "";
            this.txtShortCut.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtShortCut.DefaultProperty = true;
            this.txtShortCut.EmptyErrMessage = "该项不允许为空！";
            this.txtShortCut.IsCheckingEmpty = false;
            this.txtShortCut.Location = new System.Drawing.Point(10, 20);
            this.txtShortCut.Name = "txtShortCut";
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            appearance11.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtShortCut.NullTextAppearance = appearance11;
            this.txtShortCut.Size = new System.Drawing.Size(176, 21);
            this.txtShortCut.TabIndex = 0;
            this.txtShortCut.TextChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjGroupBox1
            // 
            this.hjGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance12.BorderColor = System.Drawing.SystemColors.Control;
            appearance12.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox1.Appearance = appearance12;
            this.hjGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded3;
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BackColor2 = System.Drawing.Color.Transparent;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox1.ContentAreaAppearance = appearance13;
            this.hjGroupBox1.Controls.Add(this.comBoxDept);
            this.hjGroupBox1.Controls.Add(this.rbDept);
            this.hjGroupBox1.Controls.Add(this.rbPersonal);
            this.hjGroupBox1.Controls.Add(this.rbSystem);
            this.hjGroupBox1.DefaultProperty = true;
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BackColor2 = System.Drawing.Color.Transparent;
            this.hjGroupBox1.HeaderAppearance = appearance14;
            this.hjGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.hjGroupBox1.Location = new System.Drawing.Point(458, 42);
            this.hjGroupBox1.Name = "hjGroupBox1";
            this.hjGroupBox1.Size = new System.Drawing.Size(234, 78);
            this.hjGroupBox1.SupportThemes = false;
            this.hjGroupBox1.TabIndex = 8;
            this.hjGroupBox1.Text = "消息类型";
            // 
            // comBoxDept
            // 
            appearance15.BackColor = System.Drawing.Color.White;
            appearance15.BorderColor = System.Drawing.SystemColors.Control;
            appearance15.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comBoxDept.Appearance = appearance15;
            appearance16.BackColor = System.Drawing.SystemColors.Control;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comBoxDept.ButtonAppearance = appearance16;
            this.comBoxDept.ColumnName = null;
            this.comBoxDept.ControlText = "";
            this.comBoxDept.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comBoxDept.DefaultProperty = true;
            this.comBoxDept.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance17.BackColor = System.Drawing.Color.White;
            appearance17.BackColor2 = System.Drawing.Color.White;
            this.comBoxDept.ItemAppearance = appearance17;
            this.comBoxDept.Location = new System.Drawing.Point(100, 36);
            this.comBoxDept.Name = "comBoxDept";
            this.comBoxDept.Size = new System.Drawing.Size(92, 21);
            this.comBoxDept.TabIndex = 1;
            this.comBoxDept.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // rbDept
            // 
            this.rbDept.BackColor = System.Drawing.Color.Transparent;
            this.rbDept.CheckedValue = "true";
            this.rbDept.ColumnName = null;
            this.rbDept.ControlText = "false";
            this.rbDept.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbDept.Location = new System.Drawing.Point(16, 38);
            this.rbDept.Name = "rbDept";
            this.rbDept.Size = new System.Drawing.Size(82, 18);
            this.rbDept.TabIndex = 0;
            this.rbDept.Text = "类别预存";
            this.rbDept.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // rbPersonal
            // 
            this.rbPersonal.BackColor = System.Drawing.Color.Transparent;
            this.rbPersonal.Checked = true;
            this.rbPersonal.CheckedValue = "true";
            this.rbPersonal.ColumnName = null;
            this.rbPersonal.ControlText = "true";
            this.rbPersonal.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbPersonal.Location = new System.Drawing.Point(16, 18);
            this.rbPersonal.Name = "rbPersonal";
            this.rbPersonal.Size = new System.Drawing.Size(82, 18);
            this.rbPersonal.TabIndex = 0;
            this.rbPersonal.TabStop = true;
            this.rbPersonal.Text = "个人预存";
            this.rbPersonal.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // rbSystem
            // 
            this.rbSystem.BackColor = System.Drawing.Color.Transparent;
            this.rbSystem.CheckedValue = "true";
            this.rbSystem.ColumnName = null;
            this.rbSystem.ControlText = "false";
            this.rbSystem.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbSystem.Location = new System.Drawing.Point(16, 58);
            this.rbSystem.Name = "rbSystem";
            this.rbSystem.Size = new System.Drawing.Size(82, 18);
            this.rbSystem.TabIndex = 0;
            this.rbSystem.Text = "系统预存";
            this.rbSystem.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // btnNext
            // 
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance18.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance18.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            appearance18.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance18.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNext.Appearance = appearance18;
            this.btnNext.ControlContainer = null;
            this.btnNext.DefaultProperty = true;
            this.btnNext.FlatMode = true;
            appearance19.BackColor = System.Drawing.Color.White;
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance19.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNext.HotTrackAppearance = appearance19;
            this.btnNext.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnNext.Location = new System.Drawing.Point(292, 174);
            this.btnNext.Name = "btnNext";
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance20.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNext.PressedAppearance = appearance20;
            this.btnNext.ShowFocusRect = false;
            this.btnNext.Size = new System.Drawing.Size(75, 24);
            this.btnNext.SupportThemes = false;
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "下一条";
            // 
            // btnPreview
            // 
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance21.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance21.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            appearance21.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance21.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance21.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnPreview.Appearance = appearance21;
            this.btnPreview.ControlContainer = null;
            this.btnPreview.DefaultProperty = true;
            this.btnPreview.FlatMode = true;
            appearance22.BackColor = System.Drawing.Color.White;
            appearance22.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance22.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnPreview.HotTrackAppearance = appearance22;
            this.btnPreview.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnPreview.Location = new System.Drawing.Point(206, 174);
            this.btnPreview.Name = "btnPreview";
            appearance23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance23.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnPreview.PressedAppearance = appearance23;
            this.btnPreview.ShowFocusRect = false;
            this.btnPreview.Size = new System.Drawing.Size(75, 24);
            this.btnPreview.SupportThemes = false;
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = "上一条";
            // 
            // btnLeftAddEdit
            // 
            this.btnLeftAddEdit.AddEdit = true;
            this.btnLeftAddEdit.AddText = "添加预存文件";
            this.btnLeftAddEdit.EditText = "编辑预存文件";
            this.btnLeftAddEdit.Location = new System.Drawing.Point(72, 174);
            this.btnLeftAddEdit.Name = "btnLeftAddEdit";
            this.btnLeftAddEdit.Size = new System.Drawing.Size(114, 24);
            this.btnLeftAddEdit.TabIndex = 5;
            // 
            // cbStatus
            // 
            this.cbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStatus.BackColor = System.Drawing.Color.Transparent;
            this.cbStatus.CheckedValue = "";
            this.cbStatus.ColumnName = null;
            this.cbStatus.ControlText = "false";
            this.cbStatus.DataType = HJMainUI.HJControls.HJDataType.String;
            this.cbStatus.DefaultProperty = true;
            this.cbStatus.Location = new System.Drawing.Point(74, 130);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(378, 24);
            this.cbStatus.TabIndex = 4;
            this.cbStatus.Text = "暂存为草稿，不在预存文件中显示";
            this.cbStatus.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // txtContent
            // 
            this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance24.BorderColor = System.Drawing.SystemColors.Control;
            appearance24.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtContent.Appearance = appearance24;
            this.txtContent.CheckSpecialChar = false;
            this.txtContent.ColumnName = null;
            this.txtContent.ControlText = "";
            this.txtContent.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtContent.DefaultProperty = true;
            this.txtContent.EmptyErrMessage = "该项不允许为空！";
            this.txtContent.IsCheckingEmpty = false;
            this.txtContent.Location = new System.Drawing.Point(72, 82);
            this.txtContent.MaxLength = 20;
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            appearance25.BorderColor = System.Drawing.SystemColors.Control;
            appearance25.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtContent.NullTextAppearance = appearance25;
            this.txtContent.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtContent.ShowOverflowIndicator = true;
            this.txtContent.Size = new System.Drawing.Size(380, 46);
            this.txtContent.TabIndex = 3;
            this.txtContent.TextChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "文件路径:";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(8, 52);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(64, 16);
            this.hjLabel1.TabIndex = 2;
            this.hjLabel1.Text = "文件路径:";
            // 
            // hjHttpPostFile
            // 
            this.hjHttpPostFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hjHttpPostFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjHttpPostFile.HttpFileName = "";
            this.hjHttpPostFile.IsCheckingEmpty = true;
            this.hjHttpPostFile.IsUploadStatus = true;
            this.hjHttpPostFile.Location = new System.Drawing.Point(72, 46);
            this.hjHttpPostFile.Name = "hjHttpPostFile";
            this.hjHttpPostFile.Size = new System.Drawing.Size(380, 36);
            this.hjHttpPostFile.TabIndex = 1;
            // 
            // hjBottomPanelToolbar1
            // 
            this.hjBottomPanelToolbar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjBottomPanelToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hjBottomPanelToolbar1.Location = new System.Drawing.Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new System.Drawing.Size(789, 42);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            // 
            // hjLabel2
            // 
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "文件描述:";
            this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(8, 80);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(64, 16);
            this.hjLabel2.TabIndex = 2;
            this.hjLabel2.Text = "文件描述:";
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjhSplitButton1.BottomControl = this.pnlBottom;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 284);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(789, 10);
            this.hjhSplitButton1.TabIndex = 2;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.pnlTop;
            // 
            // FrmProvisionFile
            // 
            this.AddEditButton = this.btnLeftAddEdit;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(789, 526);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.pnlBottom);
            this.DeleteButton = this.btnDelete;
            this.Name = "FrmProvisionFile";
            this.NextButton = this.btnNext;
            this.PrivouseButton = this.btnPreview;
            this.RecallButton = this.btnCancel;
            this.RightAddEditButton = this.btnAddSave;
            this.Load += new System.EventHandler(this.FrmProvisionFile_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox2)).EndInit();
            this.hjGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtShortCut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).EndInit();
            this.hjGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comBoxDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContent)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

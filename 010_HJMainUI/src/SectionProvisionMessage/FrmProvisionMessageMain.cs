/*
 * Provides the editing screen for provision messages whose MsgType is "0": a grid lists the
 * locally cached rows, and an edit pane below it holds a subject box, an HTML editor hosted in a
 * web browser, a scope choice (personal, department or system), a draft check box and a keyboard
 * shortcut. Selecting a grid row binds it into the pane, and edits to the controls turn the save
 * and cancel buttons on or off. Saving and deleting go through asynchronous business-control
 * calls, and the matching Completed handlers then update the local table and shortcut store. The
 * editor page loads asynchronously, so script calls into it are skipped until isDocumentComplete
 * is set.
 */
namespace HJMainUI.SectionProvisionMessage
{
    using HJCommon;
    using static HJCommon.DataAccess.DataSetProvisionMessage;
    using static HJCommon.DataAccess.DataSetShortcut;
    using HJCommon.Helper;
    using HJCommon.HJBusiness;
    using HJMainUI;
    using HJMainUI.HJControls;
    using HJMainUI.HJControls.HJUserRoleControl;
    using HJMainUI.HJOutLook;
    using Resource.CalmeVan;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using mshtml;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Appearance = Infragistics.Win.Appearance;

    /// <summary>
    /// Outlook-style view that wires its own buttons into the base class's AddEdit, Delete, Next,
    /// Previous and Recall slots. The base class then routes clicks to the overridden handlers
    /// below.
    /// </summary>
    public class FrmProvisionMessageMain : OutLookViewbase
    {
        private HJControls.HJPanel pnlBottom;
        private HJControls.HJHSplitButton hjhSplitButton1;
        private HJControls.HJPanel pnlTop;
        private HJControls.HJBottomPanelToolbar hjBottomPanelToolbar1;
        private HJControls.HJLabel hjLabel1;
        private HJControls.HJCheckBox cbStatus;
        private HJControls.HJGroupBox hjGroupBox1;
        private HJControls.HJRadioButton rbDept;
        private HJControls.HJRadioButton rbPersonal;
        private HJControls.HJRadioButton rbSystem;
        private HJControls.HJUserRoleControl.HJOpDepartCombox comBoxDept;
        private HJControls.HJGroupBox hjGroupBox2;
        private HJControls.HJShortcutTextBox txtShortCut;
        private HJControls.HJLabel hjLabel3;
        private HJControls.HJPanel pnlButtons;
        private HJControls.HJDeleteButton btnDelete;
        private HJControls.HJNextButton btnNext;
        private HJControls.HJPrivouseButton btnPreview;
        private HJControls.HJCancelButton btnCancel;
        private HJControls.HJFontSizeComBox comBoxFontSize;
        private HJControls.HJFontFamilyCombox comBoxFontFamily;
        private HJControls.HJBaseButton btnBold;
        private HJControls.HJBaseButton btnItalic;
        private HJControls.HJBaseButton btnUnderline;
        private HJControls.HJBaseButton btnColor;
        private HJControls.HJPanel pnlWebbrowser;
        private HJControls.HJLabel hjLabel2;
        private HJControls.HJTextBox txtSubject;
        private ColorDialog colorDialog1;
        private HJControls.HJPanel pnlStyles;
        private HJControls.HJLabel hjLabel4;
        private HJControls.HJLabel hjLabel5;
        private HJControls.HJRichDataGrid dataGridMessage;
        private HJControls.HJAddEditButton btnAddSave;
        private HJControls.HJAddEditButton btnLeftAddEdit;
        /// <summary>
        /// Shortcut row linked to the bound message, looked up with reference object "0" and the
        /// message ID. It stays null when no shortcut exists or the pane is empty, and
        /// ChangeControlsState compares it with the shortcut box to detect edits.
        /// </summary>
        private ShortcutRow selectedShortcutRow;
        /// <summary>
        /// Typed copy of the Subject set through the setter at the end of the class. Load
        /// subscribes to its filter-change event, so it must be a ProvisionSubject before Load
        /// runs.
        /// </summary>
        private ProvisionSubject subject;
        private IContainer components = null;
        /// <summary>
        /// Base row filter built in Load (MsgType equal to '0'). Any filter from the subject is
        /// ANDed onto it.
        /// </summary>
        private string defaultFilter = "";
        /// <summary>
        /// Sort built in Load: ModifyDate descending, so the most recently changed message is row
        /// 0.
        /// </summary>
        private string defaultSort = "";
        /// <summary>
        /// View over the local ProvisionMessage table that feeds the grid. Deleting or adding rows
        /// in the table shows up here, still subject to the filter and sort.
        /// </summary>
        private DataView dvSource = null;
        /// <summary>
        /// Becomes true only in msgContent_DocumentComplete. Until then, calls into the editor
        /// page's scripts are skipped because its functions are not yet there.
        /// </summary>
        private bool isDocumentComplete = false;
        /// <summary>
        /// Browser control that shows the editable message body. It is created in Load and driven
        /// only through InvokeScript calls.
        /// </summary>
        private HJControls.HJWebbrowser msgContent = null;

        /// <summary>
        /// base.DataGrid is set here to the designer-time grid, then Load replaces both the field
        /// and base.DataGrid with a newly created HJRichDataGrid.
        /// </summary>
        public FrmProvisionMessageMain()
        {
            this.InitializeComponent();
            base.Caption = ResourceHelper.Instance.GetString("SMainUIProvisionMsgCaption");
            base.DataGrid = this.dataGridMessage;
        }

        /// <summary>
        /// Copies a message row into the edit pane, or resets the pane when msgRow is null. It also
        /// decides which controls are enabled from the row's scope and the current user's role.
        /// </summary>
        private void BindTextBoxByProvisionRow(ProvisionMessageRow msgRow)
        {
            this.rbPersonal.Enabled = true;
            // Only the 系统管理员 role may pick department or system scope. Later branches may override
            // these defaults for an existing row.
            this.rbDept.Enabled = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
            this.rbSystem.Enabled = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
            if (msgRow == null)
            {
                this.txtSubject.Text = "";
                // Before the editor page is loaded, the body is left as is. DocumentComplete later
                // rebinds the selected row so the content is filled in then.
                if ((this.msgContent.Document != null) && this.isDocumentComplete)
                {
                    this.msgContent.InvokeScript("clearContent", new object[0]);
                }
                this.comBoxFontSize.SelectedIndex = 0;
                this.comBoxFontFamily.SelectedIndex = 0;
                this.cbStatus.Checked = false;
                this.rbPersonal.Checked = true;
                this.txtSubject.ReadOnly = false;
                this.SetMsgContentReadonly(false);
                this.cbStatus.Enabled = true;
                this.txtShortCut.Enabled = true;
                this.txtShortCut.Text = "";
                // No linked shortcut in Add mode, so any text typed in the shortcut box counts as
                // a new shortcut.
                this.selectedShortcutRow = null;
            }
            else
            {
                // Shortcuts for provision messages use reference object "0", matching what
                // SaveShortcut writes.
                this.selectedShortcutRow = FunctionUtility.Instance.GetShortCutRow("0", msgRow.ID);
                this.txtSubject.Text = msgRow.Subject;
                if ((this.msgContent.Document != null) && this.isDocumentComplete)
                {
                    this.msgContent.InvokeScript("clearContent", new object[0]);
                    // Clears the editor first so the new content replaces the previous message's
                    // body and is not merged with it.
                    this.msgContent.InvokeScript("setMsgContent", new object[] { msgRow.MsgContent });
                }
                // "B" marks the draft state shown by the check box, and any other status leaves it
                // unchecked.
                this.cbStatus.Checked = msgRow.Status == "B";
                if (this.selectedShortcutRow != null)
                {
                    this.txtShortCut.Text = this.selectedShortcutRow.KeyName;
                }
                else
                {
                    this.txtShortCut.Text = "";
                }
                // Editing rights are settled for this row alone; when they are false the subject,
                // body, status, shortcut and delete are all locked.
                bool flag = FunctionUtility.Instance.CanEditProvisionMessage(msgRow);
                this.txtSubject.ReadOnly = !flag;
                this.SetMsgContentReadonly(!flag);
                this.cbStatus.Enabled = flag;
                this.btnDelete.Enabled = flag;
                // These are provisional and get reassigned by the scope branches below.
                this.rbDept.Enabled = this.rbSystem.Enabled = flag;
                this.txtShortCut.Enabled = flag;
                // Scope follows from the IDs: a non-"0" OpID means personal, otherwise a non-"0"
                // DeptID means department, and otherwise the row is system-wide.
                if (msgRow.OpID != "0")
                {
                    this.rbPersonal.Checked = true;
                    if (FunctionUtility.Instance.currUserRole != FunctionUtility.EnumCurrUserRole.系统管理员)
                    {
                        // Users outside the 系统管理员 role cannot move a personal message to another
                        // scope, so all scope controls are locked.
                        this.rbPersonal.Enabled = this.rbSystem.Enabled = this.rbDept.Enabled = this.comBoxDept.Enabled = false;
                    }
                    else
                    {
                        this.rbPersonal.Enabled = this.rbSystem.Enabled = this.rbDept.Enabled = this.comBoxDept.Enabled = true;
                    }
                }
                else if (msgRow.DeptID != "0")
                {
                    this.rbDept.Checked = true;
                    // The department value is set only when the combo has items; with an empty
                    // list it keeps whatever it had before.
                    if (this.comBoxDept.Items.Count > 0)
                    {
                        this.comBoxDept.Value = msgRow.DeptID;
                    }
                    this.rbPersonal.Enabled = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
                    this.comBoxDept.Enabled = this.rbDept.Enabled = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
                }
                else
                {
                    this.rbSystem.Checked = true;
                    this.rbPersonal.Enabled = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
                    this.comBoxDept.Enabled = this.rbDept.Enabled = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
                }
            }
        }

        /// <summary>
        /// Called on each key press in the editor. Body edits are not compared with the row, so any
        /// key enables save and cancel.
        /// </summary>
        private void ChangeButtonState()
        {
            this.btnAddSave.Enabled = true;
            this.btnCancel.Enabled = true;
        }

        /// <summary>
        /// Shared handler for the subject, shortcut, department, scope and status controls. The
        /// department combo is enabled only while department scope is checked.
        /// </summary>
        private void ChangeControlsState(object sender, EventArgs e)
        {
            ProvisionMessageRow selectedProvisionRow = this.SelectedProvisionRow;
            this.comBoxDept.Enabled = this.rbDept.Checked;
            if ((base.currDoing == FrmUIBase.EnumDoing.Edit) && (selectedProvisionRow != null))
            {
                bool flag = false;
                // The row counts as changed when any of these differ from the stored values.
                // Examples are a trimmed subject that no longer matches, a scope whose IDs
                // disagree with the radio choice, a status that does not map (checked to "B",
                // unchecked to "A"), or shortcut text different from the linked shortcut.
                if ((this.txtSubject.Text.Trim() != selectedProvisionRow.Subject) || (this.rbPersonal.Checked && (selectedProvisionRow.OpID == "0")) || ((this.rbDept.Checked && (this.comBoxDept.Value == null)) && (selectedProvisionRow.DeptID != "0")) || ((this.rbDept.Checked && (this.comBoxDept.Value != null)) && (selectedProvisionRow.DeptID != this.comBoxDept.Value.ToString())) || (this.rbSystem.Checked && ((selectedProvisionRow.OpID != "0") || (selectedProvisionRow.DeptID != "0"))) || (this.cbStatus.Checked && (selectedProvisionRow.Status != "B")) || (!this.cbStatus.Checked && (selectedProvisionRow.Status != "A")) || ((this.selectedShortcutRow == null) && (this.txtShortCut.Text != "")) || ((this.selectedShortcutRow != null) && (this.selectedShortcutRow.KeyName != this.txtShortCut.Text)))
                {
                    // Department scope with no departments to choose from cannot be saved, so the
                    // buttons stay off even though something changed.
                    if (this.rbDept.Checked && (this.comBoxDept.Items.Count == 0))
                    {
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                this.btnAddSave.Enabled = flag;
                this.btnCancel.Enabled = flag;
            }
            else if (base.currDoing == FrmUIBase.EnumDoing.Add)
            {
                if (this.dataGridMessage.Rows.Count > 0)
                {
                    this.btnCancel.Enabled = true;
                }
                else if (this.txtSubject.Text.Trim() != "")
                {
                    this.btnCancel.Enabled = true;
                }
                else
                {
                    this.btnCancel.Enabled = false;
                }
                if (this.txtSubject.Text.Trim() != "")
                {
                    this.btnAddSave.Enabled = true;
                }
                else
                {
                    this.btnAddSave.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Also called directly with null arguments after filtering, deleting or loading. An empty
        /// selection means Add mode, and a selected row means Edit mode.
        /// </summary>
        public override void DataGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            ProvisionMessageRow selectedProvisionRow = this.SelectedProvisionRow;
            if (selectedProvisionRow == null)
            {
                this.SetEditState(FrmUIBase.EnumDoing.Add);
            }
            else
            {
                this.SetEditState(FrmUIBase.EnumDoing.Edit);
            }
            this.BindTextBoxByProvisionRow(selectedProvisionRow);
            // Binding raises change events on the controls. Turning save and cancel off afterwards
            // means a fresh selection starts with nothing pending.
            this.btnCancel.Enabled = false;
            this.btnAddSave.Enabled = false;
        }

        /// <summary>
        /// The local row is not removed here. IhjBusinessControl_ProvisionMessageDeleteCompleted
        /// removes it once the request reports success.
        /// </summary>
        public override void DeleteButton_Click(object sender, EventArgs e)
        {
            ProvisionMessageRow selectedProvisionRow = this.SelectedProvisionRow;
            if ((selectedProvisionRow != null) && (MsgBoxHelper.ShowYesNoQuestion(ResourceHelper.Instance.GetString("SMainUIProvisionMessageDelQuestion")) == DialogResult.Yes))
            {
                // Starts the busy indicator with 30 as its argument, and the delete-completed
                // handler stops it.
                this.StartDeleteWorking(30);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageDelete(selectedProvisionRow.ID, "0");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Combines the subject's filter with the MsgType filter. For example, newFilter "X" gives
        /// "&lt;MsgType&gt; = '0' And X", and an empty string restores the base filter alone.
        /// Afterwards the first row is selected and the pane rebound.
        /// </summary>
        private void FrmProvisionMessageMain_DataFilterChanged(string newFilter)
        {
            if (newFilter == "")
            {
                this.dvSource.RowFilter = this.defaultFilter;
            }
            else
            {
                this.dvSource.RowFilter = this.defaultFilter + " And " + newFilter;
            }
            if (this.dataGridMessage.Rows.Count > 0)
            {
                this.dataGridMessage.ActiveRow = this.dataGridMessage.Rows[0];
                this.dataGridMessage.Rows[0].Selected = true;
            }
            // Rebinds explicitly, so the pane is refreshed even when the filter leaves no rows and
            // no selection event fires.
            this.DataGrid_AfterSelectChange(null, null);
        }

        /// <summary>
        /// Builds the filtered, sorted view and the grid, fills the department list, hosts the
        /// editor, and subscribes to the business-control and subject events. Any exception is
        /// shown in a message box, which stops the rest of the setup.
        /// </summary>
        private void FrmProvisionMessageMain_Load(object sender, EventArgs e)
        {
            try
            {
                this.defaultFilter = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.MsgTypeColumn.ColumnName + " = '0'";
                this.defaultSort = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.ModifyDateColumn.ColumnName + " DESC ";
                this.dvSource = new DataView(DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage);
                this.dvSource.RowFilter = this.defaultFilter;
                this.dvSource.Sort = this.defaultSort;
                // The grid is created in code rather than in the designer; Create is called before
                // the data source is assigned, and the grid is then docked into the top panel.
                this.dataGridMessage = new HJRichDataGrid();
                this.dataGridMessage.TableName = "ProvisionMessage";
                this.dataGridMessage.Create();
                this.dataGridMessage.DataSource = this.dvSource;
                this.pnlTop.Controls.Add(this.dataGridMessage);
                this.dataGridMessage.Dock = DockStyle.Fill;
                base.DataGrid = this.dataGridMessage;
                this.comBoxDept.HasDefaultRow = false;
                this.comBoxDept.InitializeDepartment();
                this.msgContent = new HJWebbrowser();
                this.pnlWebbrowser.Controls.Add(this.msgContent);
                this.msgContent.Dock = DockStyle.Fill;
                this.msgContent.IsScroll = false;
                // Gives the browser's ActiveX object this control as its OLE client site before
                // the page is loaded.
                IOleObject ocx = this.msgContent.GetOcx() as IOleObject;
                ocx.SetClientSite(this.msgContent);
                this.msgContent.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.msgContent_DocumentComplete);
                // These handlers receive completions for every message type. Each one acts only
                // when msgType is "0".
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageAddCompleted += new ProvisionMessageAddCompletedEventHandler(this.IhjBusinessControl_ProvisionMessageAddCompleted);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageDeleteCompleted += new ProvisionMessageDeleteCompletedEventHandler(this.IhjBusinessControl_ProvisionMessageDeleteCompleted);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageModifyCompleted += new ProvisionMessageModifyCompletedEventHandler(this.IhjBusinessControl_ProvisionMessageModifyCompleted);
                this.subject.DataFilterChanged += new DataFilterChangedEventHandler(this.FrmProvisionMessageMain_DataFilterChanged);
                // The editor page is a resource file whose scripts (clearContent, setMsgContent,
                // getMsg, setEdit, setReadonly) are called from this class. Its DocumentComplete
                // closes the progress bar opened next.
                string str = HJResourceManager.Instance.GetFileString("FormatMsg.htm");
                this.msgContent.DocumentText = str;
                this.OpenDownLoadPrograssBar(30, new bool[1]);
                this.msgContent.DocumentKeyDown += new HJWebbrowser.DocumentKeyDownHandler(this.msgContent_DocumentKeyDown);
                this.comBoxFontSize.SelectedIndex = 0;
                this.comBoxFontFamily.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Builds a detached row from the pane without adding it to the table. It returns null when
        /// the subject is empty or when department scope has no department selected.
        /// </summary>
        private ProvisionMessageRow GetProvisionRowByTextBox()
        {
            if (this.txtSubject.IsEmpty)
            {
                return null;
            }
            ProvisionMessageRow selectedProvisionRow = this.SelectedProvisionRow;
            ProvisionMessageRow row = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.NewProvisionMessageRow();
            if (selectedProvisionRow != null)
            {
                // In Edit mode the selected row's values are copied first, so fields the pane does
                // not show (ID, ModifyDate and others) carry over.
                row.ItemArray = selectedProvisionRow.ItemArray;
            }
            row.Subject = this.txtSubject.Text.Trim();
            // Reads the HTML body back from the editor page's getMsg script.
            row.MsgContent = this.msgContent.InvokeScript("getMsg", new object[0]).ToString();
            row.Status = this.cbStatus.Checked ? "B" : "A";
            // A new personal message belongs to the current user. Existing personal rows keep
            // their owner, a row newly switched to personal takes the current user, and the other
            // scopes store "0".
            if (base.currDoing == FrmUIBase.EnumDoing.Add)
            {
                row.OpID = this.rbPersonal.Checked ? HJSession.Instance.Credential.UserId : "0";
            }
            else if (this.rbPersonal.Checked && (selectedProvisionRow.OpID == "0"))
            {
                row.OpID = HJSession.Instance.Credential.UserId;
            }
            else if (this.rbPersonal.Checked && (selectedProvisionRow.OpID != "0"))
            {
                row.OpID = selectedProvisionRow.OpID;
            }
            else
            {
                row.OpID = "0";
            }
            // Department scope with no department chosen gives no row.
            if (this.rbDept.Checked && (this.comBoxDept.Value == null))
            {
                return null;
            }
            // Department scope stores the combo's value as DeptID; personal and system store "0".
            row.DeptID = this.rbDept.Checked ? this.comBoxDept.Value.ToString() : "0";
            row.MsgType = "0";
            // The formatting fields are filled from the finished row before it is returned.
            FunctionUtility.Instance.FillProvisionFormattingFields(row);
            return row;
        }

        /// <summary>
        /// Runs after an asynchronous add. On success it rebuilds the row from the pane (still
        /// holding what was saved), stamps the server ID and ModifyDate, and adds it locally. It
        /// then saves its shortcut and clears the pane for another add.
        /// </summary>
        private void IhjBusinessControl_ProvisionMessageAddCompleted(string errMsg, string msgType, string ID, string modifyDate)
        {
            if (msgType == "0")
            {
                this.StopWorking();
                if (errMsg.Length == 0)
                {
                    // The pane must not have been cleared between the save request and this
                    // callback, because the row is rebuilt from it here.
                    ProvisionMessageRow row = this.GetProvisionRowByTextBox();
                    row.ID = ID;
                    row.ModifyDate = modifyDate;
                    FunctionUtility.Instance.FillProvisionFormattingFields(row);
                    DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.AddProvisionMessageRow(row);
                    this.SaveShortcut(row);
                    // Moves the grid selection to the newly added row by its ID; Add mode and an
                    // empty pane are then set explicitly.
                    this.dataGridMessage.SelectCurrentRow(new string[] { row.ID });
                    this.SetEditState(FrmUIBase.EnumDoing.Add);
                    this.BindTextBoxByProvisionRow(null);
                    // Notifies other listeners that type "0" provision messages changed.
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("0");
                    this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIProvisionAddSuccess"));
                }
                else
                {
                    this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
                }
            }
        }

        /// <summary>
        /// Runs after an asynchronous delete. It removes the linked shortcut and the local row,
        /// then moves the selection. A missing local row still reports success.
        /// </summary>
        private void IhjBusinessControl_ProvisionMessageDeleteCompleted(string errMsg, string msgType, string id)
        {
            if (msgType == "0")
            {
                this.StopWorking();
                if (errMsg.Length == 0)
                {
                    ProvisionMessageRow row = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.FindByID(id);
                    if (row != null)
                    {
                        FunctionUtility.Instance.DeleteShortcutRow("0", id);
                        // The active row's position is captured before deleting, because the row
                        // leaves the view afterwards.
                        int index = -1;
                        if (this.dataGridMessage.ActiveRow != null)
                        {
                            index = this.dataGridMessage.ActiveRow.Index;
                        }
                        row.Delete();
                        // Example: deleting the row at index 3 reactivates position 3, now the
                        // following row. Deleting row 0, or having no active row, rebinds from
                        // whatever selection remains instead.
                        if (index > 0)
                        {
                            this.dataGridMessage.ActiveCurrentRow(index);
                        }
                        else
                        {
                            this.DataGrid_AfterSelectChange(null, null);
                        }
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("0");
                    }
                    this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIProvisionDelSuccess"));
                }
                else
                {
                    this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
                }
            }
        }

        /// <summary>
        /// Runs after an asynchronous modify. It copies the pane's values, rebuilt from the
        /// controls, over the selected row and stamps the server's ModifyDate. It then refreshes
        /// the shortcut and stays in Edit mode.
        /// </summary>
        private void IhjBusinessControl_ProvisionMessageModifyCompleted(string errMsg, string msgType, string ID, string modifyDate)
        {
            if (msgType == "0")
            {
                this.StopWorking();
                if (errMsg.Length == 0)
                {
                    ProvisionMessageRow newRow = this.GetProvisionRowByTextBox();
                    ProvisionMessageRow selectedProvisionRow = this.SelectedProvisionRow;
                    // GetProvisionRowByTextBox started from the selected row's values, so
                    // assigning ItemArray keeps the ID and changes only edited fields before
                    // ModifyDate is replaced.
                    selectedProvisionRow.ItemArray = newRow.ItemArray;
                    selectedProvisionRow.ModifyDate = modifyDate;
                    FunctionUtility.Instance.FillProvisionFormattingFields(selectedProvisionRow);
                    this.SaveShortcut(selectedProvisionRow);
                    this.SetEditState(FrmUIBase.EnumDoing.Edit);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("0");
                    this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIProvisionEditSuccess"));
                }
                else
                {
                    this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
                }
            }
        }

        /// <summary>
        /// Designer layout: the grid panel on top, a splitter, and a bottom pane with the editor,
        /// scope group, shortcut group and buttons. The formatting panel is hidden, and the base
        /// class's button slots and the Load handler are assigned at the end.
        /// </summary>
        private void InitializeComponent()
        {
            Appearance appearance1 = new Appearance();
            Appearance appearance2 = new Appearance();
            Appearance appearance3 = new Appearance();
            Appearance appearance4 = new Appearance();
            Appearance appearance5 = new Appearance();
            Appearance appearance6 = new Appearance();
            Appearance appearance7 = new Appearance();
            Appearance appearance8 = new Appearance();
            Appearance appearance9 = new Appearance();
            Appearance appearance10 = new Appearance();
            Appearance appearance11 = new Appearance();
            Appearance appearance12 = new Appearance();
            Appearance appearance13 = new Appearance();
            Appearance appearance14 = new Appearance();
            Appearance appearance15 = new Appearance();
            Appearance appearance16 = new Appearance();
            Appearance appearance17 = new Appearance();
            Appearance appearance18 = new Appearance();
            Appearance appearance19 = new Appearance();
            Appearance appearance20 = new Appearance();
            Appearance appearance21 = new Appearance();
            Appearance appearance22 = new Appearance();
            Appearance appearance23 = new Appearance();
            Appearance appearance24 = new Appearance();
            Appearance appearance25 = new Appearance();
            Appearance appearance26 = new Appearance();
            Appearance appearance27 = new Appearance();
            Appearance appearance28 = new Appearance();
            Appearance appearance29 = new Appearance();
            Appearance appearance30 = new Appearance();
            Appearance appearance31 = new Appearance();
            Appearance appearance32 = new Appearance();
            Appearance appearance33 = new Appearance();
            Appearance appearance34 = new Appearance();
            Appearance appearance35 = new Appearance();
            Appearance appearance36 = new Appearance();
            Appearance appearance37 = new Appearance();
            Appearance appearance38 = new Appearance();
            Appearance appearance39 = new Appearance();
            Appearance appearance40 = new Appearance();
            ResourceManager resources = new ResourceManager(typeof(FrmProvisionMessageMain));
            Appearance appearance41 = new Appearance();
            Appearance appearance42 = new Appearance();
            Appearance appearance43 = new Appearance();
            Appearance appearance44 = new Appearance();
            Appearance appearance45 = new Appearance();
            this.pnlTop = new HJControls.HJPanel();
            this.pnlBottom = new HJControls.HJPanel();
            this.pnlStyles = new HJControls.HJPanel();
            this.btnBold = new HJControls.HJBaseButton();
            this.comBoxFontSize = new HJControls.HJFontSizeComBox();
            this.comBoxFontFamily = new HJControls.HJFontFamilyCombox();
            this.btnItalic = new HJControls.HJBaseButton();
            this.btnUnderline = new HJControls.HJBaseButton();
            this.btnColor = new HJControls.HJBaseButton();
            this.txtSubject = new HJControls.HJTextBox();
            this.pnlButtons = new HJControls.HJPanel();
            this.btnAddSave = new HJControls.HJAddEditButton();
            this.btnCancel = new HJControls.HJCancelButton();
            this.btnDelete = new HJControls.HJDeleteButton();
            this.hjGroupBox2 = new HJControls.HJGroupBox();
            this.hjLabel3 = new HJControls.HJLabel();
            this.txtShortCut = new HJControls.HJShortcutTextBox();
            this.hjLabel4 = new HJControls.HJLabel();
            this.hjLabel5 = new HJControls.HJLabel();
            this.hjGroupBox1 = new HJControls.HJGroupBox();
            this.comBoxDept = new HJControls.HJUserRoleControl.HJOpDepartCombox();
            this.rbDept = new HJControls.HJRadioButton();
            this.rbPersonal = new HJControls.HJRadioButton();
            this.rbSystem = new HJControls.HJRadioButton();
            this.btnNext = new HJControls.HJNextButton();
            this.btnPreview = new HJControls.HJPrivouseButton();
            this.btnLeftAddEdit = new HJControls.HJAddEditButton();
            this.cbStatus = new HJControls.HJCheckBox();
            this.hjLabel1 = new HJControls.HJLabel();
            this.hjBottomPanelToolbar1 = new HJControls.HJBottomPanelToolbar();
            this.pnlWebbrowser = new HJControls.HJPanel();
            this.hjLabel2 = new HJControls.HJLabel();
            this.hjhSplitButton1 = new HJControls.HJHSplitButton();
            this.colorDialog1 = new ColorDialog();
            this.pnlBottom.SuspendLayout();
            this.pnlStyles.SuspendLayout();
            this.comBoxFontSize.BeginInit();
            this.comBoxFontFamily.BeginInit();
            this.txtSubject.BeginInit();
            this.pnlButtons.SuspendLayout();
            this.hjGroupBox2.BeginInit();
            this.hjGroupBox2.SuspendLayout();
            this.txtShortCut.BeginInit();
            this.hjGroupBox1.BeginInit();
            this.hjGroupBox1.SuspendLayout();
            this.comBoxDept.BeginInit();
            base.SuspendLayout();
            this.pnlTop.Dock = DockStyle.Fill;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(0x315, 0x11c);
            this.pnlTop.TabIndex = 0;
            this.pnlBottom.Controls.Add(this.pnlStyles);
            this.pnlBottom.Controls.Add(this.txtSubject);
            this.pnlBottom.Controls.Add(this.pnlButtons);
            this.pnlBottom.Controls.Add(this.hjGroupBox2);
            this.pnlBottom.Controls.Add(this.hjGroupBox1);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnPreview);
            this.pnlBottom.Controls.Add(this.btnLeftAddEdit);
            this.pnlBottom.Controls.Add(this.cbStatus);
            this.pnlBottom.Controls.Add(this.hjLabel1);
            this.pnlBottom.Controls.Add(this.hjBottomPanelToolbar1);
            this.pnlBottom.Controls.Add(this.pnlWebbrowser);
            this.pnlBottom.Controls.Add(this.hjLabel2);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 0x126);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(0x315, 0xe8);
            this.pnlBottom.TabIndex = 1;
            this.pnlStyles.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.pnlStyles.Controls.Add(this.btnBold);
            this.pnlStyles.Controls.Add(this.comBoxFontSize);
            this.pnlStyles.Controls.Add(this.comBoxFontFamily);
            this.pnlStyles.Controls.Add(this.btnItalic);
            this.pnlStyles.Controls.Add(this.btnUnderline);
            this.pnlStyles.Controls.Add(this.btnColor);
            this.pnlStyles.Location = new Point(0x44, 0x44);
            this.pnlStyles.Name = "pnlStyles";
            this.pnlStyles.Size = new Size(370, 0x20);
            this.pnlStyles.TabIndex = 14;
            this.pnlStyles.Visible = false;
            this.btnBold.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance1.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance1.BackColor2 = Color.FromArgb(180, 0xaf, 190);
            appearance1.BackColorAlpha = Alpha.Opaque;
            appearance1.BackGradientStyle = GradientStyle.Vertical;
            appearance1.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance1.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance1.TextVAlign = VAlign.Middle;
            this.btnBold.Appearance = appearance1;
            this.btnBold.ControlContainer = null;
            this.btnBold.DefaultProperty = true;
            this.btnBold.FlatMode = true;
            appearance2.BackColor = Color.White;
            appearance2.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance2.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance2.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnBold.HotTrackAppearance = appearance2;
            this.btnBold.ImeMode = ImeMode.On;
            this.btnBold.Location = new Point(0xa2, 4);
            this.btnBold.Name = "btnBold";
            appearance3.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance3.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnBold.PressedAppearance = appearance3;
            this.btnBold.ShowFocusRect = false;
            this.btnBold.Size = new Size(0x30, 0x18);
            this.btnBold.SupportThemes = false;
            this.btnBold.TabIndex = 14;
            this.btnBold.Text = "粗体";
            appearance4.BackColor = Color.White;
            appearance4.BorderColor = SystemColors.Control;
            appearance4.BorderColor3DBase = SystemColors.Control;
            this.comBoxFontSize.Appearance = appearance4;
            appearance5.BackColor = SystemColors.Control;
            appearance5.BackColor2 = SystemColors.Control;
            appearance5.BackGradientStyle = GradientStyle.Vertical;
            this.comBoxFontSize.ButtonAppearance = appearance5;
            this.comBoxFontSize.ColumnName = null;
            this.comBoxFontSize.ControlText = "comBoxFontSize";
            this.comBoxFontSize.DataType = HJDataType.String;
            this.comBoxFontSize.DefaultProperty = true;
            this.comBoxFontSize.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance6.BackColor = Color.White;
            appearance6.BackColor2 = Color.White;
            this.comBoxFontSize.ItemAppearance = appearance6;
            this.comBoxFontSize.Location = new Point(4, 6);
            this.comBoxFontSize.Name = "comBoxFontSize";
            this.comBoxFontSize.Size = new Size(0x48, 0x15);
            this.comBoxFontSize.TabIndex = 12;
            this.comBoxFontSize.Text = "comBoxFontSize";
            this.comBoxFontFamily.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            appearance7.BackColor = Color.White;
            appearance7.BorderColor = SystemColors.Control;
            appearance7.BorderColor3DBase = SystemColors.Control;
            this.comBoxFontFamily.Appearance = appearance7;
            appearance8.BackColor = SystemColors.Control;
            appearance8.BackColor2 = SystemColors.Control;
            appearance8.BackGradientStyle = GradientStyle.Vertical;
            this.comBoxFontFamily.ButtonAppearance = appearance8;
            this.comBoxFontFamily.DefaultProperty = true;
            this.comBoxFontFamily.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comBoxFontFamily.FlatMode = true;
            appearance9.BackColor = Color.White;
            appearance9.BackColor2 = Color.White;
            this.comBoxFontFamily.ItemAppearance = appearance9;
            this.comBoxFontFamily.Location = new Point(0x50, 6);
            this.comBoxFontFamily.Name = "comBoxFontFamily";
            this.comBoxFontFamily.Size = new Size(80, 0x13);
            this.comBoxFontFamily.TabIndex = 13;
            this.btnItalic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance10.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance10.BackColor2 = Color.FromArgb(180, 0xaf, 190);
            appearance10.BackColorAlpha = Alpha.Opaque;
            appearance10.BackGradientStyle = GradientStyle.Vertical;
            appearance10.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance10.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance10.TextVAlign = VAlign.Middle;
            this.btnItalic.Appearance = appearance10;
            this.btnItalic.ControlContainer = null;
            this.btnItalic.DefaultProperty = true;
            this.btnItalic.FlatMode = true;
            appearance11.BackColor = Color.White;
            appearance11.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance11.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance11.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnItalic.HotTrackAppearance = appearance11;
            this.btnItalic.ImeMode = ImeMode.On;
            this.btnItalic.Location = new Point(0xd4, 4);
            this.btnItalic.Name = "btnItalic";
            appearance12.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance12.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnItalic.PressedAppearance = appearance12;
            this.btnItalic.ShowFocusRect = false;
            this.btnItalic.Size = new Size(0x30, 0x18);
            this.btnItalic.SupportThemes = false;
            this.btnItalic.TabIndex = 14;
            this.btnItalic.Text = "斜体";
            this.btnUnderline.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance13.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance13.BackColor2 = Color.FromArgb(180, 0xaf, 190);
            appearance13.BackColorAlpha = Alpha.Opaque;
            appearance13.BackGradientStyle = GradientStyle.Vertical;
            appearance13.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance13.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance13.TextVAlign = VAlign.Middle;
            this.btnUnderline.Appearance = appearance13;
            this.btnUnderline.ControlContainer = null;
            this.btnUnderline.DefaultProperty = true;
            this.btnUnderline.FlatMode = true;
            appearance14.BackColor = Color.White;
            appearance14.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance14.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance14.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnUnderline.HotTrackAppearance = appearance14;
            this.btnUnderline.ImeMode = ImeMode.On;
            this.btnUnderline.Location = new Point(0x106, 4);
            this.btnUnderline.Name = "btnUnderline";
            appearance15.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance15.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnUnderline.PressedAppearance = appearance15;
            this.btnUnderline.ShowFocusRect = false;
            this.btnUnderline.Size = new Size(0x36, 0x18);
            this.btnUnderline.SupportThemes = false;
            this.btnUnderline.TabIndex = 14;
            this.btnUnderline.Text = "下划线";
            this.btnColor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance16.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance16.BackColor2 = Color.FromArgb(180, 0xaf, 190);
            appearance16.BackColorAlpha = Alpha.Opaque;
            appearance16.BackGradientStyle = GradientStyle.Vertical;
            appearance16.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance16.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance16.TextVAlign = VAlign.Middle;
            this.btnColor.Appearance = appearance16;
            this.btnColor.ControlContainer = null;
            this.btnColor.DefaultProperty = true;
            this.btnColor.FlatMode = true;
            appearance17.BackColor = Color.White;
            appearance17.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance17.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance17.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnColor.HotTrackAppearance = appearance17;
            this.btnColor.ImeMode = ImeMode.On;
            this.btnColor.Location = new Point(0x13e, 4);
            this.btnColor.Name = "btnColor";
            appearance18.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance18.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnColor.PressedAppearance = appearance18;
            this.btnColor.ShowFocusRect = false;
            this.btnColor.Size = new Size(0x30, 0x18);
            this.btnColor.SupportThemes = false;
            this.btnColor.TabIndex = 14;
            this.btnColor.Text = "颜色";
            this.txtSubject.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            appearance19.BorderColor = SystemColors.Control;
            appearance19.BorderColor3DBase = SystemColors.Control;
            this.txtSubject.Appearance = appearance19;
            this.txtSubject.CheckSpecialChar = false;
            this.txtSubject.ColumnName = null;
            this.txtSubject.ControlText = "";
            this.txtSubject.DataType = HJDataType.String;
            this.txtSubject.DefaultProperty = true;
            this.txtSubject.EmptyErrMessage = "该项不允许为空！";
            this.txtSubject.IsCheckingEmpty = false;
            this.txtSubject.Location = new Point(0x48, 0x2e);
            this.txtSubject.MaxLength = 20;
            this.txtSubject.Name = "txtSubject";
            appearance20.BorderColor = SystemColors.Control;
            appearance20.BorderColor3DBase = SystemColors.Control;
            this.txtSubject.NullTextAppearance = appearance20;
            this.txtSubject.Size = new Size(0x170, 0x15);
            this.txtSubject.TabIndex = 11;
            this.txtSubject.TextChanged += new EventHandler(this.ChangeControlsState);
            this.pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlButtons.Controls.Add(this.btnAddSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Location = new Point(0x2b8, 0x2c);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(0x5c, 0x92);
            this.pnlButtons.TabIndex = 10;
            this.btnAddSave.AddEdit = true;
            this.btnAddSave.AddText = "添加";
            this.btnAddSave.EditText = "保存修改";
            this.btnAddSave.Location = new Point(6, 12);
            this.btnAddSave.Name = "btnAddSave";
            this.btnAddSave.Size = new Size(80, 0x18);
            this.btnAddSave.TabIndex = 4;
            appearance21.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance21.BackColor2 = Color.FromArgb(180, 0xaf, 190);
            appearance21.BackColorAlpha = Alpha.Opaque;
            appearance21.BackGradientStyle = GradientStyle.Vertical;
            appearance21.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance21.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance21.TextVAlign = VAlign.Middle;
            this.btnCancel.Appearance = appearance21;
            this.btnCancel.ControlContainer = null;
            this.btnCancel.DefaultProperty = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatMode = true;
            appearance22.BackColor = Color.White;
            appearance22.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance22.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance22.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnCancel.HotTrackAppearance = appearance22;
            this.btnCancel.ImeMode = ImeMode.On;
            this.btnCancel.Location = new Point(6, 0x2a);
            this.btnCancel.Name = "btnCancel";
            appearance23.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance23.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnCancel.PressedAppearance = appearance23;
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.Size = new Size(80, 0x18);
            this.btnCancel.SupportThemes = false;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            appearance24.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance24.BackColor2 = Color.FromArgb(180, 0xaf, 190);
            appearance24.BackColorAlpha = Alpha.Opaque;
            appearance24.BackGradientStyle = GradientStyle.Vertical;
            appearance24.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance24.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance24.TextVAlign = VAlign.Middle;
            this.btnDelete.Appearance = appearance24;
            this.btnDelete.AwokeInfor = null;
            this.btnDelete.ControlContainer = null;
            this.btnDelete.DefaultProperty = true;
            this.btnDelete.FlatMode = true;
            appearance25.BackColor = Color.White;
            appearance25.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance25.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance25.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnDelete.HotTrackAppearance = appearance25;
            this.btnDelete.ImeMode = ImeMode.On;
            this.btnDelete.IsAwoke = true;
            this.btnDelete.Location = new Point(6, 0x4a);
            this.btnDelete.Name = "btnDelete";
            appearance26.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance26.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnDelete.PressedAppearance = appearance26;
            this.btnDelete.ShowFocusRect = false;
            this.btnDelete.Size = new Size(80, 0x18);
            this.btnDelete.SupportThemes = false;
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.hjGroupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance27.BorderColor = SystemColors.Control;
            appearance27.BorderColor3DBase = SystemColors.Control;
            this.hjGroupBox2.Appearance = appearance27;
            this.hjGroupBox2.BorderStyle = GroupBoxBorderStyle.Etched;
            appearance28.BackColor = Color.Transparent;
            appearance28.BackColor2 = Color.Transparent;
            appearance28.BackGradientStyle = GradientStyle.Vertical;
            appearance28.BorderColor = SystemColors.Control;
            appearance28.BorderColor3DBase = SystemColors.Control;
            this.hjGroupBox2.ContentAreaAppearance = appearance28;
            this.hjGroupBox2.Controls.Add(this.hjLabel3);
            this.hjGroupBox2.Controls.Add(this.txtShortCut);
            this.hjGroupBox2.Controls.Add(this.hjLabel4);
            this.hjGroupBox2.Controls.Add(this.hjLabel5);
            this.hjGroupBox2.DefaultProperty = true;
            appearance29.BackColor = Color.Transparent;
            appearance29.BackColor2 = Color.Transparent;
            this.hjGroupBox2.HeaderAppearance = appearance29;
            this.hjGroupBox2.Location = new Point(0x1ba, 0x7e);
            this.hjGroupBox2.Name = "hjGroupBox2";
            this.hjGroupBox2.Size = new Size(0xfc, 0x66);
            this.hjGroupBox2.SupportThemes = false;
            this.hjGroupBox2.TabIndex = 9;
            this.hjGroupBox2.Text = "快捷键设置";
            this.hjLabel3.BackColor = Color.Transparent;
            this.hjLabel3.ColumnName = null;
            this.hjLabel3.ControlText = "例:Ctrl + Alt + 或 Ctrl + [1-9]";
            this.hjLabel3.DataType = HJDataType.String;
            this.hjLabel3.DefaultProperty = true;
            this.hjLabel3.Location = new Point(10, 0x2e);
            this.hjLabel3.Name = "hjLabel3";
            this.hjLabel3.Size = new Size(0xe2, 14);
            this.hjLabel3.TabIndex = 1;
            this.hjLabel3.Text = "例:Ctrl + Alt + 或 Ctrl + [1-9]";
            appearance30.BorderColor = SystemColors.Control;
            appearance30.BorderColor3DBase = SystemColors.Control;
            this.txtShortCut.Appearance = appearance30;
            this.txtShortCut.CheckSpecialChar = false;
            this.txtShortCut.ColumnName = null;
            this.txtShortCut.ControlText = "";
            this.txtShortCut.DataType = HJDataType.String;
            this.txtShortCut.DefaultProperty = true;
            this.txtShortCut.EmptyErrMessage = "该项不允许为空！";
            this.txtShortCut.IsCheckingEmpty = false;
            this.txtShortCut.Location = new Point(10, 20);
            this.txtShortCut.Name = "txtShortCut";
            appearance31.BorderColor = SystemColors.Control;
            appearance31.BorderColor3DBase = SystemColors.Control;
            this.txtShortCut.NullTextAppearance = appearance31;
            this.txtShortCut.Size = new Size(0xb0, 0x15);
            this.txtShortCut.TabIndex = 0;
            this.txtShortCut.TextChanged += new EventHandler(this.ChangeControlsState);
            this.hjLabel4.BackColor = Color.Transparent;
            this.hjLabel4.ColumnName = null;
            this.hjLabel4.ControlText = "切换到英文输入法后，方可设置  ";
            this.hjLabel4.DataType = HJDataType.String;
            this.hjLabel4.DefaultProperty = true;
            this.hjLabel4.Location = new Point(10, 0x40);
            this.hjLabel4.Name = "hjLabel4";
            this.hjLabel4.Size = new Size(230, 14);
            this.hjLabel4.TabIndex = 1;
            this.hjLabel4.Text = "切换到英文输入法后，方可设置  ";
            this.hjLabel5.BackColor = Color.Transparent;
            this.hjLabel5.ColumnName = null;
            this.hjLabel5.ControlText = "快捷键设置是不支持小键盘,英文字符.";
            this.hjLabel5.DataType = HJDataType.String;
            this.hjLabel5.DefaultProperty = true;
            this.hjLabel5.Location = new Point(10, 0x52);
            this.hjLabel5.Name = "hjLabel5";
            this.hjLabel5.Size = new Size(0xee, 14);
            this.hjLabel5.TabIndex = 1;
            this.hjLabel5.Text = "快捷键设置是不支持小键盘,英文字符.";
            this.hjGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance32.BorderColor = SystemColors.Control;
            appearance32.BorderColor3DBase = SystemColors.Control;
            this.hjGroupBox1.Appearance = appearance32;
            this.hjGroupBox1.BorderStyle = GroupBoxBorderStyle.Etched;
            appearance33.BackColor = Color.Transparent;
            appearance33.BackColor2 = Color.Transparent;
            appearance33.BackGradientStyle = GradientStyle.Vertical;
            appearance33.BorderColor = SystemColors.Control;
            appearance33.BorderColor3DBase = SystemColors.Control;
            this.hjGroupBox1.ContentAreaAppearance = appearance33;
            this.hjGroupBox1.Controls.Add(this.comBoxDept);
            this.hjGroupBox1.Controls.Add(this.rbDept);
            this.hjGroupBox1.Controls.Add(this.rbPersonal);
            this.hjGroupBox1.Controls.Add(this.rbSystem);
            this.hjGroupBox1.DefaultProperty = true;
            appearance34.BackColor = Color.Transparent;
            appearance34.BackColor2 = Color.Transparent;
            this.hjGroupBox1.HeaderAppearance = appearance34;
            this.hjGroupBox1.HeaderPosition = GroupBoxHeaderPosition.TopOnBorder;
            this.hjGroupBox1.Location = new Point(0x1ba, 0x2a);
            this.hjGroupBox1.Name = "hjGroupBox1";
            this.hjGroupBox1.Size = new Size(0xfc, 0x53);
            this.hjGroupBox1.SupportThemes = false;
            this.hjGroupBox1.TabIndex = 8;
            this.hjGroupBox1.Text = "消息类型";
            appearance35.BackColor = Color.White;
            appearance35.BorderColor = SystemColors.Control;
            appearance35.BorderColor3DBase = SystemColors.Control;
            this.comBoxDept.Appearance = appearance35;
            appearance36.BackColor = SystemColors.Control;
            appearance36.BackColor2 = SystemColors.Control;
            appearance36.BackGradientStyle = GradientStyle.Vertical;
            this.comBoxDept.ButtonAppearance = appearance36;
            this.comBoxDept.ColumnName = null;
            this.comBoxDept.ControlText = "";
            this.comBoxDept.DataType = HJDataType.String;
            this.comBoxDept.DefaultProperty = true;
            this.comBoxDept.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance37.BackColor = Color.White;
            appearance37.BackColor2 = Color.White;
            this.comBoxDept.ItemAppearance = appearance37;
            this.comBoxDept.Location = new Point(100, 40);
            this.comBoxDept.Name = "comBoxDept";
            this.comBoxDept.Size = new Size(0x5c, 0x15);
            this.comBoxDept.TabIndex = 1;
            this.comBoxDept.ValueChanged += new EventHandler(this.ChangeControlsState);
            this.rbDept.BackColor = Color.Transparent;
            this.rbDept.CheckedValue = "true";
            this.rbDept.ColumnName = null;
            this.rbDept.ControlText = "false";
            this.rbDept.DataType = HJDataType.String;
            this.rbDept.Location = new Point(0x10, 0x2a);
            this.rbDept.Name = "rbDept";
            this.rbDept.Size = new Size(0x54, 0x12);
            this.rbDept.TabIndex = 0;
            this.rbDept.Text = "类别预存";
            this.rbDept.CheckedChanged += new EventHandler(this.ChangeControlsState);
            this.rbPersonal.BackColor = Color.Transparent;
            this.rbPersonal.Checked = true;
            this.rbPersonal.CheckedValue = "true";
            this.rbPersonal.ColumnName = null;
            this.rbPersonal.ControlText = "true";
            this.rbPersonal.DataType = HJDataType.String;
            this.rbPersonal.Location = new Point(0x10, 0x16);
            this.rbPersonal.Name = "rbPersonal";
            this.rbPersonal.Size = new Size(0x54, 0x12);
            this.rbPersonal.TabIndex = 0;
            this.rbPersonal.TabStop = true;
            this.rbPersonal.Text = "个人预存";
            this.rbPersonal.CheckedChanged += new EventHandler(this.ChangeControlsState);
            this.rbSystem.BackColor = Color.Transparent;
            this.rbSystem.CheckedValue = "true";
            this.rbSystem.ColumnName = null;
            this.rbSystem.ControlText = "false";
            this.rbSystem.DataType = HJDataType.String;
            this.rbSystem.Location = new Point(0x10, 0x3e);
            this.rbSystem.Name = "rbSystem";
            this.rbSystem.Size = new Size(0x54, 0x12);
            this.rbSystem.TabIndex = 0;
            this.rbSystem.Text = "系统预存";
            this.rbSystem.CheckedChanged += new EventHandler(this.ChangeControlsState);
            appearance38.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance38.BackColor2 = Color.FromArgb(180, 0xaf, 190);
            appearance38.BackColorAlpha = Alpha.Opaque;
            appearance38.BackGradientStyle = GradientStyle.Vertical;
            appearance38.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance38.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance38.Image = resources.GetObject("appearance38.Image");
            appearance38.ImageHAlign = HAlign.Right;
            appearance38.ImageVAlign = VAlign.Middle;
            appearance38.TextVAlign = VAlign.Middle;
            this.btnNext.Appearance = appearance38;
            this.btnNext.ControlContainer = null;
            this.btnNext.DefaultProperty = true;
            this.btnNext.FlatMode = true;
            appearance39.BackColor = Color.White;
            appearance39.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance39.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance39.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnNext.HotTrackAppearance = appearance39;
            this.btnNext.ImeMode = ImeMode.On;
            this.btnNext.Location = new Point(0x124, 0xbc);
            this.btnNext.Name = "btnNext";
            appearance40.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance40.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnNext.PressedAppearance = appearance40;
            this.btnNext.ShowFocusRect = false;
            this.btnNext.Size = new Size(0x4b, 0x18);
            this.btnNext.SupportThemes = false;
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "下一条";
            appearance41.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance41.BackColor2 = Color.FromArgb(180, 0xaf, 190);
            appearance41.BackColorAlpha = Alpha.Opaque;
            appearance41.BackGradientStyle = GradientStyle.Vertical;
            appearance41.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance41.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance41.Image = resources.GetObject("appearance41.Image");
            appearance41.ImageHAlign = HAlign.Left;
            appearance41.ImageVAlign = VAlign.Middle;
            appearance41.TextVAlign = VAlign.Middle;
            this.btnPreview.Appearance = appearance41;
            this.btnPreview.ControlContainer = null;
            this.btnPreview.DefaultProperty = true;
            this.btnPreview.FlatMode = true;
            appearance42.BackColor = Color.White;
            appearance42.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance42.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance42.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnPreview.HotTrackAppearance = appearance42;
            this.btnPreview.ImeMode = ImeMode.On;
            this.btnPreview.Location = new Point(0xce, 0xbc);
            this.btnPreview.Name = "btnPreview";
            appearance43.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance43.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.btnPreview.PressedAppearance = appearance43;
            this.btnPreview.ShowFocusRect = false;
            this.btnPreview.Size = new Size(0x4b, 0x18);
            this.btnPreview.SupportThemes = false;
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = "上一条";
            this.btnLeftAddEdit.AddEdit = true;
            this.btnLeftAddEdit.AddText = "添加预存消息";
            this.btnLeftAddEdit.EditText = "编辑预存消息";
            this.btnLeftAddEdit.Location = new Point(0x48, 0xbc);
            this.btnLeftAddEdit.Name = "btnLeftAddEdit";
            this.btnLeftAddEdit.Size = new Size(0x72, 0x18);
            this.btnLeftAddEdit.TabIndex = 5;
            this.cbStatus.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.cbStatus.BackColor = Color.Transparent;
            this.cbStatus.CheckedValue = "";
            this.cbStatus.ColumnName = null;
            this.cbStatus.ControlText = "false";
            this.cbStatus.DataType = HJDataType.String;
            this.cbStatus.DefaultProperty = true;
            this.cbStatus.Location = new Point(0x48, 160);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new Size(0x16c, 0x12);
            this.cbStatus.TabIndex = 4;
            this.cbStatus.Text = "暂存为草稿，不在预存消息中显示";
            this.cbStatus.CheckedChanged += new EventHandler(this.ChangeControlsState);
            this.hjLabel1.BackColor = Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "消息标题:";
            this.hjLabel1.DataType = HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new Point(8, 0x2e);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new Size(0x40, 0x10);
            this.hjLabel1.TabIndex = 2;
            this.hjLabel1.Text = "消息标题:";
            this.hjBottomPanelToolbar1.BackColor = Color.FromArgb(0xf7, 0xf8, 0xfd);
            this.hjBottomPanelToolbar1.Dock = DockStyle.Top;
            this.hjBottomPanelToolbar1.Location = new Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new Size(0x315, 0x2c);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            this.pnlWebbrowser.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.pnlWebbrowser.Location = new Point(70, 0x56);
            this.pnlWebbrowser.Name = "pnlWebbrowser";
            this.pnlWebbrowser.Size = new Size(0x170, 0x40);
            this.pnlWebbrowser.TabIndex = 15;
            this.hjLabel2.BackColor = Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "内    容:";
            this.hjLabel2.DataType = HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new Point(8, 0x54);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new Size(0x40, 0x10);
            this.hjLabel2.TabIndex = 2;
            this.hjLabel2.Text = "内    容:";
            this.hjhSplitButton1.BackColor = Color.FromArgb(0xf7, 0xf8, 0xfd);
            this.hjhSplitButton1.BottomControl = this.pnlBottom;
            this.hjhSplitButton1.Dock = DockStyle.Bottom;
            this.hjhSplitButton1.Location = new Point(0, 0x11c);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new Size(0x315, 10);
            this.hjhSplitButton1.TabIndex = 2;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.pnlTop;
            base.AddEditButton = this.btnLeftAddEdit;
            this.AutoScaleBaseSize = new Size(6, 14);
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x315, 0x20e);
            base.Controls.Add(this.pnlTop);
            base.Controls.Add(this.hjhSplitButton1);
            base.Controls.Add(this.pnlBottom);
            base.DeleteButton = this.btnDelete;
            base.Name = "FrmProvisionMessageMain";
            base.NextButton = this.btnNext;
            base.PrivouseButton = this.btnPreview;
            base.RecallButton = this.btnCancel;
            base.RightAddEditButton = this.btnAddSave;
            base.Load += new EventHandler(this.FrmProvisionMessageMain_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlStyles.ResumeLayout(false);
            this.comBoxFontSize.EndInit();
            this.comBoxFontFamily.EndInit();
            this.txtSubject.EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.hjGroupBox2.EndInit();
            this.hjGroupBox2.ResumeLayout(false);
            this.txtShortCut.EndInit();
            this.hjGroupBox1.EndInit();
            this.hjGroupBox1.ResumeLayout(false);
            this.comBoxDept.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Fires when the editor page finishes loading. It closes the progress bar, marks the page
        /// ready, selects the first grid row or resets to Add mode, and puts the editor in the mode
        /// matching the subject box.
        /// </summary>
        private void msgContent_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            this.ClosePrograssBar();
            this.isDocumentComplete = true;
            if (this.dataGridMessage.Rows.Count > 0)
            {
                this.dataGridMessage.ActiveRow = this.dataGridMessage.Rows[0];
                this.dataGridMessage.Rows[0].Selected = true;
            }
            else
            {
                this.DataGrid_AfterSelectChange(null, null);
            }
            // The flag is set before the selection above, so a bind triggered by that selection
            // pushes its content into the editor; the read-only or edit mode is also applied
            // directly below.
            if (this.txtSubject.ReadOnly)
            {
                this.msgContent.InvokeScript("setReadonly", new object[0]);
            }
            else
            {
                this.msgContent.InvokeScript("setEdit", new object[0]);
            }
        }

        /// <summary>
        /// Any key in the editor counts as an edit.
        /// </summary>
        private void msgContent_DocumentKeyDown(IHTMLEventObj eventobj)
        {
            this.ChangeButtonState();
        }

        /// <summary>
        /// Discards pending edits: with no rows it returns to an empty Add pane, otherwise it
        /// rebinds the selected row in Edit mode.
        /// </summary>
        public override void RecallButton_Click(object sender, EventArgs e)
        {
            if (this.dataGridMessage.Rows.Count == 0)
            {
                this.SetEditState(FrmUIBase.EnumDoing.Add);
                this.BindTextBoxByProvisionRow(null);
            }
            else
            {
                this.SetEditState(FrmUIBase.EnumDoing.Edit);
                this.BindTextBoxByProvisionRow(this.SelectedProvisionRow);
            }
        }

        /// <summary>
        /// Both the add and the save-changes faces of the right-hand button use one save path;
        /// currDoing decides add versus modify.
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
        /// Checks the shortcut for conflicts and the pane for special characters, then builds a row
        /// and sends an add or modify request. Nothing changes locally until the matching Completed
        /// handler runs.
        /// </summary>
        private void SaveCurrentRow()
        {
            this.txtSubject.IsCheckingEmpty = true;
            // In Add mode any existing shortcut with this key name is a conflict. In Edit mode it
            // conflicts unless it is this same message's shortcut (reference object "0" and the
            // selected row's ID).
            if (this.txtShortCut.Text != "")
            {
                ShortcutRow row = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.FindByKeyName(this.txtShortCut.Text);
                if ((base.currDoing == FrmUIBase.EnumDoing.Add) && (row != null))
                {
                    MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIProvisionFileSameExistShortcut"));
                    return;
                }
                if (((base.currDoing == FrmUIBase.EnumDoing.Edit) && (row != null)) && ((row.ReferenceObject != "0") || (row.ReferenceKey != this.SelectedProvisionRow.ID)))
                {
                    MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIProvisionFileSameExistShortcut"));
                    return;
                }
            }
            // A special character anywhere in the bottom pane blocks the save and shows an
            // explanatory message instead.
            if (base.HasSpecialChar(this.pnlBottom))
            {
                string specilizeMsgError = FunctionUtility.Instance.GetSpecilizeMsgError();
                MsgBoxHelper.ShowInformation(specilizeMsgError);
            }
            else
            {
                ProvisionMessageRow row2 = this.GetProvisionRowByTextBox();
                // A null row (empty subject, or department scope with no department) sends no
                // request and shows no message here.
                if (row2 != null)
                {
                    if (base.currDoing == FrmUIBase.EnumDoing.Add)
                    {
                        this.StartSaveWorking(30);
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageAdd(row2);
                    }
                    else if (base.currDoing == FrmUIBase.EnumDoing.Edit)
                    {
                        this.StartSaveWorking(30);
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageModify(row2);
                    }
                }
            }
        }

        /// <summary>
        /// The left-hand button's add face clears the pane for a new message; its edit face rebinds
        /// the selected row.
        /// </summary>
        public override void AddEditButton_AddClicked(object sender, EventArgs e)
        {
            this.SetEditState(FrmUIBase.EnumDoing.Add);
            this.BindTextBoxByProvisionRow(null);
        }

        public override void AddEditButton_EditClicked(object sender, EventArgs e)
        {
            this.SetEditState(FrmUIBase.EnumDoing.Edit);
            this.BindTextBoxByProvisionRow(this.SelectedProvisionRow);
        }

        /// <summary>
        /// Records the mode and sets button faces, tips, step caption and previous/next
        /// availability. Callers bind the pane afterwards, since this does not touch the field
        /// values.
        /// </summary>
        protected override void SetEditState(FrmUIBase.EnumDoing newDoing)
        {
            base.currDoing = newDoing;
            bool flag = newDoing == FrmUIBase.EnumDoing.Edit;
            // The subject is checked for emptiness only in Edit mode; SaveCurrentRow switches the
            // check on before saving in either mode.
            this.txtSubject.IsCheckingEmpty = flag;
            this.hjBottomPanelToolbar1.ClearResponseText();
            this.txtSubject.Focus();
            if (newDoing == FrmUIBase.EnumDoing.Add)
            {
                // Add mode resets the formatting controls to size 12, font 宋体, black text and
                // regular style buttons.
                this.comBoxFontSize.Value = 12;
                this.comBoxFontFamily.Value = "宋体";
                this.btnColor.ForeColor = Color.Black;
                this.btnItalic.Font = new Font(this.btnItalic.Font, FontStyle.Regular);
                this.btnBold.Font = new Font(this.btnBold.Font, FontStyle.Regular);
                this.btnUnderline.Font = new Font(this.btnUnderline.Font, FontStyle.Regular);
                this.btnLeftAddEdit.AddEdit = false;
                if (this.dataGridMessage.Rows.Count > 0)
                {
                    this.btnLeftAddEdit.AddEdit = false;
                    this.btnCancel.Enabled = true;
                }
                else
                {
                    // With no rows there is nothing to go back to, so both the left edit button
                    // and cancel are off.
                    this.btnLeftAddEdit.Enabled = false;
                    this.btnCancel.Enabled = false;
                }
                this.btnAddSave.AddEdit = true;
                this.btnAddSave.Enabled = false;
                this.btnDelete.Enabled = false;
                this.hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmProvisionMessageMainAddAwoke"));
            }
            else if (newDoing == FrmUIBase.EnumDoing.Edit)
            {
                this.btnLeftAddEdit.AddEdit = true;
                this.btnLeftAddEdit.Enabled = true;
                this.btnAddSave.AddEdit = false;
                this.btnAddSave.Enabled = false;
                this.btnCancel.Enabled = false;
                this.btnDelete.Enabled = true;
                this.hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmProvisionMessageMainEditAwoke"));
            }
            // Previous/next follow the active row. For example, with 5 rows index 0 allows only
            // next, index 4 only previous, and index 2 both, while 0 or 1 rows disables both.
            if (this.dataGridMessage.Rows.Count <= 1)
            {
                this.btnPreview.Enabled = false;
                this.btnNext.Enabled = false;
            }
            else if ((this.dataGridMessage.ActiveRow != null) && (this.dataGridMessage.ActiveRow.Index == 0))
            {
                this.btnPreview.Enabled = false;
                this.btnNext.Enabled = true;
            }
            else if ((this.dataGridMessage.ActiveRow != null) && (this.dataGridMessage.ActiveRow.Index == (this.dataGridMessage.Rows.Count - 1)))
            {
                this.btnPreview.Enabled = true;
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
                this.btnPreview.Enabled = true;
            }
            if (flag)
            {
                this.hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUIProvisionMsgEditMessage"));
            }
            else
            {
                this.hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUIProvisionMsgAddMessage"));
            }
        }

        /// <summary>
        /// Syncs the local shortcut table with the shortcut box for a saved message. Empty text
        /// removes an existing shortcut, and non-empty text updates or creates one holding the
        /// message body, after which the store is saved.
        /// </summary>
        private void SaveShortcut(ProvisionMessageRow provisionRow)
        {
            ShortcutRow shortCutRow = FunctionUtility.Instance.GetShortCutRow("0", provisionRow.ID);
            if ((shortCutRow != null) && (this.txtShortCut.Text == ""))
            {
                DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.RemoveShortcutRow(shortCutRow);
                DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
            }
            else if (this.txtShortCut.Text != "")
            {
                // Tracks whether the row already sits in the table, so only a new row is added.
                bool flag = true;
                if (shortCutRow == null)
                {
                    flag = false;
                    shortCutRow = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.NewShortcutRow();
                }
                shortCutRow.KeyName = this.txtShortCut.Text;
                shortCutRow.DataValue = provisionRow.MsgContent;
                shortCutRow.DataType = "0";
                shortCutRow.Description = "Provision Message";
                shortCutRow.ReferenceObject = "0";
                shortCutRow.ReferenceKey = provisionRow.ID;
                if (!flag)
                {
                    DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.AddShortcutRow(shortCutRow);
                }
                DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
            }
        }

        /// <summary>
        /// Switches the editor page between edit and read-only. It is skipped while the browser has
        /// no document, and DocumentComplete applies the mode again once the page loads.
        /// </summary>
        private void SetMsgContentReadonly(bool flag)
        {
            if (this.msgContent.Document != null)
            {
                if (!flag)
                {
                    this.msgContent.InvokeScript("setEdit", new object[0]);
                }
                else
                {
                    this.msgContent.InvokeScript("setReadonly", new object[0]);
                }
            }
        }

        /// <summary>
        /// Row under the grid's current position cast to ProvisionMessageRow; null when nothing is
        /// selected or the row is of another type.
        /// </summary>
        private ProvisionMessageRow SelectedProvisionRow
        {
            get
            {
                return (this.dataGridMessage.CurrentRowFromDataView as ProvisionMessageRow);
            }
        }

        /// <summary>
        /// Keeps the base Subject and also stores a typed copy; a subject that is not a
        /// ProvisionSubject leaves the copy null.
        /// </summary>
        public override HJMainUI.HJOutLook.IOutLookSubject Subject
        {
            set { base.Subject = value; this.subject = value as ProvisionSubject; }
        }
    }
}

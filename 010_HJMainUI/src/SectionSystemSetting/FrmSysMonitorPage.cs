/*
 * Lists the registered monitor pages (name plus URL) in a grid and lets the user add, edit, delete
 * and step through them, then move on to the monitor-filter setting. Load wraps the local
 * MonitorPage table in a filtered DataView, builds the grid at run time and subscribes to the
 * business layer's add, modify and delete completion events. Saving is split in two:
 * SaveCurrentRow validates and sends the request, and only the matching completion handler changes
 * the local table and the screen. The currDoing mode, CommandState and the nextUpStep flag are
 * shared across that gap, so a command that asked to save first is replayed only after the save
 * succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using HJMainUI.HJControls;
using HJCommon;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJCommon.HJBusiness;
using MonitorPageRow = HJCommon.DataAccess.DataSetMonitorPage.MonitorPageRow;

namespace HJMainUI.SectionSystemSetting
{
	public partial class FrmSysMonitorPage : HJMainUI.HJOutLook.OutLookViewbase
	{
        /// <summary>
        /// Grid data source: a view over the local MonitorPage table that hides the default row; it
        /// is built in Load.
        /// </summary>
        private DataView dvSource = null;
        /// <summary>
        /// Row limit checked by SaveCurrentRow and set in Load by version (50, 200, or otherwise
        /// 5000). While it is still 0, Rows.Count &gt;= MaxPageCount always holds and every save is
        /// refused, so Load must run first.
        /// </summary>
        private int MaxPageCount = 0;

		/// <summary>
		/// The designer builds the bottom editing panel; the grid itself is added later in Load.
		/// </summary>
		public FrmSysMonitorPage()
		{
			InitializeComponent();
            this.Caption = ResourceHelper.Instance.GetString("SMainUIFrmMonitorPageCaption");
        }

        #region 从数据库中获取标准图元/新加载界面显示监控信息
        private void FrmSysMonitorPage_Load(object sender, System.EventArgs e)
        {
            // The filter compares PageId with the default row's ID, so that row never shows in the
            // grid but stays in the table.
            dvSource = new DataView(DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage);
            dvSource.RowFilter = DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.PageIdColumn + " <> '" + DataAccessHelper.Instance.AccessCenter.DefaultRowID + "'";
            // The grid is created here instead of in InitializeComponent and goes into pnlTop,
            // which is the top half of the designer's split control.
            dataGridMonitorPage = new HJMainUI.HJControls.HJRichDataGrid();
            dataGridMonitorPage.TableName = "MonitorPage";
            this.dataGridMonitorPage.Create();
            this.dataGridMonitorPage.DataSource = this.dvSource;
            this.pnlTop.Controls.Add(this.dataGridMonitorPage);
            this.dataGridMonitorPage.Dock = DockStyle.Fill;
            // The base DataGrid property is what SetEditState, ResumeSelf and the handlers read,
            // so it must be set before ResumeSelf runs below.
            DataGrid = dataGridMonitorPage;
            // These handlers finish the asynchronous add, modify and delete calls; without them
            // the local table and buttons would never reflect a save.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.MonitorPageAddCompleted += new MonitorPageAddCompletedEventHandler(IhjBusinessControl_MonitorPageAddCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.MonitorPageModifyCompleted += new MonitorPageModifyCompletedEventHandler(IhjBusinessControl_MonitorPageModifyCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.MonitorPageDeleteCompleted += new MonitorPageDeleteCompletedEventHandler(IhjBusinessControl_MonitorPageDeleteCompleted);
            // This selects the first row, if there is one, and derives the starting edit state; it
            // needs DataGrid to be assigned already.
            ResumeSelf();     
            // Picks the row cap from the session's version, for example 200 rows for the standard
            // version.
            if (HJSession.Instance.VersionNo.Equals(HJMainUI.CommonClass.VersionInfor.Instance.基础版))
                MaxPageCount = 50;
            else if (HJSession.Instance.VersionNo.Equals(HJMainUI.CommonClass.VersionInfor.Instance.标准版))
                MaxPageCount = 200;
            else
                MaxPageCount = 5000;
        }
        #endregion
        
        /// <summary>
        /// Keeps a typed copy of the subject; it stays null when the value is not a
        /// SystemSettingSubject, and the next-step code dereferences it.
        /// </summary>
        public override HJMainUI.HJOutLook.IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                subject = value as SystemSettingSubject;
            }
        }
        
        /// <summary>
        /// No selected row means Add mode with empty boxes; a selected row means Edit mode with its
        /// values loaded. ResumeSelf and the delete handler call this with null arguments.
        /// </summary>
        public override void DataGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            MonitorPageRow row = SelectedPageRow;
            if (row == null)
                SetEditState(HJMainUI.HJControls.FrmUIBase.EnumDoing.Add);
            else
                SetEditState(HJMainUI.HJControls.FrmUIBase.EnumDoing.Edit);
            BindTextBoxMonitorPageRow(row);
        }

        /// <summary>
        /// 设置状态 1.添加 2.编辑
        /// </summary>
        /// <param name="newDoing"></param>
        protected override void SetEditState(FrmUIBase.EnumDoing newDoing)
        {
            // currDoing decides later whether SaveCurrentRow adds or modifies and whether
            // GetMonitorPageRowByTextBox copies the PageId.
            this.currDoing = newDoing;
            bool isEdit = newDoing == FrmUIBase.EnumDoing.Edit;
            // Empty checks are enabled only in Edit mode here; SaveCurrentRow turns them on for
            // both modes just before validating.
            txtPageName.IsCheckingEmpty = isEdit;

            txtPageURL.IsCheckingEmpty = isEdit;
            hjBottomPanelToolbar1.ClearResponseText();

            #region 添加页面状态 
            // With an empty grid there is no row to go back to, so both the left edit button and
            // Cancel are disabled.
            if (newDoing == FrmUIBase.EnumDoing.Add)
            {
                this.btnLeftAddEdit.AddEdit = false;
                if (DataGrid.Rows.Count > 0)
                {
                    btnLeftAddEdit.AddEdit = false;
                    //若列表中有记录,则取消按钮可用
                    this.btnCancel.Enabled = true;
                }
                //否则禁用左侧添加编辑按钮
                else
                {
                    this.btnLeftAddEdit.Enabled = false;
                    //否则取消按钮不可用
                    this.btnCancel.Enabled = false;
                }
                //保存添加按钮设为保存
                this.btnAddSave.AddEdit = true;
                //保存按钮设为不可用
                this.btnAddSave.Enabled = false;
                //将删除按钮设为不可用
                this.btnDelete.Enabled = false;
                // The tip text comes from resources, so changing it does not require code changes.
                hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysMonitorPageAddAwoke"));
            }

            #endregion
            #region 编辑页面状态
            else if (newDoing == FrmUIBase.EnumDoing.Edit)
            {
                // 将添加编辑按钮设为添加
                this.btnLeftAddEdit.AddEdit = true;
                //将添加编辑按钮设为可用
                this.btnLeftAddEdit.Enabled = true;

                //将保存添加按钮设为添加
                this.btnAddSave.AddEdit = false;
                //保存按钮设为不可用
                this.btnAddSave.Enabled = false;
                //将取消按钮设为不可用
                this.btnCancel.Enabled = false;
                //将删除按钮设为可用
                this.btnDelete.Enabled = true;
                hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysMonitorPageEditAwoke"));
            }
            #endregion

            #region 设置上一条、下一条按钮的可用状态
            // Example with 3 rows: active index 0 gives Previous off and Next on, index 2 gives
            // Previous on and Next off. With 0 or 1 row both are off, and with no active row and 2
            // or more rows both are on.
            if (DataGrid.Rows.Count <= 1)
            {
                this.btnPreview.Enabled = false;
                this.btnNext.Enabled = false;
            }
            else if (DataGrid.ActiveRow != null && DataGrid.ActiveRow.Index == 0)
            {
                this.btnPreview.Enabled = false;
                this.btnNext.Enabled = true;
            }
            else if (DataGrid.ActiveRow != null && DataGrid.ActiveRow.Index == (DataGrid.Rows.Count - 1))
            {
                this.btnPreview.Enabled = true;
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
                this.btnPreview.Enabled = true;
            }
            #endregion

            // The step caption follows the mode chosen above, Edit or Add.
            if (isEdit)
                hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUISysMonitorPageEdit"));
            else
                hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUISysMonitorPageAdd"));
        }
        /// <summary>
        /// 自恢复
        /// </summary>
        public override void ResumeSelf()
        {
            // The explicit AfterSelectChange call keeps the state consistent even when the grid is
            // empty, which leaves the form in Add mode with cleared boxes.
            if (DataGrid.Rows.Count > 0)
            {
                DataGrid.ActiveRow = DataGrid.Rows[0];
                DataGrid.Rows[0].Selected = true;
            }
            DataGrid_AfterSelectChange(null, null);
        }

        /// <summary>
        /// 使监视页面行与文本框中的数据进行绑定
        /// </summary>
        /// <param name="bindRow"></param>
        private void BindTextBoxMonitorPageRow(MonitorPageRow bindRow)
        {
            // Passing null clears both boxes; callers use that to enter Add mode.
            if (bindRow != null)
            {
                this.txtPageName.Text = bindRow.PageName;
                this.txtPageURL.Text = bindRow.PageUrl;
            }
            else
            {
                this.txtPageName.Text = "";
                this.txtPageURL.Text = "";
            }
        }
        /// <summary>
        /// 保存当前行
        /// </summary>
        private void SaveCurrentRow()
        {
            // Example: with the basic version's cap of 50, a grid already holding 50 rows refuses
            // the save and shows an error in the toolbar.
            if (this.DataGrid.Rows.Count >= MaxPageCount)
            {
                hjBottomPanelToolbar1.SetResponseText(true,ResourceHelper.Instance.GetString("SMainUIAddOverTwentyCount"));
            }
            else
            {
                // Switched on before the special-character and duplicate checks so that empty
                // boxes are reported in Add mode as well.
                this.txtPageName.IsCheckingEmpty = true;
                this.txtPageURL.IsCheckingEmpty = true;
                // Scans the whole bottom panel. In the designer only txtPageName has
                // CheckSpecialChar set.
                if (this.HasSpecialChar(this.pnlBottom))
                {
                    string strInfo = FunctionUtility.Instance.GetSpecilizeMsgError();
                    MsgBoxHelper.ShowInformation(strInfo);
                    return;
                }
                //检查界面输入
                if (currDoing == FrmUIBase.EnumDoing.Add)
                {
                    // Add mode checks for duplicates against every row; the Edit branch below
                    // excludes the selected row.
                    if (CheckInputValue(FrmUIBase.EnumDoing.Add, "") == false)
                    {
                        //检查出有问题则退出
                        return;
                    }
                }
                else
                {
                    /*检查修改的内容是否冲突
                    注意：此处额外传入了现选中想的PageId,是因为如果修改中途去切换选中项,
                    此刻激发了GotFocus事件,若界面状态为编辑,则编辑还原会导致选中项被首行替代*/
                    if (CheckInputValue(FrmUIBase.EnumDoing.Edit, SelectedPageRow.PageId) == false)
                    {
                        //检查出有问题则退出
                        return;
                    }
                }
                //获取用户点击界面操作时控制栏内输入的数据
                MonitorPageRow currMonitorPageRow = GetMonitorPageRowByTextBox();
                // A null row means a box was empty, so nothing is sent and no busy state is
                // started.
                if (currMonitorPageRow == null)
                {
                    return;
                }
                if (this.currDoing == FrmUIBase.EnumDoing.Add)
                {
                    // StartSaveWorking pairs with the StopWorking call at the top of the add and
                    // modify completion handlers.
                    this.StartSaveWorking(30);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysMonitorPageAdd(currMonitorPageRow);
                }
                else if (this.currDoing == FrmUIBase.EnumDoing.Edit)
                {
                    this.StartSaveWorking(30);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysMonitorPageMofify(currMonitorPageRow);                    
                }
            }

        }

        /// <summary>
        /// 根据控制栏数据获取一行监视页面数据
        /// </summary>
        /// <returns></returns>
        private MonitorPageRow GetMonitorPageRowByTextBox()
        {
            // Returns a detached row made by NewMonitorPageRow and never adds it to the table. In
            // Add mode PageId keeps its default until the add handler assigns the ID returned by
            // the server.
            if (this.txtPageName.IsEmpty || this.txtPageURL.IsEmpty)
            {
                return null;
            }
            else
            {
                MonitorPageRow row = DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.NewMonitorPageRow();
                if (currDoing == FrmUIBase.EnumDoing.Edit)
                    row.PageId = SelectedPageRow.PageId;
                row.PageName = this.txtPageName.Text.Trim();
                row.PageUrl = this.txtPageURL.Text.Trim();
                return row;
            }
        }
        /// <summary>
        /// 编辑状态下当编辑文本框内的东东才激活确定和取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeControlsState(object sender, System.EventArgs e)
        {
            // Save and Cancel come alive in Edit mode only when the text differs from the selected
            // row. The name is trimmed on both sides but the URL only on the row side, so a
            // trailing space typed after an unchanged URL counts as a change.
            MonitorPageRow row = SelectedPageRow;
            if (currDoing == FrmUIBase.EnumDoing.Edit && row != null)
            {
                bool isEnabled = false;
                if (this.txtPageName.Text.Trim() != row.PageName.Trim() ||
                    this.txtPageURL.Text != row.PageUrl.Trim())
                    isEnabled = true;
                this.btnAddSave.Enabled = isEnabled;
                this.btnCancel.Enabled = isEnabled;
            }
            //若为添加状态
            else if (currDoing == FrmUIBase.EnumDoing.Add)
            {
                // In Add mode Cancel is enabled whenever the grid has rows, or, when it is empty,
                // once either box has text; Save needs both boxes to be non-empty.
                if (this.DataGrid.Rows.Count > 0)
                    this.btnCancel.Enabled = true;
                else
                    if (this.txtPageName.Text.Trim() != "" ||
                    this.txtPageURL.Text.Trim() != "")
                    this.btnCancel.Enabled = true;
                else
                    this.btnCancel.Enabled = false;
                if (this.txtPageName.Text.Trim() != "" && this.txtPageURL.Text.Trim() != "")
                    this.btnAddSave.Enabled = true;
                else
                    this.btnAddSave.Enabled = false;
            }
        }
        /// <summary>
        /// 检查页面值,错误则提示,填写正确则返回true
        /// </summary>
        /// <param name="state">1添加 2编辑</param>
        /// <returns></returns>
        private bool CheckInputValue(FrmUIBase.EnumDoing state, string pageId)
        {
            // The typed table supplies the real column names, so the filter strings stay correct
            // if the columns are renamed.
            string DBPageName = DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.PageNameColumn.ColumnName;
            string DBPageURL = DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.PageUrlColumn.ColumnName;
            string DBPageId = DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.PageIdColumn.ColumnName;

            // Doubling single quotes keeps them literal inside a DataTable filter, for example a'b
            // becomes 'a''b'.
            string pageName = this.txtPageName.Text.Trim().Replace("'", "''");
            string pageUrl = this.txtPageURL.Text.Trim().Replace("'", "''");
            string safePageId = pageId == null ? null : pageId.Replace("'", "''");

            string filterNameStr;
            string filterURLStr;
            //若为添加则根据name和url进行查询
            if (state == FrmUIBase.EnumDoing.Add)
            {
                filterNameStr = DBPageName + " = '" + pageName + "'";
                filterURLStr = DBPageURL + "='" + pageUrl + "'";
            }
                //若为编辑,则根据id、name和url进行查询
            else
            {
                // Edit mode excludes the row being edited, for example PageName = 'Home' and
                // PageId<>'7', so keeping its own name or URL is not reported as a duplicate.
                filterNameStr = DBPageName + " = '" + pageName + "' and " +
                                DBPageId + "<>'" + safePageId + "'";
                filterURLStr = DBPageURL + "='" + pageUrl + "' and " +
                               DBPageId + "<>'" + safePageId + "'";
            }
            //开始使用查询语句进行查询
            if (this.txtPageName.Text.Trim() != "")
            {
                // Select runs on the whole table rather than the filtered view, so the hidden
                // default row also counts. A duplicate name returns before the URL is checked.
                if (DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.Select(filterNameStr).Length > 0)
                {
                    this.txtPageName.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUISameMonitorPage"));
                    hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUISameMonitorPage"));
                    return false;
                }
                // Clears any earlier duplicate message once the name passes.
                this.txtPageName.ShowErrorMessage("");
            }
            //开始使用查询语句进行查询
            if (this.txtPageURL.Text.Trim() != "")
            {
                if (DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.Select(filterURLStr).Length > 0)
                {
                    this.txtPageURL.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUISameMonitorPageURL"));
                    hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUISameMonitorPageURL"));
                    return false;
                }
                this.txtPageURL.ShowErrorMessage("");
            }
            // Also true when both boxes are empty; emptiness is handled by
            // GetMonitorPageRowByTextBox instead.
            return true;
        }
        /// <summary>
        /// Replays the command recorded in CommandState after a successful save. NextStep here only
        /// sets CurrSetting, without the SectionControl.Execute call that btnNextStep_Click makes
        /// first.
        /// </summary>
        protected override void ExecuteCommandByCommandState()
        {
            switch (this.CommandState)
            {
                case CommandState.NextStep:
                    this.subject.CurrSetting = EnumSystemSetting.监控过滤;
                    break;
                case CommandState.AddClicked:
                    SetEditState(HJControls.FrmUIBase.EnumDoing.Add);
                    BindTextBoxMonitorPageRow(null);
                    break;
                case CommandState.EditClicked:
                    SetEditState(HJControls.FrmUIBase.EnumDoing.Edit);
                    BindTextBoxMonitorPageRow(SelectedPageRow);
                    break;
            }
        }

        /// <summary>
        /// 跳步检查 若按钮可用则加入跳步检查。
        /// </summary>
        /// <returns>或更改了查看显示则Return true, 不更改查看则Return false</returns>
        protected override bool NextStepCheck()
        {
            // AddEdit together with Enabled on the save button tells pending Add changes apart
            // from pending Edit changes. True means the user chose to save and the caller must
            // wait for the completion handler; SaveCurrentRow can still stop during validation
            // without contacting the business layer.
            string strInfo = string.Empty;
            //如果为添加状态更改
            if (this.btnAddSave.AddEdit && this.btnAddSave.Enabled)
            {
                strInfo = ResourceHelper.Instance.GetString("FrmSysDepartmentSettingAddAwoke");
                if (MsgBoxHelper.ShowYesNoQuestion(strInfo) == DialogResult.Yes)
                {
                    this.SaveCurrentRow();
                    return true;
                }
                return false;
            }
            //如果为编辑状态更改
            else if (!this.btnAddSave.AddEdit && this.btnAddSave.Enabled)
            {
                strInfo = ResourceHelper.Instance.GetString("FrmSysDepartmentSettingUpdateAwoke");
                if (MsgBoxHelper.ShowYesNoQuestion(strInfo) == DialogResult.Yes)
                {
                    this.SaveCurrentRow();
                    return true;
                }
                return false;
            }
            return false;
        }

        #region 添加编辑按钮事件代理
        /// <summary>
        /// 替换添加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void AddEditButton_AddClicked(object sender, System.EventArgs e)
        {
            // CommandState is set before the check so that a completion handler can replay this
            // command after saving.
            this.CommandState = CommandState.AddClicked;
            nextUpStep = NextStepCheck();
            if (!nextUpStep)
            {
                SetEditState(HJControls.FrmUIBase.EnumDoing.Add);
                BindTextBoxMonitorPageRow(null);
            }

        }
        /// <summary>
        /// 替换编辑按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void AddEditButton_EditClicked(object sender, System.EventArgs e)
        {
            this.CommandState = CommandState.EditClicked;
            nextUpStep = NextStepCheck();
            if (!nextUpStep)
            {
                SetEditState(HJControls.FrmUIBase.EnumDoing.Edit);
                BindTextBoxMonitorPageRow(SelectedPageRow);
            }
        }

        /// <summary>
        /// 替换保存添加按钮的Add事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void RightAddEditButton_AddClicked(object sender, System.EventArgs e)
        {
            // SaveCurrentRow picks add or modify from currDoing, not from which button event
            // fired.
            SaveCurrentRow();
        }
        /// <summary>
        /// 替换保存添加按钮的Edit事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void RightAddEditButton_EditClicked(object sender, System.EventArgs e)
        {
            // Same path as the Add event; currDoing decides which one it does.
            SaveCurrentRow();
        }

        /// <summary>
        /// 替换取消按钮的Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void RecallButton_Click(object sender, System.EventArgs e)
        {
            // Cancel discards the typed text: with an empty grid the boxes are cleared, otherwise
            // the selected row's values are reloaded in Edit mode.
            if (DataGrid.Rows.Count == 0)
            {
                //切换界面状态
                SetEditState(HJControls.FrmUIBase.EnumDoing.Add);
                //清除编辑框中的内容
                BindTextBoxMonitorPageRow(null);
            }
            else
            {
                SetEditState(HJControls.FrmUIBase.EnumDoing.Edit);
                BindTextBoxMonitorPageRow(SelectedPageRow);
            }
        }
        /// <summary>
        /// 替换删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void DeleteButton_Click(object sender, System.EventArgs e)
        {
            // Nothing happens without a selected row or without a Yes. The local row is removed
            // only by the delete completion handler.
            MonitorPageRow currPageRow = SelectedPageRow;
            if (currPageRow != null)
            {
                if (MsgBoxHelper.ShowYesNoQuestion(ResourceHelper.Instance.GetString("SMainUIMonitorPageDelQuestion")) == DialogResult.Yes)
                {
                    this.StartDeleteWorking(30);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysMonitorPageDelete(currPageRow.PageId);
                }
            }
            return;
        }
        #endregion

        /// <summary>
        /// 系统设置-监控过滤按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Uses the same deferred pattern: if a save was requested, the completion handler
            // later performs the NextStep command.
            CommandState = CommandState.NextStep;
            nextUpStep = NextStepCheck();
            if (!nextUpStep)
            {
                nextUpStep = false;
                subject.ActiveView.Section.SectionControl.Execute(Enum.GetName(typeof(EnumSystemSetting), EnumSystemSetting.监控过滤));//必须放在CurrSetting之前，否则菜单上的按钮状态会失效
                subject.CurrSetting = EnumSystemSetting.监控过滤;
            }
        }


        #region 监控页面删除成功以后处理数据
        /// <summary>
        /// An empty errMsg means success; anything else goes to the toolbar as an error.
        /// </summary>
        private void IhjBusinessControl_MonitorPageDeleteCompleted(string errMsg, string ID)
        {
            this.StopWorking();
            if (errMsg.Length == 0)
            {
                // Re-activates the current grid row before the deleted row is looked up by the
                // returned ID.
                if (DataGrid.ActiveRow != null)
                    dataGridMonitorPage.ActiveCurrentRow(DataGrid.ActiveRow.Index);
                MonitorPageRow deletedRow = DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.FindByPageId(ID);
                if (deletedRow != null)
                {
                    // The active index is captured before the delete. Re-activating the same index
                    // selects the row that moves into the gap; for example, deleting index 2 of 5
                    // selects the row that was at index 3.
                    int activeRowIndex = -1;
                    if (DataGrid.ActiveRow != null)
                        activeRowIndex = DataGrid.ActiveRow.Index;
                    deletedRow.Delete();
                    // An index of 0 or no active row leaves the selection to AfterSelectChange,
                    // which returns to Add mode when the grid is now empty.
                    if (activeRowIndex > 0)
                        dataGridMonitorPage.ActiveCurrentRow(activeRowIndex);
                    else
                        DataGrid_AfterSelectChange(null, null);
                }
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUICommonDelSuccess"));
            }
            else
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
        }
        #endregion 监控页面删除

        #region 监控页面修改成功以后处理数据
        private void IhjBusinessControl_MonitorPageModifyCompleted(string errMsg, string ID)
        {
            this.StopWorking();
            if (errMsg.Length == 0)
            {
                // The boxes still hold the submitted values, so the rebuilt row, carrying the
                // selected PageId, is copied over the selected row. This relies on the selection
                // not changing while the save is in progress.
                MonitorPageRow newRow = GetMonitorPageRowByTextBox();
                SelectedPageRow.ItemArray = newRow.ItemArray;
                SetEditState(FrmUIBase.EnumDoing.Edit);
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIEditCommonSuccess"));                
                // Runs the command that was waiting on this save, such as switching to Add or
                // moving to the next step.
                if (nextUpStep)
                {
                    nextUpStep = false;
                    ExecuteCommandByCommandState();
                }
            }
            else
            {
                // On failure the pending command is dropped, so the user stays on the unsaved
                // edit.
                nextUpStep = false;
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }
        #endregion 修改页面

        #region 添加页面
        private void IhjBusinessControl_MonitorPageAddCompleted(string errMsg, string ID)
        {
            this.StopWorking();
            if (errMsg.Length == 0)
            {
                // The server's ID becomes the key of the locally added row, which makes it appear
                // in the filtered view and lets SelectCurrentRow find it.
                MonitorPageRow newRow = GetMonitorPageRowByTextBox();
                newRow.PageId = ID;
                DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.AddMonitorPageRow(newRow);
                this.dataGridMonitorPage.SelectCurrentRow(new String[] { ID });
                // After an add the form stays in Add mode with empty boxes, ready for the next
                // entry.
                SetEditState(FrmUIBase.EnumDoing.Add);
                BindTextBoxMonitorPageRow(null);
                //提示信息成功
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIAddCommonSuccess"));
                if (nextUpStep)
                {
                    nextUpStep = false;
                    ExecuteCommandByCommandState();
                }
            }
            else
            {
                // As in the modify handler, a failed add cancels any deferred command.
                nextUpStep = false;
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }
        #endregion 添加页面
    }
}

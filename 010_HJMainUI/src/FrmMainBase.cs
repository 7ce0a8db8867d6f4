/*
 * Base data-maintenance view that wires designer-assigned grid and buttons to overridable
 * handlers, with each property setter detaching its handlers from the previous control before
 * attaching them to the new one. Navigation and add/edit clicks follow a two-step protocol: the
 * handler stores the intended command in CommandState, asks NextStepCheck whether pending edits
 * must be saved first, and calls ExecuteCommandByCommandState at once only when the check returns
 * false; otherwise the subclass runs it after saving. ChangeControlState and MoveActiveRow keep
 * button states and the active row consistent with the grid's row positions.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using HJMainUI.HJControls;

namespace HJMainUI
{
    /// <summary>
    /// 数据维护视图的基类：数据表格、分页表格，以及添加/编辑、保存、删除、取消、上一条、下一条按钮。
    /// 子类在设计器中把自己的控件赋给这些属性，并重写相应的虚方法
    /// </summary>
    public class FrmMainBase : FrmUIBase
    {
        #region 域

        /// <summary>
        /// Each of these fields is set only through its property, which also keeps event
        /// subscriptions in step.
        /// </summary>
        private HJRichDataGrid dataGrid;
        private HJPageDataGrid pageGrid;
        private HJAddEditButton addEditButton;
        private HJAddEditButton rightAddEditButton;
        private HJBaseButton deleteButton;
        private HJBaseButton recallButton;
        private HJBaseButton nextButton;
        private HJBaseButton privouseButton;
        /// <summary>
        /// Starts as None, which ExecuteCommandByCommandState ignores, so nothing runs until a
        /// button sets a command.
        /// </summary>
        private CommandState commandState = CommandState.None;
        /// <summary>
        /// Holds the result of the last NextStepCheck call made by a click handler.
        /// </summary>
        private bool nextStep = false;

        #endregion

        public FrmMainBase()
        {
        }

        #region 属性

        /// <summary>
        /// 当前要执行的命令(在跳步检查后由ExecuteCommandByCommandState执行)
        /// </summary>
        public CommandState CommandState
        {
            get { return commandState; }
            set { commandState = value; }
        }

        /// <summary>
        /// 跳步检查的结果：为true时当前命令要等保存完成后再由ExecuteCommandByCommandState执行
        /// </summary>
        protected bool NextStep
        {
            get { return nextStep; }
            set { nextStep = value; }
        }

        /// <summary>
        /// 数据表格
        /// </summary>
        public HJRichDataGrid DataGrid
        {
            get { return dataGrid; }
            set
            {
                // Reassigning the same grid returns early, so its handlers are never subscribed
                // twice.
                if (dataGrid == value)
                    return;
                // Handlers leave the old grid before the field changes, so a replaced grid no
                // longer drives this view.
                if (dataGrid != null)
                {
                    dataGrid.AfterSelectChange -= new AfterSelectChangeEventHandler(this.DataGrid_AfterSelectChange);
                    dataGrid.DeletePressKeyUp -= new DeletePressKeyUpEventHandler(this._dataGrid_DeletePressKeyUp);
                }
                dataGrid = value;
                if (dataGrid != null)
                {
                    dataGrid.AfterSelectChange += new AfterSelectChangeEventHandler(this.DataGrid_AfterSelectChange);
                    dataGrid.DeletePressKeyUp += new DeletePressKeyUpEventHandler(this._dataGrid_DeletePressKeyUp);
                }
            }
        }

        /// <summary>
        /// 分页数据表格
        /// </summary>
        public HJPageDataGrid PageGrid
        {
            // Unlike the other properties, assigning the paging grid subscribes no handlers.
            get { return pageGrid; }
            set { pageGrid = value; }
        }

        /// <summary>
        /// 左边的添加/编辑按钮
        /// </summary>
        public HJAddEditButton AddEditButton
        {
            get { return addEditButton; }
            set
            {
                // Assigning the same button again still leaves one subscription, since the
                // handlers are removed before being added back; assigning null just detaches them.
                if (addEditButton != null)
                {
                    addEditButton.AddClicked -= new EventHandler(this.AddEditButton_AddClicked);
                    addEditButton.EditClicked -= new EventHandler(this.AddEditButton_EditClicked);
                }
                addEditButton = value;
                if (addEditButton != null)
                {
                    addEditButton.AddClicked += new EventHandler(this.AddEditButton_AddClicked);
                    addEditButton.EditClicked += new EventHandler(this.AddEditButton_EditClicked);
                }
            }
        }

        /// <summary>
        /// 右边的添加(保存)/保存修改按钮
        /// </summary>
        public HJAddEditButton RightAddEditButton
        {
            get { return rightAddEditButton; }
            set
            {
                if (rightAddEditButton != null)
                {
                    rightAddEditButton.AddClicked -= new EventHandler(this.RightAddEditButton_AddClicked);
                    rightAddEditButton.EditClicked -= new EventHandler(this.RightAddEditButton_EditClicked);
                }
                rightAddEditButton = value;
                if (rightAddEditButton != null)
                {
                    rightAddEditButton.AddClicked += new EventHandler(this.RightAddEditButton_AddClicked);
                    rightAddEditButton.EditClicked += new EventHandler(this.RightAddEditButton_EditClicked);
                }
            }
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        public HJBaseButton DeleteButton
        {
            get { return deleteButton; }
            set
            {
                if (deleteButton != null)
                    deleteButton.Click -= new EventHandler(this.DeleteButton_Click);
                deleteButton = value;
                if (deleteButton != null)
                    deleteButton.Click += new EventHandler(this.DeleteButton_Click);
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        public HJBaseButton RecallButton
        {
            get { return recallButton; }
            set
            {
                if (recallButton != null)
                    recallButton.Click -= new EventHandler(this.RecallButton_Click);
                recallButton = value;
                if (recallButton != null)
                    recallButton.Click += new EventHandler(this.RecallButton_Click);
            }
        }

        /// <summary>
        /// 下一条按钮
        /// </summary>
        public HJBaseButton NextButton
        {
            get { return nextButton; }
            set
            {
                if (nextButton != null)
                    nextButton.Click -= new EventHandler(this.NextButton_Click);
                nextButton = value;
                if (nextButton != null)
                    nextButton.Click += new EventHandler(this.NextButton_Click);
            }
        }

        /// <summary>
        /// 上一条按钮
        /// </summary>
        public HJBaseButton PrivouseButton
        {
            get { return privouseButton; }
            set
            {
                if (privouseButton != null)
                    privouseButton.Click -= new EventHandler(this.PrivouseButton_Click);
                privouseButton = value;
                if (privouseButton != null)
                    privouseButton.Click += new EventHandler(this.PrivouseButton_Click);
            }
        }

        #endregion

        #region 按钮和表格事件(子类重写)

        /// <summary>
        /// 表格选中行改变：子类先取得新的选中行，再显示内容、刷新按钮状态和提示
        /// </summary>
        public virtual void DataGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
        }

        /// <summary>
        /// 添加按钮：先做跳步检查，没有待保存的内容时进入添加状态
        /// </summary>
        public virtual void AddEditButton_AddClicked(object sender, EventArgs e)
        {
            // The command is recorded before the check, so a subclass that finishes a save later
            // still knows what to run.
            this.CommandState = CommandState.Add;
            NextStep = NextStepCheck();
            if (!NextStep)
                ExecuteCommandByCommandState();
        }

        /// <summary>
        /// 编辑按钮：先做跳步检查，没有待保存的内容时进入编辑状态
        /// </summary>
        public virtual void AddEditButton_EditClicked(object sender, EventArgs e)
        {
            this.CommandState = CommandState.Edit;
            NextStep = NextStepCheck();
            if (!NextStep)
                ExecuteCommandByCommandState();
        }

        /// <summary>
        /// 保存(添加)按钮
        /// </summary>
        public virtual void RightAddEditButton_AddClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 保存修改按钮
        /// </summary>
        public virtual void RightAddEditButton_EditClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        public virtual void DeleteButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 取消按钮：恢复选中行的内容
        /// </summary>
        public virtual void RecallButton_Click(object sender, EventArgs e)
        {
            // Rebinding comes first so that the button states are computed for the restored
            // content.
            BindContentBySelectedRow();
            ChangeControlState();
        }

        /// <summary>
        /// 表格中按下删除键：删除按钮可用时执行删除
        /// </summary>
        protected virtual void _dataGrid_DeletePressKeyUp(KeyEventArgs e)
        {
            // The key is honoured only when the delete button is enabled and visible, so the
            // permission or row-position rules that disable the button also block the Delete key;
            // the button is passed as the sender.
            if (deleteButton != null && deleteButton.Enabled && deleteButton.Visible)
                DeleteButton_Click(deleteButton, EventArgs.Empty);
        }

        /// <summary>
        /// This handler is private, unlike the add and edit handlers, so subclasses change next and
        /// previous behaviour only through NextStepCheck and ExecuteCommandByCommandState.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            this.CommandState = CommandState.NextRecordButton;
            // When NextStepCheck returns true the move is deferred, and CommandState keeps
            // NextRecordButton for the later call.
            NextStep = NextStepCheck();
            if (!NextStep)
                ExecuteCommandByCommandState();
        }

        private void PrivouseButton_Click(object sender, EventArgs e)
        {
            this.CommandState = CommandState.UpRecordButton;
            NextStep = NextStepCheck();
            if (!NextStep)
                ExecuteCommandByCommandState();
        }

        #endregion

        #region 虚方法

        /// <summary>
        /// 按选中行显示内容
        /// </summary>
        protected virtual void BindContentBySelectedRow()
        {
        }

        /// <summary>
        /// 改变底部的提示
        /// </summary>
        protected virtual void ChangeTipCaption()
        {
        }

        /// <summary>
        /// 检查输入是否合法
        /// </summary>
        public virtual bool CheckInputValidate()
        {
            // Input is valid only when HasSpecialChar reports no offending control.
            return !HasSpecialChar();
        }

        /// <summary>
        /// 执行CommandState指定的命令：添加、编辑、上一条、下一条
        /// </summary>
        protected virtual void ExecuteCommandByCommandState()
        {
            // States without a case here, including None, leave the view unchanged.
            switch (this.CommandState)
            {
                case CommandState.AddButton:
                    SetEditState(EnumDoing.Add);
                    break;
                case CommandState.EditButton:
                    SetEditState(EnumDoing.Edit);
                    break;
                case CommandState.NextRecordButton:
                    MoveActiveRow(1);
                    break;
                case CommandState.UpRecordButton:
                    MoveActiveRow(-1);
                    break;
            }
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        protected virtual void ModifyData()
        {
        }

        /// <summary>
        /// 保存新增
        /// </summary>
        protected virtual void SaveData()
        {
        }

        /// <summary>
        /// 跳步检查：有待保存的内容时询问并保存。
        /// 返回true表示命令要在保存完成后再执行，false表示可以立即执行
        /// </summary>
        protected virtual bool NextStepCheck()
        {
            // The base has nothing to save, so commands always run immediately unless a subclass
            // overrides this.
            return false;
        }

        /// <summary>
        /// 按当前行的位置设置上一条、下一条和删除按钮的状态
        /// </summary>
        public virtual void ChangeControlState()
        {
            // A missing grid counts as zero rows and a missing active row as index -1, which
            // disables all three buttons.
            int count = dataGrid == null ? 0 : dataGrid.Rows.Count;
            int index = (dataGrid == null || dataGrid.ActiveRow == null) ? -1 : dataGrid.ActiveRow.Index;
            // With 5 rows and active index 4, previous is enabled (4 > 0), next is disabled (4 is
            // not below 4) and delete is enabled.
            if (privouseButton != null)
                privouseButton.Enabled = index > 0;
            if (nextButton != null)
                nextButton.Enabled = index >= 0 && index < count - 1;
            // Delete needs only an active row, whatever its position.
            if (deleteButton != null)
                deleteButton.Enabled = index >= 0;
        }

        #endregion

        #region 方法

        /// <summary>
        /// 把表格的当前行向后(step&gt;0)或向前(step&lt;0)移动
        /// </summary>
        protected void MoveActiveRow(int step)
        {
            // An empty or missing grid makes every move a no-op.
            if (dataGrid == null || dataGrid.Rows.Count == 0)
                return;
            int index = dataGrid.ActiveRow == null ? -1 : dataGrid.ActiveRow.Index;
            int newIndex = index + step;
            // With no active row, moving forward starts at the first row and moving back starts at
            // the last; with 3 rows and step -1, that is index 2.
            if (index < 0)
                newIndex = step > 0 ? 0 : dataGrid.Rows.Count - 1;
            // Moves past either end are ignored rather than wrapped: from index 2 of 3 rows, step
            // 1 gives 3 and nothing changes.
            if (newIndex < 0 || newIndex >= dataGrid.Rows.Count)
                return;
            UltraGridRow row = dataGrid.Rows[newIndex];
            // The row is made active and also selected, so the highlighted row and the active row
            // stay the same.
            dataGrid.ActiveRow = row;
            row.Selected = true;
        }

        #endregion
    }
}

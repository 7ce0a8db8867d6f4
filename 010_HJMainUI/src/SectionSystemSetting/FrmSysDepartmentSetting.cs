/*
 * Provides the settings view for business categories, stored in the local Department table. A top
 * grid lists the categories, and a bottom panel edits one category's name, email, display
 * language, default flag and the agents linked to it. Selecting a row sets selectedRow and rebinds
 * the panel. Binding also copies that category's OperDept relations into an editable grid and into
 * a separate snapshot table, oldDt. Change detection compares the panel controls and the relation
 * grid with what was loaded, and uses the result to enable save and cancel. Saving calls the
 * business layer asynchronously, and the add and modify completion handlers then write the result
 * into the local tables and refresh the derived display columns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HJMainUI.HJControls;
using System.Data;
using Infragistics.Win.UltraWinGrid;

using HJCommon.Helper;
using HJCommon.DataAccess;
using HJCommon.HJBusiness;

using DepartmentRow = HJCommon.DataAccess.DataSetDepartment.DepartmentRow;
using OperDeptRow = HJCommon.DataAccess.DataSetOperDept.OperDeptRow;
using OperatorRow = HJCommon.DataAccess.DataSetOperator.OperatorRow;
using LanguagesRow = HJCommon.DataAccess.DataSetLanguages.LanguagesRow;

namespace HJMainUI.SectionSystemSetting
{
	/// <summary>
	/// FrmSysDepartmentSetting 类型说明
	/// 
	/// 备    注:获得和绑定
	/// </summary>
	public class FrmSysDepartmentSetting : HJOutLook.OutLookViewbase
	{
        #region 变量定义

        private HJRichPanel hjRichPanel1;
        private HJHSplitButton hjhSplitButton1;
        private Panel panel1;
        private HJBottomPanelToolbar hjBottomPanelToolbar1;
        private HJLabel hjLabel1;
        private HJMainUI.HJControls.HJUserRoleControl.HJLanguageCombox hjLanguageCombox1;
        private HJMainUI.HJControls.HJUserRoleControl.HJLanguageCombox ComboBoxLanguageId;
        private System.Windows.Forms.Label label1;
        private HJMainUI.HJControls.HJRadioButton rbYesDefault;
        private HJMainUI.HJControls.HJRadioButton rbNoDefault; 
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private HJMainUI.HJControls.HJCancelButton hjCancelButton1;
        private HJMainUI.HJControls.HJDeleteButton hjDeleteButton1;
        private HJMainUI.HJControls.HJPrivouseButton hjPrivouseButton1;
        private HJMainUI.HJControls.HJNextButton hjNextButton1;
        private HJMainUI.HJControls.HJBaseButton hjBaseButton1;
        private HJMainUI.HJControls.HJAddEditButton leftAddEditButton2;
        private HJMainUI.HJControls.HJAddEditButton RightAddEditButton1;
        /// <summary>
        /// Grid of the selected category's agent relations, bound to relationDv. Each row carries
        /// two text flags, OperatorManager and OperatorNormal, which the cell-change handler keeps
        /// working as a pair.
        /// </summary>
        private HJRichDataGrid dataGridViewOperator;
        /// <summary>
        /// Main grid bound to dv; its selection drives selectedRow through
        /// DataGrid_AfterSelectChange.
        /// </summary>
        private HJRichDataGrid dataGridViewDepartment;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private HJMainUI.HJControls.HJTextBox txtDepartmentName;
        private HJMainUI.HJControls.HJTextBox txtDepartmentEmail;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Set through the Subject property, and null if the assigned subject is not a
        /// SystemSettingSubject. It is used to switch to the agent settings view.
        /// </summary>
        private SystemSettingSubject subject;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
        /// <summary>
        /// Default view of the local Department table, filtered in the Load handler to hide the row
        /// whose id equals DefaultRowID.
        /// </summary>
        private DataView dv = null;                 //业务类别视图
        /// <summary>
        /// View over the relation table built by CreateRelationTable; FillData refills it whenever
        /// the selected category changes.
        /// </summary>
        private DataView relationDv = null;         //客服人列
        /// <summary>
        /// Snapshot with the same columns as the relation table, filled alongside it by FillData.
        /// CheckRelationChanged compares grid rows against it to tell whether agent roles were
        /// edited.
        /// </summary>
        private DataTable oldDt = null;             //旧客服人表
        /// <summary>
        /// Category being edited. Null means the panel is in add mode, which ChangeTipCaption and
        /// GetDepartmentRowByTextBox both rely on.
        /// </summary>
        private DepartmentRow selectedRow = null;   //当前选中行
        /// <summary>
        /// Created in the Load handler, so any use before the form has loaded finds it null.
        /// </summary>
        private CommonClass.CheckedControlValue checkedControlValue = null;
        /// <summary>
        /// Relations built by GetChangedRelation for a modify request. The modify completion
        /// handler reads it to copy the new admin flags into the local OperDept table.
        /// </summary>
        private OperDeptRow[] changeRows = null;    //改变的客服、业务组对应集合
        #endregion
        
	/// <summary>
	///FrmSysDepartmentSetting 构造函数  
	/// </summary>
	public FrmSysDepartmentSetting()
		{
            // InitializeComponent must run first so that the caption and later handlers find their
            // controls.
            InitializeComponent();
            this.Caption = ResourceHelper.Instance.GetString("SMainUIDepartmentForm");
            #region 注册事件
            // These two subscriptions deliver the results of the asynchronous add and modify calls
            // made by SaveData and ModifyData; Dispose removes them again.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentAddCompleted
                += new SysDepartmentAddCompletedEventHandler(IhjBusinessControl_SysDepartmentAddCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentModifyCompleted
                += new SysDepartmentModifyCompletedEventHandler(IhjBusinessControl_SysDepartmentModifyCompleted);
            #endregion
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			// The business control, the data tables and FunctionUtility are reached through shared
			// instances that outlive this form. Every handler added in the constructor and in
			// RegisterEvent is therefore removed here; otherwise those sources would keep this
			// form reachable and keep calling it after disposal.
			if(disposing)
			{
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentAddCompleted
                    -= new SysDepartmentAddCompletedEventHandler(IhjBusinessControl_SysDepartmentAddCompleted);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentModifyCompleted
                    -= new SysDepartmentModifyCompletedEventHandler(IhjBusinessControl_SysDepartmentModifyCompleted);
                DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.RowDeleting -= new DataRowChangeEventHandler(Department_RowDeleting);
                DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.RowChanging -= new DataRowChangeEventHandler(Department_RowChanging);
                DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.RowChanging -= new DataRowChangeEventHandler(Operator_RowChanging);
                FunctionUtility.Instance.CurrentUserRoleChanged -= new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
			}
			base.Dispose(disposing);
		}
		
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSysDepartmentSetting));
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
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            this.hjRichPanel1 = new HJMainUI.HJControls.HJRichPanel();
            this.lblname = new System.Windows.Forms.Label();
            this.txtDepartmentName = new HJMainUI.HJControls.HJTextBox();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.hjNextButton1 = new HJMainUI.HJControls.HJNextButton();
            this.hjPrivouseButton1 = new HJMainUI.HJControls.HJPrivouseButton();
            this.leftAddEditButton2 = new HJMainUI.HJControls.HJAddEditButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.hjDeleteButton1 = new HJMainUI.HJControls.HJDeleteButton();
            this.hjCancelButton1 = new HJMainUI.HJControls.HJCancelButton();
            this.RightAddEditButton1 = new HJMainUI.HJControls.HJAddEditButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridViewOperator = new HJMainUI.HJControls.HJRichDataGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.rbNoDefault = new HJMainUI.HJControls.HJRadioButton();
            this.rbYesDefault = new HJMainUI.HJControls.HJRadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ComboBoxLanguageId = new HJMainUI.HJControls.HJUserRoleControl.HJLanguageCombox();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.hjBottomPanelToolbar1 = new HJMainUI.HJControls.HJBottomPanelToolbar();
            this.txtDepartmentEmail = new HJMainUI.HJControls.HJTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.hjLanguageCombox1 = new HJMainUI.HJControls.HJUserRoleControl.HJLanguageCombox();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridViewDepartment = new HJMainUI.HJControls.HJRichDataGrid();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.hjRichPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepartmentName)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxLanguageId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepartmentEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjLanguageCombox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDepartment)).BeginInit();
            this.SuspendLayout();
            // 
            // hjRichPanel1
            // 
            this.hjRichPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.hjRichPanel1.BorderWidth = 1;
            this.hjRichPanel1.Controls.Add(this.lblname);
            this.hjRichPanel1.Controls.Add(this.txtDepartmentName);
            this.hjRichPanel1.Controls.Add(this.hjBaseButton1);
            this.hjRichPanel1.Controls.Add(this.hjNextButton1);
            this.hjRichPanel1.Controls.Add(this.hjPrivouseButton1);
            this.hjRichPanel1.Controls.Add(this.leftAddEditButton2);
            this.hjRichPanel1.Controls.Add(this.panel3);
            this.hjRichPanel1.Controls.Add(this.panel2);
            this.hjRichPanel1.Controls.Add(this.label2);
            this.hjRichPanel1.Controls.Add(this.rbNoDefault);
            this.hjRichPanel1.Controls.Add(this.rbYesDefault);
            this.hjRichPanel1.Controls.Add(this.label1);
            this.hjRichPanel1.Controls.Add(this.ComboBoxLanguageId);
            this.hjRichPanel1.Controls.Add(this.hjLabel1);
            this.hjRichPanel1.Controls.Add(this.hjBottomPanelToolbar1);
            this.hjRichPanel1.Controls.Add(this.txtDepartmentEmail);
            this.hjRichPanel1.Controls.Add(this.label3);
            this.hjRichPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjRichPanel1.Location = new System.Drawing.Point(0, 317);
            this.hjRichPanel1.Name = "hjRichPanel1";
            this.hjRichPanel1.RichBackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.hjRichPanel1.Size = new System.Drawing.Size(648, 184);
            this.hjRichPanel1.TabIndex = 0;
            // 
            // lblname
            // 
            this.lblname.Location = new System.Drawing.Point(8, 52);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(72, 16);
            this.lblname.TabIndex = 8;
            this.lblname.Text = "类别名称:";
            // 
            // txtDepartmentName
            // 
            this.txtDepartmentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtDepartmentName.Appearance = appearance1;
            this.txtDepartmentName.CheckSpecialChar = true;
            this.txtDepartmentName.ColumnName = null;
            this.txtDepartmentName.ControlText = "";
            this.txtDepartmentName.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtDepartmentName.DefaultProperty = true;
            this.txtDepartmentName.EmptyErrMessage = "该项不允许为空！";
            this.txtDepartmentName.IsCheckingEmpty = false;
            this.txtDepartmentName.Location = new System.Drawing.Point(82, 50);
            this.txtDepartmentName.MaxLength = 200;
            this.txtDepartmentName.Name = "txtDepartmentName";
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtDepartmentName.NullTextAppearance = appearance2;
            this.txtDepartmentName.Size = new System.Drawing.Size(154, 21);
            this.txtDepartmentName.TabIndex = 15;
            // 
            // hjBaseButton1
            // 
            appearance3.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance3.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton1.Appearance = appearance3;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.DefaultProperty = true;
            this.hjBaseButton1.FlatMode = true;
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance4.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjBaseButton1.HotTrackAppearance = appearance4;
            this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton1.Location = new System.Drawing.Point(122, 156);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance5.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjBaseButton1.PressedAppearance = appearance5;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new System.Drawing.Size(110, 24);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 14;
            this.hjBaseButton1.Text = "下一步客服设置";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
            // 
            // hjNextButton1
            // 
            appearance6.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance6.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjNextButton1.Appearance = appearance6;
            this.hjNextButton1.ControlContainer = null;
            this.hjNextButton1.DefaultProperty = true;
            this.hjNextButton1.FlatMode = true;
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance7.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjNextButton1.HotTrackAppearance = appearance7;
            this.hjNextButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjNextButton1.Location = new System.Drawing.Point(356, 156);
            this.hjNextButton1.Name = "hjNextButton1";
            appearance8.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjNextButton1.PressedAppearance = appearance8;
            this.hjNextButton1.ShowFocusRect = false;
            this.hjNextButton1.Size = new System.Drawing.Size(75, 24);
            this.hjNextButton1.SupportThemes = false;
            this.hjNextButton1.TabIndex = 13;
            this.hjNextButton1.Text = "下一条";
            // 
            // hjPrivouseButton1
            // 
            appearance9.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance9.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance9.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjPrivouseButton1.Appearance = appearance9;
            this.hjPrivouseButton1.ControlContainer = null;
            this.hjPrivouseButton1.DefaultProperty = true;
            this.hjPrivouseButton1.FlatMode = true;
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance10.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjPrivouseButton1.HotTrackAppearance = appearance10;
            this.hjPrivouseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjPrivouseButton1.Location = new System.Drawing.Point(276, 156);
            this.hjPrivouseButton1.Name = "hjPrivouseButton1";
            appearance11.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjPrivouseButton1.PressedAppearance = appearance11;
            this.hjPrivouseButton1.ShowFocusRect = false;
            this.hjPrivouseButton1.Size = new System.Drawing.Size(75, 24);
            this.hjPrivouseButton1.SupportThemes = false;
            this.hjPrivouseButton1.TabIndex = 12;
            this.hjPrivouseButton1.Text = "上一条";
            // 
            // leftAddEditButton2
            // 
            this.leftAddEditButton2.AddEdit = true;
            this.leftAddEditButton2.AddText = "添加类别";
            this.leftAddEditButton2.EditText = "编辑类别";
            this.leftAddEditButton2.Location = new System.Drawing.Point(26, 156);
            this.leftAddEditButton2.Name = "leftAddEditButton2";
            this.leftAddEditButton2.Size = new System.Drawing.Size(88, 24);
            this.leftAddEditButton2.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.hjDeleteButton1);
            this.panel3.Controls.Add(this.hjCancelButton1);
            this.panel3.Controls.Add(this.RightAddEditButton1);
            this.panel3.Location = new System.Drawing.Point(542, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(102, 130);
            this.panel3.TabIndex = 10;
            // 
            // hjDeleteButton1
            // 
            appearance12.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance12.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjDeleteButton1.Appearance = appearance12;
            this.hjDeleteButton1.AwokeInfor = null;
            this.hjDeleteButton1.ControlContainer = null;
            this.hjDeleteButton1.DefaultProperty = true;
            this.hjDeleteButton1.FlatMode = true;
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance13.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjDeleteButton1.HotTrackAppearance = appearance13;
            this.hjDeleteButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjDeleteButton1.IsAwoke = true;
            this.hjDeleteButton1.Location = new System.Drawing.Point(10, 64);
            this.hjDeleteButton1.Name = "hjDeleteButton1";
            appearance14.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjDeleteButton1.PressedAppearance = appearance14;
            this.hjDeleteButton1.ShowFocusRect = false;
            this.hjDeleteButton1.Size = new System.Drawing.Size(80, 24);
            this.hjDeleteButton1.SupportThemes = false;
            this.hjDeleteButton1.TabIndex = 2;
            this.hjDeleteButton1.Text = "删除";
            // 
            // hjCancelButton1
            // 
            appearance15.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance15.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjCancelButton1.Appearance = appearance15;
            this.hjCancelButton1.ControlContainer = null;
            this.hjCancelButton1.DefaultProperty = true;
            this.hjCancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hjCancelButton1.Enabled = false;
            this.hjCancelButton1.FlatMode = true;
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance16.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjCancelButton1.HotTrackAppearance = appearance16;
            this.hjCancelButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjCancelButton1.Location = new System.Drawing.Point(10, 35);
            this.hjCancelButton1.Name = "hjCancelButton1";
            appearance17.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjCancelButton1.PressedAppearance = appearance17;
            this.hjCancelButton1.ShowFocusRect = false;
            this.hjCancelButton1.Size = new System.Drawing.Size(80, 24);
            this.hjCancelButton1.SupportThemes = false;
            this.hjCancelButton1.TabIndex = 1;
            this.hjCancelButton1.Text = "取消";
            // 
            // RightAddEditButton1
            // 
            this.RightAddEditButton1.AddEdit = true;
            this.RightAddEditButton1.AddText = "添加";
            this.RightAddEditButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RightAddEditButton1.EditText = "保存修改";
            this.RightAddEditButton1.Enabled = false;
            this.RightAddEditButton1.Location = new System.Drawing.Point(10, 6);
            this.RightAddEditButton1.Name = "RightAddEditButton1";
            this.RightAddEditButton1.Size = new System.Drawing.Size(80, 24);
            this.RightAddEditButton1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.dataGridViewOperator);
            this.panel2.Location = new System.Drawing.Point(312, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(222, 102);
            this.panel2.TabIndex = 9;
            // 
            // dataGridViewOperator
            // 
            this.dataGridViewOperator.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewOperator.DefaultProperty = false;
            appearance18.BackColor = System.Drawing.Color.White;
            appearance18.BackColor2 = System.Drawing.Color.White;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance18.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewOperator.DisplayLayout.Appearance = appearance18;
            this.dataGridViewOperator.DisplayLayout.InterBandSpacing = 10;
            appearance19.BackColor = System.Drawing.Color.White;
            this.dataGridViewOperator.DisplayLayout.Override.AddRowAppearance = appearance19;
            this.dataGridViewOperator.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.dataGridViewOperator.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance20.BackColor = System.Drawing.Color.Transparent;
            this.dataGridViewOperator.DisplayLayout.Override.CardAreaAppearance = appearance20;
            this.dataGridViewOperator.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.dataGridViewOperator.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.Control;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.ForeColor = System.Drawing.Color.Black;
            appearance21.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.dataGridViewOperator.DisplayLayout.Override.HeaderAppearance = appearance21;
            this.dataGridViewOperator.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance22.BackColor = System.Drawing.Color.FromArgb(238, 248, 255);
            appearance22.BackColor2 = System.Drawing.Color.FromArgb(238, 248, 255);
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.dataGridViewOperator.DisplayLayout.Override.RowAlternateAppearance = appearance22;
            appearance23.BorderColor = System.Drawing.SystemColors.Control;
            this.dataGridViewOperator.DisplayLayout.Override.RowAppearance = appearance23;
            appearance24.BackColor = System.Drawing.SystemColors.Control;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.dataGridViewOperator.DisplayLayout.Override.RowSelectorAppearance = appearance24;
            this.dataGridViewOperator.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance25.BackColor = System.Drawing.SystemColors.Highlight;
            appearance25.BackColor2 = System.Drawing.SystemColors.Highlight;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance25.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewOperator.DisplayLayout.Override.SelectedRowAppearance = appearance25;
            this.dataGridViewOperator.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance26.BorderColor = System.Drawing.SystemColors.Control;
            appearance26.FontData.BoldAsString = "True";
            appearance26.ForeColor = System.Drawing.SystemColors.Control;
            this.dataGridViewOperator.DisplayLayout.Override.SummaryFooterAppearance = appearance26;
            appearance27.FontData.SizeInPoints = 10F;
            this.dataGridViewOperator.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance27;
            this.dataGridViewOperator.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance28.BackColor = System.Drawing.Color.White;
            appearance28.ForeColor = System.Drawing.Color.FromArgb(98, 97, 121);
            this.dataGridViewOperator.DisplayLayout.Override.SummaryValueAppearance = appearance28;
            appearance29.BackColor = System.Drawing.Color.White;
            this.dataGridViewOperator.DisplayLayout.Override.TemplateAddRowAppearance = appearance29;
            this.dataGridViewOperator.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
            this.dataGridViewOperator.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            appearance30.BackColor = System.Drawing.SystemColors.Control;
            appearance30.BackColor2 = System.Drawing.SystemColors.Control;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance30.BorderColor = System.Drawing.SystemColors.Control;
            appearance30.BorderColor3DBase = System.Drawing.SystemColors.Control;
            scrollBarLook1.Appearance = appearance30;
            this.dataGridViewOperator.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.dataGridViewOperator.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.dataGridViewOperator.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.dataGridViewOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewOperator.ExecuteDefaultButtonClicked = true;
            this.dataGridViewOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewOperator.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewOperator.Name = "dataGridViewOperator";
            this.dataGridViewOperator.Size = new System.Drawing.Size(222, 102);
            this.dataGridViewOperator.TabIndex = 0;
            this.dataGridViewOperator.TableName = "OperatorDepartmentRelation";
            this.dataGridViewOperator.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dataGridViewOperator_CellChange);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(246, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 16);
            this.label2.TabIndex = 8;
            this.label2.Text = "客服信息:";
            // 
            // rbNoDefault
            // 
            this.rbNoDefault.BackColor = System.Drawing.Color.Transparent;
            this.rbNoDefault.CheckedValue = "true";
            this.rbNoDefault.ColumnName = null;
            this.rbNoDefault.ControlText = "false";
            this.rbNoDefault.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbNoDefault.Location = new System.Drawing.Point(130, 134);
            this.rbNoDefault.Name = "rbNoDefault";
            this.rbNoDefault.Size = new System.Drawing.Size(42, 18);
            this.rbNoDefault.TabIndex = 7;
            this.rbNoDefault.Text = "否";
            // 
            // rbYesDefault
            // 
            this.rbYesDefault.BackColor = System.Drawing.Color.Transparent;
            this.rbYesDefault.CheckedValue = "true";
            this.rbYesDefault.ColumnName = null;
            this.rbYesDefault.ControlText = "false";
            this.rbYesDefault.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbYesDefault.Location = new System.Drawing.Point(84, 134);
            this.rbYesDefault.Name = "rbYesDefault";
            this.rbYesDefault.Size = new System.Drawing.Size(42, 18);
            this.rbYesDefault.TabIndex = 6;
            this.rbYesDefault.Text = "是";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 134);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "优先显示:";
            // 
            // ComboBoxLanguageId
            // 
            appearance31.BackColor = System.Drawing.Color.White;
            appearance31.BorderColor = System.Drawing.SystemColors.Control;
            appearance31.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.ComboBoxLanguageId.Appearance = appearance31;
            appearance32.BackColor = System.Drawing.SystemColors.Control;
            appearance32.BackColor2 = System.Drawing.SystemColors.Control;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ComboBoxLanguageId.ButtonAppearance = appearance32;
            this.ComboBoxLanguageId.ColumnName = null;
            this.ComboBoxLanguageId.ControlText = "";
            this.ComboBoxLanguageId.DataType = HJMainUI.HJControls.HJDataType.String;
            this.ComboBoxLanguageId.DefaultProperty = true;
            this.ComboBoxLanguageId.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance33.BackColor = System.Drawing.Color.White;
            appearance33.BackColor2 = System.Drawing.Color.White;
            this.ComboBoxLanguageId.ItemAppearance = appearance33;
            valueListItem1.DataValue = "";
            valueListItem1.DisplayText = "";
            this.ComboBoxLanguageId.Items.Add(valueListItem1);
            this.ComboBoxLanguageId.Location = new System.Drawing.Point(82, 104);
            this.ComboBoxLanguageId.Name = "ComboBoxLanguageId";
            this.ComboBoxLanguageId.Size = new System.Drawing.Size(124, 21);
            this.ComboBoxLanguageId.TabIndex = 4;
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "语    言:";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(8, 106);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(74, 16);
            this.hjLabel1.TabIndex = 3;
            this.hjLabel1.Text = "语    言:";
            // 
            // hjBottomPanelToolbar1
            // 
            this.hjBottomPanelToolbar1.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.hjBottomPanelToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hjBottomPanelToolbar1.Location = new System.Drawing.Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new System.Drawing.Size(648, 46);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            // 
            // txtDepartmentEmail
            // 
            this.txtDepartmentEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance34.BorderColor = System.Drawing.SystemColors.Control;
            appearance34.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtDepartmentEmail.Appearance = appearance34;
            this.txtDepartmentEmail.CheckSpecialChar = true;
            this.txtDepartmentEmail.ColumnName = null;
            this.txtDepartmentEmail.ControlText = "";
            this.txtDepartmentEmail.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtDepartmentEmail.DefaultProperty = true;
            this.txtDepartmentEmail.EmptyErrMessage = "该项不允许为空！";
            this.txtDepartmentEmail.IsCheckingEmpty = false;
            this.txtDepartmentEmail.Location = new System.Drawing.Point(82, 78);
            this.txtDepartmentEmail.MaxLength = 50;
            this.txtDepartmentEmail.Name = "txtDepartmentEmail";
            appearance35.BorderColor = System.Drawing.SystemColors.Control;
            appearance35.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtDepartmentEmail.NullTextAppearance = appearance35;
            this.txtDepartmentEmail.Size = new System.Drawing.Size(154, 21);
            this.txtDepartmentEmail.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "电子邮件:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.TabIndex = 0;
            // 
            // hjLanguageCombox1
            // 
            this.hjLanguageCombox1.ColumnName = null;
            this.hjLanguageCombox1.ControlText = "";
            this.hjLanguageCombox1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLanguageCombox1.DefaultProperty = true;
            this.hjLanguageCombox1.Location = new System.Drawing.Point(0, 0);
            this.hjLanguageCombox1.Name = "hjLanguageCombox1";
            this.hjLanguageCombox1.Size = new System.Drawing.Size(256, 21);
            this.hjLanguageCombox1.SupportThemes = false;
            this.hjLanguageCombox1.TabIndex = 0;
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.hjhSplitButton1.BottomControl = this.hjRichPanel1;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 307);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(648, 10);
            this.hjhSplitButton1.TabIndex = 1;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.panel1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridViewDepartment);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(648, 307);
            this.panel1.TabIndex = 2;
            // 
            // dataGridViewDepartment
            // 
            this.dataGridViewDepartment.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewDepartment.DefaultProperty = false;
            appearance36.BackColor = System.Drawing.Color.White;
            appearance36.BackColor2 = System.Drawing.Color.White;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance36.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewDepartment.DisplayLayout.Appearance = appearance36;
            this.dataGridViewDepartment.DisplayLayout.InterBandSpacing = 10;
            appearance37.BackColor = System.Drawing.Color.White;
            this.dataGridViewDepartment.DisplayLayout.Override.AddRowAppearance = appearance37;
            this.dataGridViewDepartment.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.dataGridViewDepartment.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance38.BackColor = System.Drawing.Color.Transparent;
            this.dataGridViewDepartment.DisplayLayout.Override.CardAreaAppearance = appearance38;
            this.dataGridViewDepartment.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.dataGridViewDepartment.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance39.BackColor = System.Drawing.SystemColors.Control;
            appearance39.BackColor2 = System.Drawing.SystemColors.Control;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance39.ForeColor = System.Drawing.Color.Black;
            appearance39.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.dataGridViewDepartment.DisplayLayout.Override.HeaderAppearance = appearance39;
            this.dataGridViewDepartment.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance40.BackColor = System.Drawing.Color.FromArgb(238, 248, 255);
            appearance40.BackColor2 = System.Drawing.Color.FromArgb(238, 248, 255);
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.dataGridViewDepartment.DisplayLayout.Override.RowAlternateAppearance = appearance40;
            appearance41.BorderColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDepartment.DisplayLayout.Override.RowAppearance = appearance41;
            appearance42.BackColor = System.Drawing.SystemColors.Control;
            appearance42.BackColor2 = System.Drawing.SystemColors.Control;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.dataGridViewDepartment.DisplayLayout.Override.RowSelectorAppearance = appearance42;
            this.dataGridViewDepartment.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance43.BackColor = System.Drawing.SystemColors.Highlight;
            appearance43.BackColor2 = System.Drawing.SystemColors.Highlight;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance43.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewDepartment.DisplayLayout.Override.SelectedRowAppearance = appearance43;
            this.dataGridViewDepartment.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance44.BorderColor = System.Drawing.SystemColors.Control;
            appearance44.FontData.BoldAsString = "True";
            appearance44.ForeColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDepartment.DisplayLayout.Override.SummaryFooterAppearance = appearance44;
            appearance45.FontData.SizeInPoints = 10F;
            this.dataGridViewDepartment.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance45;
            this.dataGridViewDepartment.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance46.BackColor = System.Drawing.Color.White;
            appearance46.ForeColor = System.Drawing.Color.FromArgb(98, 97, 121);
            this.dataGridViewDepartment.DisplayLayout.Override.SummaryValueAppearance = appearance46;
            appearance47.BackColor = System.Drawing.Color.White;
            this.dataGridViewDepartment.DisplayLayout.Override.TemplateAddRowAppearance = appearance47;
            this.dataGridViewDepartment.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDepartment.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            appearance48.BackColor = System.Drawing.SystemColors.Control;
            appearance48.BackColor2 = System.Drawing.SystemColors.Control;
            appearance48.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance48.BorderColor = System.Drawing.SystemColors.Control;
            appearance48.BorderColor3DBase = System.Drawing.SystemColors.Control;
            scrollBarLook2.Appearance = appearance48;
            this.dataGridViewDepartment.DisplayLayout.ScrollBarLook = scrollBarLook2;
            this.dataGridViewDepartment.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.dataGridViewDepartment.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.dataGridViewDepartment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDepartment.ExecuteDefaultButtonClicked = true;
            this.dataGridViewDepartment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewDepartment.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewDepartment.Name = "dataGridViewDepartment";
            this.dataGridViewDepartment.Size = new System.Drawing.Size(648, 307);
            this.dataGridViewDepartment.TabIndex = 0;
            this.dataGridViewDepartment.TableName = "Department";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmSysDepartmentSetting
            // 
            this.AddEditButton = this.leftAddEditButton2;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(648, 501);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.hjRichPanel1);
            this.DataGrid = this.dataGridViewDepartment;
            this.DeleteButton = this.hjDeleteButton1;
            this.Name = "FrmSysDepartmentSetting";
            this.NextButton = this.hjNextButton1;
            this.PrivouseButton = this.hjPrivouseButton1;
            this.RecallButton = this.hjCancelButton1;
            this.RightAddEditButton = this.RightAddEditButton1;
            this.Load += new System.EventHandler(this.FrmSysDepartmentSetting_Load);
            this.hjRichPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDepartmentName)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxLanguageId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepartmentEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjLanguageCombox1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDepartment)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region 方法定义

        #region 绑定和等到数据


        /// <summary>
        /// FrmSysDepartmentSetting_Load 窗体加载事件
        /// </summary>
        private void FrmSysDepartmentSetting_Load(object sender, System.EventArgs e)
        {
            #region 绑定业务类别
            // Create is called on each grid before its DataSource is assigned.
            dataGridViewDepartment.Create();
            // Derived display columns are filled before binding, so the grid shows manager names,
            // agent counts and language names from the start.
            FormatDeptmentData();
            dv = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.DefaultView;
            // The filter compares the id column with DefaultRowID as text, so the one row holding
            // that id is left out of the grid.
            dv.RowFilter = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.DepartmentIdColumn.ColumnName.Trim() 
                + "<>'" + DataAccessHelper.Instance.AccessCenter.DefaultRowID + "'";
            dataGridViewDepartment.DataSource = dv;
            dataGridViewOperator.Create();
            // Two separate tables with identical columns: dt backs the editable grid, and oldDt
            // keeps the values last loaded so that edits can be detected.
            DataTable dt = CreateRelationTable();
            oldDt = CreateRelationTable();
            relationDv = dt.DefaultView;
            dataGridViewOperator.DataSource = relationDv;
            #endregion
            // Table and role events are attached only after the grids are bound, because their
            // handlers touch relationDv and the grid rows.
            RegisterEvent();
            ChangeControlState();
            ChangeTipCaption();
            // The checker watches the controls inside hjRichPanel1. Its CheckedValueChanged event
            // is what enables or disables save and cancel.
            checkedControlValue = new HJMainUI.CommonClass.CheckedControlValue();
            checkedControlValue.RegisterEvent(hjRichPanel1);
            checkedControlValue.CheckedValueChanged += new CommonClass.ValueChangedEventHandler(checkedControlValue_CheckedValueChanged);
        }

        /// <summary>
        /// RegisterEvent 注册事件
        /// </summary>
        private void RegisterEvent()
        {
            // Attached once per load; Dispose detaches the same four handlers.
            DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.RowDeleting += new DataRowChangeEventHandler(Department_RowDeleting);
            DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.RowChanging += new DataRowChangeEventHandler(Department_RowChanging);
            DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.RowChanging += new DataRowChangeEventHandler(Operator_RowChanging);
            FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
        }

        //格式化客服信息
        private void FormatDeptmentData()
        {
            // For each category row, rebuilds three display-only columns: the manager names, the
            // number of linked agents and, if still empty, the language name.
            for (int i = 0; i < DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Rows.Count; i++)
            {
                string employee = "";
                DepartmentRow dr = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Rows[i] as DepartmentRow;
                string obligeeDepartFieldName = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.DepIDColumn.ColumnName;
                // Only relations whose Admin value is '1' count as managers here.
                string strFilter = obligeeDepartFieldName + " = '" + dr.DepartmentId + "' And "
                     + DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.AdminColumn.ColumnName + " = '1'";
                DataRow[] dhr = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(strFilter);
                // Names are joined with '/'. For two managers named A and B, the loop yields
                // "A/B". An empty name adds neither text nor a separator after it.
                for (int j = 0; j < dhr.Length; j++)
                {
                    OperDeptRow row = dhr[j] as OperDeptRow;
                    string name = AuthorizationHelper.Instance.GetUserNameByID(row.OperID);
                    if (name != "")
                        employee += name;
                    if (j != dhr.Length - 1)
                    {
                        if (name != "")
                            employee += "/";
                    }
                }
                dr.UIdepartManager = employee;
                strFilter = obligeeDepartFieldName + " = '" + dr.DepartmentId + "'";
                // Counts every relation of the category, managers and others alike, and stores the
                // count as text; three relations give "3".
                dr.UIOperatorNum = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(strFilter).Length.ToString();
                // The language name is looked up only when the column is empty, so an existing
                // value is kept.
                if (dr.UILanguageName == "")
                {
                    LanguagesRow lr = DataAccessHelper.Instance.AccessCenter.LocalLanguages.Languages.FindByID(dr.ShowLanguageId);
                    if (lr != null)
                        dr.UILanguageName = lr.Name;
                }
            }
            // Accepting changes keeps these computed columns from leaving the rows in a Modified
            // state. Each assignment above also raises RowChanging, which reaches
            // Department_RowChanging once RegisterEvent has run.
            DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.AcceptChanges();
        }
        

        /// <summary>
        /// CreateRelationTable 创建映射表
        /// </summary>
        private DataTable CreateRelationTable()
        {
            // The columns are added without a DataType, so each one holds strings. The two role
            // flags are stored as "true"/"false" text, while values the grid writes back as
            // booleans become "True"/"False", which is why later comparisons lower-case them.
            string[] ColumnNames = { "OperatorName", "OperatorNormal", "OperatorManager", "OperatorID", "DepartmentId", "CompanyId", "ID" };
            DataTable dt = new DataTable();
            for (int i = 0; i < ColumnNames.Length; i++)
            {
                DataColumn dc = new DataColumn();
                dc.ColumnName = ColumnNames[i];
                dt.Columns.Add(dc);
            }
            return dt;
        }

        /// <summary>
        /// 绑定关联表
        /// </summary>
        /// <param name="deptID">业务类别ID</param>
        private void FillData(string deptID)
        {
            // The filter keeps only relations whose DepID equals deptID.
            string filterStr = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.DepIDColumn.ColumnName.Trim() + "='" + deptID + "'";
            OperDeptRow[] rows = (OperDeptRow[])DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(filterStr);
            // Both tables are emptied first, so no rows of the previously selected category
            // remain.
            relationDv.Table.Rows.Clear();
            oldDt.Rows.Clear();
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow newRow = relationDv.Table.NewRow();
                newRow["OperatorID"] = rows[i].OperID;
                newRow["DepartmentId"] = rows[i].DepID;
                newRow["CompanyId"] = rows[i].Company;
                newRow["ID"] = rows[i].ID;
                newRow["OperatorName"] = AuthorizationHelper.Instance.GetUserNameByID(rows[i].OperID);
                // Admin '1' maps to the manager flag; any other value marks the agent as a normal
                // member. In each row exactly one of the two flags is "true".
                if (rows[i].Admin.Equals("1"))
                {
                    newRow["OperatorManager"] = "true";
                    newRow["OperatorNormal"] = "false";
                }
                else
                {
                    newRow["OperatorManager"] = "false";
                    newRow["OperatorNormal"] = "true";
                }
                relationDv.Table.Rows.Add(newRow);

                DataRow addRow = oldDt.NewRow();
                // Copying ItemArray gives oldDt a separate row with the same values, not a shared
                // row.
                addRow.ItemArray = newRow.ItemArray;
                oldDt.Rows.Add(addRow);
            }
            // Accepting changes on both tables leaves every row Unchanged, so the snapshot and the
            // grid start out equal.
            relationDv.Table.AcceptChanges();
            oldDt.AcceptChanges();
        }

        /// <summary>
        /// 当行改变的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void DataGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            base.DataGrid_AfterSelectChange(sender, e);
            // The selected row is found through the view by its key columns, DepartmentId and
            // CompanyId.
            selectedRow = dataGridViewDepartment.FindRowFromDataView("DepartmentId","CompanyId") as DepartmentRow;
            //绑定相应的数据
            BindContentBySelectedRow();
            ChangeControlState();
            ChangeTipCaption();
            hjBottomPanelToolbar1.ClearResponseText();
        }

        private void Department_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // Rows that are already in the Deleted state are ignored.
            if (e.Row.RowState != DataRowState.Deleted)
            {
                #region 删除录入布局
                // With no category rows left, the panel is cleared and put into add mode.
                if (DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Rows.Count == 0)
                {
                    selectedRow = null;
                    BindContentBySelectedRow();
                    ChangeControlState();
                }
                else if (selectedRow != null)
                {
                    DepartmentRow dr = e.Row as DepartmentRow;
                    // Only when the row being deleted is the one under edit is selectedRow
                    // cleared. In that case the last grid row is activated and selected, and the
                    // panel is bound with selectedRow null.
                    if (selectedRow == dr)
                    {
                        selectedRow = null;
                        if (dataGridViewDepartment.Rows.Count > 0)
                        {
                            dataGridViewDepartment.ActiveRow = dataGridViewDepartment.Rows[dataGridViewDepartment.Rows.Count - 1];
                            dataGridViewDepartment.Rows[dataGridViewDepartment.Rows.Count - 1].Selected = true;
                        }
                        else
                            selectedRow = null;
                        BindContentBySelectedRow();
                        ChangeControlState();
                    }
                }
                #endregion
            }
        }

        private void Department_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            if (selectedRow != null && e.Row.RowState != DataRowState.Deleted)
            {
                DepartmentRow dr = e.Row as DepartmentRow;
                // Rows are matched by both key columns rather than by reference. A change to the
                // selected category's data made elsewhere therefore refreshes the panel.
                if (dr.CompanyId == selectedRow.CompanyId && dr.DepartmentId == selectedRow.DepartmentId)
                {
                    BindContentBySelectedRow();
                    ChangeControlState();
                }
            }
        }

        /// <summary>
        /// 获得数据
        /// </summary>
        protected override void BindContentBySelectedRow()
        {
            // Error marks from a previous validation are cleared before the new values are bound.
            this.txtDepartmentEmail.ShowErrorMessage("");
            this.txtDepartmentName.ShowErrorMessage("");
            errorProvider1.SetError(this.ComboBoxLanguageId, "");
            if (selectedRow != null)
            {
                txtDepartmentName.ControlText = selectedRow.DepartmentName;
                txtDepartmentEmail.ControlText = selectedRow.DepartmentEmail;
                // IsDefault '1' checks the Yes button; any other value, including an empty one,
                // checks No.
                rbYesDefault.ControlText = selectedRow.IsDefault == "1" ? "true" : "false";
                rbNoDefault.ControlText = selectedRow.IsDefault == "1" ? "false" : "true";
                ComboBoxLanguageId.Value = selectedRow.ShowLanguageId;
                // Loading the relation grid also resets the oldDt snapshot, so change detection
                // restarts from this row.
                FillData(selectedRow.DepartmentId);
            }
            else
            {
                txtDepartmentEmail.ControlText = "";
                txtDepartmentName.ControlText = "";
                ComboBoxLanguageId.ControlText = "";
                rbNoDefault.ControlText = "true";
                rbYesDefault.ControlText = "false";
                // In add mode the relation grid is refilled for the id "-1", so only relations
                // stored under that id are shown.
                FillData("-1");
            }
        }

        #endregion

        /// <summary>
        /// 正在检查控件的值有没有改变事件
        /// </summary>
        private void checkedControlValue_CheckedValueChanged(object sender)
        {
            // Save and cancel are enabled when either the panel controls or the relation grid
            // differ from what was loaded. They are disabled only when both match.
            bool isChanged = false;
            this.hjBottomPanelToolbar1.ClearResponseText();
            // The checker sets isChanged through the ref parameter.
            checkedControlValue.CheckedIsChanged(this.hjRichPanel1, ref isChanged);
            if (isChanged)
            {
                RightAddEditButton.Enabled = true;
                hjCancelButton1.Enabled = true;
            }
            else if (CheckRelationChanged())
            {
                RightAddEditButton.Enabled = true;
                hjCancelButton1.Enabled = true;
            }
            else
            {
                RightAddEditButton.Enabled = false;
                hjCancelButton1.Enabled = false;
            }
        }

        private void Instance_CurrentUserRoleChanged(FunctionUtility.EnumCurrUserRole newRole)
        {
            // A role change recomputes the display columns, because the manager names come from
            // AuthorizationHelper.
            FormatDeptmentData();
        }

        private void Operator_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            // Keeps the displayed agent names current when the operator list changes. Only the
            // first relation row with that OperatorID is updated. The name column is not part of
            // CheckRelationChanged's filter, so this edit does not enable save.
            if (selectedRow != null && relationDv != null)
            {
                OperatorRow dr = e.Row as OperatorRow;
                DataRow[] drs = relationDv.Table.Select("OperatorID='" + dr.ID + "'");
                if (drs != null && drs.Length > 0)
                    drs[0]["OperatorName"] = AuthorizationHelper.Instance.GetUserNameByID(dr.ID);
            }

        }
        #endregion

        #region 左下方按钮的操作
        /// <summary>
        /// 覆盖添加的方法
        /// </summary>
        public override void AddEditButton_AddClicked(object sender, System.EventArgs e)
        {
            base.AddEditButton_AddClicked(sender, e);
            // When NextStep is true the panel is left as it is; otherwise it switches to add mode.
            if (!NextStep)
            {
                ChangeControlState();
                // Clearing selectedRow before binding empties the controls and puts
                // ChangeTipCaption into add mode.
                selectedRow = null;
                BindContentBySelectedRow();
                AddEditButton.AddEdit = false;
                ChangeTipCaption();
            }
        }

        /// <summary>
        /// 覆盖编辑的方法
        /// </summary>
        public override void AddEditButton_EditClicked(object sender, System.EventArgs e)
        {
            base.AddEditButton_EditClicked(sender, e);
            // Edit mode is entered only when the grid has an active row.
            if (!NextStep && dataGridViewDepartment.ActiveRow != null)
            {
                ChangeControlState();
                selectedRow = dataGridViewDepartment.FindRowFromDataView("DepartmentId", "CompanyId") as DepartmentRow;
                BindContentBySelectedRow();
                AddEditButton.AddEdit = true;
                ChangeTipCaption();
            }
        }
        /// <summary>
        /// 改变提示栏及按钮的状态
        /// </summary>
        protected override void ChangeTipCaption()
        {
            // selectedRow decides the mode: non-null shows the update tips and sets the right
            // button to its edit text, while null shows the add tips.
            if (selectedRow != null)
            {
                hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysDepartmentSettingEditAwoke"));
                hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUIUpdateDepartment"));
                RightAddEditButton.AddEdit = false;
            }
            else
            {
                hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysDepartmentSettingAddAwoke"));
                hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUIAddDepartment"));
                RightAddEditButton.AddEdit = true;
            }
            // Both buttons start disabled after a mode switch; only CheckedValueChanged enables
            // them again.
            hjCancelButton1.Enabled = false;
            RightAddEditButton.Enabled = false;
            hjBottomPanelToolbar1.ClearResponseText();
        }

        private void dataGridViewOperator_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Only the two role columns get pair handling; any other cell change just re-runs the
            // change check.
            if (e.Cell.Column.Key.ToString().Equals("OperatorNormal") || e.Cell.Column.Key.ToString().Equals("OperatorManager"))
            {
                // The cell value is read as text, so both a boolean true and the string "true"
                // take this branch.
                if (e.Cell.Value.ToString().ToLower().Equals("true"))
                {
                    e.Cell.Value = true;
                }
                else
                {
                    // Otherwise the opposite column is set false and this one true. For a row
                    // showing manager "true" and normal "false", a change on OperatorNormal leaves
                    // manager false and normal true.
                    if (e.Cell.Column.Key.ToString().Equals("OperatorNormal"))
                        e.Cell.Row.Cells["OperatorManager"].Value = false;
                    else
                        e.Cell.Row.Cells["OperatorNormal"].Value = false;
                    e.Cell.Value = true;
                }
            }
            // Re-evaluates save and cancel after every cell change, including the role pairing
            // above.
            checkedControlValue_CheckedValueChanged(null);
        }

        /// <summary>
        /// 判断改变的记录
        /// </summary>
        /// <returns></returns>
        private bool CheckRelationChanged()
        {
            // An empty relation grid always counts as unchanged.
            if (dataGridViewOperator.Rows.Count == 0)
                return false;
            string strFilter = "";
            for (int i = 0; i < dataGridViewOperator.Rows.Count; i++)
            {
                
                // Take a snapshot with agent 7 as manager "true" and normal "false". After a
                // switch the filter reads OperatorID='7' and OperatorManager='false' and
                // OperatorNormal='true', finds no snapshot row, and the method returns true.
                // Values are lower-cased because booleans written by the grid print as "True".
                strFilter = "OperatorID='" + dataGridViewOperator.Rows[i].Cells["OperatorID"].Value.ToString()
                   + "' and OperatorManager='" + dataGridViewOperator.Rows[i].Cells["OperatorManager"].Value.ToString().ToLower()
                   + "' and OperatorNormal='" + dataGridViewOperator.Rows[i].Cells["OperatorNormal"].Value.ToString().ToLower() + "'";
                if (oldDt.Select(strFilter).Length > 0)
                    continue;
                return true;
            }
            // False only when every grid row has a snapshot row with the same id and flags.
            return false;
        }
        #endregion

        #region 保存修改和添加
        /// <summary>
        /// 检查输入的值是否正确，正确返回true 否则返回false
        /// </summary>
        /// <returns>是否正确</returns>
        public override bool CheckInputValidate()
        {
            // Checks run in this order and stop at the first failure, so only one error is shown
            // at a time: empty email, empty name, email format, then language.
            if (txtDepartmentEmail.CheckIsNullEmpty())
                return false;

            if (txtDepartmentName.CheckIsNullEmpty())
                return false;

            if (!FunctionUtility.Instance.CheckEmail(txtDepartmentEmail.ControlText.Trim()))
            {
                txtDepartmentEmail.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIEmailError"));
                return false;
            }
            // A blank text or a null Value both count as no language chosen.
            if (ComboBoxLanguageId.Text.ToString().Equals("") || ComboBoxLanguageId .Value == null)
            {
                errorProvider1.SetError(this.ComboBoxLanguageId, ResourceHelper.Instance.GetString("SMainUISelectLanguage"));
                return false;
            }
            else
            {
                errorProvider1.SetError(this.ComboBoxLanguageId, "");
            }
            return true;
        }

        /// <summary>
        /// 添加
        /// </summary>
        public override void RightAddEditButton_AddClicked(object sender, System.EventArgs e)
        {
            base.RightAddEditButton_AddClicked(sender, e);
            // currDoing must be set before saving, because GetDepartmentRowByTextBox uses it to
            // decide whether a matching name is a duplicate.
            currDoing = FrmUIBase.EnumDoing.Add;
            this.SaveData();
        }
        
        /// <summary>
        /// 保存数据
        /// </summary>
        protected override void SaveData()
        {
            base.SaveData();
            // Validation and the duplicate check both run before the progress bar opens; on either
            // failure nothing is sent.
            if (!CheckInputValidate())
                return;
            DepartmentRow row = GetDepartmentRowByTextBox();
            if (row == null)
                return;
            this.OpenSavePrograssBar(120);
            // The call is asynchronous. The outcome arrives in
            // IhjBusinessControl_SysDepartmentAddCompleted, which closes the progress bar.
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentAdd(row);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public override void RightAddEditButton_EditClicked(object sender, System.EventArgs e)
        {
            base.RightAddEditButton_EditClicked(sender, e);
            currDoing = FrmUIBase.EnumDoing.Edit;
            this.ModifyData();
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        protected override void ModifyData()
        {
            base.ModifyData();
            if (!CheckInputValidate())
                return;
            DepartmentRow row = GetDepartmentRowByTextBox();
            if (row == null)
                return;
            this.OpenSavePrograssBar(120);
            // The relations are passed as null when no role changed.
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysDepartmentModify(row, GetChangedRelation());
        }

        /// <summary>
        /// 获得改变的客服业务关联
        /// </summary>
        /// <returns></returns>
        private OperDeptRow[] GetChangedRelation()
        {
            // When any role changed, every row of the relation grid is sent, not just the changed
            // ones.
            if (CheckRelationChanged())
            {
                changeRows = new OperDeptRow[dataGridViewOperator.Rows.Count];
                for (int i = 0; i < dataGridViewOperator.Rows.Count; i++)
                {
                    // Rows come from NewOperDeptRow and are not added to the table here. Company
                    // is left empty, and Admin is '1' for managers and '0' otherwise.
                    changeRows[i] = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();
                    changeRows[i].Company = "";
                    changeRows[i].DepID = dataGridViewOperator.Rows[i].Cells["DepartmentId"].Value.ToString();
                    changeRows[i].OperID = dataGridViewOperator.Rows[i].Cells["OperatorID"].Value.ToString();
                    if (dataGridViewOperator.Rows[i].Cells["OperatorManager"].Value.ToString().ToLower().Equals("true"))
                        changeRows[i].Admin = "1";
                    else
                        changeRows[i].Admin = "0";
                    changeRows[i].ID = dataGridViewOperator.Rows[i].Cells["ID"].Value.ToString();
                }
                // changeRows keeps this array for the modify completion handler.
                return changeRows;
            }
            else
                return null;
        }

        /// <summary>
        /// 当文本框输入完成的时候对应到行
        /// </summary>
        /// <returns></returns>
        private DepartmentRow GetDepartmentRowByTextBox()
        {
            #region 重名判断
            string departNameFieldName = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.DepartmentNameColumn.ColumnName;
            string showLangageFieldName = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.ShowLanguageIdColumn.ColumnName;
            // A category is a duplicate when another row has the same name and display language.
            // Single quotes in the name are doubled so that the filter text stays valid.
            string strFilter = departNameFieldName + " = '" + this.txtDepartmentName.Text.Replace("'", "''") + "' And "
                     + showLangageFieldName + " = '" + ComboBoxLanguageId.Value.ToString() + "'";
            DataRow[] dhr = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Select(strFilter);
            if (dhr.Length > 0)
            {
                // When editing, matches that are the category itself are allowed. Renaming
                // category D1 to its current name finds only D1 and passes, while also finding D2
                // fails.
                if (currDoing == FrmUIBase.EnumDoing.Edit)
                {
                    foreach (DataRow row in dhr)
                    {
                        DepartmentRow dr = (DepartmentRow)row;
                        if (dr.DepartmentId != selectedRow.DepartmentId)
                        {
                            this.txtDepartmentName.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUISameDeptNameError"));
                            return null;
                        }
                    }
                }
                else
                {
                    this.txtDepartmentName.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUISameDeptNameError"));
                    return null;
                }
            }
            #endregion
            // The returned row is new and detached. DepartmentId is copied only in edit mode, and
            // CompanyId comes from the session credential.
            DepartmentRow row1 = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.NewDepartmentRow();
            if (selectedRow != null)
                row1.DepartmentId = selectedRow.DepartmentId;
            row1.CompanyId = HJCommon.HJSession.Instance.Credential.CompanyId;
            row1.DepartmentName = txtDepartmentName.ControlText.Trim();
            row1.DepartmentEmail = txtDepartmentEmail.ControlText.Trim();
            row1.ShowLanguageId = ComboBoxLanguageId .Value.ToString();
            // IsDefault is '1' only when Yes is checked.
            row1.IsDefault = this.rbYesDefault.Checked ? "1" : "0";
            return row1;
        }

        /// <summary>
        /// 添加完成事件处理
        /// </summary>
        private void IhjBusinessControl_SysDepartmentAddCompleted(string errMsg, string id)
        {
            this.ClosePrograssBar();
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                // The row is rebuilt from the controls, so they must still hold the values
                // submitted by SaveData. The server id is applied before the row joins the local
                // table.
                DepartmentRow row = GetDepartmentRowByTextBox();
                row.DepartmentId = id;
                row.UILanguageName = FunctionUtility.Instance.GetLanguageNameByID(row.ShowLanguageId);
                DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.AddDepartmentRow(row);
                RightAddEditButton.Enabled = false;
                hjCancelButton1.Enabled = false;
                // Resets the panel to add mode for the next category.
                AddEditButton_AddClicked(null, null);
                this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUICommonAddSuccess"));
                // When the save was started by the next-step button, navigation continues now that
                // the save has succeeded.
                if (NextStep)
                {
                    NextStep = false;
                    ExecuteCommandByCommandState();
                }
                FunctionUtility.Instance.GenerateAllUIFilters();
            }
            else
            {
                // On failure the error is shown, any pending next step is dropped, and save is
                // enabled again for a retry.
                this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
                NextStep = false;
                RightAddEditButton.Enabled = true;
            }
        }

        /// <summary>
        /// 修改完成事件处理
        /// </summary>
        private void IhjBusinessControl_SysDepartmentModifyCompleted(string errMsg, OperDeptRow[] relationRows)
        {
            this.ClosePrograssBar();
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                DepartmentRow row = GetDepartmentRowByTextBox();
                row.UILanguageName = FunctionUtility.Instance.GetLanguageNameByID(row.ShowLanguageId);
                // Overwriting ItemArray replaces all columns of the selected row, including the UI
                // language name computed just above. Manager names and agent count are computed
                // again below.
                selectedRow.ItemArray = row.ItemArray;
                // Only relations still present locally, found by ID, receive the new Admin value;
                // AcceptChanges then marks them unchanged.
                if (changeRows != null && changeRows.Length > 0)
                {
                    foreach (OperDeptRow row1 in changeRows)
                    {
                        OperDeptRow oRow = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.FindByID(row1.ID);
                        if (oRow != null)
                            oRow.Admin = row1.Admin;
                    }
                    DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.AcceptChanges();
                }
                // Recomputes the manager names and counts that the ItemArray copy overwrote.
                // Rebinding then refreshes the relation grid and oldDt from the saved data, so
                // change detection starts clean.
                FormatDeptmentData();
                BindContentBySelectedRow();
                RightAddEditButton.Enabled = false;
                hjCancelButton1.Enabled = false;
                SetEditState(FrmUIBase.EnumDoing.Edit);
                FunctionUtility.Instance.GenerateAllUIFilters();
                this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIEditCommonSuccess"));
                if (NextStep)
                {
                    NextStep = false;
                    ExecuteCommandByCommandState();
                }
            }
            else
            {
                this.hjBottomPanelToolbar1.SetResponseText(true, errMsg);
                NextStep = false;
                RightAddEditButton.Enabled = true;
            }
        }
        /// <summary>
        /// 执行下一次操作时根据前一个操作状态来进行下一步操作
        /// </summary>
        protected override void ExecuteCommandByCommandState()
        {
            base.ExecuteCommandByCommandState();
            // Switches to the agent settings view only when the pending command is the next-step
            // one.
            if (this.CommandState == CommandState.NextStep)
            {
                subject.CurrSetting = EnumSystemSetting.客服设置;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除事件
        /// </summary>
        public override void DeleteButton_Click(object sender, System.EventArgs e)
        {
            base.DeleteButton_Click(sender, e);
            #region 删除数据
            // Nothing happens without an active row.
            if (dataGridViewDepartment.ActiveRow != null)
            {
                int index = dataGridViewDepartment.ActiveRow.Index;
                this.hjBottomPanelToolbar1.ClearResponseText();
                // The dialog receives the DepartmentId of the active row; the deletion itself is
                // done by that dialog.
                FrmDeleteDepartmentSetting fds = new FrmDeleteDepartmentSetting(dataGridViewDepartment.ActiveRow.Cells[
                    DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.DepartmentIdColumn.ColumnName.Trim()].Value.ToString());
                fds.ShowDialog();
                if (fds.DialogResult == DialogResult.OK)
                {
                    //激活当前行
                    dataGridViewDepartment.ActiveCurrentRow(index);
                    // With no rows left after the deletion, the form returns to add mode and
                    // delete is disabled.
                    if (dataGridViewDepartment.Rows.Count == 0)
                    {
                        RightAddEditButton.Enabled = false;
                        this.AddEditButton_AddClicked(null, null);
                        hjDeleteButton1.Enabled = false;
                    }
                }
            #endregion
            }
        }
        #endregion
        private void hjBaseButton1_Click(object sender, EventArgs e)
        {
            // CommandState is set first. If NextStepCheck returns true, the completion handlers
            // can then finish the step through ExecuteCommandByCommandState.
            this.CommandState = CommandState.NextStep;
            NextStep = NextStepCheck();
            // When NextStepCheck returns false, the view switches to the agent settings section at
            // once.
            if (!NextStep)
            {
                NextStep = false;
                subject.ActiveView.Section.SectionControl.Execute(EnumSystemSetting.客服设置.ToString());
                subject.CurrSetting = EnumSystemSetting.客服设置;
            }
        }
        /// <summary>
        /// Setter-only override: it stores the subject in the base class and keeps a typed copy in
        /// subject.
        /// </summary>
        public override HJMainUI.HJOutLook.IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                subject = value as SystemSettingSubject;
            }
        }
    }
}

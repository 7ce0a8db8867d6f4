/*
 * Maintains the local MonitorFilter table, where each row ties an operator (OpID) to either a
 * monitor page (FilterType "1", FilterCode = page id) or an area (FilterType "0", FilterCode =
 * country, province and city ids joined). Selecting a grid row stores it in selectedRow and loads
 * it into the bottom panel. The save button routes to SaveData or ModifyData, which check for
 * duplicates with DataTable.Select and then call the business control. Results come back through
 * the Add/Modify/Delete completed events, whose handlers update the local table. The page combo is
 * kept in step with the MonitorPage table through its RowChanging and RowDeleting events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using HJMainUI.HJOutLook;
using HJMainUI.HJControls.HJUserRoleControl;
using HJCommon.Helper;
using Infragistics.Win.UltraWinGrid;
using HJCommon.DataAccess;
using HJMainUI.HJControls.HJAreaCombox;
using HJMainUI.HJControls;
using HJMainUI.CommonClass;
using MonitorFilterRow = HJCommon.DataAccess.DataSetMonitorFilter.MonitorFilterRow;
using MonitorPageRow = HJCommon.DataAccess.DataSetMonitorPage.MonitorPageRow;
namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 监视器过滤界面
    /// </summary>
    public class FrmSysMonitorFilter : OutLookViewbase
    {
        private HJPanel hjPanel1;
        private HJHSplitButton hjhSplitButton1;
        private Panel panel1;
        private HJBottomPanelToolbar hjBottomPanelToolbar1;
        private Label label1;
        private HJGroupBox hjGroupBox1;
        private HJRadioButton hjRadioButton1;
        private HJRadioButton hjRadioButton2;
        private Label label2;
        private Label label3;
        private Label label4;
        private HJAddEditButton hjAddEditButton1;
        private HJNextButton hjNextButton1;
        private HJPrivouseButton hjPrivouseButton1;
        private Panel panel3;
        private HJDeleteButton hjDeleteButton1;
        private HJCancelButton hjCancelButton1;
        /// <summary>
        /// Save button inside panel3; it starts disabled and
        /// checkedControlValue_CheckedValueChanged enables it only while the panel holds unsaved
        /// changes.
        /// </summary>
        private HJAddEditButton RightAddEditButton1;
        /// <summary>
        /// Province list is linked to comboBoxCountry, and comboBoxCity is linked to this combo,
        /// through the designer properties CountryCombox and ProvinceCombox.
        /// </summary>
        private HJProvinceCombox comboBoxProvince;
        private HJCountryCombox comboBoxCountry;
        /// <summary>
        /// Items carry PageId as DataValue and PageName as display text, so Value.ToString() is the
        /// page code stored in FilterCode.
        /// </summary>
        private HJComBox comboBoxPage;
        private HJCityCombox comboBoxCity;
        /// <summary>
        /// Bound in Load to the DefaultView of the local MonitorFilter table, so rows that the
        /// completion handlers add, change or remove show up without rebinding.
        /// </summary>
        private HJRichDataGrid dataGridViewMonitorFilter;
        /// <summary>
        /// Value.ToString() is used everywhere as the OpID of the row being built, checked or
        /// matched.
        /// </summary>
        private HJManagedOperator comboBoxOperator;

        private System.ComponentModel.IContainer components = null;
        //当前选择行
        private MonitorFilterRow selectedRow = null;
        /// <summary>
        /// Created and registered on hjPanel1 only at the end of Load, so the initial filling of
        /// the combos happens before it starts watching.
        /// </summary>
        private CheckedControlValue checkedControlValue = null;
        /// <summary>
        /// ID that CheckInputValidate leaves out of the duplicate search in edit mode; SaveData
        /// clears it and ModifyData sets it before validating.
        /// </summary>
        private string guestId = "";
        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmSysMonitorFilter()
        {
            // Must run first, because the handlers wired below and Load use the controls it
            // creates.
            InitializeComponent();

            Caption = ResourceHelper.Instance.GetString("SMainUIFrmMonitorFilterCaption");
            // Page rename and add events keep comboBoxPage items matched to MonitorPage rows after
            // BindPages has run once.
            DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.RowChanging += MonitorPage_RowChanging;
            DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.RowDeleting += MonitorPage_RowDeleting;
            // The business calls return nothing; success or errMsg for add, modify and delete
            // arrives only through these three events.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.MonitorFilterAddCompleted += IhjBusinessControl_MonitorFilterAddCompleted;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.MonitorFilterModifyCompleted += IhjBusinessControl_MonitorFilterModifyCompleted;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.MonitorFilterDeleteCompleted += IhjBusinessControl_MonitorFilterDeleteCompleted;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the event subscriptions made in the
            // constructor are left as they are here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSysMonitorFilter));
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
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            this.hjPanel1 = new HJMainUI.HJControls.HJPanel();
            this.comboBoxOperator = new HJMainUI.HJControls.HJUserRoleControl.HJManagedOperator();
            this.panel3 = new System.Windows.Forms.Panel();
            this.hjDeleteButton1 = new HJMainUI.HJControls.HJDeleteButton();
            this.hjCancelButton1 = new HJMainUI.HJControls.HJCancelButton();
            this.RightAddEditButton1 = new HJMainUI.HJControls.HJAddEditButton();
            this.hjPrivouseButton1 = new HJMainUI.HJControls.HJPrivouseButton();
            this.hjNextButton1 = new HJMainUI.HJControls.HJNextButton();
            this.hjAddEditButton1 = new HJMainUI.HJControls.HJAddEditButton();
            this.hjGroupBox1 = new HJMainUI.HJControls.HJGroupBox();
            this.comboBoxCity = new HJMainUI.HJControls.HJAreaCombox.HJCityCombox();
            this.comboBoxProvince = new HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox();
            this.comboBoxCountry = new HJMainUI.HJControls.HJAreaCombox.HJCountryCombox();
            this.comboBoxPage = new HJMainUI.HJControls.HJComBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.hjRadioButton2 = new HJMainUI.HJControls.HJRadioButton();
            this.hjRadioButton1 = new HJMainUI.HJControls.HJRadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.hjBottomPanelToolbar1 = new HJMainUI.HJControls.HJBottomPanelToolbar();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridViewMonitorFilter = new HJMainUI.HJControls.HJRichDataGrid();
            this.hjPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).BeginInit();
            this.hjGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProvince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPage)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMonitorFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // hjPanel1
            // 
            this.hjPanel1.Controls.Add(this.comboBoxOperator);
            this.hjPanel1.Controls.Add(this.panel3);
            this.hjPanel1.Controls.Add(this.hjPrivouseButton1);
            this.hjPanel1.Controls.Add(this.hjNextButton1);
            this.hjPanel1.Controls.Add(this.hjAddEditButton1);
            this.hjPanel1.Controls.Add(this.hjGroupBox1);
            this.hjPanel1.Controls.Add(this.label1);
            this.hjPanel1.Controls.Add(this.hjBottomPanelToolbar1);
            this.hjPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjPanel1.Location = new System.Drawing.Point(0, 276);
            this.hjPanel1.Name = "hjPanel1";
            this.hjPanel1.Size = new System.Drawing.Size(672, 211);
            this.hjPanel1.TabIndex = 0;
            // 
            // comboBoxOperator
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxOperator.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this.comboBoxOperator.ButtonAppearance = appearance2;
            this.comboBoxOperator.ColumnName = null;
            this.comboBoxOperator.ControlText = "hjManagedOperator1";
            this.comboBoxOperator.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxOperator.DefaultProperty = true;
            this.comboBoxOperator.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColor2 = System.Drawing.Color.White;
            this.comboBoxOperator.ItemAppearance = appearance3;
            this.comboBoxOperator.Location = new System.Drawing.Point(56, 54);
            this.comboBoxOperator.Name = "comboBoxOperator";
            this.comboBoxOperator.Size = new System.Drawing.Size(142, 19);
            this.comboBoxOperator.TabIndex = 13;
            this.comboBoxOperator.Text = "hjManagedOperator1";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.hjDeleteButton1);
            this.panel3.Controls.Add(this.hjCancelButton1);
            this.panel3.Controls.Add(this.RightAddEditButton1);
            this.panel3.Location = new System.Drawing.Point(566, 56);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(102, 119);
            this.panel3.TabIndex = 12;
            // 
            // hjDeleteButton1
            // 
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance4.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjDeleteButton1.Appearance = appearance4;
            this.hjDeleteButton1.AwokeInfor = null;
            this.hjDeleteButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.hjDeleteButton1.ControlContainer = null;
            this.hjDeleteButton1.DefaultProperty = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjDeleteButton1.HotTrackAppearance = appearance5;
            this.hjDeleteButton1.IsAwoke = true;
            this.hjDeleteButton1.Location = new System.Drawing.Point(12, 64);
            this.hjDeleteButton1.Name = "hjDeleteButton1";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjDeleteButton1.PressedAppearance = appearance6;
            this.hjDeleteButton1.ShowFocusRect = false;
            this.hjDeleteButton1.Size = new System.Drawing.Size(80, 24);
            this.hjDeleteButton1.SupportThemes = false;
            this.hjDeleteButton1.TabIndex = 2;
            this.hjDeleteButton1.Text = "删除";
            // 
            // hjCancelButton1
            // 
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjCancelButton1.Appearance = appearance7;
            this.hjCancelButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.hjCancelButton1.ControlContainer = null;
            this.hjCancelButton1.DefaultProperty = true;
            this.hjCancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjCancelButton1.HotTrackAppearance = appearance8;
            this.hjCancelButton1.Location = new System.Drawing.Point(12, 35);
            this.hjCancelButton1.Name = "hjCancelButton1";
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjCancelButton1.PressedAppearance = appearance9;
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
            this.RightAddEditButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.RightAddEditButton1.EditText = "保存修改";
            this.RightAddEditButton1.Enabled = false;
            this.RightAddEditButton1.Location = new System.Drawing.Point(12, 6);
            this.RightAddEditButton1.Name = "RightAddEditButton1";
            this.RightAddEditButton1.Size = new System.Drawing.Size(80, 24);
            this.RightAddEditButton1.TabIndex = 0;
            // 
            // hjPrivouseButton1
            // 
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance10.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjPrivouseButton1.Appearance = appearance10;
            this.hjPrivouseButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.hjPrivouseButton1.ControlContainer = null;
            this.hjPrivouseButton1.DefaultProperty = true;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjPrivouseButton1.HotTrackAppearance = appearance11;
            this.hjPrivouseButton1.Location = new System.Drawing.Point(218, 178);
            this.hjPrivouseButton1.Name = "hjPrivouseButton1";
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjPrivouseButton1.PressedAppearance = appearance12;
            this.hjPrivouseButton1.ShowFocusRect = false;
            this.hjPrivouseButton1.Size = new System.Drawing.Size(75, 24);
            this.hjPrivouseButton1.SupportThemes = false;
            this.hjPrivouseButton1.TabIndex = 6;
            this.hjPrivouseButton1.Text = "上一条";
            // 
            // hjNextButton1
            // 
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance13.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjNextButton1.Appearance = appearance13;
            this.hjNextButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.hjNextButton1.ControlContainer = null;
            this.hjNextButton1.DefaultProperty = true;
            appearance14.BackColor = System.Drawing.Color.White;
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjNextButton1.HotTrackAppearance = appearance14;
            this.hjNextButton1.Location = new System.Drawing.Point(296, 178);
            this.hjNextButton1.Name = "hjNextButton1";
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjNextButton1.PressedAppearance = appearance15;
            this.hjNextButton1.ShowFocusRect = false;
            this.hjNextButton1.Size = new System.Drawing.Size(75, 24);
            this.hjNextButton1.SupportThemes = false;
            this.hjNextButton1.TabIndex = 5;
            this.hjNextButton1.Text = "下一条";
            // 
            // hjAddEditButton1
            // 
            this.hjAddEditButton1.AddEdit = true;
            this.hjAddEditButton1.AddText = "添加限定条件";
            this.hjAddEditButton1.EditText = "编辑限定条件";
            this.hjAddEditButton1.Location = new System.Drawing.Point(22, 178);
            this.hjAddEditButton1.Name = "hjAddEditButton1";
            this.hjAddEditButton1.Size = new System.Drawing.Size(100, 24);
            this.hjAddEditButton1.TabIndex = 4;
            // 
            // hjGroupBox1
            // 
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.hjGroupBox1.Appearance = appearance16;
            this.hjGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.MaterialBorder;
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BackColor2 = System.Drawing.Color.Transparent;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance17.BorderColor = System.Drawing.SystemColors.Desktop;
            appearance17.BorderColor3DBase = System.Drawing.SystemColors.Desktop;
            this.hjGroupBox1.ContentAreaAppearance = appearance17;
            this.hjGroupBox1.Controls.Add(this.comboBoxCity);
            this.hjGroupBox1.Controls.Add(this.comboBoxPage);
            this.hjGroupBox1.Controls.Add(this.label4);
            this.hjGroupBox1.Controls.Add(this.comboBoxProvince);
            this.hjGroupBox1.Controls.Add(this.label3);
            this.hjGroupBox1.Controls.Add(this.comboBoxCountry);
            this.hjGroupBox1.Controls.Add(this.hjRadioButton2);
            this.hjGroupBox1.Controls.Add(this.hjRadioButton1);
            this.hjGroupBox1.Controls.Add(this.label2);
            this.hjGroupBox1.DefaultProperty = true;
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BackColor2 = System.Drawing.Color.Transparent;
            this.hjGroupBox1.HeaderAppearance = appearance18;
            this.hjGroupBox1.Location = new System.Drawing.Point(16, 78);
            this.hjGroupBox1.Name = "hjGroupBox1";
            this.hjGroupBox1.Size = new System.Drawing.Size(428, 90);
            this.hjGroupBox1.SupportThemes = false;
            this.hjGroupBox1.TabIndex = 3;
            this.hjGroupBox1.Text = "限定条件";
            // 
            // comboBoxCity
            // 
            appearance19.BackColor = System.Drawing.Color.White;
            appearance19.BorderColor = System.Drawing.SystemColors.Control;
            appearance19.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxCity.Appearance = appearance19;
            appearance20.BackColor = System.Drawing.SystemColors.Control;
            appearance20.BackColor2 = System.Drawing.SystemColors.Control;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this.comboBoxCity.ButtonAppearance = appearance20;
            this.comboBoxCity.ColumnName = null;
            this.comboBoxCity.ControlText = "hjCityCombox1";
            this.comboBoxCity.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxCity.DefaultProperty = true;
            this.comboBoxCity.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.comboBoxCity.EmptyString = " ";
            this.comboBoxCity.IncludeEmpty = true;
            appearance21.BackColor = System.Drawing.Color.White;
            appearance21.BackColor2 = System.Drawing.Color.White;
            this.comboBoxCity.ItemAppearance = appearance21;
            this.comboBoxCity.Location = new System.Drawing.Point(326, 54);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.ProvinceCombox = this.comboBoxProvince;
            this.comboBoxCity.Size = new System.Drawing.Size(92, 19);
            this.comboBoxCity.TabIndex = 13;
            this.comboBoxCity.Text = "hjCityCombox1";
            // 
            // comboBoxProvince
            // 
            appearance22.BackColor = System.Drawing.Color.White;
            appearance22.BorderColor = System.Drawing.SystemColors.Control;
            appearance22.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxProvince.Appearance = appearance22;
            appearance23.BackColor = System.Drawing.SystemColors.Control;
            appearance23.BackColor2 = System.Drawing.SystemColors.Control;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this.comboBoxProvince.ButtonAppearance = appearance23;
            this.comboBoxProvince.ColumnName = null;
            this.comboBoxProvince.ControlText = "hjProvinceCombox1";
            this.comboBoxProvince.CountryCombox = this.comboBoxCountry;
            this.comboBoxProvince.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxProvince.DefaultProperty = true;
            this.comboBoxProvince.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.comboBoxProvince.EmptyString = " ";
            this.comboBoxProvince.IncludeEmpty = true;
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BackColor2 = System.Drawing.Color.White;
            this.comboBoxProvince.ItemAppearance = appearance24;
            this.comboBoxProvince.Location = new System.Drawing.Point(214, 54);
            this.comboBoxProvince.Name = "comboBoxProvince";
            this.comboBoxProvince.Size = new System.Drawing.Size(92, 19);
            this.comboBoxProvince.TabIndex = 9;
            this.comboBoxProvince.Text = "hjProvinceCombox1";
            // 
            // comboBoxCountry
            // 
            appearance25.BackColor = System.Drawing.Color.White;
            appearance25.BorderColor = System.Drawing.SystemColors.Control;
            appearance25.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxCountry.Appearance = appearance25;
            appearance26.BackColor = System.Drawing.SystemColors.Control;
            appearance26.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this.comboBoxCountry.ButtonAppearance = appearance26;
            this.comboBoxCountry.ColumnName = null;
            this.comboBoxCountry.ControlText = "hjCountryCombox1";
            this.comboBoxCountry.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxCountry.DefaultProperty = true;
            this.comboBoxCountry.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.comboBoxCountry.EmptyString = " ";
            this.comboBoxCountry.IncludeEmpty = true;
            appearance27.BackColor = System.Drawing.Color.White;
            appearance27.BackColor2 = System.Drawing.Color.White;
            this.comboBoxCountry.ItemAppearance = appearance27;
            this.comboBoxCountry.Location = new System.Drawing.Point(98, 54);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(92, 19);
            this.comboBoxCountry.TabIndex = 7;
            this.comboBoxCountry.Text = "hjCountryCombox1";
            // 
            // comboBoxPage
            // 
            appearance28.BackColor = System.Drawing.Color.White;
            appearance28.BorderColor = System.Drawing.SystemColors.Control;
            appearance28.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxPage.Appearance = appearance28;
            this.comboBoxPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            appearance29.BackColor = System.Drawing.SystemColors.Control;
            appearance29.BackColor2 = System.Drawing.SystemColors.Control;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this.comboBoxPage.ButtonAppearance = appearance29;
            this.comboBoxPage.ColumnName = null;
            this.comboBoxPage.ControlText = "hjComBox1";
            this.comboBoxPage.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxPage.DefaultProperty = true;
            this.comboBoxPage.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.comboBoxPage.ImeMode = System.Windows.Forms.ImeMode.On;
            appearance30.BackColor = System.Drawing.Color.White;
            appearance30.BackColor2 = System.Drawing.Color.White;
            this.comboBoxPage.ItemAppearance = appearance30;
            this.comboBoxPage.Location = new System.Drawing.Point(70, 24);
            this.comboBoxPage.Name = "comboBoxPage";
            this.comboBoxPage.Size = new System.Drawing.Size(348, 19);
            this.comboBoxPage.TabIndex = 12;
            this.comboBoxPage.Text = "hjComBox1";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(306, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 14);
            this.label4.TabIndex = 10;
            this.label4.Text = "市";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(194, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "省";
            // 
            // hjRadioButton2
            // 
            this.hjRadioButton2.BackColor = System.Drawing.Color.Transparent;
            this.hjRadioButton2.CheckedValue = "true";
            this.hjRadioButton2.ColumnName = null;
            this.hjRadioButton2.ControlText = "false";
            this.hjRadioButton2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjRadioButton2.Location = new System.Drawing.Point(6, 56);
            this.hjRadioButton2.Name = "hjRadioButton2";
            this.hjRadioButton2.Size = new System.Drawing.Size(60, 18);
            this.hjRadioButton2.TabIndex = 6;
            this.hjRadioButton2.Text = "地区";
            this.hjRadioButton2.CheckedChanged += new System.EventHandler(this.hjRadioButton2_CheckedChanged);
            // 
            // hjRadioButton1
            // 
            this.hjRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.hjRadioButton1.CheckedValue = "true";
            this.hjRadioButton1.ColumnName = null;
            this.hjRadioButton1.ControlText = "false";
            this.hjRadioButton1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjRadioButton1.Location = new System.Drawing.Point(6, 26);
            this.hjRadioButton1.Name = "hjRadioButton1";
            this.hjRadioButton1.Size = new System.Drawing.Size(60, 18);
            this.hjRadioButton1.TabIndex = 5;
            this.hjRadioButton1.Text = "页面";
            this.hjRadioButton1.CheckedChanged += new System.EventHandler(this.hjRadioButton1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(70, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "国家";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(22, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "客服:";
            // 
            // hjBottomPanelToolbar1
            // 
            this.hjBottomPanelToolbar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjBottomPanelToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hjBottomPanelToolbar1.Location = new System.Drawing.Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new System.Drawing.Size(672, 46);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjhSplitButton1.BottomControl = this.hjPanel1;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 266);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(672, 10);
            this.hjhSplitButton1.TabIndex = 1;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.panel1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridViewMonitorFilter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(672, 266);
            this.panel1.TabIndex = 2;
            // 
            // dataGridViewMonitorFilter
            // 
            this.dataGridViewMonitorFilter.Cursor = System.Windows.Forms.Cursors.Default;
            appearance31.BackColor = System.Drawing.Color.White;
            appearance31.BackColor2 = System.Drawing.Color.White;
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
            this.dataGridViewMonitorFilter.DisplayLayout.Appearance = appearance31;
            this.dataGridViewMonitorFilter.DisplayLayout.InterBandSpacing = 10;
            appearance32.BackColor = System.Drawing.Color.White;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.AddRowAppearance = appearance32;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnBottom;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance33.BackColor = System.Drawing.Color.Transparent;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.CardAreaAppearance = appearance33;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance34.BackColor = System.Drawing.SystemColors.Control;
            appearance34.BackColor2 = System.Drawing.SystemColors.Control;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance34.ForeColor = System.Drawing.Color.Black;
            appearance34.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            appearance35.BackColor = System.Drawing.Color.White;
            appearance35.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.RowAlternateAppearance = appearance35;
            appearance36.BorderColor = System.Drawing.SystemColors.Control;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.RowAppearance = appearance36;
            appearance37.BackColor = System.Drawing.SystemColors.Control;
            appearance37.BackColor2 = System.Drawing.SystemColors.Control;
            appearance37.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.RowSelectorAppearance = appearance37;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance38.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance38.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.SelectedRowAppearance = appearance38;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance39.BorderColor = System.Drawing.SystemColors.Control;
            appearance39.FontData.BoldAsString = "True";
            appearance39.ForeColor = System.Drawing.SystemColors.Control;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.SummaryFooterAppearance = appearance39;
            appearance40.FontData.SizeInPoints = 10F;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance40;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance41.BackColor = System.Drawing.Color.White;
            appearance41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(97)))), ((int)(((byte)(121)))));
            this.dataGridViewMonitorFilter.DisplayLayout.Override.SummaryValueAppearance = appearance41;
            appearance42.BackColor = System.Drawing.Color.White;
            this.dataGridViewMonitorFilter.DisplayLayout.Override.TemplateAddRowAppearance = appearance42;
            this.dataGridViewMonitorFilter.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
            this.dataGridViewMonitorFilter.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Dotted;
            appearance43.BackColor = System.Drawing.SystemColors.Control;
            appearance43.BackColor2 = System.Drawing.SystemColors.Control;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance43.BorderColor = System.Drawing.SystemColors.Control;
            appearance43.BorderColor3DBase = System.Drawing.SystemColors.Control;
            scrollBarLook1.Appearance = appearance43;
            this.dataGridViewMonitorFilter.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.dataGridViewMonitorFilter.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.dataGridViewMonitorFilter.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.dataGridViewMonitorFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMonitorFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewMonitorFilter.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewMonitorFilter.Name = "dataGridViewMonitorFilter";
            this.dataGridViewMonitorFilter.Size = new System.Drawing.Size(672, 266);
            this.dataGridViewMonitorFilter.TabIndex = 0;
            this.dataGridViewMonitorFilter.TableName = "MonitorFilter";
            this.dataGridViewMonitorFilter.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.dataGridViewMonitorFilter_InitializeRow);
            // 
            // FrmSysMonitorFilter
            // 
            this.AddEditButton = this.hjAddEditButton1;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(672, 487);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.hjPanel1);
            this.DataGrid = this.dataGridViewMonitorFilter;
            this.DeleteButton = this.hjDeleteButton1;
            this.Name = "FrmSysMonitorFilter";
            this.NextButton = this.hjNextButton1;
            this.PrivouseButton = this.hjPrivouseButton1;
            this.RecallButton = this.hjCancelButton1;
            this.RightAddEditButton = this.RightAddEditButton1;
            this.Load += new System.EventHandler(this.FrmSysMonitorFilter_Load);
            this.hjPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).EndInit();
            this.hjGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProvince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPage)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMonitorFilter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 窗体加载触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSysMonitorFilter_Load(object sender, EventArgs e)
        {
            // Create is called before the DataSource is assigned; the view then reflects later
            // changes to the underlying table directly.
            dataGridViewMonitorFilter.Create();
            dataGridViewMonitorFilter.DataSource =DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.DefaultView;
            // A blank default row in the operator list gives BindContentBySelectedRow's
            // SelectedIndex = 0 an empty choice to reset to.
            this.comboBoxOperator.DefaultRowText = " ";
            this.comboBoxOperator.DefaultProperty = true;
            this.comboBoxOperator.InitializeOperator();
            // Fills comboBoxPage from the current MonitorPage rows; later page changes reach the
            // combo through the RowChanging and RowDeleting handlers.
            BindPages();
            ChangeControlState();
            ChangeTipCaption();

            // Registering after the controls are filled means only user edits raise
            // CheckedValueChanged, which drives the save and cancel buttons.
            checkedControlValue = new HJMainUI.CommonClass.CheckedControlValue();
            checkedControlValue.RegisterEvent(this.hjPanel1);
            checkedControlValue.CheckedValueChanged += new HJMainUI.CommonClass.ValueChangedEventHandler(checkedControlValue_CheckedValueChanged);
        }
        /// <summary>
        /// 行初始化
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="e">事件初始化</param>
        private void dataGridViewMonitorFilter_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // UIOpName is a display column filled from OpID through AuthorizationHelper for each
            // row the grid initializes.
            if (e.Row == null) return;
            e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.UIOpNameColumn.ColumnName.Trim()].Value = AuthorizationHelper.Instance.GetUserNameByID(e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.OpIDColumn.ColumnName.Trim()].Value.ToString());
            // Update writes the filled cell value back into the bound DataRow.
            e.Row.Update();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 初始化
        /// </summary>
        private void BindPages()
        {
            // Clearing first stops duplicate items if this is called again.
            comboBoxPage.Items.Clear();
            for (int i = 0; i < DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.Rows.Count; i++)
            {
                // Adds the PageId as the item's value and the PageName as its text, in table
                // order.
                comboBoxPage.Items.Add(DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.Rows[i][DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.PageIdColumn.ColumnName].ToString(), DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.Rows[i][DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.PageNameColumn.ColumnName].ToString());
            }
        }
        /// <summary>
        /// 监控设备页更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MonitorPage_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            // Handles only Change and Add actions; any other action falls through both checks
            // untouched.
            MonitorPageRow row = e.Row as MonitorPageRow;
            if (e.Action == System.Data.DataRowAction.Change)
            {
                if (comboBoxPage.Items.Count > 0)
                {
                    for (int i = 0; i < comboBoxPage.Items.Count; i++)
                    {
                        // Linear search that compares the item value string with PageId; only the
                        // first match is renamed, and nothing happens if no item matches.
                        if (comboBoxPage.Items[i].DataValue.ToString().Equals(row.PageId))
                        {
                            comboBoxPage.Items[i].DisplayText = row.PageName;
                            break;
                        }
                    }
                }
            }
            if (e.Action == System.Data.DataRowAction.Add)
            {
                // New pages are appended at the end of the list, not in table order.
                comboBoxPage.Items.Add(row.PageId, row.PageName);
            }
        }
        /// <summary>
        /// 监控设备页删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MonitorPage_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            MonitorPageRow row = e.Row as MonitorPageRow;
            if (comboBoxPage.Items.Count > 0)
            {
                for (int i = 0; i < comboBoxPage.Items.Count; i++)
                {
                    // Removes the first item whose value equals the deleted row's PageId; an
                    // unknown id leaves the list unchanged.
                    if (comboBoxPage.Items[i].DataValue.ToString().Equals(row.PageId))
                    {
                        comboBoxPage.Items.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 当选择改变时
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="e">事件初始化</param>
        public override void DataGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // The base call runs first, then selectedRow is re-read from the grid via the
            // UIAutoKey column before the bind, state and caption steps that all read it.
            base.DataGrid_AfterSelectChange(sender, e);
            selectedRow = dataGridViewMonitorFilter.FindRowFromDataView(new string[] { "UIAutoKey" }) as MonitorFilterRow;
            BindContentBySelectedRow();
            ChangeControlState();
            ChangeTipCaption();
        }
        /// <summary>
        /// 根据被选择行绑定内容
        /// </summary>
        protected override void BindContentBySelectedRow()
        {
            base.BindContentBySelectedRow();
            // Every control is blanked first, so a null selectedRow leaves an empty add form and
            // stale values never carry over.
            this.comboBoxOperator.ControlText = "";
            this.comboBoxPage.ControlText = "";
            this.comboBoxProvince.ControlText = "";
            this.comboBoxCity.ControlText = "";
            this.comboBoxCountry.ControlText = "";
            this.comboBoxOperator.SelectedIndex = 0;
            this.comboBoxProvince.SelectedIndex = 0;
            this.comboBoxCountry.SelectedIndex = 0;
            this.comboBoxCity.SelectedIndex = 0;
            hjRadioButton1.ControlText = "false";
            hjRadioButton2.ControlText = "false";
            if (selectedRow != null)
            {
                // The operator is restored from OpID before the filter type is decided.
                this.comboBoxOperator.Value = selectedRow.OpID.ToString();
                string filterCode = selectedRow.FilterCode.ToString();
                if (!FunctionUtility.Instance.IsNullOrEmpty(filterCode))
                {
                    // Type "0" means area and loads the three area combos; any other type is
                    // treated as a page filter.
                    if (selectedRow.FilterType == "0")
                    {
                        hjRadioButton2.ControlText = "true";
                        hjRadioButton1.ControlText = "false";
                        BindAreaCombox(selectedRow);

                    }
                    else
                    {
                        hjRadioButton2.ControlText = "false";
                        hjRadioButton1.ControlText = "true";
                        BindPageCombox(selectedRow);
                    }
                }
                else
                {
                    // An empty FilterCode marks a placeholder row (see the delete handler): both
                    // radios are cleared and all filter combos are disabled.
                    hjRadioButton1.ControlText = "false";
                    hjRadioButton2.ControlText = "false";
                    this.comboBoxPage.Enabled=hjRadioButton1.Checked;
                    this.comboBoxCountry.Enabled = this.comboBoxProvince.Enabled = this.comboBoxCity.Enabled = hjRadioButton2.Checked;
                }
            }
        }
        /// <summary>
        /// 绑定页面下来列表
        /// </summary>
        /// <param name="bindRow"></param>
        private void BindPageCombox(MonitorFilterRow bindRow)
        {
            // Works because BindPages stored PageId strings as the item values, and FilterCode
            // holds a PageId for page filters.
            this.comboBoxPage.Value = bindRow.FilterCode.ToString();
        }
        /// <summary>
        /// 绑定地区的下拉列表
        /// </summary>
        /// <param name="bindRow"></param>
        private void BindAreaCombox(MonitorFilterRow bindRow)
        {
            // The code is read in 3-character segments, for example "001" selects only the
            // country, "001002" adds the province "002", and "001002003" adds the city "003"; any
            // other length leaves the combos at their reset state.
            string filterCode = bindRow.FilterCode;
            if (filterCode.Length == 3) SelectedComboxItem(this.comboBoxCountry, filterCode);
            else if (filterCode.Length == 6)
            {
                // Country is set before province and province before city, following the parent
                // links set in the designer.
                SelectedComboxItem(this.comboBoxCountry, filterCode.Substring(0, 3));
                SelectedComboxItem(this.comboBoxProvince, filterCode.Substring(3, 3));
            }
            else if (filterCode.Length == 9)
            {
                SelectedComboxItem(this.comboBoxCountry, filterCode.Substring(0, 3));
                SelectedComboxItem(this.comboBoxProvince, filterCode.Substring(3, 3));
                SelectedComboxItem(this.comboBoxCity, filterCode.Substring(6, 3));
            }
        }

        /// <summary>
        /// Selects the first item whose XmlComboxItem Id equals ID; items that are not
        /// XmlComboxItem are skipped, and if nothing matches the current selection stays.
        /// </summary>
        private void SelectedComboxItem(HJComBox comBox,string ID)
        {
            for (int i = 0; i < comBox.Items.Count; i++)
            {
                XmlComboxItem item = comBox.Items[i].DataValue as XmlComboxItem;
                if (item != null && item.Id.Equals(ID))
                {
                    comBox.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// 页面Radio选择发生改变触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hjRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers set the same enable state from both radios, so whichever event
            // fires, the page combo and the area combos end up opposite.
            this.comboBoxPage.Enabled = hjRadioButton1.Checked;
            this.comboBoxCountry.Enabled = this.comboBoxProvince.Enabled = this.comboBoxCity.Enabled = hjRadioButton2.Checked;
        }
        /// <summary>
        /// 地区Radio选择发生改变触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hjRadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxPage.Enabled = hjRadioButton1.Checked;
            this.comboBoxCountry.Enabled = this.comboBoxProvince.Enabled = this.comboBoxCity.Enabled = hjRadioButton2.Checked;
        }
        /// <summary>
        /// 当按钮事件改变时需要修改下面操作窗口的提示信息
        /// </summary>
        protected override void ChangeTipCaption()
        {
            // With a selected row the panel shows edit tips and the right button switches to its
            // edit state; otherwise it shows the add tips and add state.
            if (selectedRow != null)
            {
                hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysMonitorFilterEditAwoke"));
                hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUISysMonitorFilterEdit"));
                this.RightAddEditButton.AddEdit = false;
            }
            else
            {
                hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysMonitorFilterAddAwoke"));
                hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUISysMonitorFilterAdd"));
                this.RightAddEditButton.AddEdit = true;
            }
            // Save and cancel are disabled and the old response text is cleared on every mode
            // switch, so a new change is needed before saving.
            this.hjCancelButton1.Enabled = false;
            this.RightAddEditButton.Enabled = false;
            this.hjBottomPanelToolbar1.ClearResponseText();
        }
        /// <summary>
        /// 当添加按钮被按下时触发
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="e">事件初始化</param>
        public override void AddEditButton_AddClicked(object sender, EventArgs e)
        {
            // NextStep comes from the base class; the form is reset to a blank add form only when
            // no pending step is running.
            base.AddEditButton_AddClicked(sender, e);
            if (!NextStep)
            {
                ChangeControlState();
                selectedRow = null;
                BindContentBySelectedRow();
                // The toolbar add/edit button is flipped to its edit face while the panel is in
                // add mode.
                this.AddEditButton.AddEdit = false;
                ChangeTipCaption();
            }
        }
        /// <summary>
        /// 当修改按钮被按下时触发
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="e">事件初始化</param>
        public override void AddEditButton_EditClicked(object sender, EventArgs e)
        {
            base.AddEditButton_EditClicked(sender, e);
            if (!NextStep)
            {
                // Edit mode needs an active grid row; without one the click does nothing here
                // beyond the base call.
                if (dataGridViewMonitorFilter.ActiveRow != null)
                {
                    ChangeControlState();
                    selectedRow = dataGridViewMonitorFilter.FindRowFromDataView(new string[] { "UIAutoKey" }) as MonitorFilterRow;
                    BindContentBySelectedRow();
                    this.AddEditButton.AddEdit = true;
                    ChangeTipCaption();
                }

            }
        }


        /// <summary>
        /// 选择的值发生改变
        /// </summary>
        /// <param name="sender"></param>
        private void checkedControlValue_CheckedValueChanged(object sender)
        {
            bool isChanged = false;
            hjBottomPanelToolbar1.ClearResponseText();
            // CheckedIsChanged reports through the ref flag whether any registered control in
            // hjPanel1 now differs from its recorded value.
            this.checkedControlValue.CheckedIsChanged(this.hjPanel1, ref isChanged);
            if (isChanged)
            {
                // Save and cancel are enabled exactly when there is an unsaved change.
                this.RightAddEditButton.Enabled = true;
                this.hjCancelButton1.Enabled = true;
            }
            else
            {
                this.RightAddEditButton.Enabled = false;
                this.hjCancelButton1.Enabled = false;
            }
        }
        /// <summary>
        /// 转义过滤表达式中的字符串值
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes for use inside a DataTable.Select string literal, for example
            // O'Neil becomes O''Neil; null stays null and concatenates as empty.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 检测当前输入的值是否有效
        /// </summary>
        /// <returns></returns>
        public override bool CheckInputValidate()
        {
            // If neither radio is checked, FilterString stays empty, and Select with an empty
            // filter returns every row, so any non-empty table reports a duplicate.
            string FilterString = string.Empty;
            string OPIDName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.OpIDColumn.ColumnName.Trim();
            string FilterCodeName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.FilterCodeColumn.ColumnName.Trim();
            string FilterTypeName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.FilterTypeColumn.ColumnName.Trim();
            string IDName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.IDColumn.ColumnName.Trim();
            if (selectedRow == null)
            {
                if (hjRadioButton1.Checked)
                {
                    // Add mode: a duplicate is any row with the same type, operator and code, for
                    // example type '1', operator u1 and page p1.
                    FilterString = FilterTypeName + "='1' and " + OPIDName + "='" + EscapeFilterValue(this.comboBoxOperator.Value.ToString()) + "' and " + FilterCodeName + "='" + EscapeFilterValue(GetPageCodeByCombox()) + "'";
                }
                if (hjRadioButton2.Checked)
                {
                    FilterString = FilterTypeName + "='0' and " + OPIDName + "='" + EscapeFilterValue(this.comboBoxOperator.Value.ToString()) + "' and " + FilterCodeName + "='" + EscapeFilterValue(GetAreaCodeByCombox()) + "'";
                }
            }
            if (selectedRow != null)
            {
                if (hjRadioButton1.Checked)
                {
                    // Edit mode adds a condition that excludes guestId, so the row being edited
                    // does not count as its own duplicate.
                    FilterString = FilterTypeName + "='1' and " + OPIDName + "='" + EscapeFilterValue(this.comboBoxOperator.Value.ToString()) + "' and " + FilterCodeName + "='" + EscapeFilterValue(GetPageCodeByCombox()) + "' and " + IDName + "<>'" + EscapeFilterValue(guestId) + "'";
                }
                if (hjRadioButton2.Checked)
                {
                    FilterString = FilterTypeName + "='0' and " + OPIDName + "='" + EscapeFilterValue(this.comboBoxOperator.Value.ToString()) + "' and " + FilterCodeName + "='" + EscapeFilterValue(GetAreaCodeByCombox()) + "' and " + IDName + "<>'" + EscapeFilterValue(guestId) + "'";
                }
            }
            if (DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(FilterString).Length > 0)
            {
                string responseText = ResourceHelper.Instance.GetString("FrmSysMonitorFilterCheck");
                // On a duplicate the resource message is shown and false stops the caller before
                // any business call.
                hjBottomPanelToolbar1.SetResponseText(true, responseText);
                return false;
            }
            hjBottomPanelToolbar1.ClearResponseText();
            return true;
        }
        /// <summary>
        /// 当保存按钮被按下时时触发
        /// </summary>
        protected override void SaveData()
        {
            // The row is built from the controls and is not added to the table; an empty code
            // rejects the add before validation.
            MonitorFilterRow row = GetMonitorFilterRowByComBox();
            if (row.FilterCode == "")
            {
                this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIMonitorFilterNoError"));
                return;
            }

            // Cleared so the duplicate check excludes no row in add mode.
            guestId = "";
            
            if (!CheckInputValidate()) return;
            // The progress bar stays open until MonitorFilterAddCompleted closes it.
            OpenSavePrograssBar(120, false);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysMonitorFilterAdd(row);
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        protected override void ModifyData()
        {
            // Rejects a checked radio whose combos produce no code; with neither radio checked
            // these checks pass.
            if (hjRadioButton1.Checked && GetPageCodeByCombox() == "")
            {
                this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIMonitorFilterNullFilter"));
                return;
            }
            if (hjRadioButton2.Checked && GetAreaCodeByCombox() == "")
            {
                this.hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIMonitorFilterNullFilter"));
                return;
            }
            MonitorFilterRow row = GetMonitorFilterRowByComBox();
            // guestId is selectedRow.ID only when the operator is unchanged; if the operator
            // changed, it is whatever ID the new row got from NewMonitorFilterRow.
            guestId = row.ID;
            if (!CheckInputValidate()) return;
            OpenSavePrograssBar(120, false);
            // An empty code here, which is reachable only with neither radio checked and no page
            // chosen, turns the save into a delete of row.ID.
            if(row.FilterCode=="")
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysMonitorFilterDelete(row.ID);
            else
            {
                // The modify request always carries the selected row's ID, even when the operator
                // was changed.
                row.ID = selectedRow.ID;
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysMonitorFilterMofify(row);
            }
        }
        /// <summary>
        /// 根据下拉列表返回监控者行
        /// </summary>
        /// <returns></returns>
        private MonitorFilterRow GetMonitorFilterRowByComBox()
        {
           // Builds a detached row from the controls; it is not added to the table here.
           MonitorFilterRow row = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.NewMonitorFilterRow();
            // The selected ID is copied only when the operator is unchanged, so changing the
            // operator builds a row without the old ID.
            if (selectedRow != null && selectedRow.OpID == this.comboBoxOperator.Value.ToString()) row.ID = selectedRow.ID;
            row.OpID = this.comboBoxOperator.Value.ToString();
            row.UIOpName=AuthorizationHelper.Instance.GetUserNameByID(row.OpID);
            // The area branch is used only when the area radio is checked; otherwise the row is a
            // page filter, including when no radio is checked.
            if (hjRadioButton2.Checked)
            {
                row.FilterType = "0";
                row.FilterCode = GetAreaCodeByCombox();
                if(row.FilterCode!="") row.FilterName = GetAreaNameByCombox();
            }
            else
            {
                row.FilterType = "1";
                row.FilterCode = GetPageCodeByCombox();
                if (row.FilterCode != "") row.FilterName = GetPageNameByCombox();
            }
             return row;
        }       
        /// <summary>
        /// 根据选择出来的控件返回地区码
        /// </summary>
        /// <returns>返回地区码</returns>
        private string GetAreaCodeByCombox()
        {
            // Concatenates the Ids of whichever area items are selected, in country, province,
            // city order; blank items are not XmlComboxItem and add nothing, so a country-only
            // choice such as "001" stays 3 characters long.
            string areaCode = "";
            XmlComboxItem areaItem = this.comboBoxCountry.Value as XmlComboxItem;
            if (areaItem != null) areaCode += areaItem.Id;
            areaItem = this.comboBoxProvince.Value as XmlComboxItem;
            if (areaItem != null) areaCode += areaItem.Id;
            areaItem = this.comboBoxCity.Value as XmlComboxItem;
            if (areaItem != null) areaCode += areaItem.Id;
            return areaCode;
        }
        /// <summary>
        /// 根据选择的控件返回页面名称
        /// </summary>
        /// <returns></returns>
        private string GetPageNameByCombox()
        {
            // The name is the radio caption, two spaces, then the page text; with no items or no
            // value it falls back to the resource "null filter" text.
            if (comboBoxPage.Items.Count > 0 && comboBoxPage.Value != null)
                return hjRadioButton1.Text + "  " + comboBoxPage.Text;
            return ResourceHelper.Instance.GetString("SMainUINullFilter");
        }
        /// <summary>
        /// 根据选择的控件返回页面编码
        /// </summary>
        /// <returns></returns>
        private string GetPageCodeByCombox()
        {
            // The DefaultRowID value counts as no page, so it yields "" just like a null value.
            if (comboBoxPage.Value != null && comboBoxPage.Value.ToString() != DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                return comboBoxPage.Value.ToString();
            return "";
        }
        /// <summary>
        /// 根据选择出来的控件返回地区名称
        /// </summary>
        /// <returns>返回地区名称</returns>
        private string GetAreaNameByCombox()
        {
            // Builds the area radio caption followed by each chosen name, separated by two spaces,
            // for example caption, country, province; if no area is chosen the resource "null
            // filter" text is returned.
            string areaName = "";
            XmlComboxItem areaItem = this.comboBoxCountry.Value as XmlComboxItem;
            if (areaItem != null) areaName = areaName + hjRadioButton2.Text + "  " + areaItem.Name;
            areaItem = this.comboBoxProvince.Value as XmlComboxItem;
            if (areaItem != null) areaName = areaName + "  " + areaItem.Name;
            areaItem = this.comboBoxCity.Value as XmlComboxItem;
            if (areaItem != null) areaName = areaName + "  " + areaItem.Name;
            if (areaName == "") areaName = ResourceHelper.Instance.GetString("SMainUINullFilter");
            return areaName;
        }
        /// <summary>
        /// 当删除按钮被按下时触发触发
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="e">事件参数</param>
        public override void DeleteButton_Click(object sender, EventArgs e)
        {
            // Needs an active row; the delete runs only after a Yes answer.
            if (dataGridViewMonitorFilter.ActiveRow != null)
            {
                if (MsgBoxHelper.ShowYesNoQuestion(ResourceHelper.Instance.GetString("SMainUIMonitorFilterDelQuestion")) == DialogResult.Yes)
                {
                    OpenDeletePrograssBar(120, false);
                    // selectedRow is refreshed from the grid so the delete uses the row under the
                    // cursor, and the completion handler compares against it.
                    selectedRow = dataGridViewMonitorFilter.FindRowFromDataView(new string[] { "UIAutoKey" }) as MonitorFilterRow;
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysMonitorFilterDelete(selectedRow.ID);
                }
            }
        }
        /// <summary>
        /// 当保存添加的内容
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="e">事件初始化</param>
        public override void RightAddEditButton_AddClicked(object sender, EventArgs e)
        {
            base.RightAddEditButton_AddClicked(sender, e);
            // The base handler runs before the data is saved.
            SaveData();
        }
        /// <summary>
        /// 当保存编辑的内容时触发
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="e">事件初始化</param>
        public override void RightAddEditButton_EditClicked(object sender, EventArgs e)
        {
            base.RightAddEditButton_EditClicked(sender, e);
            // A selected placeholder row with an empty ID has no record behind it, so saving it is
            // sent as an add rather than a modify.
            if (selectedRow == null || FunctionUtility.Instance.IsNullOrEmpty(selectedRow.ID)) SaveData();
            else ModifyData();
        }
        #endregion
        #region 业务层控制
        /// <summary>
        /// 添加完成
        /// </summary>
        /// <param name="errMsg">错误</param>
        /// <param name="ID">ID</param>
        private void IhjBusinessControl_MonitorFilterAddCompleted(string errMsg, string ID)
        {
            // The progress bar is closed first on both the success and error paths.
            this.ClosePrograssBar();
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                bool IsAdd = false;
                MonitorFilterRow row;
                // Success reuses a placeholder row for the same operator: first the selected row
                // if it has an empty ID, then any table row with that operator and empty ID, and
                // only otherwise a new row.
                if (selectedRow != null && selectedRow.OpID == this.comboBoxOperator.Value.ToString()&&selectedRow.ID=="")
                {
                    row = selectedRow;
                }
                else
                {
                    string iDOpName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.OpIDColumn.ColumnName;
                    string iDName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.IDColumn.ColumnName;
                    DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(iDOpName + " = '" + EscapeFilterValue(this.comboBoxOperator.Value.ToString()) + "' And " + iDName + " = ''");
                    if (rows.Length > 0) row = rows[0] as MonitorFilterRow;
                    else
                    {
                        IsAdd = true;
                        row = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.NewMonitorFilterRow();
                    }
                }
                // Fields are filled again from the current controls, so the form must still hold
                // the submitted values when this event arrives.
                row.OpID = this.comboBoxOperator.Value.ToString();
                row.UIOpName = this.comboBoxOperator.Text;
                // The ID returned by the business layer turns the placeholder or new row into a
                // saved record.
                row.ID = ID;
                if (hjRadioButton2.Checked)
                {
                    row.FilterType = "0";
                    row.FilterCode = GetAreaCodeByCombox();
                    if (row.FilterCode != "") row.FilterName = GetAreaNameByCombox();
                }
                else
                {
                    row.FilterType = "1";
                    row.FilterCode = GetPageCodeByCombox();
                    if (row.FilterCode != "") row.FilterName = GetPageNameByCombox();
                }
                // Only a freshly created row is added to the table; reused placeholders are
                // already in it.
                if (IsAdd)DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.AddMonitorFilterRow(row);
                this.RightAddEditButton.Enabled = false;
                this.hjCancelButton1.Enabled = false;
                // Resets the panel to a blank add form after a successful add.
                AddEditButton_AddClicked(null,null);
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIAddCommonSuccess"));
                // When a command was waiting on this save, the flag is cleared before that command
                // runs, so it is not run twice.
                if (NextStep)
                {
                    NextStep = false;
                    ExecuteCommandByCommandState();
                }
            }
            else
            {
                // On failure any pending command is dropped and the error text is shown.
                NextStep = false;
                hjBottomPanelToolbar1.SetResponseText(false, errMsg);
            }

        }
        /// <summary>
        /// 修改完成
        /// </summary>
        /// <param name="errMsg">错误</param>
        /// <param name="ID">修改完成</param>
        private void IhjBusinessControl_MonitorFilterModifyCompleted(string errMsg, string ID)
        {
            this.ClosePrograssBar();
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                // Rebuilds the row from the controls and copies all its values over selectedRow
                // through ItemArray, then sets the returned ID.
                MonitorFilterRow row = GetMonitorFilterRowByComBox();
                this.selectedRow.ItemArray = row.ItemArray;
                selectedRow.ID = ID;
                SetEditState(HJMainUI.HJControls.FrmUIBase.EnumDoing.Edit);
                // The panel is reloaded from the updated row so the controls match what was
                // stored.
                BindContentBySelectedRow();
                this.RightAddEditButton.Enabled = false;
                this.hjCancelButton1.Enabled = false;
                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIEditCommonSuccess"));
                if (NextStep)
                {
                    NextStep = false;
                    ExecuteCommandByCommandState();
                }
            }
            else
            {
                // On failure any pending command is dropped and the error text is shown.
                NextStep = false;
                hjBottomPanelToolbar1.SetResponseText(false, errMsg);
            }

        }
        /// <summary>
        /// 删除完成
        /// </summary>
        /// <param name="errMsg">错误信息</param>
        /// <param name="ID">ID</param>
        private void IhjBusinessControl_MonitorFilterDeleteCompleted(string errMsg, string ID)
        {
            this.ClosePrograssBar();
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                string iDName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.IDColumn.ColumnName;
                // Finds the local row by the deleted ID; if it is not in the table, only the
                // selection reset and success message below run.
                DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(iDName + " = '" + EscapeFilterValue(ID) + "'");
                if (rows.Length > 0)
                {
                    int currentIndex = -1;
                    MonitorFilterRow row = rows[0] as MonitorFilterRow;
                    // The grid position is kept only when the deleted row is the selected, active
                    // one, so the cursor can return to the same index.
                    if (row != null && ReferenceEquals(row, selectedRow) && dataGridViewMonitorFilter.ActiveRow != null) currentIndex = dataGridViewMonitorFilter.ActiveRow.Index;
                    string OpID = row.OpID;
                    string OpIDName = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.OpIDColumn.ColumnName;
                    DataRow[] selectRows = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(OpIDName + " = '" + EscapeFilterValue(OpID) + "'");
                    // An operator with other filter rows loses this row, for example 2 rows become
                    // 1; the last row of an operator is kept as a placeholder with an empty ID and
                    // code, so the operator stays listed.
                    if (selectRows.Length > 1)
                    {
                        if (row != null) DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Rows.Remove(row);
                    }
                    else
                    {
                        row.ID = "";
                        row.FilterCode = "";
                        row.FilterName = ResourceHelper.Instance.GetString("SMainUINullFilter");
                    }
                    // Re-activates the row at the same index, now either the placeholder or the
                    // next row.
                    if (currentIndex >= 0) dataGridViewMonitorFilter.ActiveCurrentRow(currentIndex);
                    // With no rows left, the panel goes to add mode and delete is disabled.
                    if (dataGridViewMonitorFilter.Rows.Count == 0)
                    {
                        RightAddEditButton.Enabled=false;
                        AddEditButton_AddClicked(null, null);
                        hjDeleteButton1.Enabled = false;
                    }
                }
                // The selection is cleared and the panel is blanked after every successful delete.
                selectedRow = null;
                BindContentBySelectedRow();
                hjBottomPanelToolbar1.SetResponseText(false,ResourceHelper.Instance.GetString("SMainUICommonDelSuccess"));
            }
            else hjBottomPanelToolbar1.SetResponseText(true, errMsg);
        }

        #endregion

    }
}

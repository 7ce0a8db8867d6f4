/*
 * Maintains the local list of VoIP phone numbers. A grid in the top panel shows the table and an
 * editor in the bottom panel edits one row, typed as mobile, landline or special number. Selecting
 * a grid row calls SetEditState and BindTextBoxTelphoneRow, which choose add or edit mode and fill
 * the editor, and every keystroke re-runs ChangeControlsState to enable or disable save and
 * cancel. SaveCurrentRow checks the input for special characters, format and duplicates, builds a
 * row with GetTelephoneRowByTextBox and starts an add or modify call on the business service. The
 * completion handlers build the row from the text boxes a second time, so the editor must still
 * hold the saved values when the reply arrives. Numbers are stored with a type-specific shape:
 * mobile as "0" plus the digits, landline as "area-number", and special numbers as typed.
 */
namespace HJMainUI.SectionTelphone
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Text;
	using System.Windows.Forms;
    using Infragistics.Win.UltraWinToolbars;

    using HJCommon.HJBusiness;
    using HJCommon.Helper;
    using HJCommon.DataAccess;
    using HJMainUI.HJControls;

    using HJMainUI.HJOutLook;



	///	<summary>是有关电话号码设置详细内容</summary>
	///	<remarks>
	/// 它是一个双栏带导航的注册表页。
	///	</remarks>
	///	<version>	1.0 	2008-1-14</version>
	public class TelphoneForm : HJMainUI.HJOutLook.OutLookViewbase
	{
        /// <summary>
        /// Left empty in the designer; TelphoneForm_Load adds the grid here and docks it to fill
        /// the panel.
        /// </summary>
        private HJMainUI.HJControls.HJPanel pnlTop;
        /// <summary>
        /// Splits the form between pnlTop (TopControl) and pnlBottom (BottomControl).
        /// </summary>
        private HJMainUI.HJControls.HJHSplitButton hjhSplitButton1;
        private HJMainUI.HJControls.HJPanel pnlBottom;
        private HJMainUI.HJControls.HJPanel pnlButtons;
        private HJMainUI.HJControls.HJAddEditButton btnAddSave;
        private HJMainUI.HJControls.HJCancelButton btnCancel;
        private HJMainUI.HJControls.HJDeleteButton btnDelete;
        private HJMainUI.HJControls.HJNextButton btnNext;
        private HJMainUI.HJControls.HJPrivouseButton btnPreview;
        private HJMainUI.HJControls.HJAddEditButton btnLeftAddEdit;
        private HJMainUI.HJControls.HJLabel hjLabel1;
        private HJMainUI.HJControls.HJBottomPanelToolbar hjBottomPanelToolbar1;
        private HJMainUI.HJControls.HJLabel hjLabel2;
        private HJMainUI.HJControls.HJComBox cboTelType;
        private HJMainUI.HJControls.HJLabel lblNote1;
        private HJMainUI.HJControls.HJLabel lblNote2;
        /// <summary>
        /// Used for both the mobile type and the special type. The landline pair
        /// txtAreaCode/txtTelNumber sits at the same position, and cboTelType_ValueChanged shows
        /// one set or the other.
        /// </summary>
        private HJMainUI.HJControls.HJTextBox txtMobileNumber;
        private HJMainUI.HJControls.HJTextBox txtAreaCode;
        private HJMainUI.HJControls.HJTextBox txtTelNumber;
        private HJMainUI.HJControls.HJLabel lblConnect;
        /// <summary>
        /// Holds the result of NextStepCheck in the add and edit click handlers and is read only
        /// right after it is set.
        /// </summary>
        private bool nextUpStep = false;


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only when managed disposal was requested and a container
			// exists.
			if( disposing && components != null )
				components.Dispose();
			
			base.Dispose( disposing );
		}


		#region 组件设计器生成的代码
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TelphoneForm));
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11_1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12_1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13_1 = new Infragistics.Win.Appearance();
            this.pnlTop = new HJMainUI.HJControls.HJPanel();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.pnlBottom = new HJMainUI.HJControls.HJPanel();
            this.lblConnect = new HJMainUI.HJControls.HJLabel();
            this.txtTelNumber = new HJMainUI.HJControls.HJTextBox();
            this.txtAreaCode = new HJMainUI.HJControls.HJTextBox();
            this.lblNote2 = new HJMainUI.HJControls.HJLabel();
            this.lblNote1 = new HJMainUI.HJControls.HJLabel();
            this.cboTelType = new HJMainUI.HJControls.HJComBox();
            this.pnlButtons = new HJMainUI.HJControls.HJPanel();
            this.btnAddSave = new HJMainUI.HJControls.HJAddEditButton();
            this.btnCancel = new HJMainUI.HJControls.HJCancelButton();
            this.btnDelete = new HJMainUI.HJControls.HJDeleteButton();
            this.btnNext = new HJMainUI.HJControls.HJNextButton();
            this.btnPreview = new HJMainUI.HJControls.HJPrivouseButton();
            this.btnLeftAddEdit = new HJMainUI.HJControls.HJAddEditButton();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.hjBottomPanelToolbar1 = new HJMainUI.HJControls.HJBottomPanelToolbar();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.txtMobileNumber = new HJMainUI.HJControls.HJTextBox();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTelType)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobileNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(840, 356);
            this.pnlTop.TabIndex = 6;
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.hjhSplitButton1.BottomControl = this.pnlBottom;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 356);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(840, 10);
            this.hjhSplitButton1.TabIndex = 8;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.pnlTop;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.pnlBottom.Controls.Add(this.lblConnect);
            this.pnlBottom.Controls.Add(this.txtTelNumber);
            this.pnlBottom.Controls.Add(this.txtAreaCode);
            this.pnlBottom.Controls.Add(this.lblNote2);
            this.pnlBottom.Controls.Add(this.lblNote1);
            this.pnlBottom.Controls.Add(this.cboTelType);
            this.pnlBottom.Controls.Add(this.pnlButtons);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnPreview);
            this.pnlBottom.Controls.Add(this.btnLeftAddEdit);
            this.pnlBottom.Controls.Add(this.hjLabel1);
            this.pnlBottom.Controls.Add(this.hjBottomPanelToolbar1);
            this.pnlBottom.Controls.Add(this.hjLabel2);
            this.pnlBottom.Controls.Add(this.txtMobileNumber);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.ImeMode = System.Windows.Forms.ImeMode.On;
            this.pnlBottom.Location = new System.Drawing.Point(0, 366);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(840, 208);
            this.pnlBottom.TabIndex = 7;
            // 
            // lblConnect
            // 
            this.lblConnect.AutoSize = true;
            this.lblConnect.BackColor = System.Drawing.Color.Transparent;
            this.lblConnect.ColumnName = null;
            this.lblConnect.ControlText = "-";
            this.lblConnect.DataType = HJMainUI.HJControls.HJDataType.String;
            this.lblConnect.DefaultProperty = true;
            this.lblConnect.Location = new System.Drawing.Point(136, 100);
            this.lblConnect.Name = "lblConnect";
            this.lblConnect.Size = new System.Drawing.Size(11, 14);
            this.lblConnect.TabIndex = 18;
            this.lblConnect.Text = "-";
            // 
            // txtTelNumber
            // 
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtTelNumber.Appearance = appearance1;
            this.txtTelNumber.CheckSpecialChar = false;
            this.txtTelNumber.ColumnName = null;
            this.txtTelNumber.ControlText = "";
            this.txtTelNumber.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtTelNumber.DefaultProperty = true;
            this.txtTelNumber.EmptyErrMessage = "该项不允许为空！";
            this.txtTelNumber.IsCheckingEmpty = false;
            this.txtTelNumber.Location = new System.Drawing.Point(150, 96);
            this.txtTelNumber.MaxLength = 11;
            this.txtTelNumber.Name = "txtTelNumber";
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtTelNumber.NullTextAppearance = appearance2;
            this.txtTelNumber.Size = new System.Drawing.Size(120, 21);
            this.txtTelNumber.TabIndex = 17;
            this.txtTelNumber.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // txtAreaCode
            // 
            appearance3.BorderColor = System.Drawing.SystemColors.Control;
            appearance3.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtAreaCode.Appearance = appearance3;
            this.txtAreaCode.CheckSpecialChar = false;
            this.txtAreaCode.ColumnName = null;
            this.txtAreaCode.ControlText = "";
            this.txtAreaCode.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtAreaCode.DefaultProperty = true;
            this.txtAreaCode.EmptyErrMessage = "该项不允许为空！";
            this.txtAreaCode.IsCheckingEmpty = false;
            this.txtAreaCode.Location = new System.Drawing.Point(78, 96);
            this.txtAreaCode.MaxLength = 4;
            this.txtAreaCode.Name = "txtAreaCode";
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtAreaCode.NullTextAppearance = appearance4;
            this.txtAreaCode.Size = new System.Drawing.Size(52, 21);
            this.txtAreaCode.TabIndex = 16;
            this.txtAreaCode.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // lblNote2
            // 
            this.lblNote2.BackColor = System.Drawing.Color.Transparent;
            this.lblNote2.ColumnName = null;
            this.lblNote2.ControlText = "手机号码格式样例：13012345678";
            this.lblNote2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.lblNote2.DefaultProperty = true;
            this.lblNote2.Location = new System.Drawing.Point(78, 128);
            this.lblNote2.Name = "lblNote2";
            this.lblNote2.Size = new System.Drawing.Size(194, 14);
            this.lblNote2.TabIndex = 15;
            this.lblNote2.Text = "手机号码格式样例：13012345678";
            this.lblNote2.Visible = false;
            // 
            // lblNote1
            // 
            this.lblNote1.BackColor = System.Drawing.Color.Transparent;
            this.lblNote1.ColumnName = null;
            this.lblNote1.ControlText = "电话号码格式样例： 021-12345678";
            this.lblNote1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.lblNote1.DefaultProperty = true;
            this.lblNote1.Location = new System.Drawing.Point(78, 128);
            this.lblNote1.Name = "lblNote1";
            this.lblNote1.Size = new System.Drawing.Size(452, 16);
            this.lblNote1.TabIndex = 14;
            this.lblNote1.Text = "电话号码格式样例： 021-12345678";
            // 
            // cboTelType
            // 
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.cboTelType.Appearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.Control;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.cboTelType.ButtonAppearance = appearance6;
            this.cboTelType.ColumnName = null;
            this.cboTelType.ControlText = "";
            this.cboTelType.DataType = HJMainUI.HJControls.HJDataType.String;
            this.cboTelType.DefaultProperty = true;
            this.cboTelType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.White;
            this.cboTelType.ItemAppearance = appearance7;
            this.cboTelType.Location = new System.Drawing.Point(78, 68);
            this.cboTelType.Name = "cboTelType";
            this.cboTelType.Size = new System.Drawing.Size(106, 21);
            this.cboTelType.TabIndex = 13;
            this.cboTelType.ValueChanged += new System.EventHandler(this.cboTelType_ValueChanged);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.pnlButtons.Controls.Add(this.btnAddSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.ImeMode = System.Windows.Forms.ImeMode.On;
            this.pnlButtons.Location = new System.Drawing.Point(733, 44);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(106, 146);
            this.pnlButtons.TabIndex = 10;
            // 
            // btnAddSave
            // 
            this.btnAddSave.AddEdit = true;
            this.btnAddSave.AddText = "添加";
            this.btnAddSave.EditText = "保存修改";
            this.btnAddSave.Enabled = false;
            this.btnAddSave.Location = new System.Drawing.Point(16, 12);
            this.btnAddSave.Name = "btnAddSave";
            this.btnAddSave.Size = new System.Drawing.Size(80, 24);
            this.btnAddSave.TabIndex = 4;
            // 
            // btnCancel
            // 
            appearance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance8.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnCancel.Appearance = appearance8;
            this.btnCancel.ControlContainer = null;
            this.btnCancel.DefaultProperty = true;
            this.btnCancel.Enabled = false;
            this.btnCancel.FlatMode = true;
            appearance9.BackColor = System.Drawing.Color.White;
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnCancel.HotTrackAppearance = appearance9;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnCancel.Location = new System.Drawing.Point(16, 44);
            this.btnCancel.Name = "btnCancel";
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnCancel.PressedAppearance = appearance10;
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.SupportThemes = false;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // btnDelete
            // 
            appearance11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance11.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance11.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDelete.Appearance = appearance11;
            this.btnDelete.AwokeInfor = null;
            this.btnDelete.ControlContainer = null;
            this.btnDelete.DefaultProperty = true;
            this.btnDelete.FlatMode = true;
            appearance12.BackColor = System.Drawing.Color.White;
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnDelete.HotTrackAppearance = appearance12;
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnDelete.IsAwoke = true;
            this.btnDelete.Location = new System.Drawing.Point(16, 76);
            this.btnDelete.Name = "btnDelete";
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnDelete.PressedAppearance = appearance13;
            this.btnDelete.ShowFocusRect = false;
            this.btnDelete.Size = new System.Drawing.Size(80, 24);
            this.btnDelete.SupportThemes = false;
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            // 
            // btnNext
            // 
            appearance14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance14.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            appearance14.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance14.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance14.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNext.Appearance = appearance14;
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.btnNext.ControlContainer = null;
            this.btnNext.DefaultProperty = true;
            this.btnNext.FlatMode = true;
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnNext.HotTrackAppearance = appearance16;
            this.btnNext.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnNext.Location = new System.Drawing.Point(456, 174);
            this.btnNext.Name = "btnNext";
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnNext.PressedAppearance = appearance17;
            this.btnNext.ShowFocusRect = false;
            this.btnNext.Size = new System.Drawing.Size(75, 24);
            this.btnNext.SupportThemes = false;
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "下一条";
            // 
            // btnPreview
            // 
            appearance18.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance18.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance18.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance18.Image = ((object)(resources.GetObject("appearance17.Image")));
            appearance18.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance18.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnPreview.Appearance = appearance18;
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.btnPreview.ControlContainer = null;
            this.btnPreview.DefaultProperty = true;
            this.btnPreview.FlatMode = true;
            appearance19.BackColor = System.Drawing.Color.White;
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance19.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnPreview.HotTrackAppearance = appearance19;
            this.btnPreview.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnPreview.Location = new System.Drawing.Point(370, 174);
            this.btnPreview.Name = "btnPreview";
            appearance11_1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance11_1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnPreview.PressedAppearance = appearance11_1;
            this.btnPreview.ShowFocusRect = false;
            this.btnPreview.Size = new System.Drawing.Size(75, 24);
            this.btnPreview.SupportThemes = false;
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = "上一条";
            // 
            // btnLeftAddEdit
            // 
            this.btnLeftAddEdit.AddEdit = true;
            this.btnLeftAddEdit.AddText = "添加电话号码";
            this.btnLeftAddEdit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.btnLeftAddEdit.EditText = "编辑电话号码";
            this.btnLeftAddEdit.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnLeftAddEdit.Location = new System.Drawing.Point(72, 174);
            this.btnLeftAddEdit.Name = "btnLeftAddEdit";
            this.btnLeftAddEdit.Size = new System.Drawing.Size(114, 24);
            this.btnLeftAddEdit.TabIndex = 5;
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "电话类型:";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(8, 70);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(64, 16);
            this.hjLabel1.TabIndex = 2;
            this.hjLabel1.Text = "电话类型:";
            // 
            // hjBottomPanelToolbar1
            // 
            this.hjBottomPanelToolbar1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.hjBottomPanelToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hjBottomPanelToolbar1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBottomPanelToolbar1.Location = new System.Drawing.Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new System.Drawing.Size(840, 56);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            // 
            // hjLabel2
            // 
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "电话号码:";
            this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(8, 98);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(64, 16);
            this.hjLabel2.TabIndex = 2;
            this.hjLabel2.Text = "电话号码:";
            // 
            // txtMobileNumber
            // 
            appearance12_1.BorderColor = System.Drawing.SystemColors.Control;
            appearance12_1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtMobileNumber.Appearance = appearance12_1;
            this.txtMobileNumber.CheckSpecialChar = true;
            this.txtMobileNumber.ColumnName = null;
            this.txtMobileNumber.ControlText = "";
            this.txtMobileNumber.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtMobileNumber.DefaultProperty = true;
            this.txtMobileNumber.EmptyErrMessage = "该项不允许为空！";
            this.txtMobileNumber.IsCheckingEmpty = false;
            this.txtMobileNumber.Location = new System.Drawing.Point(78, 96);
            this.txtMobileNumber.MaxLength = 20;
            this.txtMobileNumber.Name = "txtMobileNumber";
            appearance13_1.BorderColor = System.Drawing.SystemColors.Control;
            appearance13_1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtMobileNumber.NullTextAppearance = appearance13_1;
            this.txtMobileNumber.Size = new System.Drawing.Size(454, 21);
            this.txtMobileNumber.TabIndex = 11;
            this.txtMobileNumber.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // TelphoneForm
            // 
            this.AddEditButton = this.btnLeftAddEdit;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(840, 574);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.pnlBottom);
            this.DeleteButton = this.btnDelete;
            this.Name = "TelphoneForm";
            this.NextButton = this.btnNext;
            this.PrivouseButton = this.btnPreview;
            this.RecallButton = this.btnCancel;
            this.RightAddEditButton = this.btnAddSave;
            this.Text = "TelphoneForm";
            this.Load += new System.EventHandler(this.TelphoneForm_Load);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTelNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreaCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTelType)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMobileNumber)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		///	<summary>
		///	构造函数
		///	</summary>
		///	<version>	1.0 	2008-1-23</version>
		public TelphoneForm()
		{
			// Must run first, because everything after it uses the controls it creates.
			InitializeComponent();

            // 标题
            this.Caption = ResourceHelper.Instance.GetString("SMainUITelephoneSection");
            // The grid is only created here. TelphoneForm_Load names it, calls Create and binds
            // it. It must already exist at load time, because setting the combo's index there runs
            // ChangeControlsState, which reads the grid.
            dataGridTelephone = new HJRichDataGrid();
		}

		#region 绑定和获取TextBox中的内容


		///	<summary>返回当前选中行</summary>
		///	<value>当前选中的电话类型行</value>
		///	<version>	1.0 	2008-1-8</version>
		private DataSetVoipPhone.TelphoneRow SelectedTelphoneRow
		{
			// Every shown caller treats null as "no row selected" and falls back to add mode or
			// does nothing.
			get
			{
				// The as-cast yields null when the grid has no current row or the current item is
				// not a TelphoneRow.
				return dataGridTelephone.CurrentRowFromDataView as DataSetVoipPhone.TelphoneRow;
			}
		}


		#endregion

		#region 方法


		///	<summary>电话类型框控制</summary>
		///	<param name="sender"></param>
		///	<param name="e"></param>
		///	<version>	1.0 	2008-1-9</version>
		private void cboTelType_ValueChanged(object sender, System.EventArgs e)
		{
			// Branches on the displayed text, not the stored "0"/"1"/"2" value. Landline shows the
			// area and number boxes with the first format note, mobile shows the single box with
			// the second note, and any other type shows the single box with no note.
			if(cboTelType.Text == "座机")
			{
				//电话号码
				lblNote1.Visible = true;
				lblNote2.Visible = false;
				txtTelNumber.Visible = true;
				txtAreaCode.Visible = true;
				lblConnect.Visible = true;

				//手机号码
				txtMobileNumber.Visible = false;
				// Switching type clears the boxes of the new layout. This is why
				// BindTextBoxTelphoneRow sets the type before it writes any text.
				txtAreaCode.Text = "";
				txtTelNumber.Text = "";
			}
			else if(cboTelType.Text == "手机")
			{
				lblNote1.Visible = false;
				lblNote2.Visible = true;
				txtTelNumber.Visible = false;
				txtAreaCode.Visible = false;
				lblConnect.Visible = false;
				txtMobileNumber.Visible = true;
				txtMobileNumber.Text = "";
			}
			else
			{
				//电话号码
				lblNote1.Visible = false;
				lblNote2.Visible = false;
				txtTelNumber.Visible = false;
				txtAreaCode.Visible = false;
				lblConnect.Visible = false;
				txtMobileNumber.Visible = true;
				txtMobileNumber.Text = "";
			}
			// Called with null arguments because ChangeControlsState never reads them. It
			// re-evaluates the buttons for the new layout.
			ChangeControlsState(null,null);
		}


		///	<summary>更改控件状态</summary>
		///	<version>	1.0 	2008-1-9</version>
		private void ChangeControlsState(object sender, System.EventArgs e)
		{
			// In edit mode, save and cancel are enabled only while the editor differs from the
			// stored row. In add mode they depend on whether anything has been typed.
			DataSetVoipPhone.TelphoneRow currentRow = SelectedTelphoneRow;

			// The type is compared by combo Value against TelType. The per-type clauses use the
			// stored type, since a changed type already satisfies the first clause. Example: the
			// stored row has type "0" and "013012345678", the box holds "13012345678", and
			// "0"+text matches, so both buttons are disabled.
			if(((this.currDoing == EnumDoing.Edit)) && (currentRow != null))
			{
				bool changed = false;			//是否进行修改
				if(//类型
					(cboTelType.Value.ToString() != currentRow.TelType) ||

					((currentRow.TelType=="0")&&
					("0" + txtMobileNumber.Text.Trim() != currentRow.Telphone)) ||

					((currentRow.TelType=="1")&&
					(txtAreaCode.Text.Trim() + "-" + txtTelNumber.Text.Trim() != currentRow.Telphone)) ||

					((currentRow.TelType=="2")&&
					(txtMobileNumber.Text.Trim() != currentRow.Telphone)))
				{
					changed = true;
				}

				btnAddSave.Enabled = changed;
				btnCancel.Enabled = changed;

			}
			else if(this.currDoing == EnumDoing.Add)
			{
				// If rows exist, cancel stays available so the user can leave add mode and go back
				// to an existing row. With an empty grid it is enabled only once input exists.
				if(dataGridTelephone.Rows.Count>0)
				{
					btnCancel.Enabled =true;
				}
				else
				{
					if(((cboTelType.SelectedIndex==0 && txtMobileNumber.Text.Trim()!="")
					||(cboTelType.SelectedIndex==1&&(txtAreaCode.Text.Trim()!=""||txtTelNumber.Text.Trim()!=""))
					||(cboTelType.SelectedIndex==2&&txtMobileNumber.Text.Trim()!="")))
					{
						btnCancel.Enabled =true;
					}
					else
					{
						btnCancel.Enabled =false;
					}
				}
				// Indexes 0, 1 and 2 follow the item order in TelphoneForm_Load. For a landline,
				// either box being non-empty is enough to enable save; the format check happens at
				// save time.
				if(
					((cboTelType.SelectedIndex==0 && txtMobileNumber.Text.Trim()!="")
					||(cboTelType.SelectedIndex==1&&(txtAreaCode.Text.Trim()!=""||txtTelNumber.Text.Trim()!=""))
					||(cboTelType.SelectedIndex==2&&txtMobileNumber.Text.Trim()!="")))
				{
					btnAddSave.Enabled =true;
				}
				else
				{
					btnAddSave.Enabled =false;
				}
				
			}
		}


		///	<summary>检验输入的合法性</summary>
		///	<version>	1.0 	2008-1-17</version>
		private bool CheckInputValue(EnumDoing state,String _number800)
		{
			//判断输入是否合法
            string checkTableName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.TelphoneColumn.ColumnName;
            // This column is used in edit mode to exclude the row being edited, so that saving it
            // unchanged does not find itself as a duplicate.
            string exceptTableName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Number800Column.ColumnName;
            string telNumberTest = "";
            // Values are trimmed and single quotes are doubled, because they are pasted into
            // Select filter text.
            string mobileValue = "0" + txtMobileNumber.Text.Trim().Replace("'", "''");
            string areaValue = txtAreaCode.Text.Trim().Replace("'", "''");
            string telValue = txtTelNumber.Text.Trim().Replace("'", "''");
            string number800Value = (_number800 == null) ? null : _number800.Replace("'", "''");
			// Uses the state argument rather than currDoing. SaveCurrentRow passes the current
			// mode explicitly.
			if(state ==EnumDoing.Add)
			{
				if(cboTelType.SelectedIndex == 0)
				{
					// Duplicate lookup for an add: mobile compares "0"+text, as it is stored, while
					// landline compares "area-number". Quotes are doubled because the
					// result is a DataTable.Select filter.
					telNumberTest = checkTableName+" = '"+mobileValue+"'";
				}
				else
				{
					telNumberTest = checkTableName+" = '"+areaValue+"-"+telValue+"'";
				}
			}
			else
			{
				if(cboTelType.SelectedIndex == 0)
				{
					// Example: editing the row whose Number800 is "N" with the mobile box at
					// "13012345678" gives a filter for Telphone = '013012345678' and the Number800
					// column <> 'N'.
					telNumberTest = checkTableName+" = '"+mobileValue+"' and "+exceptTableName +"<>'"+number800Value+"'" ;
				}
				else
				{
					telNumberTest = checkTableName +" = '"+areaValue+"-"+telValue+"' and "+
                        exceptTableName+"<>'"+number800Value+"'" ;
				}
			}
			//电话号码判断
			if (cboTelType.SelectedIndex == 0 &&  txtMobileNumber.Text.Trim()!="")
			{
                // Any matching row counts as a duplicate. The message is shown on the box and in
                // the toolbar, and the save is stopped.
                if (DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Select(telNumberTest).Length > 0)
				{
					this.txtMobileNumber.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUISameTelNumber"));
					hjBottomPanelToolbar1.SetResponseText(true,ResourceHelper.Instance.GetString("SMainUISameTelNumber"));
					return false;
				}
            }
            else if (cboTelType.SelectedIndex == 1)
            {
                //电话号码判断
                if ((txtAreaCode.Text.Trim() != "" || txtTelNumber.Text.Trim() != "")
                        && DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Select(telNumberTest).Length > 0)
                {
                    this.txtTelNumber.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUISameTelNumber"));
                    hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUISameTelNumber"));

                    return false;
                }
            }
			// Also reached when the mobile box is empty, and for the special type (index 2),
			// because neither check branch covers it.
			return true;
		}


		///	<summary>判断对电话号码进行删除的合法性</summary>
		///	<param name="telephone">电话号码</param>
		///	<version>	1.0 	2008-1-17</version>
		private bool CheckDeleteValue(String telephone)
		{
			//判断输入是否合法
			if((telephone!=null)&&(telephone != ""))
			{
                // Looks in the operator-phone table, not the phone table itself. A number that is
                // still assigned there cannot be deleted.
                string checkTableName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.TelphoneColumn.ColumnName;
                HJCommon.DataAccess.DataSetOperatorTelphone.OperatorTelphoneDataTable localDataTable =
                    HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone;
                string tmpString = checkTableName + "='" + telephone.Replace("'", "''") + "'";
                // Any row with that number blocks the delete and shows an error box.
                if (localDataTable.Select(tmpString).Length > 0)
				{
                    MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUITelNumberIsUsed"));

					return false;
                }
                else
                    return true;
            }
            else
            {
                // A null or empty number is refused without any message.
                return false;
            }
		}


		///	<summary>根据CommandState执行命令</summary>
		///	<version>	1.0 	2008-1-10</version>
		protected override void ExecuteCommandByCommandState()
		{
			// Turns the CommandState stored by the add and edit clicks into a mode switch and a
			// rebind. Add binds null, which resets the editor to an empty mobile entry.
			switch(this.CommandState)
			{
                #region SetStateAdd
				//设置成添加状态
				case CommandState.SetStateAdd:
					//绑定控件显示内容
					SetEditState(EnumDoing.Add);
					BindTextBoxTelphoneRow(null);

					break;
                #endregion

                #region SetStateEdit
				//设置成编辑状态
			case CommandState.SetStateEdit:
					//绑定控件显示内容
					SetEditState(EnumDoing.Edit);
					BindTextBoxTelphoneRow(SelectedTelphoneRow);
					
					break;
                #endregion
                #region Default
                default:
					//无动作
					break;
                #endregion
			}
		}


		///	<summary>下一项操作时的保存策略</summary>
		///	<version>	1.0 	2008-1-22</version>
		protected override bool NextStepCheck()
		{
            // btnAddSave being enabled means unsaved input is pending. AddEdit tells add (true)
            // from modify (false) and picks the prompt.
            String remind = String.Empty;
            if (btnAddSave.AddEdit && btnAddSave.Enabled)
            {
                remind = ResourceHelper.Instance.GetString("FrmSysDepartmentSettingAddAwoke");
                if (MsgBoxHelper.ShowYesNoQuestion(remind) == DialogResult.Yes)
                {
                    // Returns true once the save has started, before the service reply arrives.
                    // Answering No, or having nothing pending, returns false.
                    SaveCurrentRow();
                    return true;
                }
                else
                    return false;
            }
            else if (btnAddSave.AddEdit == false && btnAddSave.Enabled)
            {
                remind = ResourceHelper.Instance.GetString("FrmSysDepartmentSettingUpdateAwoke");
                if (MsgBoxHelper.ShowYesNoQuestion(remind) == DialogResult.Yes)
                {
                    SaveCurrentRow();
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
		}


        #endregion

        #region IOutLookViewbase 成员

        /// <summary>
        /// Also called directly with null arguments from TelphoneForm_Load and after a delete, to
        /// resync the editor with the current row.
        /// </summary>
        public override void DataGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            DataSetVoipPhone.TelphoneRow row = SelectedTelphoneRow;
            if (row == null)
                this.SetEditState(EnumDoing.Add);
            else
                this.SetEditState(EnumDoing.Edit);
            this.BindTextBoxTelphoneRow(row);
        }

        /// <summary>
        /// Keeps a typed copy of the subject. The as-cast stores null if the value is not a
        /// TelphoneSubject.
        /// </summary>
        public override HJMainUI.HJOutLook.IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                subject = value as TelphoneSubject;
            }
        }


        #endregion

        #region 业务逻辑部分
        TelphoneSubject subject;
        #region 组件
        /// <summary>
        /// Created in the constructor and configured in TelphoneForm_Load. All row lookups go
        /// through its current row.
        /// </summary>
        HJMainUI.HJControls.HJRichDataGrid dataGridTelephone;

        #endregion


        #region 处理窗口载入事件

        private void TelphoneForm_Load(object sender, EventArgs e)
        {
            // The order of these items fixes the index-to-value mapping: index 0 is "0" mobile, 1
            // is "1" landline, 2 is "2" special. Other methods rely on SelectedIndex equalling the
            // numeric TelType.
            cboTelType.Items.Add("0", "手机");
            cboTelType.Items.Add("1", "座机");
            cboTelType.Items.Add("2", "特殊号码");
            // Fires cboTelType_ValueChanged, which shows the mobile layout before the grid is
            // bound.
            cboTelType.SelectedIndex = 0;

            dataGridTelephone.TableName = "VoipTelphone";
            dataGridTelephone.Create();
            // Binds to the table's DefaultView, so rows added or removed in the completion
            // handlers appear in the grid.
            dataGridTelephone.DataSource = DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.DefaultView;

            pnlTop.Controls.Add(dataGridTelephone);
            dataGridTelephone.Dock = DockStyle.Fill;
            this.DataGrid = dataGridTelephone;

            // Add, modify and delete complete through these events. The save and delete paths call
            // the service and then wait for these handlers.
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelAddCompleted
                                                += new VoipTelAddCompletedEventHandler(IhjBusinessControl_VoipTelAddCompleted);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelModifyCompleted
                += new VoipTelModifyCompletedEventHandler(IhjBusinessControl_VoipTelModifyCompleted);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelDeleteCompleted
                += new VoipTelDeleteCompletedEventHandler(IhjBusinessControl_VoipTelDeleteCompleted);

            // Sets the initial mode from whatever row is current after binding.
            this.DataGrid_AfterSelectChange(null, null);
        }

        /// <summary>
        /// 根据当前控件所处的状态设置使用的功能
        /// </summary>
        /// <param name="newDoing"></param>
        protected override void SetEditState(EnumDoing newDoing)
        {
            // currDoing is shared with ChangeControlsState, SaveCurrentRow and
            // GetTelephoneRowByTextBox, which all branch on it.
            this.currDoing = newDoing;
            // Empty checking is turned on only in edit mode, and only for the boxes of the current
            // type. SaveCurrentRow turns it on before saving in either mode.
            Boolean enableValidate = newDoing == EnumDoing.Edit;

            if (cboTelType.SelectedIndex == 0)
                this.txtMobileNumber.IsCheckingEmpty = enableValidate;
            else
            {
                this.txtAreaCode.IsCheckingEmpty = enableValidate;
                this.txtTelNumber.IsCheckingEmpty = enableValidate;
            }
            hjBottomPanelToolbar1.ClearResponseText();
            if (newDoing == EnumDoing.Add)
            {
                // In add mode the left button is flipped to its edit side. It is disabled when the
                // grid is empty, since there is nothing to edit.
                btnLeftAddEdit.AddEdit = false;
                if (dataGridTelephone.Rows.Count > 0)
                {
                    btnLeftAddEdit.AddEdit = false;
                    btnCancel.Enabled = true;
                }
                else
                {
                    btnLeftAddEdit.Enabled = false;
                    btnCancel.Enabled = false;
                }
                // A fresh add starts with save disabled until ChangeControlsState sees input.
                // Delete is off because no stored row is being shown.
                btnAddSave.AddEdit = true;
                btnAddSave.Enabled = false;
                btnDelete.Enabled = false;
                this.hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysTelephoneAddAwoke"));
            }
            else if (newDoing == EnumDoing.Edit)
            {
                btnLeftAddEdit.AddEdit = true;
                btnLeftAddEdit.Enabled = true;
                btnAddSave.AddEdit = false;
                btnAddSave.Enabled = false;
                btnCancel.Enabled = false;
                btnDelete.Enabled = true;
                this.hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysTelephoneEditAwoke"));
            }

            // Example: with 3 rows and active index 2, previous is enabled and next disabled. With
            // 1 or 0 rows both are off. With several rows and no active row, both are on.
            if (dataGridTelephone.Rows.Count <= 1)
            {
                btnPreview.Enabled = false;
                btnNext.Enabled = false;
            }
            else if (dataGridTelephone.ActiveRow != null && dataGridTelephone.ActiveRow.Index == 0)
            {
                btnPreview.Enabled = false;
                btnNext.Enabled = true;
            }
            else if (dataGridTelephone.ActiveRow != null && dataGridTelephone.ActiveRow.Index == dataGridTelephone.Rows.Count - 1)
            {
                btnPreview.Enabled = true;
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
                btnPreview.Enabled = true;
            }

            if (enableValidate)
                this.hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUISysTelephoneEdit"));
            else
                this.hjBottomPanelToolbar1.SetStepCaption(ResourceHelper.Instance.GetString("SMainUISysTelephoneAdd"));
        }

        #region 业务处理部分

        /// <summary>
        /// 绑定矿建到电话号码对应的行, 如果传入的行对象为空则清除矿建内容
        /// </summary>
        /// <param name="bindRow"></param>
        private void BindTextBoxTelphoneRow(DataSetVoipPhone.TelphoneRow bindRow)
        {
            //绑定数据
            try
            {
                // Example: type "1" with "021-12345678" fills area "021" and number "12345678".
                // With no dash the area stays empty. Three or more parts leave the boxes as the
                // type change cleared them.
                if (bindRow != null)
                {
                    // The type is set before the text because changing the type clears the boxes.
                    cboTelType.SelectedIndex = int.Parse(bindRow.TelType);
                    if (cboTelType.SelectedIndex == 0)
                        txtMobileNumber.Text = bindRow.Telphone.Substring(1);
                    else if (cboTelType.SelectedIndex == 1)
                    {
                        String[] tempString = bindRow.Telphone.Split('-');
                        if (tempString.Length == 2)
                        {
                            txtAreaCode.Text = tempString[0];
                            txtTelNumber.Text = tempString[1];
                        }
                        else if (tempString.Length == 1)
                        {
                            txtAreaCode.Text = "";
                            txtTelNumber.Text = tempString[0];
                        }
                    }
                    else
                        txtMobileNumber.Text = bindRow.Telphone;
                }
                else
                {
                    // A null row resets the editor to an empty mobile entry.
                    cboTelType.SelectedIndex = 0;
                    txtMobileNumber.Text = "";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存当前行
        /// </summary>
        private void SaveCurrentRow()
        {
            //判断两个文本框的值
            if (cboTelType.SelectedIndex == 0 )
                this.txtMobileNumber.IsCheckingEmpty = true;
            else if (cboTelType.SelectedIndex == 1)
            {
                // Requires both landline parts before saving. Mobile and special use the single
                // box.
                this.txtAreaCode.IsCheckingEmpty = true;
                this.txtTelNumber.IsCheckingEmpty = true;
            }
            else
                this.txtMobileNumber.IsCheckingEmpty = true;

            // The checks run in this order: special characters in the bottom panel, number format,
            // duplicates, then required boxes inside GetTelephoneRowByTextBox. The first failure
            // returns without calling the service.
            if (HasSpecialChar(this.pnlBottom))
            {
                String specilizeMsg = FunctionUtility.Instance.GetSpecilizeMsgError();
                MsgBoxHelper.ShowInformation(specilizeMsg);
                return;
            }

            //判断输入是否合法
            if (cboTelType.Value.ToString() == "0")
            {
                // Only mobile and landline are format-checked. The special type goes straight to
                // the duplicate check.
                if (!FunctionUtility.Instance.IsOkMobile(txtMobileNumber.Text.Trim()))
                {
                    this.txtMobileNumber.ShowErrorMessage("请输入正确的手机号码！");
                    hjBottomPanelToolbar1.SetResponseText(true, "请输入正确的手机号码！");
                    return;
                }
            }
            else if (cboTelType.Value.ToString() == "1")
            {
                if (!FunctionUtility.Instance.IsOkTelphone(txtAreaCode.Text.Trim() + "-" + txtTelNumber.Text.Trim()))
                {
                    this.txtTelNumber.ShowErrorMessage("请输入正确的电话号码！");
                    hjBottomPanelToolbar1.SetResponseText(true, "请输入正确的电话号码！");
                    return;
                }
            }

            if (currDoing == EnumDoing.Add)
            {
                if (!CheckInputValue(EnumDoing.Add, ""))
                    return;
            }
            else
            {
                // Passes the selected row's Number800 so the duplicate filter skips that row.
                if (!CheckInputValue(EnumDoing.Edit, this.SelectedTelphoneRow.Number800))
                    return;
            }

            DataSetVoipPhone.TelphoneRow newRow = GetTelephoneRowByTextBox();
            if (newRow == null)
                return;

            //首先清空消息
            hjBottomPanelToolbar1.SetResponseText(false, "");
            //调用服务执行更改动作
            if (currDoing == EnumDoing.Add)
            {
                // The busy state started here is ended by StopWorking in the completion handler.
                this.StartSaveWorking(120);
                // Only the number and type are sent. Number800 and the modification time come back
                // in the completion event.
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelAdd(newRow.Telphone, newRow.TelType);
            }
            else if (currDoing == EnumDoing.Edit)
            {
                this.StartSaveWorking(120);
                // Number800 identifies the row to change; it was copied from the selected row in
                // GetTelephoneRowByTextBox.
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelModify(newRow.Telphone, newRow.Number800, newRow.TelType);
            }
        }


        /// <summary>
        /// 根据控件值获取对应的矿建
        /// </summary>
        /// <returns></returns>
        private DataSetVoipPhone.TelphoneRow GetTelephoneRowByTextBox()
        {
            //只有当判断为非空的时候才允许生成
            if ((cboTelType.SelectedIndex == 0 && txtMobileNumber.IsEmpty)
                || (cboTelType.SelectedIndex == 1 && (txtAreaCode.IsEmpty || txtTelNumber.IsEmpty))
                || (cboTelType.SelectedIndex == 2 && txtMobileNumber.IsEmpty))
                return null;

            // Creates a detached row from the local table. It is only added to the table by the
            // add completion handler.
            DataSetVoipPhone.TelphoneRow temp = DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.NewTelphoneRow();
            temp.TelType = cboTelType.Value.ToString();
            //新添加的情况下 电话修改时间为空
            temp.ModifiedTime = "";
            if (temp.TelType == "0")
            {
                // Example: box "13012345678" is stored as "013012345678".
                temp.Telphone = "0" + txtMobileNumber.Text.Trim();
                temp.TypeName = "手机";
            }
            else if (temp.TelType == "1")
            {
                temp.Telphone = txtAreaCode.Text.Trim() + "-" + txtTelNumber.Text.Trim();
                temp.TypeName = "座机";
            }
            else
            {
                temp.Telphone = txtMobileNumber.Text.Trim();
                temp.TypeName = "特殊号码";
            }

            // In edit mode the key is kept, so the modify handler's ItemArray copy leaves the
            // row's Number800 unchanged.
            if (currDoing == EnumDoing.Edit)
                temp.Number800 = SelectedTelphoneRow.Number800;

            return temp;
        }

        #endregion

        
        #region 重写方法


        /// <summary>
        /// CommandState is set before NextStepCheck. If a save was started, the switch is not made
        /// here; otherwise the editor changes to add mode at once.
        /// </summary>
        public override void AddEditButton_AddClicked(object sender, EventArgs e)
        {

            CommandState = CommandState.SetStateAdd;
            //执行标签跳转前的检查，判断是否继续向前进行
            nextUpStep = NextStepCheck();
            if (!nextUpStep)
            {
                this.SetEditState(EnumDoing.Add);
                BindTextBoxTelphoneRow(null);
            }
        }

        public override void AddEditButton_EditClicked(object sender, EventArgs e)
        {
            CommandState = CommandState.SetStateEdit;
            //执行标签跳转前的检查，判断是否继续向前进行
            nextUpStep = NextStepCheck();
            if (!nextUpStep)
            {
                this.SetEditState(EnumDoing.Edit);
                BindTextBoxTelphoneRow(SelectedTelphoneRow);
            }
        }

        /// <summary>
        /// Both right-button clicks save. SaveCurrentRow chooses add or modify from currDoing.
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
        /// Discards typed changes. With an empty grid it returns to a blank add; otherwise it
        /// rebinds the selected row in edit mode.
        /// </summary>
        public override void RecallButton_Click(object sender, EventArgs e)
        {
            //重新设置控件显示
            if (dataGridTelephone.Rows.Count == 0)
            {
                SetEditState(EnumDoing.Add);
                BindTextBoxTelphoneRow(null);
            }
            else
            {
                this.SetEditState(EnumDoing.Edit);
                BindTextBoxTelphoneRow(this.SelectedTelphoneRow);
            }
        }

        /// <summary>
        /// The local row is not removed here; IhjBusinessControl_VoipTelDeleteCompleted removes it
        /// once the service succeeds.
        /// </summary>
        public override void DeleteButton_Click(object sender, EventArgs e)
        {
            DataSetVoipPhone.TelphoneRow deleteRow = this.SelectedTelphoneRow;

            if (deleteRow == null)
                return;

            // The operator-usage check runs before the confirmation, so a number still in use is
            // refused without asking.
            if (deleteRow != null && CheckDeleteValue(deleteRow.Telphone) &&
                 MsgBoxHelper.ShowYesNoQuestion(ResourceHelper.Instance.GetString("SMainUITelRecordDelQuestion")) == System.Windows.Forms.DialogResult.Yes)
            {
                this.StartDeleteWorking(120);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipTelDelete(deleteRow.Number800);
            }
        }

        #endregion

        #endregion

        #endregion

        #region 网络部分
        //添加电话号码完毕
        private void IhjBusinessControl_VoipTelAddCompleted(string errMsg, string number800, string modifiedTime)
        {
            // Runs first on both success and failure, ending the busy state started by
            // StartSaveWorking. An empty errMsg means success.
            StopWorking();
            if (errMsg.Length == 0)
            {
                // Rebuilds the row from the text boxes and completes it with the values the
                // service returned. Adding it to the table makes it appear in the grid. The "0"
                // argument marks an add to listeners of OnCurrentTelphoneChanged.
                DataSetVoipPhone.TelphoneRow temp = GetTelephoneRowByTextBox();

                temp.Number800 = number800;
                temp.ModifiedTime = modifiedTime;
                DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.AddTelphoneRow(temp);

                FunctionUtility.Instance.OnCurrentTelphoneChanged("0", temp);
                dataGridTelephone.SelectCurrentRow(number800);

                // After selecting the new row, the editor resets to a blank add so another number
                // can be entered.
                SetEditState(EnumDoing.Add);
                BindTextBoxTelphoneRow(null);

                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIAddCommonSuccess"));//提示添加成功
            }
            else
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }

        //修改电话号码完毕
        private void IhjBusinessControl_VoipTelModifyCompleted(string errMsg, string modifiedTime)
        {
            StopWorking();
            if (errMsg.Length == 0)
            {
                // The "1" argument marks a modify. The rebuilt row's values, including the
                // returned time, overwrite the selected row in place.
                DataSetVoipPhone.TelphoneRow temp = GetTelephoneRowByTextBox();
                FunctionUtility.Instance.OnCurrentTelphoneChanged("1", temp);
                //修改到数据库中成功
                temp.ModifiedTime = modifiedTime;
                //将TextBox的修改更改到表格中
                this.SelectedTelphoneRow.ItemArray = temp.ItemArray;
                SetEditState(EnumDoing.Edit);

                hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIEditCommonSuccess"));//提示修改成功
            }
            else
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }

        }

        private void IhjBusinessControl_VoipTelDeleteCompleted(string errMsg)
        {
            StopWorking();
            if (errMsg.Length == 0)
            {
                // The active position is read before the row is removed.
                int newActiveRowIndex = -1;
                if (dataGridTelephone.ActiveRow != null)
                    newActiveRowIndex = dataGridTelephone.ActiveRow.Index;

                DataSetVoipPhone.TelphoneRow deleteRow = this.SelectedTelphoneRow;
                // The "2" argument marks a delete and is raised while the row is still in the
                // table.
                FunctionUtility.Instance.OnCurrentTelphoneChanged("2", deleteRow);
                //删除该行
                DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.RemoveTelphoneRow(deleteRow);

                // A position above 0 is reactivated after the removal. Otherwise
                // DataGrid_AfterSelectChange resyncs mode and editor with whatever row is now
                // current.
                if (newActiveRowIndex > 0)
                    dataGridTelephone.ActiveCurrentRow(newActiveRowIndex);
                else
                    DataGrid_AfterSelectChange(null, null);
            }
            else
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }

        #endregion

    }
}

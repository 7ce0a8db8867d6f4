/*
 * Shows the locally held blocked-visitor IP records that have not been unblocked, in a grid with a
 * read-only detail panel beneath it, and lets an operator lift a block. On load the grid is bound
 * to a filtered DataView over the BlankIP table. Selecting a row stores it in selectedRow, fills
 * the panel and enables the unblock button. Unblocking runs through the business control with a
 * progress bar, and the result arrives in BlankIPUnBlankCompleted, which is subscribed in the
 * constructor and removed in Dispose. On success that handler stamps selectedRow as unblocked, so
 * the row falls out of the filtered view.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon.DataAccess;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using HJCommon.HJBusiness;
using HJMainUI.HJOutLook;
using HJMainUI.CommonClass;

namespace HJMainUI.SectionSystemSetting
{
	/// <summary>
	/// 被封IP Widnows 窗体
	/// </summary>
	public class FrmSysBlankIP : OutLookViewbase
	{
		#region control define

		private HJMainUI.HJControls.HJRichPanel hjRichPanel1;
		private HJMainUI.HJControls.HJHSplitButton hjhSplitButton1;
		private System.Windows.Forms.Panel panel1;
		private HJMainUI.HJControls.HJBottomPanelToolbar hjBottomPanelToolbar1;
		private HJMainUI.HJControls.HJLabelTextBox hjLabelTextBox8;
		private HJMainUI.HJControls.HJNextButton hjNextButton1;
		private HJMainUI.HJControls.HJPrivouseButton hjPrivouseButton1;
		private HJMainUI.HJControls.HJBaseButton hjBaseButton1;
		private HJMainUI.HJControls.HJLabelTextBox endTimeTextBox;
		private HJMainUI.HJControls.HJLabelTextBox blankTimeTextBox;
		private HJMainUI.HJControls.HJLabelTextBox blankReasonTextBox;
		private HJMainUI.HJControls.HJLabelTextBox textBoxAddress;
		private HJMainUI.HJControls.HJLabelTextBox textBoxIpAddress;
		private HJMainUI.HJControls.HJLabelTextBox textBoxVisitorName;
		private HJMainUI.HJControls.HJLabelTextBox sNIDTextBox;
		private HJMainUI.HJControls.HJRichDataGrid dataGridViewBlankIP;
		private HJMainUI.HJControls.HJLabelTextBox blankOperatorIDTextBox;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Default view of the local BlankIP table; the load handler narrows it to rows whose
		/// UnBlankOperatorID is an empty string.
		/// </summary>
		private DataView dv = null;
		/// <summary>
		/// Row last resolved from the grid. The selection handler, the unblock click and the
		/// completion event all read it, and the completion event writes to it.
		/// </summary>
		HJCommon.DataAccess.DataSetBlankIP.BlankIPRow selectedRow = null;

		#endregion


		public FrmSysBlankIP()
		{
			InitializeComponent();

			//设置界面名称
			this.Caption = ResourceHelper.Instance.GetString("SMainUIFrmBlankIPCaption");

			//消息注册
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BlankIPUnBlankCompleted += new BlankIPUnBlankCompletedEventHandler(IhjBusinessControl_BlankIPUnBlankCompleted);
		}

		/// <summary>
		/// 释放窗体
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The shared business control's event holds a reference to this form, so the handler
			// is detached here to stop completions reaching a disposed form.
			if (disposing) BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BlankIPUnBlankCompleted -= new BlankIPUnBlankCompletedEventHandler(IhjBusinessControl_BlankIPUnBlankCompleted);
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// 使用 Forms Designer 创建。
		/// 不要使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(FrmSysBlankIP));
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
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			this.hjRichPanel1 = new HJMainUI.HJControls.HJRichPanel();
			this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
			this.hjNextButton1 = new HJMainUI.HJControls.HJNextButton();
			this.hjPrivouseButton1 = new HJMainUI.HJControls.HJPrivouseButton();
			this.endTimeTextBox = new HJMainUI.HJControls.HJLabelTextBox();
			this.blankTimeTextBox = new HJMainUI.HJControls.HJLabelTextBox();
			this.blankReasonTextBox = new HJMainUI.HJControls.HJLabelTextBox();
			this.textBoxAddress = new HJMainUI.HJControls.HJLabelTextBox();
			this.textBoxIpAddress = new HJMainUI.HJControls.HJLabelTextBox();
			this.textBoxVisitorName = new HJMainUI.HJControls.HJLabelTextBox();
			this.sNIDTextBox = new HJMainUI.HJControls.HJLabelTextBox();
			this.hjBottomPanelToolbar1 = new HJMainUI.HJControls.HJBottomPanelToolbar();
			this.blankOperatorIDTextBox = new HJMainUI.HJControls.HJLabelTextBox();
			this.hjLabelTextBox8 = new HJMainUI.HJControls.HJLabelTextBox();
			this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dataGridViewBlankIP = new HJMainUI.HJControls.HJRichDataGrid();
			this.hjRichPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewBlankIP)).BeginInit();
			this.SuspendLayout();
			// 
			// hjRichPanel1
			// 
			this.hjRichPanel1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjRichPanel1.BorderWidth = 1;
			this.hjRichPanel1.Controls.Add(this.hjBaseButton1);
			this.hjRichPanel1.Controls.Add(this.hjNextButton1);
			this.hjRichPanel1.Controls.Add(this.hjPrivouseButton1);
			this.hjRichPanel1.Controls.Add(this.endTimeTextBox);
			this.hjRichPanel1.Controls.Add(this.blankTimeTextBox);
			this.hjRichPanel1.Controls.Add(this.blankReasonTextBox);
			this.hjRichPanel1.Controls.Add(this.textBoxAddress);
			this.hjRichPanel1.Controls.Add(this.textBoxIpAddress);
			this.hjRichPanel1.Controls.Add(this.textBoxVisitorName);
			this.hjRichPanel1.Controls.Add(this.sNIDTextBox);
			this.hjRichPanel1.Controls.Add(this.hjBottomPanelToolbar1);
			this.hjRichPanel1.Controls.Add(this.blankOperatorIDTextBox);
			this.hjRichPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hjRichPanel1.Location = new System.Drawing.Point(0, 309);
			this.hjRichPanel1.Name = "hjRichPanel1";
			this.hjRichPanel1.RichBackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.hjRichPanel1.Size = new System.Drawing.Size(776, 176);
			this.hjRichPanel1.TabIndex = 0;
			// 
			// hjBaseButton1
			// 
			this.hjBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.hjBaseButton1.Appearance = appearance;
			this.hjBaseButton1.ControlContainer = null;
			this.hjBaseButton1.DefaultProperty = true;
			this.hjBaseButton1.Enabled = false;
			this.hjBaseButton1.FlatMode = true;
			appearance2.BackColor = System.Drawing.Color.White;
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton1.HotTrackAppearance = appearance2;
			this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.hjBaseButton1.Location = new System.Drawing.Point(694, 52);
			this.hjBaseButton1.Name = "hjBaseButton1";
			appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton1.PressedAppearance = appearance3;
			this.hjBaseButton1.ShowFocusRect = false;
			this.hjBaseButton1.Size = new System.Drawing.Size(75, 24);
			this.hjBaseButton1.SupportThemes = false;
			this.hjBaseButton1.TabIndex = 11;
			this.hjBaseButton1.Text = "解除封锁";
			this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
			// 
			// hjNextButton1
			// 
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance4.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance4.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance4.Image = ((object)(manager.GetObject("appearance4.Image")));
			appearance4.ImageHAlign = Infragistics.Win.HAlign.Right;
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
			appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.hjNextButton1.Appearance = appearance4;
			this.hjNextButton1.ControlContainer = null;
			this.hjNextButton1.DefaultProperty = true;
			this.hjNextButton1.FlatMode = true;
			appearance5.BackColor = System.Drawing.Color.White;
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjNextButton1.HotTrackAppearance = appearance5;
			this.hjNextButton1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.hjNextButton1.Location = new System.Drawing.Point(152, 148);
			this.hjNextButton1.Name = "hjNextButton1";
			appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjNextButton1.PressedAppearance = appearance6;
			this.hjNextButton1.ShowFocusRect = false;
			this.hjNextButton1.Size = new System.Drawing.Size(75, 24);
			this.hjNextButton1.SupportThemes = false;
			this.hjNextButton1.TabIndex = 10;
			this.hjNextButton1.Text = "下一条";
			// 
			// hjPrivouseButton1
			// 
			appearance7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance7.Image = ((object)(manager.GetObject("appearance7.Image")));
			appearance7.ImageHAlign = Infragistics.Win.HAlign.Left;
			appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
			appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.hjPrivouseButton1.Appearance = appearance7;
			this.hjPrivouseButton1.ControlContainer = null;
			this.hjPrivouseButton1.DefaultProperty = true;
			this.hjPrivouseButton1.FlatMode = true;
			appearance8.BackColor = System.Drawing.Color.White;
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjPrivouseButton1.HotTrackAppearance = appearance8;
			this.hjPrivouseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.hjPrivouseButton1.Location = new System.Drawing.Point(68, 148);
			this.hjPrivouseButton1.Name = "hjPrivouseButton1";
			appearance9.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjPrivouseButton1.PressedAppearance = appearance9;
			this.hjPrivouseButton1.ShowFocusRect = false;
			this.hjPrivouseButton1.Size = new System.Drawing.Size(75, 24);
			this.hjPrivouseButton1.SupportThemes = false;
			this.hjPrivouseButton1.TabIndex = 9;
			this.hjPrivouseButton1.Text = "上一条";
			// 
			// endTimeTextBox
			// 
			this.endTimeTextBox.CheckSpecialChar = true;
			this.endTimeTextBox.ColumnName = null;
			this.endTimeTextBox.ControlText = "";
			this.endTimeTextBox.DataType = HJMainUI.HJControls.HJDataType.String;
			this.endTimeTextBox.ErrorMsg = "该项不允许为空！";
			this.endTimeTextBox.InputText = "";
			this.endTimeTextBox.Location = new System.Drawing.Point(302, 124);
			this.endTimeTextBox.NAllowEmpty = false;
			this.endTimeTextBox.Name = "endTimeTextBox";
			this.endTimeTextBox.Size = new System.Drawing.Size(266, 19);
			this.endTimeTextBox.Subject = "到期时间:";
			this.endTimeTextBox.TabIndex = 8;
			// 
			// blankTimeTextBox
			// 
			this.blankTimeTextBox.CheckSpecialChar = true;
			this.blankTimeTextBox.ColumnName = null;
			this.blankTimeTextBox.ControlText = "";
			this.blankTimeTextBox.DataType = HJMainUI.HJControls.HJDataType.String;
			this.blankTimeTextBox.ErrorMsg = "该项不允许为空！";
			this.blankTimeTextBox.InputText = "";
			this.blankTimeTextBox.Location = new System.Drawing.Point(302, 100);
			this.blankTimeTextBox.NAllowEmpty = false;
			this.blankTimeTextBox.Name = "blankTimeTextBox";
			this.blankTimeTextBox.Size = new System.Drawing.Size(266, 19);
			this.blankTimeTextBox.Subject = "封锁时间:";
			this.blankTimeTextBox.TabIndex = 7;
			// 
			// blankReasonTextBox
			// 
			this.blankReasonTextBox.CheckSpecialChar = true;
			this.blankReasonTextBox.ColumnName = null;
			this.blankReasonTextBox.ControlText = "";
			this.blankReasonTextBox.DataType = HJMainUI.HJControls.HJDataType.String;
			this.blankReasonTextBox.ErrorMsg = "该项不允许为空！";
			this.blankReasonTextBox.InputText = "";
			this.blankReasonTextBox.Location = new System.Drawing.Point(302, 76);
			this.blankReasonTextBox.NAllowEmpty = false;
			this.blankReasonTextBox.Name = "blankReasonTextBox";
			this.blankReasonTextBox.Size = new System.Drawing.Size(266, 19);
			this.blankReasonTextBox.Subject = "封锁原因:";
			this.blankReasonTextBox.TabIndex = 6;
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.CheckSpecialChar = true;
			this.textBoxAddress.ColumnName = null;
			this.textBoxAddress.ControlText = "";
			this.textBoxAddress.DataType = HJMainUI.HJControls.HJDataType.String;
			this.textBoxAddress.ErrorMsg = "该项不允许为空！";
			this.textBoxAddress.InputText = "";
			this.textBoxAddress.Location = new System.Drawing.Point(10, 124);
			this.textBoxAddress.NAllowEmpty = false;
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(266, 19);
			this.textBoxAddress.Subject = "所在地区:";
			this.textBoxAddress.TabIndex = 4;
			// 
			// textBoxIpAddress
			// 
			this.textBoxIpAddress.CheckSpecialChar = true;
			this.textBoxIpAddress.ColumnName = null;
			this.textBoxIpAddress.ControlText = "";
			this.textBoxIpAddress.DataType = HJMainUI.HJControls.HJDataType.String;
			this.textBoxIpAddress.ErrorMsg = "该项不允许为空！";
			this.textBoxIpAddress.InputText = "";
			this.textBoxIpAddress.Location = new System.Drawing.Point(10, 100);
			this.textBoxIpAddress.NAllowEmpty = false;
			this.textBoxIpAddress.Name = "textBoxIpAddress";
			this.textBoxIpAddress.Size = new System.Drawing.Size(266, 19);
			this.textBoxIpAddress.Subject = "  IP地址:";
			this.textBoxIpAddress.TabIndex = 3;
			// 
			// textBoxVisitorName
			// 
			this.textBoxVisitorName.CheckSpecialChar = true;
			this.textBoxVisitorName.ColumnName = null;
			this.textBoxVisitorName.ControlText = "";
			this.textBoxVisitorName.DataType = HJMainUI.HJControls.HJDataType.String;
			this.textBoxVisitorName.ErrorMsg = "该项不允许为空！";
			this.textBoxVisitorName.InputText = "";
			this.textBoxVisitorName.Location = new System.Drawing.Point(10, 76);
			this.textBoxVisitorName.NAllowEmpty = false;
			this.textBoxVisitorName.Name = "textBoxVisitorName";
			this.textBoxVisitorName.Size = new System.Drawing.Size(266, 19);
			this.textBoxVisitorName.Subject = "访客昵称:";
			this.textBoxVisitorName.TabIndex = 2;
			// 
			// sNIDTextBox
			// 
			this.sNIDTextBox.CheckSpecialChar = true;
			this.sNIDTextBox.ColumnName = null;
			this.sNIDTextBox.ControlText = "";
			this.sNIDTextBox.DataType = HJMainUI.HJControls.HJDataType.String;
			this.sNIDTextBox.ErrorMsg = "该项不允许为空！";
			this.sNIDTextBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.sNIDTextBox.InputText = "";
			this.sNIDTextBox.Location = new System.Drawing.Point(10, 52);
			this.sNIDTextBox.NAllowEmpty = false;
			this.sNIDTextBox.Name = "sNIDTextBox";
			this.sNIDTextBox.Size = new System.Drawing.Size(266, 19);
			this.sNIDTextBox.Subject = "访    客:";
			this.sNIDTextBox.TabIndex = 1;
			// 
			// hjBottomPanelToolbar1
			// 
			this.hjBottomPanelToolbar1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.hjBottomPanelToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.hjBottomPanelToolbar1.Location = new System.Drawing.Point(0, 0);
			this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
			this.hjBottomPanelToolbar1.Size = new System.Drawing.Size(776, 46);
			this.hjBottomPanelToolbar1.TabIndex = 0;
			// 
			// blankOperatorIDTextBox
			// 
			this.blankOperatorIDTextBox.CheckSpecialChar = true;
			this.blankOperatorIDTextBox.ColumnName = null;
			this.blankOperatorIDTextBox.ControlText = "";
			this.blankOperatorIDTextBox.DataType = HJMainUI.HJControls.HJDataType.String;
			this.blankOperatorIDTextBox.ErrorMsg = "该项不允许为空！";
			this.blankOperatorIDTextBox.InputText = "";
			this.blankOperatorIDTextBox.Location = new System.Drawing.Point(302, 54);
			this.blankOperatorIDTextBox.NAllowEmpty = false;
			this.blankOperatorIDTextBox.Name = "blankOperatorIDTextBox";
			this.blankOperatorIDTextBox.Size = new System.Drawing.Size(266, 19);
			this.blankOperatorIDTextBox.Subject = "客    服:";
			this.blankOperatorIDTextBox.TabIndex = 6;
			// 
			// hjLabelTextBox8
			// 
			this.hjLabelTextBox8.CheckSpecialChar = false;
			this.hjLabelTextBox8.ColumnName = null;
			this.hjLabelTextBox8.ControlText = "hjTextBox1";
			this.hjLabelTextBox8.DataType = HJMainUI.HJControls.HJDataType.String;
			this.hjLabelTextBox8.ErrorMsg = "该项不允许为空！";
			this.hjLabelTextBox8.InputText = "hjTextBox1";
			this.hjLabelTextBox8.Location = new System.Drawing.Point(0, 0);
			this.hjLabelTextBox8.NAllowEmpty = false;
			this.hjLabelTextBox8.Name = "hjLabelTextBox8";
			this.hjLabelTextBox8.Size = new System.Drawing.Size(150, 19);
			this.hjLabelTextBox8.Subject = "";
			this.hjLabelTextBox8.TabIndex = 0;
			// 
			// hjhSplitButton1
			// 
			this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.hjhSplitButton1.BottomControl = this.hjRichPanel1;
			this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hjhSplitButton1.Location = new System.Drawing.Point(0, 299);
			this.hjhSplitButton1.MinSize = 0;
			this.hjhSplitButton1.Name = "hjhSplitButton1";
			this.hjhSplitButton1.Size = new System.Drawing.Size(776, 10);
			this.hjhSplitButton1.TabIndex = 1;
			this.hjhSplitButton1.TabStop = false;
			this.hjhSplitButton1.TopControl = this.panel1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dataGridViewBlankIP);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(776, 299);
			this.panel1.TabIndex = 2;
			// 
			// dataGridViewBlankIP
			// 
			this.dataGridViewBlankIP.Cursor = System.Windows.Forms.Cursors.Default;
			this.dataGridViewBlankIP.DefaultProperty = false;
			appearance10.BackColor = System.Drawing.Color.White;
			appearance10.BackColor2 = System.Drawing.Color.White;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance10.ForeColor = System.Drawing.Color.Black;
			this.dataGridViewBlankIP.DisplayLayout.Appearance = appearance10;
			this.dataGridViewBlankIP.DisplayLayout.InterBandSpacing = 10;
			appearance11.BackColor = System.Drawing.Color.White;
			this.dataGridViewBlankIP.DisplayLayout.Override.AddRowAppearance = appearance11;
			this.dataGridViewBlankIP.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.dataGridViewBlankIP.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.Color.Transparent;
			this.dataGridViewBlankIP.DisplayLayout.Override.CardAreaAppearance = appearance12;
			this.dataGridViewBlankIP.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.dataGridViewBlankIP.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
			appearance13.BackColor = System.Drawing.SystemColors.Control;
			appearance13.BackColor2 = System.Drawing.SystemColors.Control;
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance13.ForeColor = System.Drawing.Color.Black;
			appearance13.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.dataGridViewBlankIP.DisplayLayout.Override.HeaderAppearance = appearance13;
			this.dataGridViewBlankIP.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(248)), ((System.Byte)(255)));
			appearance14.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(248)), ((System.Byte)(255)));
			appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.dataGridViewBlankIP.DisplayLayout.Override.RowAlternateAppearance = appearance14;
			appearance15.BorderColor = System.Drawing.SystemColors.Control;
			this.dataGridViewBlankIP.DisplayLayout.Override.RowAppearance = appearance15;
			appearance16.BackColor = System.Drawing.SystemColors.Control;
			appearance16.BackColor2 = System.Drawing.SystemColors.Control;
			appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.dataGridViewBlankIP.DisplayLayout.Override.RowSelectorAppearance = appearance16;
			this.dataGridViewBlankIP.DisplayLayout.Override.RowSelectorWidth = 12;
			appearance17.BackColor = System.Drawing.SystemColors.Highlight;
			appearance17.BackColor2 = System.Drawing.SystemColors.Highlight;
			appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance17.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dataGridViewBlankIP.DisplayLayout.Override.SelectedRowAppearance = appearance17;
			this.dataGridViewBlankIP.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance18.BorderColor = System.Drawing.SystemColors.Control;
			appearance18.FontData.BoldAsString = "True";
			appearance18.ForeColor = System.Drawing.SystemColors.Control;
			this.dataGridViewBlankIP.DisplayLayout.Override.SummaryFooterAppearance = appearance18;
			appearance19.FontData.SizeInPoints = 10F;
			this.dataGridViewBlankIP.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance19;
			this.dataGridViewBlankIP.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance20.BackColor = System.Drawing.Color.White;
			appearance20.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(97)), ((System.Byte)(121)));
			this.dataGridViewBlankIP.DisplayLayout.Override.SummaryValueAppearance = appearance20;
			appearance21.BackColor = System.Drawing.Color.White;
			this.dataGridViewBlankIP.DisplayLayout.Override.TemplateAddRowAppearance = appearance21;
			this.dataGridViewBlankIP.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
			this.dataGridViewBlankIP.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
			appearance22.BackColor = System.Drawing.SystemColors.Control;
			appearance22.BackColor2 = System.Drawing.SystemColors.Control;
			appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance22.BorderColor = System.Drawing.SystemColors.Control;
			appearance22.BorderColor3DBase = System.Drawing.SystemColors.Control;
			scrollBarLook.Appearance = appearance22;
			this.dataGridViewBlankIP.DisplayLayout.ScrollBarLook = scrollBarLook;
			this.dataGridViewBlankIP.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.dataGridViewBlankIP.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.dataGridViewBlankIP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewBlankIP.ExecuteDefaultButtonClicked = true;
			this.dataGridViewBlankIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dataGridViewBlankIP.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewBlankIP.Name = "dataGridViewBlankIP";
			this.dataGridViewBlankIP.Size = new System.Drawing.Size(776, 299);
			this.dataGridViewBlankIP.TabIndex = 0;
			this.dataGridViewBlankIP.TableName = "BlankIPManager";
			this.dataGridViewBlankIP.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.dataGridViewBlankIP_InitializeRow);
			// 
			// FrmSysBlankIP
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(776, 485);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.hjhSplitButton1);
			this.Controls.Add(this.hjRichPanel1);
			this.DataGrid = this.dataGridViewBlankIP;
			this.Name = "FrmSysBlankIP";
			this.NextButton = this.hjNextButton1;
			this.PrivouseButton = this.hjPrivouseButton1;
			this.Load += new System.EventHandler(this.FrmSysBlankIP_Load);
			this.hjRichPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewBlankIP)).EndInit();
			this.ResumeLayout(false);

		}

		#region 窗体载入
		/// <summary>
		/// 窗体载入
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void FrmSysBlankIP_Load(object sender, System.EventArgs e)
		{
			// The panel only displays the selected record, so its fields are locked.
			ControlCommandCenter.Instance.SetReadOnly(hjRichPanel1, true);
			dataGridViewBlankIP.Create();

			DataSetBlankIP blankIPDs = DataAccessHelper.Instance.AccessCenter.LocalBlankIP;
			this.dv = blankIPDs.BlankIP.DefaultView;
			// With filter text "UnBlankOperatorID = ''", a row stays visible only while no unblock
			// operator is recorded.
			dv.RowFilter = blankIPDs.BlankIP.UnBlankOperatorIDColumn.ColumnName + " = ''";
			this.dataGridViewBlankIP.DataSource = dv;

			//绑定网格
			dataGridViewBlankIP.DataBind();

			ChangeControlState();

			ChangeTipCaption();
		}
		#endregion

		#region 显示详细信息
		/// <summary>
		/// 选中改变时修改界面布局
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		public override void DataGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			base.DataGrid_AfterSelectChange(sender, e);

			// Maps the active grid row back to its typed data row by the ID column; the cast
			// yields null for any other row type.
			selectedRow  = dataGridViewBlankIP.FindRowFromDataView("ID")  as HJCommon.DataAccess.DataSetBlankIP.BlankIPRow;
			this.BindContentBySelectedRow();
			ChangeControlState();
			ChangeTipCaption();
			this.hjBaseButton1.Enabled = true;
		}

		/// <summary>
		/// 显示详细信息
		/// </summary>
		protected override void BindContentBySelectedRow()
		{
			base.BindContentBySelectedRow();
			// Clears the fields first, so a null selection leaves the panel empty rather than
			// showing the previous record.
			ControlCommandCenter.Instance.ResetText(this.hjRichPanel1);
			if (selectedRow != null)
			{
				// Shows the operator's user name looked up from the stored ID rather than the raw
				// ID.
				blankOperatorIDTextBox.ControlText = AuthorizationHelper.Instance.GetUserNameByID(selectedRow.BlankOperatorID);
				sNIDTextBox.ControlText = FunctionUtility.Instance.GetShortSNID(selectedRow.SNID);
				textBoxVisitorName.ControlText = selectedRow.VisitorName.Trim() ;
				textBoxIpAddress.ControlText = selectedRow.IpAddress.Trim();
				textBoxAddress.ControlText = selectedRow.Address.Trim();
				blankReasonTextBox.ControlText = selectedRow.BlankReason;

				// Blank time uses the long date format and end time the short one; both go through
				// ToString before formatting.
				blankTimeTextBox.ControlText = FunctionUtility.Instance.FormatLongDateTime(selectedRow.BlankTime.ToString());
				endTimeTextBox.ControlText = FunctionUtility.Instance.FormatShortDateTime(selectedRow.EndTime.ToString());
			}
		}

		/// <summary>
		/// 改变提示
		/// </summary>
		protected override void ChangeTipCaption()
		{
			this.hjBottomPanelToolbar1.SetTips(ResourceHelper.Instance.GetString("SMainUIFrmSysBlankIPAddAwoke")); 
			this.hjBottomPanelToolbar1.SetStepCaption("被封访客信息");
			this.hjBottomPanelToolbar1.ClearResponseText();
		}

		/// <summary>
		/// 显示客服姓名和访客SNID
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void dataGridViewBlankIP_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			if (e.Row == null) return;
			// Fills the unbound display columns ShortSNID and OperatorName from the stored SNID
			// and operator ID, then Update commits them to the row.
			e.Row.Cells["ShortSNID"].Value = FunctionUtility.Instance.GetShortSNID(e.Row.Cells["SNID"].Value.ToString());
			e.Row.Cells["OperatorName"].Value = HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID( e.Row.Cells["BlankOperatorID"].Value.ToString());
			e.Row.Update();
		}

		#endregion

		#region 解除封锁
		/// <summary>
		/// 解除封锁
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void hjBaseButton1_Click(object sender, System.EventArgs e)
		{
			if (this.dataGridViewBlankIP.ActiveRow != null)
			{
				this.selectedRow = this.dataGridViewBlankIP.FindRowFromDataView("ID") as HJCommon.DataAccess.DataSetBlankIP.BlankIPRow;
				// Proceeds only while the row is still unblocked, with UnBlankOperatorID "0" or
				// empty; otherwise it shows a message instead.
				if (selectedRow != null && (selectedRow.UnBlankOperatorID == "0" || selectedRow.UnBlankOperatorID == ""))
				{
					// The bar stays open until the completion handler closes it.
					this.OpenSavePrograssBar(120);
					// The outcome is delivered later through BlankIPUnBlankCompleted, not by this
					// call.
					BusinessHelper.BusinessHelperInstance.IhjBusinessControl.SysBlankIPUnBlank(selectedRow.ID, selectedRow.SNID);
				}
				else
				{
					hjBottomPanelToolbar1.SetResponseText(true, ResourceHelper.Instance.GetString("SMainUIUnExistBlock"));
				}
			}
		}

		/// <summary>
		/// 解封回车
		/// </summary>
		/// <param name="e">e</param>
		protected override void _dataGrid_DeletePressKeyUp(KeyEventArgs e)
		{
			if (this.hjBaseButton1 != null)
			{
				// The Delete key in the grid takes the same path as the button; the null arguments
				// are never read by that handler.
				this.hjBaseButton1_Click(null, null);
			}
		}

		/// <summary>
		/// 解除封锁事件完成
		/// </summary>
		/// <param name="errMsg">错误信息</param>
		private void IhjBusinessControl_BlankIPUnBlankCompleted(string errMsg, string ID, string unBlockTime)
		{
			// Runs on both success and failure; the button stays disabled until the next selection
			// change enables it.
			this.ClosePrograssBar();
			this.hjBaseButton1.Enabled = false;

			if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
			{
				// Works on selectedRow, the row the click handler sent, rather than on the ID
				// argument.
				HJCommon.HJSession.Instance.RemoveSession("FSFK_" + selectedRow.SNID);

				this.selectedRow.UnBlankTime = unBlockTime;
				// A non-empty operator ID no longer matches the view's filter, so the row leaves
				// the grid.
				this.selectedRow.UnBlankOperatorID = HJCommon.HJSession.Instance.Credential.UserId;
				ChangeControlState();
				// When the last row leaves, no selection change will clear the panel, so it is
				// cleared here.
				if(dataGridViewBlankIP.Rows.Count == 0) ControlCommandCenter.Instance.ResetText(this.hjRichPanel1);
				this.hjBottomPanelToolbar1.SetResponseText(false, ResourceHelper.Instance.GetString("SMainUIUnBlockSuccess"));
			}
			else
			{
				// On failure the row is left unchanged and the error text is shown as an error
				// response.
				hjBottomPanelToolbar1.SetResponseText(true, errMsg);
			}
		}

		#endregion
	}
}

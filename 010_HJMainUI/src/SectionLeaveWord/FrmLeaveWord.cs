/*
 * Shows visitor messages in a paged grid, with a tab area below that gives details for whichever
 * row is active. When the active grid row changes, DataGrid_AfterSelectChange stores it in
 * _selectedRow, rebuilds the message text, sets the button states and loads data for the selected
 * tab only. Replies, transfers, deletions, read marks and file downloads go out through the shared
 * business control. Their completion and broadcast events update rows in the local data set and
 * refresh the display when the row matches _selectedRow. Long requests disable the section control
 * and open a progress bar, and the matching completion handler re-enables it. Voice messages are
 * played through a Flash control that is sent string commands with SetVariable and answers through
 * FSCommand.
 */
namespace HJMainUI.SectionLeaveWord
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using System.Web.Services.Protocols;
	using System.Xml;
	using System.Text.RegularExpressions;

	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinGrid;

	using HJMainUI.HJControls;
	using HJMainUI.CommonClass;
	using HJMainUI.HJOutLook;
	
	using HJCommon;
	using HJCommon.HJBusiness;
	using HJCommon.DataAccess;
	using HJCommon.Helper;


	/// <summary>
	/// The tab indexes used throughout follow the AddRange order in InitializeComponent: 0 message
	/// content, 1 replies, 2 visitor information, 3 system information, 4 browse track, 5 chat
	/// history.
	/// </summary>
	public class FrmLeaveWord : OutLookViewbase
	{
		#region LoadDesign
		private System.Windows.Forms.Panel panel1;
		private HJControls.HJHSplitButton hjhSplitButton1;
		private System.Windows.Forms.Panel panel2;
		private HJControls.HJTabControl hjTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private HJControls.HJVisiterInfo hjVisiterInfo1;
		private HJControls.HJSystemInfor hjSystemInfor1;
		private HJControls.HistoryChatRecord historyChatRecord1;
		private HJControls.HJBaseButton hjBaseButton1;
		private HJControls.HJBaseButton hjBaseButton2;
		private HJControls.HJBaseButton hjBaseButton3;
		private HJControls.HJBaseButton hjBaseButton7;
		/// <summary>
		/// Read-only multiline box holding the message text built by BindLeaveContent, plus any
		/// remark, transfer or reply text appended later.
		/// </summary>
		private HJTextBox webLeaveWord;
		private HJControls.HJBrowserTrack hjBrowserTrack1;
		private HJControls.HJBaseButton btnPlayStop;
		private HJControls.HJBaseButton btnPlayerPause;
		private HJControls.HJBaseButton btnPlayer;
		private HJControls.HJLabel lblResponseDate;
		private HJControls.HJLabel lblResponseOpName;
		/// <summary>
		/// Flash control used only as an audio player. The constructor moves it to an off-screen
		/// position, so it plays without showing on the content tab.
		/// </summary>
		private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
		private System.Windows.Forms.Panel panel3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private System.Windows.Forms.Panel panelResponseContent;
		/// <summary>
		/// Paged grid that holds the message list, 50 rows per page. Load hands its inner grid to
		/// the base class as DataGrid.
		/// </summary>
		private HJPageDataGrid hjPageDataGrid1;
		/// <summary>
		/// The one reply window for the form. Its Closing event is cancelled so the same instance,
		/// with any unsent draft, is reused.
		/// </summary>
		private FrmSendWordMail sendMail;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region 成员变量
		/// <summary>
		/// View taken from LeaveWordData.Instance on Load and bound as the grid's data source.
		/// </summary>
		private DataView dv = null;
		/// <summary>
		/// The message row behind the active grid row, or null when there is none. Nearly every
		/// button handler and tab loader checks it first.
		/// </summary>
		private DataSetLeaveWord.LeaveWordRow _selectedRow = null;
		/// <summary>
		/// Separator used to split a downloaded visitor file into its visitor, system and
		/// browse-track sections.
		/// </summary>
		private string space = "---------------------------------------------------------------------";
		/// <summary>
		/// Reply list shown on tab 1. It is created in the constructor because the designer only
		/// supplies its host panel.
		/// </summary>
		private HJLeaveWordResponse leaveWordResponse = null;
		#endregion

		#region 构造函数
		/// <summary>
		/// Creates the controls the designer does not build and subscribes to reply broadcasts. The
		/// remaining business events are wired later in Load.
		/// </summary>
		public FrmLeaveWord()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			Caption = ResourceHelper.Instance.GetString("SMainUILeaveWordSection");

			// The browse-track and reply controls are docked into panels created by
			// InitializeComponent, so that call must come first.
			hjBrowserTrack1 = new HJBrowserTrack();
			this.panel3.Controls.Add(hjBrowserTrack1);
			hjBrowserTrack1.Dock = DockStyle.Fill;

			leaveWordResponse = new HJLeaveWordResponse();
			panelResponseContent.Controls.Add(leaveWordResponse);
			leaveWordResponse.Dock = DockStyle.Fill;

			// Created once and kept for the form's lifetime. TopMost keeps the reply window above
			// the main view.
			sendMail = new FrmSendWordMail();
			sendMail.TopMost = true;
			sendMail.Closing += new CancelEventHandler(sendMail_Closing);

			//广播有中断回复的消息
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordResponseAdded += new BroadCastLeaveWordResponseAddedEventHandler(IhjBusinessControl_BroadCastLeaveWordResponseAdded);
			//播放面板回归正常
			this.axShockwaveFlash1.Location = new System.Drawing.Point(-2000, -2000);
		}
		#endregion

		#region 设置对象
		/// <summary>
		/// Only forwards the value to the base class.
		/// </summary>
		public override IOutLookSubject Subject
		{
			set
			{
				base.Subject = value;
			}
		}
		#endregion

		#region 释放方法
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The dynamically created controls
			// belong to panels that dispose their children.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmLeaveWord));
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
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
			this.lblResponseOpName = new HJMainUI.HJControls.HJLabel();
			this.lblResponseDate = new HJMainUI.HJControls.HJLabel();
			this.webLeaveWord = new HJMainUI.HJControls.HJTextBox();
			this.hjBaseButton7 = new HJMainUI.HJControls.HJBaseButton();
			this.btnPlayStop = new HJMainUI.HJControls.HJBaseButton();
			this.btnPlayerPause = new HJMainUI.HJControls.HJBaseButton();
			this.btnPlayer = new HJMainUI.HJControls.HJBaseButton();
			this.hjBaseButton3 = new HJMainUI.HJControls.HJBaseButton();
			this.hjBaseButton2 = new HJMainUI.HJControls.HJBaseButton();
			this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panelResponseContent = new System.Windows.Forms.Panel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.hjVisiterInfo1 = new HJMainUI.HJControls.HJVisiterInfo();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.hjSystemInfor1 = new HJMainUI.HJControls.HJSystemInfor();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panel3 = new System.Windows.Forms.Panel();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.historyChatRecord1 = new HJMainUI.HJControls.HistoryChatRecord();
			this.panel1 = new System.Windows.Forms.Panel();
			this.hjTabControl1 = new HJMainUI.HJControls.HJTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.hjPageDataGrid1 = new HJPageDataGrid();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.webLeaveWord)).BeginInit();
			this.ultraTabPageControl6.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.ultraTabPageControl3.SuspendLayout();
			this.ultraTabPageControl4.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hjTabControl1)).BeginInit();
			this.hjTabControl1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.axShockwaveFlash1);
			this.ultraTabPageControl1.Controls.Add(this.lblResponseOpName);
			this.ultraTabPageControl1.Controls.Add(this.lblResponseDate);
			this.ultraTabPageControl1.Controls.Add(this.webLeaveWord);
			this.ultraTabPageControl1.Controls.Add(this.hjBaseButton7);
			this.ultraTabPageControl1.Controls.Add(this.btnPlayStop);
			this.ultraTabPageControl1.Controls.Add(this.btnPlayerPause);
			this.ultraTabPageControl1.Controls.Add(this.btnPlayer);
			this.ultraTabPageControl1.Controls.Add(this.hjBaseButton3);
			this.ultraTabPageControl1.Controls.Add(this.hjBaseButton2);
			this.ultraTabPageControl1.Controls.Add(this.hjBaseButton1);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 20);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(678, 203);
			// 
			// axShockwaveFlash1
			// 
			this.axShockwaveFlash1.ContainingControl = this;
			this.axShockwaveFlash1.Enabled = true;
			this.axShockwaveFlash1.Location = new System.Drawing.Point(0, 206);
			this.axShockwaveFlash1.Name = "axShockwaveFlash1";
			this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
			this.axShockwaveFlash1.Size = new System.Drawing.Size(192, 192);
			this.axShockwaveFlash1.TabIndex = 11;
			// 
			// lblResponseOpName
			// 
			this.lblResponseOpName.AutoSize = true;
			this.lblResponseOpName.BackColor = System.Drawing.Color.Transparent;
			this.lblResponseOpName.ColumnName = null;
			this.lblResponseOpName.ControlText = "客服";
			this.lblResponseOpName.DataType = HJMainUI.HJControls.HJDataType.String;
			this.lblResponseOpName.DefaultProperty = true;
			this.lblResponseOpName.Location = new System.Drawing.Point(306, 182);
			this.lblResponseOpName.Name = "lblResponseOpName";
			this.lblResponseOpName.Size = new System.Drawing.Size(29, 16);
			this.lblResponseOpName.TabIndex = 10;
			this.lblResponseOpName.Text = "客服";
			this.lblResponseOpName.Visible = false;
			// 
			// lblResponseDate
			// 
			this.lblResponseDate.AutoSize = true;
			this.lblResponseDate.BackColor = System.Drawing.Color.Transparent;
			this.lblResponseDate.ColumnName = null;
			this.lblResponseDate.ControlText = "回复时间";
			this.lblResponseDate.DataType = HJMainUI.HJControls.HJDataType.String;
			this.lblResponseDate.DefaultProperty = true;
			this.lblResponseDate.Location = new System.Drawing.Point(16, 182);
			this.lblResponseDate.Name = "lblResponseDate";
			this.lblResponseDate.Size = new System.Drawing.Size(54, 16);
			this.lblResponseDate.TabIndex = 9;
			this.lblResponseDate.Text = "回复时间";
			// 
			// webLeaveWord
			// 
			this.webLeaveWord.AcceptsReturn = true;
			this.webLeaveWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BorderColor = System.Drawing.SystemColors.Control;
			appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.webLeaveWord.Appearance = appearance1;
			this.webLeaveWord.CheckSpecialChar = false;
			this.webLeaveWord.ColumnName = null;
			this.webLeaveWord.ControlText = "";
			this.webLeaveWord.DataType = HJMainUI.HJControls.HJDataType.String;
			this.webLeaveWord.DefaultProperty = true;
			this.webLeaveWord.EmptyErrMessage = "该项不允许为空！";
			this.webLeaveWord.IsCheckingEmpty = false;
			this.webLeaveWord.Location = new System.Drawing.Point(2, 2);
			this.webLeaveWord.Multiline = true;
			this.webLeaveWord.Name = "webLeaveWord";
			appearance2.BorderColor = System.Drawing.SystemColors.Control;
			appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.webLeaveWord.NullTextAppearance = appearance2;
			this.webLeaveWord.ReadOnly = true;
			this.webLeaveWord.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.webLeaveWord.Size = new System.Drawing.Size(592, 174);
			this.webLeaveWord.TabIndex = 8;
			// 
			// hjBaseButton7
			// 
			this.hjBaseButton7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance3.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.hjBaseButton7.Appearance = appearance3;
			this.hjBaseButton7.ControlContainer = null;
			this.hjBaseButton7.DefaultProperty = true;
			this.hjBaseButton7.FlatMode = true;
			appearance4.BackColor = System.Drawing.Color.White;
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance4.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton7.HotTrackAppearance = appearance4;
			this.hjBaseButton7.ImeMode = System.Windows.Forms.ImeMode.On;
			this.hjBaseButton7.Location = new System.Drawing.Point(600, 174);
			this.hjBaseButton7.Name = "hjBaseButton7";
			appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton7.PressedAppearance = appearance5;
			this.hjBaseButton7.ShowFocusRect = false;
			this.hjBaseButton7.Size = new System.Drawing.Size(75, 24);
			this.hjBaseButton7.SupportThemes = false;
			this.hjBaseButton7.TabIndex = 7;
			this.hjBaseButton7.Text = "添加备注";
			this.hjBaseButton7.Click += new System.EventHandler(this.hjBaseButton7_Click);
			// 
			// btnPlayStop
			// 
			this.btnPlayStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance6.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance6.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.btnPlayStop.Appearance = appearance6;
			this.btnPlayStop.ControlContainer = null;
			this.btnPlayStop.DefaultProperty = true;
			this.btnPlayStop.FlatMode = true;
			appearance7.BackColor = System.Drawing.Color.White;
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnPlayStop.HotTrackAppearance = appearance7;
			this.btnPlayStop.ImeMode = System.Windows.Forms.ImeMode.On;
			this.btnPlayStop.Location = new System.Drawing.Point(600, 146);
			this.btnPlayStop.Name = "btnPlayStop";
			appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnPlayStop.PressedAppearance = appearance8;
			this.btnPlayStop.ShowFocusRect = false;
			this.btnPlayStop.Size = new System.Drawing.Size(75, 24);
			this.btnPlayStop.SupportThemes = false;
			this.btnPlayStop.TabIndex = 6;
			this.btnPlayStop.Text = "停 止";
			this.btnPlayStop.Click += new System.EventHandler(this.btnPlayStop_Click);
			// 
			// btnPlayerPause
			// 
			this.btnPlayerPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance9.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance9.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance9.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.btnPlayerPause.Appearance = appearance9;
			this.btnPlayerPause.ControlContainer = null;
			this.btnPlayerPause.DefaultProperty = true;
			this.btnPlayerPause.FlatMode = true;
			appearance10.BackColor = System.Drawing.Color.White;
			appearance10.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance10.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnPlayerPause.HotTrackAppearance = appearance10;
			this.btnPlayerPause.ImeMode = System.Windows.Forms.ImeMode.On;
			this.btnPlayerPause.Location = new System.Drawing.Point(600, 118);
			this.btnPlayerPause.Name = "btnPlayerPause";
			appearance11.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnPlayerPause.PressedAppearance = appearance11;
			this.btnPlayerPause.ShowFocusRect = false;
			this.btnPlayerPause.Size = new System.Drawing.Size(75, 24);
			this.btnPlayerPause.SupportThemes = false;
			this.btnPlayerPause.TabIndex = 5;
			this.btnPlayerPause.Text = "暂 停";
			this.btnPlayerPause.Click += new System.EventHandler(this.btnPlayerPause_Click);
			// 
			// btnPlayer
			// 
			this.btnPlayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance12.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance12.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.btnPlayer.Appearance = appearance12;
			this.btnPlayer.ControlContainer = null;
			this.btnPlayer.DefaultProperty = true;
			this.btnPlayer.FlatMode = true;
			appearance13.BackColor = System.Drawing.Color.White;
			appearance13.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance13.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnPlayer.HotTrackAppearance = appearance13;
			this.btnPlayer.ImeMode = System.Windows.Forms.ImeMode.On;
			this.btnPlayer.Location = new System.Drawing.Point(600, 90);
			this.btnPlayer.Name = "btnPlayer";
			appearance14.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnPlayer.PressedAppearance = appearance14;
			this.btnPlayer.ShowFocusRect = false;
			this.btnPlayer.Size = new System.Drawing.Size(75, 24);
			this.btnPlayer.SupportThemes = false;
			this.btnPlayer.TabIndex = 4;
			this.btnPlayer.Text = "播 放";
			this.btnPlayer.Click += new System.EventHandler(this.btnPlayer_Click);
			// 
			// hjBaseButton3
			// 
			this.hjBaseButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance15.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance15.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance15.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance15.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.hjBaseButton3.Appearance = appearance15;
			this.hjBaseButton3.ControlContainer = null;
			this.hjBaseButton3.DefaultProperty = true;
			this.hjBaseButton3.FlatMode = true;
			appearance16.BackColor = System.Drawing.Color.White;
			appearance16.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance16.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton3.HotTrackAppearance = appearance16;
			this.hjBaseButton3.ImeMode = System.Windows.Forms.ImeMode.On;
			this.hjBaseButton3.Location = new System.Drawing.Point(600, 62);
			this.hjBaseButton3.Name = "hjBaseButton3";
			appearance17.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton3.PressedAppearance = appearance17;
			this.hjBaseButton3.ShowFocusRect = false;
			this.hjBaseButton3.Size = new System.Drawing.Size(75, 24);
			this.hjBaseButton3.SupportThemes = false;
			this.hjBaseButton3.TabIndex = 3;
			this.hjBaseButton3.Text = "删 除";
			this.hjBaseButton3.Click += new System.EventHandler(this.hjBaseButton3_Click);
			// 
			// hjBaseButton2
			// 
			this.hjBaseButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance18.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance18.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance18.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance18.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance18.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance18.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.hjBaseButton2.Appearance = appearance18;
			this.hjBaseButton2.ControlContainer = null;
			this.hjBaseButton2.DefaultProperty = true;
			this.hjBaseButton2.FlatMode = true;
			appearance19.BackColor = System.Drawing.Color.White;
			appearance19.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance19.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance19.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton2.HotTrackAppearance = appearance19;
			this.hjBaseButton2.ImeMode = System.Windows.Forms.ImeMode.On;
			this.hjBaseButton2.Location = new System.Drawing.Point(600, 34);
			this.hjBaseButton2.Name = "hjBaseButton2";
			appearance20.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance20.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton2.PressedAppearance = appearance20;
			this.hjBaseButton2.ShowFocusRect = false;
			this.hjBaseButton2.Size = new System.Drawing.Size(75, 24);
			this.hjBaseButton2.SupportThemes = false;
			this.hjBaseButton2.TabIndex = 2;
			this.hjBaseButton2.Text = "转 移";
			this.hjBaseButton2.Click += new System.EventHandler(this.hjBaseButton2_Click);
			// 
			// hjBaseButton1
			// 
			this.hjBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance21.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance21.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance21.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance21.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance21.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance21.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.hjBaseButton1.Appearance = appearance21;
			this.hjBaseButton1.ControlContainer = null;
			this.hjBaseButton1.DefaultProperty = true;
			this.hjBaseButton1.FlatMode = true;
			appearance22.BackColor = System.Drawing.Color.White;
			appearance22.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance22.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance22.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton1.HotTrackAppearance = appearance22;
			this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.hjBaseButton1.Location = new System.Drawing.Point(600, 6);
			this.hjBaseButton1.Name = "hjBaseButton1";
			appearance23.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance23.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.hjBaseButton1.PressedAppearance = appearance23;
			this.hjBaseButton1.ShowFocusRect = false;
			this.hjBaseButton1.Size = new System.Drawing.Size(75, 24);
			this.hjBaseButton1.SupportThemes = false;
			this.hjBaseButton1.TabIndex = 1;
			this.hjBaseButton1.Text = "回 复";
			this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
			// 
			// ultraTabPageControl6
			// 
			this.ultraTabPageControl6.Controls.Add(this.panelResponseContent);
			this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			this.ultraTabPageControl6.Size = new System.Drawing.Size(678, 203);
			// 
			// panelResponseContent
			// 
			this.panelResponseContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelResponseContent.Location = new System.Drawing.Point(0, 0);
			this.panelResponseContent.Name = "panelResponseContent";
			this.panelResponseContent.Size = new System.Drawing.Size(678, 203);
			this.panelResponseContent.TabIndex = 0;
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.hjVisiterInfo1);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(678, 203);
			// 
			// hjVisiterInfo1
			// 
			this.hjVisiterInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hjVisiterInfo1.Location = new System.Drawing.Point(0, 0);
			this.hjVisiterInfo1.Name = "hjVisiterInfo1";
			this.hjVisiterInfo1.Size = new System.Drawing.Size(678, 203);
			this.hjVisiterInfo1.TabIndex = 0;
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.hjSystemInfor1);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(678, 203);
			// 
			// hjSystemInfor1
			// 
			this.hjSystemInfor1.BackColor = System.Drawing.Color.White;
			this.hjSystemInfor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hjSystemInfor1.IsOverTime = false;
			this.hjSystemInfor1.Location = new System.Drawing.Point(0, 0);
			this.hjSystemInfor1.Name = "hjSystemInfor1";
			this.hjSystemInfor1.Size = new System.Drawing.Size(678, 203);
			this.hjSystemInfor1.TabIndex = 0;
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.panel3);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(678, 203);
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(678, 203);
			this.panel3.TabIndex = 0;
			// 
			// ultraTabPageControl5
			// 
			this.ultraTabPageControl5.Controls.Add(this.historyChatRecord1);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(678, 203);
			// 
			// historyChatRecord1
			// 
			this.historyChatRecord1.CanDelete = true;
			this.historyChatRecord1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.historyChatRecord1.IsOverTime = false;
			this.historyChatRecord1.Location = new System.Drawing.Point(0, 0);
			this.historyChatRecord1.Name = "historyChatRecord1";
			this.historyChatRecord1.Size = new System.Drawing.Size(678, 203);
			this.historyChatRecord1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.hjTabControl1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 293);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(680, 224);
			this.panel1.TabIndex = 0;
			// 
			// hjTabControl1
			// 
			appearance24.BackColor = System.Drawing.Color.White;
			appearance24.BackColor2 = System.Drawing.Color.White;
			appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance24.BorderAlpha = Infragistics.Win.Alpha.Opaque;
			appearance24.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance24.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.hjTabControl1.ActiveTabAppearance = appearance24;
			appearance25.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
			appearance25.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(90)), ((System.Byte)(135)), ((System.Byte)(215)));
			appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.hjTabControl1.Appearance = appearance25;
			this.hjTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl3);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl4);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl5);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl6);
			this.hjTabControl1.DefaultProperty = true;
			this.hjTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hjTabControl1.Location = new System.Drawing.Point(0, 0);
			this.hjTabControl1.Name = "hjTabControl1";
			appearance26.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			appearance26.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.hjTabControl1.SelectedTabAppearance = appearance26;
			this.hjTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.hjTabControl1.Size = new System.Drawing.Size(680, 224);
			this.hjTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
			this.hjTabControl1.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupBorderless;
			this.hjTabControl1.TabIndex = 0;
			appearance27.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance27.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
			appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.hjTabControl1.TabListButtonAppearance = appearance27;
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "留言内容";
			ultraTab2.TabPage = this.ultraTabPageControl6;
			ultraTab2.Text = "回复内容";
			ultraTab3.TabPage = this.ultraTabPageControl2;
			ultraTab3.Text = "访客信息";
			ultraTab4.TabPage = this.ultraTabPageControl3;
			ultraTab4.Text = "系统信息";
			ultraTab5.TabPage = this.ultraTabPageControl4;
			ultraTab5.Text = "浏览轨迹";
			ultraTab6.TabPage = this.ultraTabPageControl5;
			ultraTab6.Text = "对话记录";
			this.hjTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																									ultraTab1,
																									ultraTab2,
																									ultraTab3,
																									ultraTab4,
																									ultraTab5,
																									ultraTab6});
			this.hjTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.hjTabControl1_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(678, 203);
			// 
			// hjhSplitButton1
			// 
			this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.hjhSplitButton1.BottomControl = this.panel1;
			this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hjhSplitButton1.Location = new System.Drawing.Point(0, 283);
			this.hjhSplitButton1.MinSize = 0;
			this.hjhSplitButton1.Name = "hjhSplitButton1";
			this.hjhSplitButton1.Size = new System.Drawing.Size(680, 10);
			this.hjhSplitButton1.TabIndex = 1;
			this.hjhSplitButton1.TabStop = false;
			this.hjhSplitButton1.TopControl = this.panel2;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.hjPageDataGrid1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(680, 283);
			this.panel2.TabIndex = 2;
			// 
			// hjPageDataGrid1
			// 
			this.hjPageDataGrid1.CurrentIndex = 0;
			this.hjPageDataGrid1.DataCount = 0;
			this.hjPageDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hjPageDataGrid1.Location = new System.Drawing.Point(0, 0);
			this.hjPageDataGrid1.Name = "hjPageDataGrid1";
			this.hjPageDataGrid1.PageSize = 50;
			this.hjPageDataGrid1.Size = new System.Drawing.Size(680, 283);
			this.hjPageDataGrid1.TabIndex = 0;
			// 
			// FrmLeaveWord
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(680, 517);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.hjhSplitButton1);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmLeaveWord";
			this.Load += new System.EventHandler(this.FrmLeaveWord_Load);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.webLeaveWord)).EndInit();
			this.ultraTabPageControl6.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl3.ResumeLayout(false);
			this.ultraTabPageControl4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hjTabControl1)).EndInit();
			this.hjTabControl1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 界面事件
		#region 界面加载
		/// <summary>
		/// Binds the grid, subscribes to grid, business and child-control events, loads the Flash
		/// player, then applies permissions.
		/// </summary>
		private void FrmLeaveWord_Load(object sender, System.EventArgs e)
		{
			//设置数据集
			dv = LeaveWordData.Instance.Dv;
			// The grid gets its table name and columns from Create before the shared view is bound
			// to it.
			this.hjPageDataGrid1.hjRichDataGrid1.TableName = "LeaveWord";
			this.hjPageDataGrid1.hjRichDataGrid1.Create();
			this.hjPageDataGrid1.hjRichDataGrid1.DataSource = dv;

			// These base-class properties give the shared section logic access to this grid and
			// its pager.
			this.DataGrid = this.hjPageDataGrid1.hjRichDataGrid1;
			this.PageGrid = this.hjPageDataGrid1;

			//事件		
			this.hjPageDataGrid1.hjRichDataGrid1.InitializeRow += new InitializeRowEventHandler(hjRichDataGrid1_InitializeRow);
			// Attachment cells have buttons, and clicking one starts the download dialog.
			this.hjPageDataGrid1.hjRichDataGrid1.ClickCellButton += new CellEventHandler(hjRichDataGrid1_ClickCellButton);

			// Completion events of requests sent from this form, plus broadcasts of changes made
			// elsewhere, are handled here.
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordChangeReaderCompleted += new LeaveWordChangeReaderCompletedEventHandler(IhjBusinessControl_LeaveWordChangeReaderCompleted);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordMoved += new BroadCastLeaveWordMovedEventHandler(IhjBusinessControl_BroadCastLeaveWordMoved);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordResponsed += new BroadCastLeaveWordResponsedEventHandler(IhjBusinessControl_BroadCastLeaveWordResponsed);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordDeletedCompleted += new LeaveWordDeletedCompletedEventHandler(IhjBusinessControl_LeaveWordDeletedCompleted);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordNewResponseCompleted += new LeaveWordNewResponseCompletedEventHandler(IhjBusinessControl_LeaveWordNewResponseCompleted);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordFileDownloadCompleted += new LeaveWordFileDownloadCompletedEventHandler(IhjBusinessControl_LeaveWordFileDownloadCompleted);
			// If a progress bar times out, the section is re-enabled even though no completion
			// event arrived.
			this.PrograssBarOverTime += new PrograssOverTimeEventHandler(FrmLeaveWord_PrograssBarOverTime);
			this.historyChatRecord1.BeginRequest += new BeginRequestInformationFromServerEventHandler(historyChatRecord1_BeginRequest);
			this.historyChatRecord1.EndRequest += new EndRequestInformationFromServerEventHandler(historyChatRecord1_EndRequest);

			this.leaveWordResponse.BeginRequest += new BeginRequestInformationFromServerEventHandler(leaveWordResponse_BeginRequest);
			this.leaveWordResponse.EndRequest += new EndRequestInformationFromServerEventHandler(leaveWordResponse_EndRequest);

			// The movie must be loaded before PlaySound can send commands to it.
			initFlashPlay();
			
			//设置控件权限
			ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[0], ControlStateEnum.Enabled, 21);
			// Each tab, in index order, and each action button is registered with
			// ControlCommandCenter as Enabled together with its own number.
			ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[1], ControlStateEnum.Enabled, 22);
			ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[2], ControlStateEnum.Enabled, 23);
			ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[3], ControlStateEnum.Enabled, 24);
			ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[4], ControlStateEnum.Enabled, 25);
			ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[5], ControlStateEnum.Enabled, 26);

			ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton1, ControlStateEnum.Enabled, 27);
			ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton2, ControlStateEnum.Enabled, 28);
			ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton3, ControlStateEnum.Enabled, 29);
			ControlCommandCenter.Instance.ChangeControlState(this.btnPlayer, ControlStateEnum.Enabled, 30);
			ControlCommandCenter.Instance.ChangeControlState(this.btnPlayerPause, ControlStateEnum.Enabled, 31);
			ControlCommandCenter.Instance.ChangeControlState(this.btnPlayStop, ControlStateEnum.Enabled, 32);
			ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton7, ControlStateEnum.Enabled, 33);
			// Runs last so its role rules override the initial enabled state of the buttons.
			Authorizationed();
		}

		/// <summary>
		/// Enables the reply, transfer, remark and delete buttons from the selection and the
		/// current user's role. With no row selected, all four are off. With a row selected, reply
		/// and remark are on. Transfer and delete are on only for roles other than 普通客服. For
		/// example, a 普通客服 user with a selected row gets reply on, transfer off, remark on and
		/// delete off.
		/// </summary>
		private void Authorizationed()
		{
			// Delete starts disabled so that only the last check below can turn it on.
			hjBaseButton3.Enabled = false;
			if (_selectedRow == null)
			{
				hjBaseButton1.Enabled = false;
				hjBaseButton2.Enabled = false;
				hjBaseButton7.Enabled = false;
			}
			else
			{
				bool isCanOwnReply = (_selectedRow.ReceiveOPID == HJCommon.HJSession.Instance.Credential.UserId);
				if (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.普通客服)
				{
					hjBaseButton1.Enabled = true;
					hjBaseButton2.Enabled = false;
					hjBaseButton7.Enabled = true;
				}
				else
				{
					hjBaseButton1.Enabled = true;
					hjBaseButton2.Enabled = true;
					hjBaseButton7.Enabled = true;
				}

				if (FunctionUtility.Instance.currUserRole != FunctionUtility.EnumCurrUserRole.普通客服)
					hjBaseButton3.Enabled = true;
			}
		}
		#endregion

		#region 停止播放音频文件
		/// <summary>
		/// 关闭播放
		/// </summary>
		public void PlayerStop()
		{
			// Sends the stop command, then resets the buttons. Passing a null sender keeps
			// btnPlayStop_Click from calling back into PlayerStop.
			this.axShockwaveFlash1.SetVariable("infos","stop");
			btnPlayStop_Click(null,null);
		}
		#endregion

		#region 转移留言广播
		/// <summary>
		/// 转移留言广播
		/// </summary>
		/// <param name="ID">主键</param>
		/// <param name="moveOpID">转移的操作员</param>
		/// <param name="receiveOpID">转移到的操作员</param>
		/// <param name="moveRemark">备注</param>
		private void IhjBusinessControl_BroadCastLeaveWordMoved(string ID, string moveOpID, string receiveOpID, string moveRemark)
		{
			// Applies a transfer made elsewhere: it stores the sending and receiving operator IDs,
			// appends the remark to Content and sets LeaveStatus to "0". A row missing locally is
			// ignored.
			DataSetLeaveWord.LeaveWordRow row = DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.FindByID(ID);
			if (row != null)
			{
				row.MoveOPID = moveOpID;
				row.ReceiveOPID = receiveOpID;
				row.Content += moveRemark;
				row.LeaveStatus = "0";
				// Only the displayed message is redrawn. Here the text box is set to the row's
				// Content alone.
				if (this._selectedRow != null && row.ID == this._selectedRow.ID)
					this.webLeaveWord.Text = row.Content;
			}
		}
		#endregion

		#region 点击下载附件
		/// <summary>
		/// Downloads the attachment whose URL is the clicked cell's value. An empty value does
		/// nothing.
		/// </summary>
		private void hjRichDataGrid1_ClickCellButton(object sender, CellEventArgs e)
		{
			if (!FunctionUtility.Instance.IsNullOrEmpty(e.Cell.Value.ToString()))
			{
				FrmDownLoad frmDownLoad = new FrmDownLoad("下载留言附件", "正在下载留言附件，请稍等......");
				string fileURL = e.Cell.Value.ToString();
				string[] tempArr = fileURL.Split('.');
				// The file-type filter uses the text after the last dot. For "files/a.b.doc" the
				// parts are "files/a", "b" and "doc", so the filter becomes "留言附件|*.doc".
				string ex = tempArr[tempArr.Length - 1];
				frmDownLoad.Filter = "留言附件|*." + ex;
				frmDownLoad.Url = fileURL;
				frmDownLoad.ShowDialog();
			}
		}
		#endregion

		#region 行初始化
		/// <summary>
		/// Formats each row as the grid loads it: the attachment button is hidden when there is no
		/// URL, and numeric receive types are replaced by labels.
		/// </summary>
		private void hjRichDataGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			if (e.Row != null)
			{
				if (FunctionUtility.Instance.IsNullOrEmpty(e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.AttachUrlColumn.ColumnName.Trim()].Value.ToString()))
					e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.AttachUrlColumn.ColumnName.Trim()].Hidden = true;
				else
					e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.AttachUrlColumn.ColumnName.Trim()].ToolTipText = "下载附件";

				// The three checks run in sequence, but after "0" becomes "客服" the later
				// comparisons no longer match, so each cell is rewritten at most once.
				if (e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.ReceiveTypeColumn.ColumnName.Trim()].Value.ToString() == "0")
					e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.ReceiveTypeColumn.ColumnName.Trim()].Value = "客服";
				if (e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.ReceiveTypeColumn.ColumnName.Trim()].Value.ToString() == "1")
					e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.ReceiveTypeColumn.ColumnName.Trim()].Value = "部门";
				if (e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.ReceiveTypeColumn.ColumnName.Trim()].Value.ToString() == "2")
					e.Row.Cells[DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.ReceiveTypeColumn.ColumnName.Trim()].Value = "网站";
				// Commits the rewritten cell values back to the row.
				e.Row.Update();
			}
		}
		#endregion

		#region 留言备注
		/// <summary>
		/// Opens the remark dialog for the selected row. On OK, the returned remark text is
		/// appended to the content box and the view scrolls to it.
		/// </summary>
		private void hjBaseButton7_Click(object sender, System.EventArgs e)
		{
			if (this._selectedRow != null)
			{
				FrmAddRemark f = new FrmAddRemark(_selectedRow);
				f.ShowDialog();
				if (f.DialogResult == DialogResult.OK)
				{
					this.webLeaveWord.Text += f.RemarkText;
					this.ScrollToLastRow();
				}
				// The modal dialog is disposed here after its result has been read.
				f.Dispose();
				f = null;
			}
		}
		#endregion

		/// <summary>
		/// Puts a zero-length selection at the end of the text, then scrolls to the caret so the
		/// newest text is visible.
		/// </summary>
		private void ScrollToLastRow()
		{
			this.webLeaveWord.Select(this.webLeaveWord.Text.Length, 0);
			this.webLeaveWord.ScrollToCaret();
		}

		#region 内容绑定
		/// <summary>
		/// Resets the content box and labels to their defaults first, so they show no leftover text
		/// when no row is selected.
		/// </summary>
		private void BindLeaveContent()
		{
			this.webLeaveWord.Text = "";
			lblResponseDate.Text = "回复时间";
			lblResponseOpName.Text = "客服";
			if (this._selectedRow != null)   
			{
				System.Text.StringBuilder content = new System.Text.StringBuilder();
				
				content.Append("留言人姓名：" + this._selectedRow.VisitorName + Environment.NewLine);
				content.Append("留言主题：" + this._selectedRow.Subject + Environment.NewLine);
				content.Append("留言内容：" + Environment.NewLine);
				content.Append(this._selectedRow.Content + Environment.NewLine);
				this.webLeaveWord.Text = content.ToString();
				// The remark history is placed after a blank line, below the name, subject and
				// content lines.
				this.webLeaveWord.Text += Environment.NewLine;
				this.webLeaveWord.Text += this._selectedRow.LeaveRemark;
				ScrollToLastRow();

				this.lblResponseDate.Text = "回复时间 " + FunctionUtility.Instance.FormatShortDateTime(this._selectedRow.ResponseDate);
				// The operator name is looked up from ReceiveOPID only when a response date
				// exists. Otherwise the label stays at "客服".
				if (_selectedRow.ResponseDate != "")
					lblResponseOpName.Text = "客服 " + HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(this._selectedRow.ReceiveOPID);
			}
		}
		#endregion

		#region 改变控件状态
		/// <summary>
		/// 改变控件状态
		/// </summary>
		public override void ChangeControlState()
		{
			// With no row, every player and action button is off.
			if (this._selectedRow == null)
			{
				btnPlayer.Enabled = false;
				btnPlayerPause.Enabled = false;
				btnPlayStop.Enabled = false;
				hjBaseButton1.Enabled = false;
				hjBaseButton2.Enabled = false;
				hjBaseButton7.Enabled = false;
				hjBaseButton3.Enabled = false;
			}
			else
			{
				// Play is enabled only when the row has a non-blank SoundURL. Pause and stop start
				// off until playback begins.
				if (this._selectedRow.SoundURL.Trim() != "")
					btnPlayer.Enabled = true;
				else
					btnPlayer.Enabled = false;
				btnPlayerPause.Enabled = false;
				btnPlayStop.Enabled = false;
				// These are enabled without role checks. Callers run Authorizationed afterwards to
				// narrow them.
				hjBaseButton1.Enabled = true;
				hjBaseButton2.Enabled = true;
				hjBaseButton7.Enabled = true;
				hjBaseButton3.Enabled = true;
			}
		}
		#endregion

		#region 转移留言
		/// <summary>
		/// Opens the transfer dialog for the selected row and, on OK, appends the transfer text it
		/// returns to the content box.
		/// </summary>
		private void hjBaseButton2_Click(object sender, System.EventArgs e)
		{
			if (_selectedRow != null)
			{
				FrmMoveLeaveWord f = new FrmMoveLeaveWord(_selectedRow);
				if (f.ShowDialog() == DialogResult.OK)
				{
					this.webLeaveWord.Text += f.MoveText;
				}

				f.Dispose();
				f = null;
			}
		}
		#endregion

		#region 删除留言
		/// <summary>
		/// Asks for confirmation, then shows a progress bar and disables the section until
		/// LeaveWordDeletedCompleted arrives.
		/// </summary>
		private void hjBaseButton3_Click(object sender, System.EventArgs e)
		{
			if (this._selectedRow != null)
			{
				if (HJCommon.Helper.MsgBoxHelper.ShowYesNoQuestion(ResourceHelper.Instance.GetString("SMainUILeaveWordDelete")) == DialogResult.Yes)
				{
					this.OpenDeletePrograssBar(120, false);
					this.Section.SectionControl.Enabled = false;
					BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordDelete(this._selectedRow.ID);
				}
			}
		}

		/// <summary>
		/// Re-enables the section before checking the result, so both success and failure return
		/// the UI to use.
		/// </summary>
		private void IhjBusinessControl_LeaveWordDeletedCompleted(string errMsg, string ID)
		{
			this.ClosePrograssBar();
			this.Section.SectionControl.Enabled = true;
			if (errMsg != "")
				MsgBoxHelper.ShowErrorMessage(errMsg);
			else
			{
				DataSetLeaveWord.LeaveWordRow row = DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.FindByID(ID);
				// The grid position is captured before the row is deleted, so the grid can
				// reactivate the same index. It then calls the selection handler to rebind the
				// details for that row.
				int index = this.DataGrid.ActiveRow.Index;
				if (row != null)
					row.Delete();
				this.DataGrid.ActiveCurrentRow(index);
				this.DataGrid_AfterSelectChange(null, null);
			}
		}
		#endregion

		#region 回复留言
		/// <summary>
		/// Opens or reuses the single reply window. If the window is hidden, it is loaded with the
		/// selected message and shown. If it is open for the same message, it is only restored and
		/// focused.
		/// </summary>
		private void hjBaseButton1_Click(object sender, System.EventArgs e)
		{
			if (this._selectedRow != null)
				if (sendMail.Visible)
				{
					// If the window holds a draft for another message, it is minimised while the
					// user is asked to discard it. Yes reloads it with the selected message. No
					// keeps the old draft. Either way it is restored afterwards.
					if (sendMail.ID != _selectedRow.ID)
					{
						sendMail.WindowState = FormWindowState.Minimized;
						if (HJCommon.Helper.MsgBoxHelper.ShowYesNoQuestion("还存在未发送的留言回复，是否放弃?") == DialogResult.Yes)
							sendMail.SetNewLeaveWord(_selectedRow.ID, _selectedRow.Email, _selectedRow.Subject, _selectedRow.Content);
					}

					sendMail.WindowState = FormWindowState.Normal;
					sendMail.Focus();
				}
				else
				{
					sendMail.SetNewLeaveWord(_selectedRow.ID, _selectedRow.Email, _selectedRow.Subject, _selectedRow.Content);
					sendMail.WindowState = FormWindowState.Normal;
					sendMail.Visible = true;
					sendMail.Focus();
				}
			else
				MsgBoxHelper.ShowErrorMessage("未选中任何行！");
		}
		#endregion

		#region 回复留言广播
		/// <summary>
		/// Applies a reply broadcast from elsewhere: the row stores the long-format date and gains
		/// the remark, while the labels show the short-format date and the responder's name.
		/// </summary>
		private void IhjBusinessControl_BroadCastLeaveWordResponsed(string ID, string responseOpID, string responseDate, string respsoneRemark)
		{
			DataSetLeaveWord.LeaveWordRow row = DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.FindByID(ID);
			responseDate = FunctionUtility.Instance.FormatLongDateTime(responseDate);

			if (row != null)
			{
				row.ResponseDate = responseDate;
				row.LeaveRemark += respsoneRemark;
			}
			if (this._selectedRow != null && row != null && row.ID == this._selectedRow.ID)
			{
				this.lblResponseDate.Text = FunctionUtility.Instance.FormatShortDateTime(responseDate);
				this.lblResponseOpName.Text = HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(responseOpID);
			}
		}
		#endregion

		#region 刷新界面恢复
		/// <summary>
		/// 刷新界面恢复
		/// </summary>
		public override void ResumeSelf()
		{
			// Refreshes the view after the section is shown again: it clears the chat key, selects
			// the first row if there is one, and rebuilds the content, button states and current
			// tab.
			base.ResumeSelf();
			this.historyChatRecord1.SNID = "";
			if (this.DataGrid.Rows.Count > 0)  
			{
				this.DataGrid.ActiveRow = this.DataGrid.Rows[0];
				this.DataGrid.Rows[0].Selected = true;
			}
			else
				this._selectedRow = null;
			this.BindLeaveContent();
			ChangeControlState();
			Authorizationed();
			this.leaveWordResponse.ResetText();
			if (this.hjTabControl1 != null && this.hjTabControl1.SelectedTab != null)
			{
				if (this.hjTabControl1.SelectedTab.Index == 2 || this.hjTabControl1.SelectedTab.Index == 3 || this.hjTabControl1.SelectedTab.Index == 4)
					BindVisitorInfor();
				if (this.hjTabControl1.SelectedTab.Index == 5 && this._selectedRow != null)
					historyChatRecord1.SNID = this._selectedRow.SNID;
				if (this.hjTabControl1.SelectedTab.Index == 1 && this._selectedRow != null)
					leaveWordResponse.ID = this._selectedRow.ID;
			}
		}
		#endregion

		/// <summary>
		/// On success, records the reply on the local row with the current user as receiver. For
		/// the selected message, it also appends the remark text and updates the labels.
		/// </summary>
		private void IhjBusinessControl_LeaveWordResponseCompleted(string errMsg, string ID, string responseDate, string respsoneRemark)
		{
			if (errMsg != "")
				MsgBoxHelper.ShowErrorMessage(errMsg);
			else
			{
				responseDate = FunctionUtility.Instance.FormatLongDateTime(responseDate);
				DataSetLeaveWord.LeaveWordRow row = DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.FindByID(ID);
				if (row != null)
				{
					row.ResponseDate = responseDate;
					row.ReceiveOPID = HJCommon.HJSession.Instance.Credential.UserId;
					row.LeaveRemark += respsoneRemark;
				}

				if (this._selectedRow != null && row != null && row.ID == this._selectedRow.ID)
				{
					this.webLeaveWord.AppendText(respsoneRemark);
					this.lblResponseDate.Text = FunctionUtility.Instance.FormatShortDateTime(responseDate);
					this.lblResponseOpName.Text = HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(HJCommon.HJSession.Instance.Credential.UserId);
				}
			}
		}

		#region 绑定访客信息
		/// <summary>
		/// Clears the three visitor controls, then either requests the visitor file or parses
		/// content already held. The download is requested only when FileContent is empty and
		/// IsDownloading is false. The completion handler sets IsDownloading, so that path is taken
		/// once per row.
		/// </summary>
		private void BindVisitorInfor()
		{
			hjVisiterInfo1.SetVisitorInformation("",false);
			hjSystemInfor1.ParseVisitorSysInfor("",true);
			hjBrowserTrack1.ParseVisitorTrace("");

			if (this._selectedRow != null)
			{
				if (this._selectedRow.FileContent.Length == 0 && !this._selectedRow.IsDownloading)
				{
					Section.SectionControl.Enabled = false;
					this.OpenDownLoadPrograssBar(120, false);
					BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordFileDownload(this._selectedRow.ID, this._selectedRow.FileURL);
				}
				else
				{
					// The content is split into at most three sections by the separator line. A
					// missing section becomes "". For example, "A" + separator + "B" gives visitor
					// "A", system "B" and browse track "".
					_selectedRow.FileContent = _selectedRow.FileContent.Replace("浏览时间", "浏览");
					string[] tempArr = Regex.Split(_selectedRow.FileContent, space);
					hjVisiterInfo1.SetVisitorInformation(GetContentFromArray(tempArr, 0), false);
					hjSystemInfor1.ParseVisitorSysInfor(GetContentFromArray(tempArr, 1), true);
					hjBrowserTrack1.ParseVisitorTrace1(GetContentFromArray(tempArr, 2));
				}
			}
		}
		/// <summary>
		/// Returns the item at index, or "" when the array is too short.
		/// </summary>
		private string GetContentFromArray(string[] items, int index)
		{
			if (items.Length > index)
				return items[index];
			return "";
		}
		#endregion

		#region 跟新访客,客服信息
		/// <summary>
		/// Central selection handler: it resolves the active grid row to a message row, then
		/// refreshes the content, buttons, current tab and read state.
		/// </summary>
		public override void DataGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			base.DataGrid_AfterSelectChange(sender, e);
			if (this.DataGrid.ActiveRow != null)
			{
				this._selectedRow = this.DataGrid.FindRowFromDataView("ID") as DataSetLeaveWord.LeaveWordRow;
				if (_selectedRow != null)
				{
					BindLeaveContent();
			 
					ChangeControlState();
					// Only the selected tab is loaded. The other tabs load when they are selected
					// later, through hjTabControl1_SelectedTabChanged.
					if (this.hjTabControl1.SelectedTab.Index == 2 || this.hjTabControl1.SelectedTab.Index == 3 || this.hjTabControl1.SelectedTab.Index == 4)
						BindVisitorInfor();
					if (this.hjTabControl1.SelectedTab.Index == 5)
						historyChatRecord1.SNID = this._selectedRow.SNID;
					if (this.hjTabControl1.SelectedTab.Index == 1)
						leaveWordResponse.ID = this._selectedRow.ID;
				}

				// Runs after ChangeControlState so the role rules override the unconditional
				// enables made there.
				Authorizationed();
				// Unread messages, with status "0" or empty, are reported as read. The completion
				// sets li_status to "1", so selecting the row again does not resend the request.
				if (this._selectedRow != null && (this._selectedRow.li_status == "0" || this._selectedRow.li_status == string.Empty))
					BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordReaderChanged(this._selectedRow.ID);			
			}
			else
			{
				// With no active row, all detail views are cleared and every button is disabled.
				this._selectedRow = null;
				this.webLeaveWord.Text = "";
				ChangeControlState();
				hjVisiterInfo1.SetVisitorInformation("",false);
				hjSystemInfor1.ParseVisitorSysInfor("",true);
				hjBrowserTrack1.ParseVisitorTrace("");
				leaveWordResponse.ResetText();
			}
		}
		#endregion
		#endregion
        
		/// <summary>
		/// Shows a download or delete progress bar that matches the chat-history request. For any
		/// other command type the section is still disabled, but no bar is shown.
		/// </summary>
		private void historyChatRecord1_BeginRequest(string workName, RequestCommandType commandType, int timeOutSecond)
		{
			this.historyChatRecord1.IsOverTime = false;
			switch(commandType)
			{
				case RequestCommandType.下载数据:
					this.OpenDownLoadPrograssBar(timeOutSecond);
					break;
				case RequestCommandType.删除数据:
					this.OpenDeletePrograssBar(timeOutSecond);
					break;
			}

			this.Section.SectionControl.Enabled = false;
		}

		private void historyChatRecord1_EndRequest(string errMsg)
		{
			this.historyChatRecord1.IsOverTime = false;
			this.ClosePrograssBar();
			this.Section.SectionControl.Enabled = true;
		}

		/// <summary>
		/// Re-enables the UI and closes the bar before the timeout check, so a reply that arrives
		/// after a timeout is dropped without leaving the section disabled.
		/// </summary>
		private void IhjBusinessControl_LeaveWordFileDownloadCompleted(string errMsg, string ID, string fileContent)
		{
			this.Section.SectionControl.Enabled = true;
			this.ClosePrograssBar();
			if (this.IsOverTime)
				return;
			if (errMsg != "")
				HJCommon.Helper.MsgBoxHelper.ShowErrorMessage(errMsg);
			else
				if (this._selectedRow != null)
				{
					// The content is stored on whichever row is selected when the reply arrives.
					// IsDownloading then makes BindVisitorInfor parse it instead of downloading
					// again.
					this._selectedRow.FileContent = fileContent;
					_selectedRow.IsDownloading = true;
					BindVisitorInfor();
				}
		}

		/// <summary>
		/// Loads data for the newly selected tab when a message is selected. Any exception during
		/// loading is swallowed.
		/// </summary>
		private void hjTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			try
			{
				if (this._selectedRow != null)
				{
					if (this.hjTabControl1.SelectedTab.Index == 2 || this.hjTabControl1.SelectedTab.Index == 3 || this.hjTabControl1.SelectedTab.Index == 4)
						BindVisitorInfor();
					if (this.hjTabControl1.SelectedTab.Index == 5 && this._selectedRow != null)
						historyChatRecord1.SNID = this._selectedRow.SNID;
					if (this.hjTabControl1.SelectedTab.Index == 1 && this._selectedRow != null)
						leaveWordResponse.ID = this._selectedRow.ID;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Routes the Delete key through the delete button only while it is enabled, so the
		/// selection and role rules still apply.
		/// </summary>
		private void hjRichDataGrid1_DeletePressKeyUp(KeyEventArgs e)
		{
			if (this.hjBaseButton3.Enabled)
				hjBaseButton3_Click(null, null);
		}

		#region 播放、暂停、停止
		/// <summary>
		/// Switches the buttons to the playing state before sending the sound URL to the player.
		/// </summary>
		private void btnPlayer_Click(object sender, System.EventArgs e)
		{
			if (this._selectedRow != null && this._selectedRow.SoundURL.Length > 0)
			{
				this.btnPlayer.Enabled = false;
				this.btnPlayerPause.Enabled = true;
				this.btnPlayStop.Enabled = true;
				PlaySound(this._selectedRow.SoundURL);
			}
		}

		#region flashPlay面板初始化
		/// <summary>
		/// flashPlay面板初始化
		/// </summary>
		private void initFlashPlay()
		{
			// Loads the player movie from the flash folder under the application's startup path.
			// The player reports its status back through FSCommand.
			axShockwaveFlash1.Movie = Application.StartupPath + "\\flash\\httpPlay_cs.swf"; 
			axShockwaveFlash1.Play(); 
			axShockwaveFlash1.FSCommand += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEventHandler(axShockwaveFlash1_FSCommand);
		}
		#endregion

		#region 播放音频文件
		/// <summary>
		/// 播放音频文件
		/// </summary>
		/// <param name="playUrl">音频文件路径</param>
		private void PlaySound(string playUrl)
		{
			// Sends an init command that carries the URL. Playback starts only when FSCommand
			// reports that initialisation is complete. DoEvents lets the control process the
			// message before the handler returns.
			axShockwaveFlash1.SetVariable("infos","init|"+playUrl+",media.example");//设置参数
			Application.DoEvents();
		}
		#endregion

		#region 暂停播放音频文件
		/// <summary>
		/// 暂停播放音频文件
		/// </summary>
		public void PlayerPause()
		{
			axShockwaveFlash1.SetVariable("infos","pause");
		}
		#endregion

		/// <summary>
		/// Play stays available to resume and stop stays available. Pause is disabled until
		/// playback resumes.
		/// </summary>
		private void btnPlayerPause_Click(object sender, System.EventArgs e)
		{
			this.btnPlayer.Enabled = true;
			this.btnPlayerPause.Enabled = false;
			this.btnPlayStop.Enabled = true;

			PlayerPause();
		}

		/// <summary>
		/// A real click (non-null sender) also sends the stop command through PlayerStop.
		/// PlayerStop calls back with a null sender, which ends the exchange.
		/// </summary>
		private void btnPlayStop_Click(object sender, System.EventArgs e)
		{
			this.btnPlayer.Enabled = true;
			this.btnPlayerPause.Enabled = false;
			this.btnPlayStop.Enabled = false;

			if (sender != null)
				PlayerStop();
		}

		#region flashPlay通信事件
		/// <summary>
		/// flashPlay通信事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void axShockwaveFlash1_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
		{
			// Logs every player message. An args string containing "初始化完成" triggers the play
			// command. "播放停止" or "没有找到媒体" both run PlayerStop, which returns the buttons to the
			// stopped state.
			HJCommon.Helper.LogHelp.Loghelp.trace( "flashPlay消息： \r\n\t ---------- comm ------ \r\n" + e.command + "\r\n\t----------args --------\r\n"+e.args);
			if (e.args.IndexOf("初始化完成") != -1)
				axShockwaveFlash1.SetVariable("infos","play");
			else if (e.args.IndexOf("播放停止") != -1)
				PlayerStop();
			else if (e.args.IndexOf("没有找到媒体") != -1)
				PlayerStop();
		}
		#endregion
		#endregion
		#region 改成从服务器的方式获取
		/// <summary>
		/// Every successful reply is added to the local response table, but appended to the response
		/// tab only when that tab is showing its message. The date is written to the message the
		/// reply belongs to.
		/// </summary>
		private void IhjBusinessControl_LeaveWordNewResponseCompleted(string errMsg, string ID, string leaveWordID, string responseDate, string responseSubject, string responseContent)
		{
			if (errMsg != "")
			{
				MsgBoxHelper.ShowErrorMessage(errMsg);
				return;
			}
			DatasetLeaveWordResponse.LeaveWordResponseRow row = DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse.LeaveWordResponse.NewLeaveWordResponseRow();
			row.ID = ID;
			row.LeaveWordID = leaveWordID;
			// Stored in short format, and the same short format is written to the parent message's
			// ResponseDate below.
			row.ResponseDate = FunctionUtility.Instance.FormatShortDateTime(responseDate);
			row.ResponseSubject = responseSubject;
			row.ResponseContent = responseContent;
			row.OperatorName = HJCommon.HJSession.Instance.Credential.Name;

			DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse.LeaveWordResponse.AddLeaveWordResponseRow(row);
			if (this.hjTabControl1.SelectedTab.Index == 1 && this._selectedRow != null && this._selectedRow.ID == leaveWordID)
				leaveWordResponse.AppendLeaveWordResponse(row);
			DataSetLeaveWord.LeaveWordRow wordRow = DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.FindByID(leaveWordID);
			if (wordRow != null)
				wordRow.ResponseDate = FunctionUtility.Instance.FormatShortDateTime(responseDate);
		}

		private void IhjBusinessControl_BroadCastLeaveWordResponseAdded(HJCommon.DataAccess.DatasetLeaveWordResponse.LeaveWordResponseRow newRow)
		{
			// Broadcast rows are shown only while the response tab shows their message; they are not
			// stored locally here.
			if (this.hjTabControl1.SelectedTab.Index == 1 && this._selectedRow != null && newRow.LeaveWordID == this._selectedRow.ID)
				leaveWordResponse.AppendLeaveWordResponse(newRow);
		}

		/// <summary>
		/// Only download requests from the reply list open a progress bar. The section is disabled
		/// until leaveWordResponse_EndRequest.
		/// </summary>
		private void leaveWordResponse_BeginRequest(string workName, RequestCommandType commandType, int timeOutSecond)
		{
			this.historyChatRecord1.IsOverTime = false;
			switch(commandType)
			{
				case RequestCommandType.下载数据:
					this.OpenDownLoadPrograssBar(timeOutSecond);
					break;
			}

			this.Section.SectionControl.Enabled = false;
		}

		private void leaveWordResponse_EndRequest(string errMsg)
		{
			this.ClosePrograssBar();
			this.Section.SectionControl.Enabled = true;
		}

		/// <summary>
		/// A timed-out progress bar would otherwise leave the section disabled.
		/// </summary>
		private void FrmLeaveWord_PrograssBarOverTime(Control control)
		{
			this.Section.SectionControl.Enabled = true;
		}
		#endregion

		/// <summary>
		/// 留言已读设置
		/// </summary>
		/// <param name="errMsg"></param>
		/// <param name="ID"></param>
		private void IhjBusinessControl_LeaveWordChangeReaderCompleted(string errMsg, string ID)
		{
			// Marks the local row as read whatever errMsg contains. It then copies the Name
			// attribute of the State item whose id matches the new status into LeaveStatus. For
			// status "1" the query is //State/Item[@id='1']. Lookup failures leave LeaveStatus
			// unchanged.
			DataSetLeaveWord.LeaveWordRow row = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.FindByID(ID);
			if (row != null)
			{
				row.li_status = "1";
				try
				{
					XmlNode node = HJCommon.Helper.XmlHelper.Instance.XmlLeaveword.SelectSingleNode(string.Format("//State/Item[@id='{0}']", row.li_status));
					if (node != null)
						row.LeaveStatus = node.Attributes["Name"].Value.ToString();
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Cancels the close and hides the window instead, so the instance and any unsent draft
		/// survive for hjBaseButton1_Click to reuse.
		/// </summary>
		private void sendMail_Closing(object sender, CancelEventArgs e)
		{
			this.sendMail.Visible = false;
			e.Cancel = true;
		}
	}
}

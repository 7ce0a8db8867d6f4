/*
 * Shows chat records: a paged grid of locally cached records on top and a six-tab detail pane
 * below. Selecting a row or switching tab decides what the pane loads. Tabs 0–3 share one chat
 * file, split by a dashed separator into visitor info, system info, trace and chat body. Tab 4
 * hands the record's SNID to the history control, and tab 5 loads or requests the client card.
 * Server work runs asynchronously and finishes in handlers subscribed in Load, which write results
 * into the shared data tables and refresh the pane; Subject must be set before Load runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;

using HJCommon;
using HJCommon.Communication;
using HJCommon.Helper;
using HJMainUI.HJOutLook;
using System.Data;
using HJMainUI.HJControls;
using HJMainUI.CommonClass;
using System.Text.RegularExpressions;
using HJMainUI.SectionClientManage;
using HJCommon.DataAccess;
namespace HJMainUI.SectionChatRecord
{
	/// <summary>
	/// 主窗口，由Section调用
	/// </summary>
	public class FrmChatRecordMain : OutLookViewbase
	{
		#region 构造函数
		public FrmChatRecordMain()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The caption comes from the resource table, not from the designer.
			this.Caption = ResourceHelper.Instance.GetString("SMainUIChatRecordSection");
			// clientInfo is created inside InitializeComponent, so it can only be reset after that
			// call.
			clientInfo.Reset();
		}
		#endregion

		#region 公共属性
		public override IOutLookSubject Subject
		{
			set
			{
				base.Subject = value;
				// The `as` cast leaves subject null if the value is not a ChatRecordSubject. Load
				// and the client-card paths then fail when they reach subject.ActiveView.
				subject = value as ChatRecordSubject;
			}
		}
		#endregion
	
		#region 私有属性
		/// <summary>
		/// 当前选中的记录Row
		/// </summary>
		private DataSetChatRecords.ChatRecordsRow SelectedRecordRow
		{
			get
			{
				// The selected row is found through the grid's cr_id key. The result is null when
				// nothing is selected or the row is not a ChatRecordsRow, and every caller checks
				// for that null.
				return this.pageDataGrid.hjRichDataGrid1.FindRowFromDataTable(new string[]{"cr_id"}) as DataSetChatRecords.ChatRecordsRow;
			}
		}
		#endregion

		#region 释放资源
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // This is the standard designer dispose: it releases components, then lets the base
            // class dispose the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

		#region Windows 窗体设计器生成的代码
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
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmChatRecordMain));
            this.ultraTabPageChatContent = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnDeleteRecord = new HJMainUI.HJControls.HJDeleteButton();
            this.pnlContent = new HJMainUI.HJControls.HJPanel();
            this.btnSaveRecord = new HJMainUI.HJControls.HJBaseButton();
            this.pnlWebBrowser = new System.Windows.Forms.Panel();
            this.btnAddRemark = new HJMainUI.HJControls.HJBaseButton();
            this.hjRemindLabel1 = new HJMainUI.HJControls.HJRemindLabel();
            this.ultraTabPageVisitorInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageSystemInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageTrace = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageHistoryChatRecord = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageClientInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.clientInfo = new HJMainUI.SectionClientManage.ClientInfor();
            this.splitter = new System.Windows.Forms.Splitter();
            this.hjRichPanel1 = new HJMainUI.HJControls.HJRichPanel();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.pnlTop = new HJMainUI.HJControls.HJPanel();
            this.pnlBottom = new HJMainUI.HJControls.HJPanel();
            this.hjTabControl = new HJMainUI.HJControls.HJTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.ultraTabPageChatContent.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ultraTabPageClientInfo.SuspendLayout();
            this.panel2.SuspendLayout();
            this.hjRichPanel1.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjTabControl)).BeginInit();
            this.hjTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageChatContent
            // 
            this.ultraTabPageChatContent.Controls.Add(this.btnDeleteRecord);
            this.ultraTabPageChatContent.Controls.Add(this.pnlContent);
            this.ultraTabPageChatContent.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageChatContent.Name = "ultraTabPageChatContent";
            this.ultraTabPageChatContent.Size = new System.Drawing.Size(702, 219);
            // 
            // btnDeleteRecord
            // 
            this.btnDeleteRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDeleteRecord.Appearance = appearance1;
            this.btnDeleteRecord.AwokeInfor = null;
            this.btnDeleteRecord.ControlContainer = null;
            this.btnDeleteRecord.DefaultProperty = true;
            this.btnDeleteRecord.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDeleteRecord.HotTrackAppearance = appearance2;
            this.btnDeleteRecord.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnDeleteRecord.IsAwoke = true;
            this.btnDeleteRecord.Location = new System.Drawing.Point(612, 84);
            this.btnDeleteRecord.Name = "btnDeleteRecord";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDeleteRecord.PressedAppearance = appearance3;
            this.btnDeleteRecord.ShowFocusRect = false;
            this.btnDeleteRecord.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteRecord.SupportThemes = false;
            this.btnDeleteRecord.TabIndex = 4;
            this.btnDeleteRecord.Text = "删除";
            this.btnDeleteRecord.Click += new System.EventHandler(this.btnDeleteRecord_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.btnSaveRecord);
            this.pnlContent.Controls.Add(this.pnlWebBrowser);
            this.pnlContent.Controls.Add(this.btnAddRemark);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(702, 219);
            this.pnlContent.TabIndex = 5;
            // 
            // btnSaveRecord
            // 
            this.btnSaveRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance4.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnSaveRecord.Appearance = appearance4;
            this.btnSaveRecord.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.btnSaveRecord.ControlContainer = null;
            this.btnSaveRecord.DefaultProperty = true;
            this.btnSaveRecord.FlatMode = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnSaveRecord.HotTrackAppearance = appearance5;
            this.btnSaveRecord.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnSaveRecord.Location = new System.Drawing.Point(612, 52);
            this.btnSaveRecord.Name = "btnSaveRecord";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnSaveRecord.PressedAppearance = appearance6;
            this.btnSaveRecord.ShowFocusRect = false;
            this.btnSaveRecord.Size = new System.Drawing.Size(80, 24);
            this.btnSaveRecord.SupportThemes = false;
            this.btnSaveRecord.TabIndex = 1;
            this.btnSaveRecord.Text = "保存记录";
            this.btnSaveRecord.Click += new System.EventHandler(this.btnSaveRecord_Click);
            // 
            // pnlWebBrowser
            // 
            this.pnlWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWebBrowser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlWebBrowser.Location = new System.Drawing.Point(4, 4);
            this.pnlWebBrowser.Name = "pnlWebBrowser";
            this.pnlWebBrowser.Size = new System.Drawing.Size(598, 212);
            this.pnlWebBrowser.TabIndex = 0;
            // 
            // btnAddRemark
            // 
            this.btnAddRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnAddRemark.Appearance = appearance7;
            this.btnAddRemark.ControlContainer = null;
            this.btnAddRemark.DefaultProperty = true;
            this.btnAddRemark.FlatMode = true;
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnAddRemark.HotTrackAppearance = appearance8;
            this.btnAddRemark.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnAddRemark.Location = new System.Drawing.Point(612, 20);
            this.btnAddRemark.Name = "btnAddRemark";
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnAddRemark.PressedAppearance = appearance9;
            this.btnAddRemark.ShowFocusRect = false;
            this.btnAddRemark.Size = new System.Drawing.Size(80, 24);
            this.btnAddRemark.SupportThemes = false;
            this.btnAddRemark.TabIndex = 0;
            this.btnAddRemark.Text = "添加备注";
            this.btnAddRemark.Click += new System.EventHandler(this.btnAddRemark_Click);
            // 
            // ultraTabPageVisitorInfo
            // 
            this.ultraTabPageVisitorInfo.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageVisitorInfo.Name = "ultraTabPageVisitorInfo";
            this.ultraTabPageVisitorInfo.Size = new System.Drawing.Size(702, 219);
            // 
            // ultraTabPageSystemInfo
            // 
            this.ultraTabPageSystemInfo.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageSystemInfo.Name = "ultraTabPageSystemInfo";
            this.ultraTabPageSystemInfo.Size = new System.Drawing.Size(702, 219);
            // 
            // ultraTabPageTrace
            // 
            this.ultraTabPageTrace.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageTrace.Name = "ultraTabPageTrace";
            this.ultraTabPageTrace.Size = new System.Drawing.Size(702, 219);
            // 
            // ultraTabPageHistoryChatRecord
            // 
            this.ultraTabPageHistoryChatRecord.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageHistoryChatRecord.Name = "ultraTabPageHistoryChatRecord";
            this.ultraTabPageHistoryChatRecord.Size = new System.Drawing.Size(702, 219);
            // 
            // ultraTabPageClientInfo
            // 
            this.ultraTabPageClientInfo.Controls.Add(this.panel2);
            this.ultraTabPageClientInfo.Controls.Add(this.splitter);
            this.ultraTabPageClientInfo.Controls.Add(this.hjRichPanel1);
            this.ultraTabPageClientInfo.Location = new System.Drawing.Point(1, 20);
            this.ultraTabPageClientInfo.Name = "ultraTabPageClientInfo";
            this.ultraTabPageClientInfo.Size = new System.Drawing.Size(702, 219);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.clientInfo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(702, 192);
            this.panel2.TabIndex = 0;
            // 
            // clientInfo
            // 
            this.clientInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientInfo.Enabled = false;
            this.clientInfo.Location = new System.Drawing.Point(0, 0);
            this.clientInfo.Name = "clientInfo";
            this.clientInfo.Size = new System.Drawing.Size(702, 192);
            this.clientInfo.TabIndex = 0;
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter.Enabled = false;
            this.splitter.Location = new System.Drawing.Point(0, 192);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(702, 3);
            this.splitter.TabIndex = 2;
            this.splitter.TabStop = false;
            // 
            // hjRichPanel1
            // 
            this.hjRichPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjRichPanel1.BorderWidth = 1;
            this.hjRichPanel1.Controls.Add(this.hjBaseButton1);
            this.hjRichPanel1.Controls.Add(this.hjRemindLabel1);
            this.hjRichPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjRichPanel1.Location = new System.Drawing.Point(0, 195);
            this.hjRichPanel1.Name = "hjRichPanel1";
            this.hjRichPanel1.RichBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjRichPanel1.Size = new System.Drawing.Size(702, 24);
            this.hjRichPanel1.TabIndex = 3;
            // 
            // hjBaseButton1
            // 
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance10.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton1.Appearance = appearance10;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.DefaultProperty = true;
            this.hjBaseButton1.Enabled = false;
            this.hjBaseButton1.FlatMode = true;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton1.HotTrackAppearance = appearance11;
            this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton1.Location = new System.Drawing.Point(16, 0);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton1.PressedAppearance = appearance12;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new System.Drawing.Size(75, 24);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 2;
            this.hjBaseButton1.Text = "保存修改";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
            // 
            // hjRemindLabel1
            // 
            this.hjRemindLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hjRemindLabel1.AwokeFeed = true;
            this.hjRemindLabel1.IsError = false;
            this.hjRemindLabel1.Location = new System.Drawing.Point(100, 4);
            this.hjRemindLabel1.Name = "hjRemindLabel1";
            this.hjRemindLabel1.Size = new System.Drawing.Size(360, 16);
            this.hjRemindLabel1.TabIndex = 5;
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(704, 220);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.hjTabControl);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 230);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(704, 280);
            this.pnlBottom.TabIndex = 1;
            // 
            // hjTabControl
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.White;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.hjTabControl.ActiveTabAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(245)))));
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjTabControl.Appearance = appearance14;
            this.hjTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.hjTabControl.Controls.Add(this.ultraTabPageChatContent);
            this.hjTabControl.Controls.Add(this.ultraTabPageVisitorInfo);
            this.hjTabControl.Controls.Add(this.ultraTabPageTrace);
            this.hjTabControl.Controls.Add(this.ultraTabPageHistoryChatRecord);
            this.hjTabControl.Controls.Add(this.ultraTabPageSystemInfo);
            this.hjTabControl.Controls.Add(this.ultraTabPageClientInfo);
            this.hjTabControl.DefaultProperty = true;
            this.hjTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hjTabControl.Location = new System.Drawing.Point(0, 0);
            this.hjTabControl.Name = "hjTabControl";
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjTabControl.SelectedTabAppearance = appearance15;
            this.hjTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.hjTabControl.Size = new System.Drawing.Size(704, 240);
            this.hjTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.OneNote;
            this.hjTabControl.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.hjTabControl.TabIndex = 1;
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjTabControl.TabListButtonAppearance = appearance16;
            this.hjTabControl.TabPadding = new System.Drawing.Size(5, 1);
            ultraTab1.TabPage = this.ultraTabPageChatContent;
            ultraTab1.Text = "对话内容";
            ultraTab2.TabPage = this.ultraTabPageVisitorInfo;
            ultraTab2.Text = "访客信息";
            ultraTab3.TabPage = this.ultraTabPageSystemInfo;
            ultraTab3.Text = "系统信息";
            ultraTab4.TabPage = this.ultraTabPageTrace;
            ultraTab4.Text = "浏览轨迹";
            ultraTab5.TabPage = this.ultraTabPageHistoryChatRecord;
            ultraTab5.Text = "历史对话记录";
            ultraTab6.TabPage = this.ultraTabPageClientInfo;
            ultraTab6.Text = "客户名片";
            this.hjTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.hjTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.hjTabControl_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(702, 219);
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjhSplitButton1.BottomControl = this.pnlBottom;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 220);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(704, 10);
            this.hjhSplitButton1.TabIndex = 2;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.pnlTop;
            // 
            // FrmChatRecordMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(704, 470);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.pnlBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmChatRecordMain";
            this.Load += new System.EventHandler(this.FrmChatRecordMain_Load);
            this.ultraTabPageChatContent.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ultraTabPageClientInfo.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.hjRichPanel1.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjTabControl)).EndInit();
            this.hjTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region 事件过程
		/// <summary>
		/// 窗口载入
		/// </summary>
		private void FrmChatRecordMain_Load(object sender, System.EventArgs e)
		{
            // The grid is built here instead of in InitializeComponent. Everything that touches
            // pageDataGrid or DataGrid therefore works only after Load has run, which is why the
            // tab handler checks DataGrid for null.
            this.pageDataGrid = new HJPageDataGrid();
			//创建并绑定DataGrid
			this.pageDataGrid.hjRichDataGrid1.TableName = "DataGridChatRecord";
			this.pageDataGrid.hjRichDataGrid1.Create();
			// The grid binds straight to the shared LocalChatRecords table. Rows the completion
			// handlers change or delete show up in the grid without a rebind.
			this.pageDataGrid.hjRichDataGrid1.DataSource = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords;
			// defaultSort orders the view by cr_req_time descending, so the latest requests come
			// first.
			HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.DefaultView.Sort = defaultSort;
			this.pnlTop.Controls.Add(this.pageDataGrid);
			this.pageDataGrid.Dock = DockStyle.Fill;
			// Registering the grid and the pager with the base view lets base-class code drive
			// selection, which is what calls DataGrid_AfterSelectChange.
			this.DataGrid = this.pageDataGrid.hjRichDataGrid1;
            this.PageGrid = this.pageDataGrid;
			// The Delete key reuses btnDeleteRecord_Click through
			// hjRichDataGrid1_DeletePressKeyUp.
			this.pageDataGrid.hjRichDataGrid1.DeletePressKeyUp += new DeletePressKeyUpEventHandler(this.hjRichDataGrid1_DeletePressKeyUp);
			
			//
			webBrowser = new HJWebbrowser();
			// The browser sits in pnlWebBrowser, next to the three buttons, and fills it.
			pnlWebBrowser.Controls.Add(webBrowser);
			webBrowser.Dock = DockStyle.Fill;
			//
			this.historyChatRecord = new HJMainUI.HJControls.HistoryChatRecord();
			this.ultraTabPageHistoryChatRecord.Controls.Add(this.historyChatRecord);
			this.historyChatRecord.Dock = System.Windows.Forms.DockStyle.Fill;
			// These two events bracket every history request so the form can show a progress bar
			// and lock the section until the request ends.
			this.historyChatRecord.BeginRequest += new BeginRequestInformationFromServerEventHandler(this.historyChatRecord_BeginRequest);
			this.historyChatRecord.EndRequest += new EndRequestInformationFromServerEventHandler(this.historyChatRecord_EndRequest);
			//
			this.visitorInfo = new HJMainUI.HJControls.HJVisiterInfo();
			this.ultraTabPageVisitorInfo.Controls.Add(this.visitorInfo);
			this.visitorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// trackInfo
			// 
			this.trackInfo = new HJMainUI.HJControls.HJBrowserTrack();
			this.ultraTabPageTrace.Controls.Add(this.trackInfo);
			this.trackInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// systemInfo
			// 
			this.systemInfo = new HJMainUI.HJControls.HJSystemInfor();
			this.ultraTabPageSystemInfo.Controls.Add(this.systemInfo);
			this.systemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            this.hjRemindLabel1.Reset();
            #region 事件绑定
            // The business-control events are shared, so the handlers below filter by module or
            // groupid and ignore replies meant for other views.
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyClientInforCompleted += new HJCommon.HJBusiness.ModifyClientInforCompletedEventHandler(this.IhjBusinessControl_ModifyClientInforCompleted);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadChatFileCompleted += new HJCommon.HJBusiness.DownloadChatFileCompletedEventHandler(this.IhjBusinessControl_DownloadChatFileCompleted);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.AddRemarkCompleted += new HJCommon.HJBusiness.AddRemarkCompletedEventHandler(this.IhjBusinessControl_AddRemarkCompleted);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DeleteChatRecordCompleted += new HJCommon.HJBusiness.DeleteChatRecordCompletedEventHandler(this.IhjBusinessControl_DeleteChatRecordCompleted);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadClientInfor += new HJCommon.HJBusiness.DownloadClientInforCompletedEventHandler(IhjBusinessControl_DownloadClientInfor);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnCliectInfoAddResult += new HJCommon.HJBusiness.OnCliectInfoAddResultHandler(IhjBusinessControl_OnCliectInfoAddResult);
            // This line reads subject, so Subject must be assigned before the form loads.
            subject.ActiveView.PrograssBarOverTime += new PrograssOverTimeEventHandler(ActiveView_PrograssBarOverTime);
            #endregion
            #region 权限
            // Tabs 0–4 and the three buttons are each registered with ControlCommandCenter under
            // their own numeric id, which controls their Enabled state. Tab 5, the client card, is
            // not registered here.
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl.Tabs[0], ControlStateEnum.Enabled, 41);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl.Tabs[1], ControlStateEnum.Enabled, 42);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl.Tabs[2], ControlStateEnum.Enabled, 43);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl.Tabs[3], ControlStateEnum.Enabled, 44);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl.Tabs[4], ControlStateEnum.Enabled, 45);
            ControlCommandCenter.Instance.ChangeControlState(this.btnAddRemark, ControlStateEnum.Enabled, 46);
            ControlCommandCenter.Instance.ChangeControlState(this.btnSaveRecord, ControlStateEnum.Enabled, 47);
            ControlCommandCenter.Instance.ChangeControlState(this.btnDeleteRecord, ControlStateEnum.Enabled, 48);
            // Delete stays hidden unless the current role is 系统管理员.
            // Instance_CurrentUserRoleChanged repeats this check whenever the role changes.
            this.btnDeleteRecord.Visible = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
            FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
            #endregion
        }
		/// <summary>
		/// 记录选择改变，更新底部记录
		/// </summary>
		public override void DataGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			// Clearing the flag first means the tab-4 and tab-5 branches leave tabs 0–3 marked
			// stale. Switching back to one of those tabs then triggers a re-parse.
			isBottomParsed = false;
			DataSetChatRecords.ChatRecordsRow row = this.SelectedRecordRow;

            // The previous record's client card is dropped, so clientInfoRow is null until a
            // matching client row is found or downloaded.
            clientInfoRow = null;
            clientInfo.Reset();
            hjRemindLabel1.Reset();
			if(row	== null)
			{
				// With no selection, the history control and all four parsed tabs are cleared;
				// ParseChatFile("") blanks the browser and the info controls.
				historyChatRecord.SNID = "";
				ParseChatFile("");
			}
			else if(hjTabControl.SelectedTab.Index == 4)//第五个Tab，历史记录
			{
				historyChatRecord.SNID = row.cr_snid;
			}
            else if (hjTabControl.SelectedTab.Index == 5)
            {
                if (this.SelectedRecordRow != null)
                {
                    // The handler is detached while a row is loaded into clientInfo, so changes
                    // raised during that load don't reach clientInfo_CheckValueChanged. Detaching
                    // before re-attaching also keeps it subscribed only once.
                    clientInfo.CheckValueChanged -= new CheckValueChangedEventHandler(clientInfo_CheckValueChanged);
                    clientInfo.Enabled = true;
                    // The local client cache is searched by SNID. Only an exact single match is
                    // used; zero or several matches both fall through to a server request.
                    System.Data.DataRow[] clientInfoRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.SNIDColumn.ColumnName + "='" + row.cr_snid + "'");
                    if (clientInfoRows.Length == 1)
                    {
                        clientInfoRow = clientInfoRows[0] as DataSetClientInfor.ClientInforRow;
                        clientInfo.ClientInforRow = clientInfoRow;
                    }
                    else
                    {
                        // The request carries the company id, the record's SNID and the module tag
                        // "ClientInfo". The reply arrives in
                        // IhjBusinessControl_DownloadClientInfor, which checks that same tag.
                        MsgPack msg = new MsgPack();
                        msg.commandCode = "9404";
                        msg.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId, row.cr_snid, "ClientInfo" };
                        HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));
                        // The form stays disabled until the reply arrives or the 120-second
                        // progress bar runs out; ActiveView_PrograssBarOverTime re-enables it on
                        // timeout.
                        base.Enabled = false;
                        subject.ActiveView.OpenPrograssBar(HJCommon.Helper.ResourceHelper.Instance.GetString("ClientDownLoadTitle"), HJCommon.Helper.ResourceHelper.Instance.GetString("ClientDownLoadSubject"), HJCommon.Helper.ResourceHelper.Instance.GetString("ClientDownLoadInfor"), 120
                            );
                    }
                    clientInfo.CheckValueChanged += new CheckValueChangedEventHandler(clientInfo_CheckValueChanged);
                }
            }
			else
			{
				// An empty UIFileContent means the file has not been fetched yet. The download
				// shows a 60-second wait, and its completion stores the content in the row, so
				// later selections skip the download.
				if(row.UIFileContent.Length == 0)
				{
					string waiting=HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIDownloadChatRecordDetails");
					
					StartWorking(waiting,60);
                    // The first argument is false. The completion handler returns early only when
                    // its isHistory flag is set.
                    HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadChatFile(false, row.cr_id, row.cr_chat_file);
				}
				else
				{
					ParseChatFile(row.UIFileContent);
				}
			}

            // For 普通客服 the delete button is disabled on every selection change, even though it may
            // already be hidden.
            if (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.普通客服)
            {
                btnDeleteRecord.Enabled = false;
            }
		}
		/// <summary>
		/// 收到添加备注的结果
		/// </summary>
		private void IhjBusinessControl_AddRemarkCompleted(string errMsg, string chatID, string remarkDate)
		{
			//取消等待
			StopWorking();
			// An empty errMsg means success; any other text is shown to the user as it stands.
			if(errMsg != "")
			{
				MsgBoxHelper.ShowErrorMessage(errMsg);
			}
			else
			{
				DataSetChatRecords.ChatRecordsRow row = this.SelectedRecordRow;
				if(row != null)
				{
					// The remark is shown in the cached row only; the server copy is updated by
					// the AddRemark call itself.
					row.UIRemark = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIChatRecordRemark");
					// The remark text is appended to the cached file content after a `<br>`, so
					// reopening the record without downloading again still shows it.
					row.UIFileContent = row.UIFileContent + "<br>";
					row.UIFileContent = row.UIFileContent + this.remarkString;
					// The body is re-extracted from the updated content. With six or more segments
					// it uses segment 5, which is where the remark was appended. Otherwise it uses
					// segment 0, the text before the first separator, which is the whole content
					// when there is no separator.
					this.webBrowser.DocumentText = "<html><meta http-equiv='Content-Type' content='text/html; charset=UTF-8'/><body>"   + Regex.Split(row.UIFileContent, space)[Regex.Split(row.UIFileContent, space).Length < 6 ? 0 : 5]+"</body></html>";
				}
			}
		}
		/// <summary>
		/// 下载聊天文件成功
		/// </summary>
		private void IhjBusinessControl_DownloadChatFileCompleted(string errMsg,bool isHistory, string chatID, string fileContent)
		{
			// Results with isHistory set are left alone here and don't stop the wait started by
			// this form.
			if(isHistory)
			{
				return;
			}
			//取消等待
			StopWorking();

			//9156返回记录页面的地址，取回页面内容
			if(errMsg == "")
				try { fileContent = ChatRecordFile.ReadContent(fileContent); } catch (System.Net.WebException ex) { errMsg = ex.Message; }
			// A WebException from reading the content counts as an error just like a server error,
			// so both paths end in the same message box.
			if(errMsg == "")
			{
                string wherePath = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.cr_idColumn.ColumnName;
                string strWhere;
                System.Data.DataRow[] rows;

				// Both caches are updated for the same cr_id, so the record is found already
				// loaded whether it is later opened from the main table or the history table.
				strWhere= wherePath + " = " + "'" + chatID + "'";
                rows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.Select(strWhere);
                foreach (System.Data.DataRow temp in rows)
                {
                    DataSetChatRecords.ChatRecordsRow row = (DataSetChatRecords.ChatRecordsRow)temp;
                    row.UIFileContent = fileContent;
                }

                strWhere = wherePath + " = " + "'" + chatID + "'";
                rows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.Select(strWhere);
                foreach (System.Data.DataRow temp in rows)
                {
                    DataSetChatRecords.ChatRecordsRow row = (DataSetChatRecords.ChatRecordsRow)temp;
                    row.UIFileContent = fileContent;
                }

				// The freshly fetched content is parsed even if the selection has since moved. No
				// check compares chatID with the current row.
				ParseChatFile(fileContent);
			}
			else
			{
				MsgBoxHelper.ShowErrorMessage(errMsg);
			}
		}
		/// <summary>
		/// 收到服务器发来的删除记录的信息
		/// </summary>
		private void IhjBusinessControl_DeleteChatRecordCompleted(string errMsg, string delRecordID)
		{
			// The wait is stopped on both success and failure, before any message box is shown.
			StopWorking();
			if(errMsg == "")
			{
                //删除本地Table中删除过后保留的数据
				DataSetChatRecords.ChatRecordsRow row;

                // The record is removed from the history cache and the main cache. A missing row
                // in either one is simply skipped.
                row = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.FindBycr_id(delRecordID);
				if(row != null)
				{
					row.Delete();
				}

                row = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.FindBycr_id(delRecordID);
				if(row != null)
				{
					row.Delete();
				}
				//删除记录后底部两个更新
				this.DataGrid_AfterSelectChange(null,null);
			}
			else
			{
				MsgBoxHelper.ShowErrorMessage(errMsg);
			}
		}
		/// <summary>
		/// 分析记录文件，并渲染
		/// </summary>
		/// <param name="fileContent">短文本，不是存储对象</param>
		private void ParseChatFile(string fileContent)
		{
			// The flag is set even for empty content, so a cleared pane counts as parsed and tab
			// switches won't parse it again.
			isBottomParsed = true;
			if(fileContent.Trim() == "")
			{
				try
				{
					// Navigation failures are swallowed, so clearing the pane always carries on to
					// the three info controls.
					webBrowser.Navigate("about:blank");
				}
				catch
				{
				}
				visitorInfo.SetVisitorInformation("",true);
				trackInfo.ParseVisitorTrace("");
				systemInfo.ParseVisitorSysInfor("",false);
				return;
			}
			//记录聊天信息		
			string [] result = Regex.Split(fileContent,space);
			//不分段的内容（记录页面）整页显示
			if(result.Length < 6)
				result = new string[] { "", "", "", "", "", fileContent };

			// The split yields segment 2 for visitor info, 3 for system info, 4 for trace and 5
			// for the chat body. For example, content with five separators gives six segments and
			// fills all four tabs. Content with no separator becomes {"", "", "", "", "",
			// content}: the whole text is the body and the other tabs are empty.
			visitorInfo.SetVisitorInformation(result[2],true);
			trackInfo.ParseVisitorTrace(result[4]);
			systemInfo.ParseVisitorSysInfor(result[3],false);
			// strChatContent is the only text btnSaveRecord_Click writes, and only this method
			// sets it.
			strChatContent = result[5];
			try
			{
				// The body goes into a minimal UTF-8 page. Rendering errors are swallowed, so the
				// info tabs stay filled even if the browser fails.
				webBrowser.DocumentText = "<html><meta http-equiv='Content-Type' content='text/html; charset=UTF-8'/><body>"   + result[5] +"</body></html>";
			}
			catch
			{
			}
		}
        /// <summary>
        /// 历史记录开始前，记录进度条状态
        /// </summary>
        private void historyChatRecord_BeginRequest(string workName, RequestCommandType commandType, int timeOutSecond)
        {
            // This flag tells AfterPrograssBarTimeOut whether a timeout belongs to a history
            // request.
            isDownLoadHistoryRecord = true;
            this.historyChatRecord.IsOverTime = false;
            // Only download and delete commands open a progress bar. Any other command type still
            // locks the section below.
            switch (commandType)
            {
                case RequestCommandType.下载数据:
                    OpenDownLoadPrograssBar( timeOutSecond);
                    break;
                case RequestCommandType.删除数据:
                    OpenDeletePrograssBar( timeOutSecond);
                    break;
            }
            // The whole section stays disabled until historyChatRecord_EndRequest runs, whatever
            // its errMsg.
            Section.SectionControl.Enabled = false;
        }
        /// <summary>
        /// 请求历史记录完成
        /// </summary>
        private void historyChatRecord_EndRequest(string errMsg)
        {
            // The error text is not shown here; this method only unlocks the UI and clears the
            // timeout state.
            isDownLoadHistoryRecord = false;
            Section.SectionControl.Enabled = true;
             this.historyChatRecord.IsOverTime = false;
            //关闭进度条
            this.ClosePrograssBar();
        }
        /// <summary>
        /// 切换Tab页事件
        /// </summary>
        private void hjTabControl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
		    // Any message left from the client-card tab is cleared on every tab switch.
		    hjRemindLabel1.Reset();
            // Tab 4 always gets the current SNID, or "" when nothing is selected, so it never
            // shows a stale history list.
            if (e.Tab.Index == 4)//第5个是历史记录
            {
                if (this.SelectedRecordRow != null)
                {
                    historyChatRecord.SNID = this.SelectedRecordRow.cr_snid;
                }
                else
                {
                    historyChatRecord.SNID = "";
                }
            }
            else if (e.Tab.Index == 5)//第6个是客户信息
            {
                // The client-card branch repeats the lookup-or-request logic from
                // DataGrid_AfterSelectChange, so opening the tab after selecting a row gives the
                // same result as selecting while the tab is open.
                if (this.SelectedRecordRow != null)
                {
                    clientInfo.CheckValueChanged -= new CheckValueChangedEventHandler(clientInfo_CheckValueChanged);
                    clientInfo.Enabled = true;
                    System.Data.DataRow[] clientInfoRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.SNIDColumn.ColumnName + "='" + this.SelectedRecordRow.cr_snid + "'");
                    if (clientInfoRows.Length == 1)
                    {
                        clientInfoRow = clientInfoRows[0] as DataSetClientInfor.ClientInforRow;
                        clientInfo.ClientInforRow = clientInfoRow;
                    }
                    else
                    {
                        MsgPack msg = new MsgPack();
                        msg.commandCode = "9404";
                        msg.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId, this.SelectedRecordRow.cr_snid, "ClientInfo" };
                        HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), msg.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));
                        base.Enabled = false;
                        subject.ActiveView.OpenPrograssBar(HJCommon.Helper.ResourceHelper.Instance.GetString("ClientDownLoadTitle"), HJCommon.Helper.ResourceHelper.Instance.GetString("ClientDownLoadSubject"), HJCommon.Helper.ResourceHelper.Instance.GetString("ClientDownLoadInfor"), 120
                            );
                    }
                    clientInfo.CheckValueChanged += new CheckValueChangedEventHandler(clientInfo_CheckValueChanged);
                }
            }
            else
            {
                // Tabs 0–3 are re-parsed only when the last selection change skipped them. The
                // DataGrid null check covers tab events fired before Load has built the grid.
                if (!this.isBottomParsed && this.DataGrid != null)//底部显示变更
                {
                    DataGrid_AfterSelectChange(null, null);
                }
            }
        }
        /// <summary>
        /// 进度条工作超时时调用
        /// </summary>
        protected override void AfterPrograssBarTimeOut()
        {
            // The base timeout handling runs first. The history control is told only when a
            // history request was still pending, and the flag is cleared so a second timeout won't
            // repeat this.
            base.AfterPrograssBarTimeOut();
            if (isDownLoadHistoryRecord)
            {
                isDownLoadHistoryRecord = false;
                this.historyChatRecord.IsOverTime = true;
                this.historyChatRecord.AfterProgressTimeOut();
            }
        }
		//添加备注
		private void btnAddRemark_Click(object sender, System.EventArgs e)
		{
			DataSetChatRecords.ChatRecordsRow row = this.SelectedRecordRow;
			if(row == null)
			{
				return;
			}
			// Nothing is sent unless the dialog returns OK.
			FrmAddRemark frmAddRemark = new FrmAddRemark();
            if (frmAddRemark.ShowDialog() == DialogResult.OK)
            {
                // The remark is kept in a field because IhjBusinessControl_AddRemarkCompleted
                // appends this text to the cached content.
                this.remarkString = frmAddRemark.RemarkString;
                string waiting = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIChatRecordAddRemark");
                StartWorking(waiting, 30);
                // The start time is reformatted as yyyy-MM-dd for the server. DateTime.Parse
                // throws if cr_chat_start_time is not a parsable date.
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.AddRemark(row.cr_id, this.remarkString, row.cr_chat_file, DateTime.Parse(row.cr_chat_start_time).ToString("yyyy-MM-dd"));
            }
		}
		//保存记录为HTML
		private void btnSaveRecord_Click(object sender, System.EventArgs e)
		{
			if(this.SelectedRecordRow == null)
			{
				return ;
			}
			// Saving writes the body from the last ParseChatFile, not a fresh copy of the row's
			// content.
			SaveFile(strChatContent);
		}
		//删除记录
		private void btnDeleteRecord_Click(object sender, System.EventArgs e)
		{
			DataSetChatRecords.ChatRecordsRow row = this.SelectedRecordRow;
			if(row == null)
			{
				return ;
			}
			// Deletion needs a Yes answer. The grid and caches change only when
			// IhjBusinessControl_DeleteChatRecordCompleted reports success.
			if(MsgBoxHelper.ShowYesNoQuestion(HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIDelChatRecordQuestion")) == DialogResult.Yes)
			{
				string waiting=HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIDelChatRecord");
				StartWorking(waiting, 30);
				HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DeleteChatRecord(row.cr_id, DateTime.Parse(row.cr_chat_start_time).ToString("yyyy-MM-dd"));
			}
		}
		//保存文件
		private void SaveFile(string content)
		{
			System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
			saveDialog.Filter = "HTML (*.html, *.htm)|*.html;*.htm";
			saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			saveDialog.RestoreDirectory = false;
			// The suggested name is the record's cr_chat_file, in My Documents.
			saveDialog.FileName = this.SelectedRecordRow.cr_chat_file;
			if(saveDialog.ShowDialog() == DialogResult.OK)
			{
				// FileMode.Create overwrites an existing file at the chosen path.
				System.IO.FileStream fs=new System.IO.FileStream(saveDialog.FileName,System.IO.FileMode.Create);
				System.IO.StreamWriter reww=new System.IO.StreamWriter(fs,System.Text.Encoding.UTF8);
				// Every "^&*" sequence becomes a space before the text is written as UTF-8.
				reww.Write(content.Replace("^&*"," "));
				reww.Flush();
				reww.Close();
				fs.Close();
			}
		}
		//删除记录
		private void hjRichDataGrid1_DeletePressKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			// The key follows the button's Enabled state, so a 普通客服 selection blocks it too.
			if(btnDeleteRecord.Enabled)
			{
				this.btnDeleteRecord_Click(null,null);
			}
		}
        /// <summary>
        /// 只有系统管理员可以看到删除按钮
        /// </summary>
        private void Instance_CurrentUserRoleChanged(FunctionUtility.EnumCurrUserRole newRole)
        {
            // The role is read back from FunctionUtility instead of from newRole.
            btnDeleteRecord.Visible = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
        }
        //修改客户信息
        private void hjBaseButton1_Click(object sender, EventArgs e)
        {
            // With a cached client row the card is modified; otherwise a new client is added. Both
            // lock the section behind a 120-second progress bar. Results come back through
            // IhjBusinessControl_ModifyClientInforCompleted or
            // IhjBusinessControl_OnCliectInfoAddResult.
            if (DataGrid.ActiveRow != null)
            {
                if (this.clientInfoRow != null)
                {
                    clientInfo.ModityClientInfor(clientInfoRow, "ClientInfo");
                    Section.SectionControl.Enabled = false;
                    this.OpenUpdatePrograssBar( 120
                        );
                }
                else
                {
                    clientInfo.addClientInfor();
                    Section.SectionControl.Enabled = false;
                    this.OpenUpdatePrograssBar( 120
                        );
                }

            }
        }

        /// <summary>
        /// ClientInfor reports whether its values changed. The save button is enabled only while
        /// that flag is true, and any earlier result message is cleared.
        /// </summary>
        void clientInfo_CheckValueChanged(bool flag)
        {
            hjRemindLabel1.Reset();
            hjBaseButton1.Enabled = flag;
        }
        /// <summary>
        /// This undoes the lock set while client info is requested: it re-enables the form and
        /// closes the active view's progress bar.
        /// </summary>
        void ClosePrograssBar1()
        {
            base.Enabled = true;
            subject.ActiveView.ClosePrograssBar();
        }
        /// <summary>
        /// 进度条时间到点
        /// </summary>
        void ActiveView_PrograssBarOverTime(Control control)
        {
            // On timeout only the form is re-enabled. A reply that arrives later is dropped by the
            // IsOverTime check in IhjBusinessControl_DownloadClientInfor.
            base.Enabled = true;
        }

        void IhjBusinessControl_DownloadClientInfor(string errMsg, DataSetClientInfor.ClientInforDataTable clientInfor, string module)
        {
            // Only replies tagged "ClientInfo" that arrive before the progress bar times out are
            // handled; others are ignored.
            if (module.Equals("ClientInfo") && !subject.ActiveView.IsOverTime)
            {
                base.Enabled = true;
                subject.ActiveView.ClosePrograssBar();
                if (!FunctionUtility.Instance.IsNullOrEmpty(errMsg))
                {
                    MsgBoxHelper.ShowInformation(errMsg);
                }
                else
                {
                    clientInfo.CheckValueChanged -= new CheckValueChangedEventHandler(clientInfo_CheckValueChanged);
                    // With no client on the server, the card gets the record's SNID and stays
                    // disabled. clientInfoRow stays null, so the save button takes the add path.
                    if (clientInfor.Rows.Count == 0)
                    {
                        clientInfo.ReSNID = this.SelectedRecordRow.cr_snid;
                        clientInfo.Enabled = false;
                    }
                    else
                    {
                        // Only the first returned row is used. It is not written into the local
                        // ClientInfor cache, so the next lookup for this SNID asks the server
                        // again.
                        clientInfoRow = clientInfor.Rows[0] as DataSetClientInfor.ClientInforRow;
                        clientInfo.ClientInforRow = clientInfoRow;
                    }
                    clientInfo.CheckValueChanged += new CheckValueChangedEventHandler(clientInfo_CheckValueChanged);
                    subject.ActiveView.ResumeSelf();
                }
            }
        }
        /// <summary>
        /// Replies are filtered by the same "ClientInfo" tag passed to ModityClientInfor.
        /// </summary>
        void IhjBusinessControl_ModifyClientInforCompleted(string errMsg, DataSetClientInfor.ClientInforRow modifyRow, string module)
        {
            if (module.Equals("ClientInfo"))
            {
                this.ClosePrograssBar();
                Section.SectionControl.Enabled = true;
                if (!FunctionUtility.Instance.IsNullOrEmpty(errMsg))
                {
                    hjRemindLabel1.AwokeFeed = false;
                    hjRemindLabel1.IsError = true;
                    hjRemindLabel1.Text = errMsg;
                }
                else
                {
                    // The cached client rows are scanned for a matching ID, and the first match is
                    // overwritten with the server's values. If none matches, the cache is left as
                    // it is but success is still reported.
                    for (int i = 0; i < HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows.Count; i++)
                    {
                        DataSetClientInfor.ClientInforRow row = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows[i] as DataSetClientInfor.ClientInforRow;
                        if (row.ID.Equals(modifyRow.ID))
                        {
                            row.ItemArray = modifyRow.ItemArray;
                            clientInfo.ClientInforRow = row;
                            clientInfoRow = row;
                            break;
                        }
                    }
                    errMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SModifyClientInforSuccess");
                    hjRemindLabel1.IsError = false;
                    hjRemindLabel1.AwokeFeed = false;
                    hjRemindLabel1.Text = errMsg;
                    // Disabling save after success means another save needs a further edit to
                    // raise CheckValueChanged.
                    hjBaseButton1.Enabled = false;
                }
            }
        }

        void IhjBusinessControl_OnCliectInfoAddResult(string errMsg, string groupid, string RecordID, string CreateDate)
        {
            // Only results with an empty groupid are handled here; any other groupid is ignored.
            if (groupid == "")
            {
                this.ClosePrograssBar();
                Section.SectionControl.Enabled = true;
                if (errMsg == "")
                {
                    errMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SAddClientInforSuccess");
                    hjRemindLabel1.IsError = false;
                    hjRemindLabel1.AwokeFeed = false;
                    hjRemindLabel1.Text = errMsg;
                    hjBaseButton1.Enabled = false;
                }
                else
                {
                    hjRemindLabel1.AwokeFeed = false;
                    hjRemindLabel1.IsError = true;
                    hjRemindLabel1.Text = errMsg;
                    // On failure, creation date and creator are written back into the card; the
                    // creator is the session's company name.
                    clientInfo.ReCreatDate = CreateDate;
                    clientInfo.ReCreator = HJSession.Instance.Credential.CompanyName;
                }
            }
        }
		#endregion
	
		#region 私有常量
		/// <summary>
		/// The dash line is matched literally by Regex.Split, because hyphens outside a character
		/// class have no special meaning.
		/// </summary>
		private const string space = "---------------------------------------------------------------------";
		#endregion

		#region 私有变量
        private HJControls.HJPanel pnlTop;
        private HJControls.HJPanel pnlBottom;
        private HJPageDataGrid pageDataGrid;
        private HJMainUI.HJControls.HJHSplitButton hjhSplitButton1;
        private HJMainUI.HJControls.HJTabControl hjTabControl;
        private HistoryChatRecord historyChatRecord;
        private HJVisiterInfo visitorInfo;
        private HJBrowserTrack trackInfo;
        private HJSystemInfor systemInfo;
        /// <summary>
        /// This is the typed Subject, set through the Subject setter. Load and the client-card
        /// paths read its ActiveView.
        /// </summary>
        private ChatRecordSubject subject;
        private HJMainUI.HJControls.HJRichPanel hjRichPanel1;
        private Splitter splitter;
        private Panel panel2;
        private HJMainUI.HJControls.HJBaseButton hjBaseButton1;
        private ClientInfor clientInfo;
        /// <summary>
        /// Created in Load, not in InitializeComponent, so it stays null until the form has loaded.
        /// </summary>
        private HJMainUI.HJControls.HJWebbrowser webBrowser;
        /// <summary>
        /// Holds the client row shown in the card, or null when none is known. hjBaseButton1_Click
        /// uses it to choose between modify and add.
        /// </summary>
        private DataSetClientInfor.ClientInforRow clientInfoRow;
        private HJMainUI.HJControls.HJRemindLabel hjRemindLabel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageChatContent;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageVisitorInfo;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageTrace;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageHistoryChatRecord;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageSystemInfo;
        private HJDeleteButton btnDeleteRecord;
        private System.Windows.Forms.Panel pnlWebBrowser;
        private HJBaseButton btnAddRemark;
        private HJBaseButton btnSaveRecord;
        private HJPanel pnlContent;
        /// <summary>
        /// Holds the chat body from the last parse, which the save button writes to disk.
        /// </summary>
        private string strChatContent;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageClientInfo;
		/// <summary>
		/// 是否下载了历史记录
		/// </summary>
		private bool isDownLoadHistoryRecord = false;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// 底部是否被解析过，主要是切换Tab时用到
		/// </summary>
		private bool isBottomParsed = false;
        /// <summary>
        /// Holds the last remark entered, until the add-remark reply appends it to the cached
        /// content.
        /// </summary>
        private string remarkString = "";
		//默认排序列
		private string defaultSort = 
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.cr_req_timeColumn.ColumnName + " DESC ";
		#endregion
    }
}

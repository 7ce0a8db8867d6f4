/*
 * Drives the visitor-monitoring view: a grid of visitor page rows, detail tabs below it, filter
 * combo boxes above it, and buttons to invite, accept, refuse, monitor and lock visitors. Raw rows
 * arrive through events of the business control and live in the shared local VisitPageMonitor data
 * set. Each one is copied into the form's own data set dsDSPM and rewritten into display text by
 * InitializeDataGridRow, so dsDSPM holds display rows while state decisions look the raw row up
 * again (current table first, then history). A 5-second timer refreshes the elapsed-time columns
 * and, once 15 seconds have passed, purges rows that have been "left" longer than the user's stick
 * time. Invite-expiry timers, the working-state combo with its session event, and window messages
 * posted by menu commands make up the rest; the constructor's Init calls must keep their order
 * because later steps use objects that earlier steps create.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using HJMainUI.CommonClass;
using HJMainUI.HJControls;
using HJCommon;
using HJCommon.Communication;
using HJCommon.HJBusiness;
using HJCommon.Helper;
using HJMainUI.POPWin;
using HJCommon.HJPOP;
using HJCommon.DataAccess;
using HJMainUI.HJChatWin;
namespace HJMainUI.SectionVisitorMonitor
{
	/// <summary>
	/// FrmVisitorMonitorMain 
	///        访客监控界面  
	/// </summary>
	public class FrmVisitorMonitorMain : HJMainUI.HJOutLook.OutLookViewbase
	{
		/// <summary>
		/// Designer container released in Dispose; InitializeComponent never assigns it, so it
		/// stays null here.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private HJMainUI.HJControls.HJPanel bottomPart;
		private HJMainUI.HJControls.HJPanel topPart;
		private HJMainUI.HJControls.HJRichDataGrid dataGridVisitor;
		private HJMainUI.HJControls.HJTabControl hjTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private HJMainUI.HJControls.HJSystemInfor systemInfoUI;
		private HJMainUI.HJControls.HistoryChatRecord chatRecordUI;
		private HJMainUI.HJControls.HJPanel MainPanel;

		/// <summary>
		/// Splitter between topPart (the grid) and bottomPart (the tabs), linked through its
		/// TopControl and BottomControl settings in InitializeComponent.
		/// </summary>
		private HJMainUI.HJControls.HJHSplitButton hjhSplitButton1;

		/// <summary>
		/// Cleared by the first MyState_SelectedIndexChanged that sees a value; until then that
		/// handler does not set myStateFlag, so the initial value is not sent to the server.
		/// </summary>
		private bool isFirst = true;//四个状态第一次加载时候不改变状态，以后点击改变状态才会弹popwin
		private HJMainUI.HJControls.HJPanel ComboboxPanel;
		private HJMainUI.HJControls.HJPanel buttonPanel;
		private HJMainUI.HJControls.HJLinkLabel quickXP;
		private HJMainUI.HJControls.HJLabel hjLabel1;
		private HJMainUI.HJControls.HJLabel hjLabel2;
		private HJMainUI.HJControls.HJLabel hjLabel3;
		private HJMainUI.HJControls.HJLabel hjLabel5;
		private HJMainUI.HJControls.HJComBox comboBoxStatus;
		private HJMainUI.HJControls.HJComBox comboBoxView;
		private HJMainUI.HJControls.HJComBox comboBoxNakename;
		
		private HJMainUI.HJControls.HJBaseButton btnInitiative;//主动邀请
		private HJMainUI.HJControls.HJBaseButton btnAcceptInvite;//接受请求
		private HJMainUI.HJControls.HJBaseButton btnRefuseRequest;//拒绝请求
		private HJMainUI.HJControls.HJBaseButton MonitorChat;//监控对话
		private HJMainUI.HJControls.HJBaseButton LockVisiter;//封锁访客
		/// <summary>
		/// Scratch row that InitializeDataGridRow uses as a snapshot of the raw values before it
		/// rewrites the row it was given. It is never added to a table, and every call overwrites
		/// its content.
		/// </summary>
		private HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow vpmrtemp = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.NewVisitPageMonitorRow();


		/// <summary>
		/// 默认排序字符串
		/// </summary>
		private string defaultSort = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.EnterTimeColumn.ColumnName + " DESC ";


		
		/// <summary>
		/// Visitor information tab; its SNID and PageId tell which row it shows, and handlers
		/// compare against them to decide whether to reload it.
		/// </summary>
		private VisiterInfo  visiterInfoUI;
		/// <summary>
		/// Browsing-track list, created in InitSelf and placed on the third tab page;
		/// AfterSelectChange reloads it only when the selected SNID differs from its own.
		/// </summary>
		private VisiterTrack visiterTrackUI;
		private HJMainUI.HJControls.HJLabel    hjLabel6;

		/// <summary>
		/// Working-state selector. Its ValueChanged handler and the session's
		/// WorkingStateCodeChanged handler each detach the other path while writing, so a change
		/// does not echo back.
		/// </summary>
		private HJMainUI.HJControls.HJWorkStateComBox MyState;
        
		/// <summary>
		/// Compared with the current time in updatatimer_Tick; purging starts only after 15000 ms
		/// have passed since InitEvents set it.
		/// </summary>
		private System.DateTime  beginDate;						//系统启动的当前系统时间，用于图标闪动计数

		//数据集		
		private DataSetVisitPageMonitor dsDSPM; //访客监控数据集
		/// <summary>
		/// Name-to-code map that InitStates fills from every online status except code "A";
		/// Hashtable.Add throws if a name repeats.
		/// </summary>
		private Hashtable state;

		/// <summary>
		/// Created in InitVars with a 5000 ms interval and started at the end of InitEvents.
		/// </summary>
		private System.Windows.Forms.Timer updatatimer;//更新时间跨度timer

		/// <summary>
		/// Public tray-menu objects assigned from outside this class. The handlers below only read
		/// them, and AddNFImenuItemEvent and DelNFImenuItemEvent return early while NFI_mi1 is
		/// null.
		/// </summary>
		public System.Windows.Forms.ContextMenu NFI_contextmenu;
		public System.Windows.Forms.MenuItem NFI_mi1;
		public System.Windows.Forms.MenuItem NFI_mi2;
		public System.Windows.Forms.MenuItem NFI_mi3;
		/// <summary>
		/// Handler that AddNFImenuItemEvent attaches to, and DelNFImenuItemEvent detaches from,
		/// each child item of NFI_mi1.
		/// </summary>
		public System.EventHandler NFI_statueClick;
		/// <summary>
		/// Pending invite-expiry timers. Each one carries object[]{SNID, pageId} in Parames, and
		/// cancelTimer and mt1_Tick remove entries when an invite is answered, the page is left, or
		/// the timer expires.
		/// </summary>
		private ArrayList TimerList;

		/// <summary>
		/// 改变状态时不弹返回消息的popwin
		/// </summary>
        public static bool myStateFlag = false;

		/// <summary>
		/// Builds the view in a fixed order: controls, then the grid layout name, then InitVars
		/// (creates dsDSPM, TimerList and updatatimer), InitSelf (fills the combos and adds the
		/// track tab), InitBinding (binds the grid to dsDSPM), InitStates (fills the states and
		/// applies the first filter) and InitEvents (subscribes and starts the timer). Calling
		/// InitEvents earlier would let events arrive before dsDSPM or TimerList exist.
		/// </summary>
		public FrmVisitorMonitorMain()
		{
			InitializeComponent();
            // The grid layout name depends on the product edition; any edition other than the two
            // named here gets the full layout.
            if (HJSession.Instance.VersionNo.Equals(VersionInfor.Instance.基础版))
                dataGridVisitor.TableName = "VisiteMonitorListBase";
            else if (HJSession.Instance.VersionNo.Equals(VersionInfor.Instance.标准版))
                dataGridVisitor.TableName = "VisiteMonitorListStandard";
            else
                dataGridVisitor.TableName = "VisiteMonitorList";
			Caption = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIVisitorMonitorSection");
			// Create runs after TableName is chosen so the grid is built with the layout for this
			// edition.
			dataGridVisitor.Create();
			
			InitVars();			//初始化变量
			InitSelf();			//初始化控件
			InitBinding();		//初始化控件与数据源的绑定			
			InitStates();		//
			InitEvents();		//初始化事件
			// Replaces the designer's true value once the grid exists.
			dataGridVisitor.ExecuteDefaultButtonClicked = false;
		}

		/// <summary>
		/// Disposes the designer container when called from Dispose(), then calls the base Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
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
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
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
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmVisitorMonitorMain));
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.visiterInfoUI = new VisiterInfo();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.systemInfoUI = new HJMainUI.HJControls.HJSystemInfor();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.chatRecordUI = new HJMainUI.HJControls.HistoryChatRecord();
			this.bottomPart = new HJMainUI.HJControls.HJPanel();
			this.hjTabControl1 = new HJMainUI.HJControls.HJTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.topPart = new HJMainUI.HJControls.HJPanel();
			this.dataGridVisitor = new HJMainUI.HJControls.HJRichDataGrid();
			this.MainPanel = new HJMainUI.HJControls.HJPanel();
			this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
			this.ComboboxPanel = new HJMainUI.HJControls.HJPanel();
			this.comboBoxNakename = new HJMainUI.HJControls.HJComBox();
			this.comboBoxStatus = new HJMainUI.HJControls.HJComBox();
			this.hjLabel5 = new HJMainUI.HJControls.HJLabel();
			this.comboBoxView = new HJMainUI.HJControls.HJComBox();
			this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
			this.quickXP = new HJMainUI.HJControls.HJLinkLabel();
			this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
			this.hjLabel3 = new HJMainUI.HJControls.HJLabel();
			this.buttonPanel = new HJMainUI.HJControls.HJPanel();
			this.MyState = new HJMainUI.HJControls.HJWorkStateComBox();
			this.btnInitiative = new HJMainUI.HJControls.HJBaseButton();
			this.btnAcceptInvite = new HJMainUI.HJControls.HJBaseButton();
			this.btnRefuseRequest = new HJMainUI.HJControls.HJBaseButton();
			this.MonitorChat = new HJMainUI.HJControls.HJBaseButton();
			this.LockVisiter = new HJMainUI.HJControls.HJBaseButton();
			this.hjLabel6 = new HJMainUI.HJControls.HJLabel();
			this.ultraTabPageControl1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.ultraTabPageControl4.SuspendLayout();
			this.bottomPart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hjTabControl1)).BeginInit();
			this.hjTabControl1.SuspendLayout();
			this.topPart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridVisitor)).BeginInit();
			this.MainPanel.SuspendLayout();
			this.ComboboxPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxNakename)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxView)).BeginInit();
			this.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MyState)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.visiterInfoUI);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 20);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(790, 188);
			// 
			// visiterInfoUI
			// 
			this.visiterInfoUI.BackColor = System.Drawing.Color.White;
			this.visiterInfoUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.visiterInfoUI.Location = new System.Drawing.Point(0, 0);
			this.visiterInfoUI.Name = "visiterInfoUI";
			this.visiterInfoUI.Size = new System.Drawing.Size(790, 188);
			this.visiterInfoUI.TabIndex = 0;
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.systemInfoUI);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(790, 188);
			// 
			// systemInfoUI
			// 
			this.systemInfoUI.BackColor = System.Drawing.Color.White;
			this.systemInfoUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.systemInfoUI.IsOverTime = false;
			this.systemInfoUI.Location = new System.Drawing.Point(0, 0);
			this.systemInfoUI.Name = "systemInfoUI";
			this.systemInfoUI.Size = new System.Drawing.Size(790, 188);
			this.systemInfoUI.TabIndex = 1;
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(790, 188);
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.chatRecordUI);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(790, 188);
			// 
			// chatRecordUI
			// 
			this.chatRecordUI.CanDelete = true;
			this.chatRecordUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chatRecordUI.IsOverTime = false;
			this.chatRecordUI.Location = new System.Drawing.Point(0, 0);
			this.chatRecordUI.Name = "chatRecordUI";
			this.chatRecordUI.Size = new System.Drawing.Size(790, 188);
			this.chatRecordUI.TabIndex = 0;
			// 
			// bottomPart
			// 
			this.bottomPart.Controls.Add(this.hjTabControl1);
			this.bottomPart.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPart.Location = new System.Drawing.Point(0, 231);
			this.bottomPart.Name = "bottomPart";
			this.bottomPart.Size = new System.Drawing.Size(792, 209);
			this.bottomPart.TabIndex = 0;
			// 
			// hjTabControl1
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BackColor2 = System.Drawing.Color.White;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance1.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.hjTabControl1.ActiveTabAppearance = appearance1;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(90)), ((System.Byte)(135)), ((System.Byte)(215)));
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.hjTabControl1.Appearance = appearance2;
			this.hjTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl3);
			this.hjTabControl1.Controls.Add(this.ultraTabPageControl4);
			this.hjTabControl1.DefaultProperty = true;
			this.hjTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hjTabControl1.Location = new System.Drawing.Point(0, 0);
			this.hjTabControl1.Name = "hjTabControl1";
			appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.hjTabControl1.SelectedTabAppearance = appearance3;
			this.hjTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.hjTabControl1.Size = new System.Drawing.Size(792, 209);
			this.hjTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
			this.hjTabControl1.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.hjTabControl1.TabIndex = 0;
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.hjTabControl1.TabListButtonAppearance = appearance4;
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "访客信息";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "系统信息";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab3.Text = "浏览轨迹";
			ultraTab4.TabPage = this.ultraTabPageControl4;
			ultraTab4.Text = "对话记录";
			this.hjTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																									ultraTab1,
																									ultraTab2,
																									ultraTab3,
																									ultraTab4});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(790, 188);
			// 
			// topPart
			// 
			this.topPart.Controls.Add(this.dataGridVisitor);
			this.topPart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topPart.Location = new System.Drawing.Point(0, 0);
			this.topPart.Name = "topPart";
			this.topPart.Size = new System.Drawing.Size(792, 221);
			this.topPart.TabIndex = 2;
			// 
			// dataGridVisitor
			// 
			this.dataGridVisitor.Cursor = System.Windows.Forms.Cursors.Default;
			this.dataGridVisitor.DefaultProperty = false;
			appearance5.BackColor = System.Drawing.Color.White;
			appearance5.BackColor2 = System.Drawing.Color.White;
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance5.ForeColor = System.Drawing.Color.Black;
			this.dataGridVisitor.DisplayLayout.Appearance = appearance5;
			this.dataGridVisitor.DisplayLayout.InterBandSpacing = 10;
			appearance6.BackColor = System.Drawing.Color.White;
			this.dataGridVisitor.DisplayLayout.Override.AddRowAppearance = appearance6;
			this.dataGridVisitor.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.dataGridVisitor.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			appearance7.BackColor = System.Drawing.Color.Transparent;
			this.dataGridVisitor.DisplayLayout.Override.CardAreaAppearance = appearance7;
			this.dataGridVisitor.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.dataGridVisitor.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
			appearance8.BackColor = System.Drawing.SystemColors.Control;
			appearance8.BackColor2 = System.Drawing.SystemColors.Control;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance8.ForeColor = System.Drawing.Color.Black;
			appearance8.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.dataGridVisitor.DisplayLayout.Override.HeaderAppearance = appearance8;
			this.dataGridVisitor.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(248)), ((System.Byte)(255)));
			appearance9.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(248)), ((System.Byte)(255)));
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.dataGridVisitor.DisplayLayout.Override.RowAlternateAppearance = appearance9;
			appearance10.BorderColor = System.Drawing.SystemColors.Control;
			this.dataGridVisitor.DisplayLayout.Override.RowAppearance = appearance10;
			appearance11.BackColor = System.Drawing.SystemColors.Control;
			appearance11.BackColor2 = System.Drawing.SystemColors.Control;
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.dataGridVisitor.DisplayLayout.Override.RowSelectorAppearance = appearance11;
			this.dataGridVisitor.DisplayLayout.Override.RowSelectorWidth = 12;
			appearance12.BackColor = System.Drawing.SystemColors.Highlight;
			appearance12.BackColor2 = System.Drawing.SystemColors.Highlight;
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dataGridVisitor.DisplayLayout.Override.SelectedRowAppearance = appearance12;
			this.dataGridVisitor.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance13.BorderColor = System.Drawing.SystemColors.Control;
			appearance13.FontData.BoldAsString = "True";
			appearance13.ForeColor = System.Drawing.SystemColors.Control;
			this.dataGridVisitor.DisplayLayout.Override.SummaryFooterAppearance = appearance13;
			appearance14.FontData.SizeInPoints = 10F;
			this.dataGridVisitor.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance14;
			this.dataGridVisitor.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance15.BackColor = System.Drawing.Color.White;
			appearance15.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(97)), ((System.Byte)(121)));
			this.dataGridVisitor.DisplayLayout.Override.SummaryValueAppearance = appearance15;
			appearance16.BackColor = System.Drawing.Color.White;
			this.dataGridVisitor.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
			this.dataGridVisitor.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
			this.dataGridVisitor.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
			appearance17.BackColor = System.Drawing.SystemColors.Control;
			appearance17.BackColor2 = System.Drawing.SystemColors.Control;
			appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance17.BorderColor = System.Drawing.SystemColors.Control;
			appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
			scrollBarLook1.Appearance = appearance17;
			this.dataGridVisitor.DisplayLayout.ScrollBarLook = scrollBarLook1;
			this.dataGridVisitor.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.dataGridVisitor.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.dataGridVisitor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridVisitor.ExecuteDefaultButtonClicked = true;
			this.dataGridVisitor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dataGridVisitor.Location = new System.Drawing.Point(0, 0);
			this.dataGridVisitor.Name = "dataGridVisitor";
			this.dataGridVisitor.Size = new System.Drawing.Size(792, 221);
			this.dataGridVisitor.TabIndex = 0;
			this.dataGridVisitor.TableName = "VisiteMonitorListBase";
			this.dataGridVisitor.CellRightClicked += new HJMainUI.HJControls.CellRightClickedHandler(this.dataGridVisitor_CellRightClicked);
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.topPart);
			this.MainPanel.Controls.Add(this.hjhSplitButton1);
			this.MainPanel.Controls.Add(this.bottomPart);
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 53);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(792, 440);
			this.MainPanel.TabIndex = 3;
			// 
			// hjhSplitButton1
			// 
			this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.hjhSplitButton1.BottomControl = this.bottomPart;
			this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hjhSplitButton1.Location = new System.Drawing.Point(0, 221);
			this.hjhSplitButton1.MinSize = 0;
			this.hjhSplitButton1.Name = "hjhSplitButton1";
			this.hjhSplitButton1.Size = new System.Drawing.Size(792, 10);
			this.hjhSplitButton1.TabIndex = 2;
			this.hjhSplitButton1.TabStop = false;
			this.hjhSplitButton1.TopControl = this.topPart;
			// 
			// ComboboxPanel
			// 
			this.ComboboxPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
			this.ComboboxPanel.Controls.Add(this.comboBoxNakename);
			this.ComboboxPanel.Controls.Add(this.comboBoxStatus);
			this.ComboboxPanel.Controls.Add(this.hjLabel5);
			this.ComboboxPanel.Controls.Add(this.comboBoxView);
			this.ComboboxPanel.Controls.Add(this.hjLabel1);
			this.ComboboxPanel.Controls.Add(this.quickXP);
			this.ComboboxPanel.Controls.Add(this.hjLabel2);
			this.ComboboxPanel.Controls.Add(this.hjLabel3);
			this.ComboboxPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ComboboxPanel.Location = new System.Drawing.Point(0, 0);
			this.ComboboxPanel.Name = "ComboboxPanel";
			this.ComboboxPanel.Size = new System.Drawing.Size(792, 24);
			this.ComboboxPanel.TabIndex = 4;
			// 
			// comboBoxNakename
			// 
			this.comboBoxNakename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance18.BackColor = System.Drawing.Color.White;
			appearance18.BorderColor = System.Drawing.SystemColors.Control;
			appearance18.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.comboBoxNakename.Appearance = appearance18;
			appearance19.BackColor = System.Drawing.SystemColors.Control;
			appearance19.BackColor2 = System.Drawing.SystemColors.Control;
			appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.comboBoxNakename.ButtonAppearance = appearance19;
			this.comboBoxNakename.ColumnName = null;
			this.comboBoxNakename.ControlText = "";
			this.comboBoxNakename.DataType = HJMainUI.HJControls.HJDataType.String;
			this.comboBoxNakename.DefaultProperty = true;
			this.comboBoxNakename.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			appearance20.BackColor = System.Drawing.Color.White;
			appearance20.BackColor2 = System.Drawing.Color.White;
			this.comboBoxNakename.ItemAppearance = appearance20;
			this.comboBoxNakename.Location = new System.Drawing.Point(619, 3);
			this.comboBoxNakename.Name = "comboBoxNakename";
			this.comboBoxNakename.Size = new System.Drawing.Size(60, 21);
			this.comboBoxNakename.TabIndex = 2;
			// 
			// comboBoxStatus
			// 
			this.comboBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance21.BackColor = System.Drawing.Color.White;
			appearance21.BorderColor = System.Drawing.SystemColors.Control;
			appearance21.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.comboBoxStatus.Appearance = appearance21;
			appearance22.BackColor = System.Drawing.SystemColors.Control;
			appearance22.BackColor2 = System.Drawing.SystemColors.Control;
			appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.comboBoxStatus.ButtonAppearance = appearance22;
			this.comboBoxStatus.ColumnName = null;
			this.comboBoxStatus.ControlText = "";
			this.comboBoxStatus.DataType = HJMainUI.HJControls.HJDataType.String;
			this.comboBoxStatus.DefaultProperty = true;
			this.comboBoxStatus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			appearance23.BackColor = System.Drawing.Color.White;
			appearance23.BackColor2 = System.Drawing.Color.White;
			this.comboBoxStatus.ItemAppearance = appearance23;
			this.comboBoxStatus.Location = new System.Drawing.Point(345, 3);
			this.comboBoxStatus.Name = "comboBoxStatus";
			this.comboBoxStatus.Size = new System.Drawing.Size(78, 21);
			this.comboBoxStatus.TabIndex = 2;
			// 
			// hjLabel5
			// 
			this.hjLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.hjLabel5.BackColor = System.Drawing.Color.Transparent;
			this.hjLabel5.ColumnName = null;
			this.hjLabel5.ControlText = "状态";
			this.hjLabel5.DataType = HJMainUI.HJControls.HJDataType.String;
			this.hjLabel5.DefaultProperty = true;
			this.hjLabel5.Location = new System.Drawing.Point(308, 7);
			this.hjLabel5.Name = "hjLabel5";
			this.hjLabel5.Size = new System.Drawing.Size(38, 13);
			this.hjLabel5.TabIndex = 1;
			this.hjLabel5.Text = "状态";
			// 
			// comboBoxView
			// 
			this.comboBoxView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance24.BackColor = System.Drawing.Color.White;
			appearance24.BorderColor = System.Drawing.SystemColors.Control;
			appearance24.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.comboBoxView.Appearance = appearance24;
			appearance25.BackColor = System.Drawing.SystemColors.Control;
			appearance25.BackColor2 = System.Drawing.SystemColors.Control;
			appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.comboBoxView.ButtonAppearance = appearance25;
			this.comboBoxView.ColumnName = null;
			this.comboBoxView.ControlText = "";
			this.comboBoxView.DataType = HJMainUI.HJControls.HJDataType.String;
			this.comboBoxView.DefaultProperty = true;
			this.comboBoxView.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			appearance26.BackColor = System.Drawing.Color.White;
			appearance26.BackColor2 = System.Drawing.Color.White;
			this.comboBoxView.ItemAppearance = appearance26;
			this.comboBoxView.Location = new System.Drawing.Point(487, 3);
			this.comboBoxView.Name = "comboBoxView";
			this.comboBoxView.Size = new System.Drawing.Size(88, 21);
			this.comboBoxView.TabIndex = 2;
			// 
			// hjLabel1
			// 
			this.hjLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
			this.hjLabel1.ColumnName = null;
			this.hjLabel1.ControlText = "访客筛选条件：";
			this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
			this.hjLabel1.DefaultProperty = true;
			this.hjLabel1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.hjLabel1.Location = new System.Drawing.Point(205, 9);
			this.hjLabel1.Name = "hjLabel1";
			this.hjLabel1.Size = new System.Drawing.Size(113, 13);
			this.hjLabel1.TabIndex = 1;
			this.hjLabel1.Text = "访客筛选条件：";
			// 
			// quickXP
			// 
			this.quickXP.BackColor = System.Drawing.Color.Transparent;
			this.quickXP.Font = new System.Drawing.Font("宋体", 10F);
			this.quickXP.IsDefault = false;
			this.quickXP.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.quickXP.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(17)), ((System.Byte)(68)), ((System.Byte)(157)));
			this.quickXP.Location = new System.Drawing.Point(9, 7);
			this.quickXP.MouseUpBackColor = System.Drawing.Color.Transparent;
			this.quickXP.Name = "quickXP";
			this.quickXP.SelectedBackColor = System.Drawing.Color.Transparent;
			this.quickXP.SelectedColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.quickXP.Size = new System.Drawing.Size(132, 14);
			this.quickXP.TabIndex = 0;
			this.quickXP.TabStop = true;
			this.quickXP.Text = "快速体验通道";
			this.quickXP.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(17)), ((System.Byte)(68)), ((System.Byte)(157)));
			this.quickXP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.quickXP_LinkClicked);
			// 
			// hjLabel2
			// 
			this.hjLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
			this.hjLabel2.ColumnName = null;
			this.hjLabel2.ControlText = "浏览时间";
			this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
			this.hjLabel2.DefaultProperty = true;
			this.hjLabel2.Location = new System.Drawing.Point(425, 7);
			this.hjLabel2.Name = "hjLabel2";
			this.hjLabel2.Size = new System.Drawing.Size(67, 13);
			this.hjLabel2.TabIndex = 1;
			this.hjLabel2.Text = "浏览时间";
			// 
			// hjLabel3
			// 
			this.hjLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.hjLabel3.BackColor = System.Drawing.Color.Transparent;
			this.hjLabel3.ColumnName = null;
			this.hjLabel3.ControlText = "昵称";
			this.hjLabel3.DataType = HJMainUI.HJControls.HJDataType.String;
			this.hjLabel3.DefaultProperty = true;
			this.hjLabel3.Location = new System.Drawing.Point(580, 7);
			this.hjLabel3.Name = "hjLabel3";
			this.hjLabel3.Size = new System.Drawing.Size(42, 13);
			this.hjLabel3.TabIndex = 1;
			this.hjLabel3.Text = "昵称";
			// 
			// buttonPanel
			// 
			this.buttonPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
			this.buttonPanel.Controls.Add(this.MyState);
			this.buttonPanel.Controls.Add(this.btnInitiative);
			this.buttonPanel.Controls.Add(this.btnAcceptInvite);
			this.buttonPanel.Controls.Add(this.btnRefuseRequest);
			this.buttonPanel.Controls.Add(this.MonitorChat);
			this.buttonPanel.Controls.Add(this.LockVisiter);
			this.buttonPanel.Controls.Add(this.hjLabel6);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonPanel.Location = new System.Drawing.Point(0, 24);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(792, 29);
			this.buttonPanel.TabIndex = 5;
			// 
			// MyState
			// 
			this.MyState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance27.BackColor = System.Drawing.Color.White;
			appearance27.BorderColor = System.Drawing.SystemColors.Control;
			appearance27.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.MyState.Appearance = appearance27;
			appearance28.BackColor = System.Drawing.SystemColors.Control;
			appearance28.BackColor2 = System.Drawing.SystemColors.Control;
			appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.MyState.ButtonAppearance = appearance28;
			this.MyState.ColumnName = null;
			this.MyState.ControlText = "";
			this.MyState.DataType = HJMainUI.HJControls.HJDataType.String;
			this.MyState.DefaultProperty = true;
			this.MyState.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			appearance29.BackColor = System.Drawing.Color.White;
			appearance29.BackColor2 = System.Drawing.Color.White;
			this.MyState.ItemAppearance = appearance29;
			this.MyState.Location = new System.Drawing.Point(685, 3);
			this.MyState.Name = "MyState";
			this.MyState.Size = new System.Drawing.Size(103, 21);
			this.MyState.TabIndex = 1;
			// 
			// btnInitiative
			// 
			appearance30.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance30.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance30.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance30.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance30.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance30.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.btnInitiative.Appearance = appearance30;
			this.btnInitiative.ControlContainer = null;
			this.btnInitiative.DefaultProperty = true;
			this.btnInitiative.FlatMode = true;
			this.btnInitiative.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			appearance31.BackColor = System.Drawing.Color.White;
			appearance31.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance31.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance31.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnInitiative.HotTrackAppearance = appearance31;
			this.btnInitiative.ImeMode = System.Windows.Forms.ImeMode.On;
			this.btnInitiative.Location = new System.Drawing.Point(9, 2);
			this.btnInitiative.Name = "btnInitiative";
			appearance32.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance32.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnInitiative.PressedAppearance = appearance32;
			this.btnInitiative.ShowFocusRect = false;
			this.btnInitiative.Size = new System.Drawing.Size(78, 24);
			this.btnInitiative.SupportThemes = false;
			this.btnInitiative.TabIndex = 0;
			this.btnInitiative.Text = "主动邀请";
			this.btnInitiative.Click += new System.EventHandler(this.btnInitiative_Click);
			// 
			// btnAcceptInvite
			// 
			appearance33.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance33.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance33.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance33.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance33.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance33.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.btnAcceptInvite.Appearance = appearance33;
			this.btnAcceptInvite.ControlContainer = null;
			this.btnAcceptInvite.DefaultProperty = true;
			this.btnAcceptInvite.FlatMode = true;
			this.btnAcceptInvite.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			appearance34.BackColor = System.Drawing.Color.White;
			appearance34.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance34.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance34.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnAcceptInvite.HotTrackAppearance = appearance34;
			this.btnAcceptInvite.ImeMode = System.Windows.Forms.ImeMode.On;
			this.btnAcceptInvite.Location = new System.Drawing.Point(94, 2);
			this.btnAcceptInvite.Name = "btnAcceptInvite";
			appearance35.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance35.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnAcceptInvite.PressedAppearance = appearance35;
			this.btnAcceptInvite.ShowFocusRect = false;
			this.btnAcceptInvite.Size = new System.Drawing.Size(78, 24);
			this.btnAcceptInvite.SupportThemes = false;
			this.btnAcceptInvite.TabIndex = 0;
			this.btnAcceptInvite.Text = "接受请求";
			this.btnAcceptInvite.Click += new System.EventHandler(this.btnAcceptInvite_Click);
			// 
			// btnRefuseRequest
			// 
			appearance36.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance36.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance36.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance36.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance36.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance36.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.btnRefuseRequest.Appearance = appearance36;
			this.btnRefuseRequest.ControlContainer = null;
			this.btnRefuseRequest.DefaultProperty = true;
			this.btnRefuseRequest.FlatMode = true;
			this.btnRefuseRequest.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			appearance37.BackColor = System.Drawing.Color.White;
			appearance37.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance37.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance37.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnRefuseRequest.HotTrackAppearance = appearance37;
			this.btnRefuseRequest.ImeMode = System.Windows.Forms.ImeMode.On;
			this.btnRefuseRequest.Location = new System.Drawing.Point(179, 2);
			this.btnRefuseRequest.Name = "btnRefuseRequest";
			appearance38.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance38.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.btnRefuseRequest.PressedAppearance = appearance38;
			this.btnRefuseRequest.ShowFocusRect = false;
			this.btnRefuseRequest.Size = new System.Drawing.Size(78, 24);
			this.btnRefuseRequest.SupportThemes = false;
			this.btnRefuseRequest.TabIndex = 0;
			this.btnRefuseRequest.Text = "拒绝请求";
			this.btnRefuseRequest.Click += new System.EventHandler(this.btnRefuseRequest_Click);
			// 
			// MonitorChat
			// 
			appearance39.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance39.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance39.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance39.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance39.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance39.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.MonitorChat.Appearance = appearance39;
			this.MonitorChat.ControlContainer = null;
			this.MonitorChat.DefaultProperty = true;
			this.MonitorChat.FlatMode = true;
			this.MonitorChat.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			appearance40.BackColor = System.Drawing.Color.White;
			appearance40.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance40.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance40.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.MonitorChat.HotTrackAppearance = appearance40;
			this.MonitorChat.ImeMode = System.Windows.Forms.ImeMode.On;
			this.MonitorChat.Location = new System.Drawing.Point(264, 2);
			this.MonitorChat.Name = "MonitorChat";
			appearance41.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance41.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.MonitorChat.PressedAppearance = appearance41;
			this.MonitorChat.ShowFocusRect = false;
			this.MonitorChat.Size = new System.Drawing.Size(78, 24);
			this.MonitorChat.SupportThemes = false;
			this.MonitorChat.TabIndex = 0;
			this.MonitorChat.Text = "监控对话";
			this.MonitorChat.Click += new System.EventHandler(this.MonitorChat_Click);
			// 
			// LockVisiter
			// 
			appearance42.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance42.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance42.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance42.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance42.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance42.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.LockVisiter.Appearance = appearance42;
			this.LockVisiter.ControlContainer = null;
			this.LockVisiter.DefaultProperty = true;
			this.LockVisiter.FlatMode = true;
			this.LockVisiter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			appearance43.BackColor = System.Drawing.Color.White;
			appearance43.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance43.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance43.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.LockVisiter.HotTrackAppearance = appearance43;
			this.LockVisiter.ImeMode = System.Windows.Forms.ImeMode.On;
			this.LockVisiter.Location = new System.Drawing.Point(349, 2);
			this.LockVisiter.Name = "LockVisiter";
			appearance44.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance44.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.LockVisiter.PressedAppearance = appearance44;
			this.LockVisiter.ShowFocusRect = false;
			this.LockVisiter.Size = new System.Drawing.Size(78, 24);
			this.LockVisiter.SupportThemes = false;
			this.LockVisiter.TabIndex = 0;
			this.LockVisiter.Text = "封锁访客";
			this.LockVisiter.Click += new System.EventHandler(this.LockVisiter_Click);
			// 
			// hjLabel6
			// 
			this.hjLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.hjLabel6.BackColor = System.Drawing.Color.Transparent;
			this.hjLabel6.ColumnName = null;
			this.hjLabel6.ControlText = "我的状态:";
			this.hjLabel6.DataType = HJMainUI.HJControls.HJDataType.String;
			this.hjLabel6.DefaultProperty = true;
			this.hjLabel6.Location = new System.Drawing.Point(617, 8);
			this.hjLabel6.Name = "hjLabel6";
			this.hjLabel6.Size = new System.Drawing.Size(68, 13);
			this.hjLabel6.TabIndex = 1;
			this.hjLabel6.Text = "我的状态:";
			// 
			// FrmVisitorMonitorMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 493);
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.ComboboxPanel);
			this.DataGrid = this.dataGridVisitor;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmVisitorMonitorMain";
			this.Text = "FrmVisitorMonitorMain";
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl4.ResumeLayout(false);
			this.bottomPart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hjTabControl1)).EndInit();
			this.hjTabControl1.ResumeLayout(false);
			this.topPart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridVisitor)).EndInit();
			this.MainPanel.ResumeLayout(false);
			this.ComboboxPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxNakename)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxView)).EndInit();
			this.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MyState)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 初始化事件，这里要注意事件的触发顺序
		/// </summary>
		private void InitEvents()
		{
			// Business-control subscriptions. Each handler updates dsDSPM or the timers, so they
			// are attached only after InitVars and InitBinding have created and bound the data
			// set.
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisitPageMonitorLeft				+= new VisitPageMonitorLeftHandler(IhjBusinessControl_VisitPageMonitorLeft);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisitPageMonitorInComming			+= new VisitPageMonitorInCommingHandler(IhjBusinessControl_VisitPageMonitorInComming);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisitPageMonitorChangePageState	+= new VisitPageMonitorChangePageStateHandler(IhjBusinessControl_VisitPageMonitorChangePageState);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisiterAskMsgComming				+= new VisiterAskMsgCommingHandler(IhjBusinessControl_VisiterAskMsgComming);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisiterChangeName					+= new VisiterChangeNameHandler(IhjBusinessControl_VisiterChangeName);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.InviteVisiterResult                += new InviteVisiterResultHandler(IhjBusinessControl_InviteVisiterResult);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.FlashControResult                  +=new FlashControlResultHandler(IhjBusinessControl_FlashControResult);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BlankVisiter                       += new BlankVisiterHandler(IhjBusinessControl_BlankVisiter);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnReConnectFlagsign                += new OnReConnectFlagsignHandler(IhjBusinessControl_OnReConnectFlagsign);

			// State changes from the session flow into Instance_WorkingStateCodeChanged, which
			// updates MyState with its own handler detached.
			HJSession.Instance.WorkingStateCodeChanged += new WorkingStateCodeChangedHandler( Instance_WorkingStateCodeChanged );

			// InitializeRow fires for each bound or refreshed grid row and recolors it by visit
			// state.
			this.dataGridVisitor.InitializeRow	+= new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(dataGridVisitor_InitializeRow);				    //当有新条目添加的时候
			this.dataGridVisitor.AfterSelectChange+=new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(dataGridVisitor_AfterSelectChange);		    //当行选择改变之后
			this.dataGridVisitor.CellDoubleClicked  +=new CellDoubleClickedHandler(dataGridVisitor_CellDoubleClicked);	                        //行双击事件
			this.dataGridVisitor.ClickCellButton                                    += new Infragistics.Win.UltraWinGrid.CellEventHandler(dataGridVisitor_ClickCellButton);
			// Static event of InviteFrom, so an invite sent from any InviteFrom window starts an
			// expiry timer here.
			InviteFrom.SendInviteMsg									+= new InviteFrom.SendInviteMsgHandler(InviteFrom_SendInviteMsg);

			// Attached after InitStates has set MyState.Value, so that first assignment does not
			// reach MyState_SelectedIndexChanged.
			MyState.ValueChanged += new EventHandler( MyState_SelectedIndexChanged );

			// The timer starts only after every handler is attached; beginDate is stamped right
			// after, so the purge delay in updatatimer_Tick counts from this point.
			updatatimer.Tick+=new EventHandler(updatatimer_Tick);
			updatatimer.Start();

			beginDate = System.DateTime.Now;
		}

		/// <summary>
		/// After a reconnect, the shared current and history tables and the display set are all
		/// emptied whatever the flag says, so rows are rebuilt from what the server sends next.
		/// </summary>
		private void IhjBusinessControl_OnReConnectFlagsign(bool flag)
		{
			DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.Clear();//清空本地数据集内容
			DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.Clear();//清空本地数据集内容
			dsDSPM.Clear();
		}

		private void IhjBusinessControl_BlankVisiter(string errMsg, string SNID, string ID, string Version, string BBTime, string BETime, string BReason, string ipAddress, string visitorName, string address)
		{
			// Only the success code "0" records the lock; any other code is ignored here.
			if(errMsg == "0")
			{
				// Adds a row to the shared local BlankIP table, with the current user as operator
				// and an empty unlock operator.
				DataSetBlankIP.BlankIPRow bipr = DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.NewBlankIPRow();
				bipr.BlankOperatorID = HJSession.Instance.Credential.UserId;
				bipr.BlankReason = BReason;
				bipr.BlankTime = BBTime;
				bipr.EndTime = BETime;
				bipr.SNID = SNID;
				bipr.ID = ID;
				bipr.IpAddress = ipAddress;
				bipr.VisitorName = visitorName;
				bipr.UnBlankOperatorID = "";
				bipr.Address = address;
				DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.AddBlankIPRow(bipr);
                System.Console.Out.WriteLine("asdf");
			}
		}
		
		/// <summary>
		/// Any answer to an invite, accepted or not, ends that page's expiry timer.
		/// </summary>
		private void IhjBusinessControl_InviteVisiterResult(bool result, string SNID, string PageId)
		{
			cancelTimer(PageId);
		}		

		/// <summary>
		/// Starts an expiry timer for an invite that was just sent. The default is 2*60*1000 =
		/// 120000 ms; a PersonalNormal row for the user replaces it with InviteExpireTime, so "5"
		/// gives 300000 ms. int.Parse throws if that field is not a whole number.
		/// </summary>
		private void InviteFrom_SendInviteMsg(string SNID, string pageId)
		{
			int time = 2*60*1000;
			DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.Select(DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.UserIdColumn.ColumnName+" = '"+HJSession.Instance.Credential.UserId+"'");
			if(drs.Length > 0)
			{
				DataSetPersonalSettings.PersonalNormalRow pnr = drs[0] as DataSetPersonalSettings.PersonalNormalRow;
				time = int.Parse(pnr.InviteExpireTime) * 60 *1000;
			}
			// Parames holds {SNID, pageId}; mt1_Tick and cancelTimer read indexes 0 and 1 in that
			// order.
			MyTimer.Timer  mt1 = new MyTimer.Timer(time,new object[]{SNID,pageId});
			mt1.Tick+=new MyTimer.Timer.TickHandler(mt1_Tick);
			TimerList.Add(mt1);
			mt1.Start();
		}

		/// <summary>
		/// On expiry, sends command 9305 to the server with the SNID and page id the timer carried,
		/// then drops the timer from TimerList.
		/// </summary>
		private void mt1_Tick(MyTimer.Timer timer)
		{
			MsgPack mp = new MsgPack();
			mp.commandCode = "9305";
			mp.commandArgs = new string[]{(string)((object[])timer.Parames)[0],(string)((object[])timer.Parames)[1]};
			CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(),mp.toStringPack(CommunicationHelper.IXmlParse));
			TimerList.Remove(timer);
		}

		/// <summary>
		/// Stops and removes the first timer whose page id matches. The break leaves the foreach at
		/// once, because enumerating an ArrayList after Remove throws InvalidOperationException. A
		/// page with no pending timer changes nothing.
		/// </summary>
		public void cancelTimer(string pageid)
		{
			foreach(MyTimer.Timer m in TimerList)
				if(((object[])m.Parames)[1].Equals(pageid))
				{
					m.Stop();
					TimerList.Remove(m);
					break;
				}

		}

        
		private void IhjBusinessControl_FlashControResult(string SNID, string ControlID, string ErrId, string Nick, string Note, string pname, string pTime)
		{
			// ErrId "0" means success; any other value is only traced.
			if(ErrId =="0")
			{
				// Every display row of this visitor gets the new nick, note and modifier. Each row
				// is copied into a detached row, rebuilt through InitializeDataGridRow and written
				// back through ItemArray, so the grid sees one change per row.
				DataRow[] drs = FunctionUtility.Instance.GetVpmrFLVPMs(dsDSPM.VisitPageMonitor,SNID);
				if(drs.Length > 0)
				{
					DataSetVisitPageMonitor.VisitPageMonitorRow vpmr;
					DataSetVisitPageMonitor.VisitPageMonitorRow tempvpmr;//临时vpmr，用于初始化要显示的数据集
					foreach(DataRow dr in drs)
					{
						vpmr= dr as DataSetVisitPageMonitor.VisitPageMonitorRow;
						tempvpmr = dsDSPM.VisitPageMonitor.NewVisitPageMonitorRow();
						tempvpmr.ItemArray = vpmr.ItemArray.Clone() as object[];
						tempvpmr.VisiterNick = Nick;
						tempvpmr.VisiterNote = Note;
						tempvpmr.LastModifyPerson = pname;
						tempvpmr.LastModifyTime = pTime;
						tempvpmr = InitializeDataGridRow(tempvpmr);
						vpmr.ItemArray = tempvpmr.ItemArray;
					}
				}
			}
			else
			{
				LogHelp.Loghelp.trace("flashControl返回错误!["+ErrId+"]");
			}
		}

		/// <summary>
		/// Sets the custom name on every display row of the visitor. The info tab is reloaded from
		/// the raw row it already shows, and only when that visitor is the one in the tab.
		/// </summary>
		private void IhjBusinessControl_VisiterChangeName(string SNID, string newName)
		{
			DataSetVisitPageMonitor.VisitPageMonitorRow[] vpmrs = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitors(dsDSPM.VisitPageMonitor,SNID);
			for(int i=0;i<vpmrs.Length;i++)
			{
				vpmrs[i].VisiterCustomName =newName;
				if(vpmrs[i].SNID == visiterInfoUI.SNID)
					visiterInfoUI.UpdataVisiterInfo(FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(visiterInfoUI.SNID,visiterInfoUI.PageId));
			}

		}

		/// <summary>
		/// Handles a page the visitor has left. It cancels the page's invite timer, then for each
		/// matching display row it refreshes the track tab if this visitor is selected, rebuilds
		/// the row from the leaving raw row and drops the visitor's older left rows. With a stick
		/// time of 0 the row is removed at once; otherwise deletetimer_Tick removes it later.
		/// </summary>
		private void IhjBusinessControl_VisitPageMonitorLeft(DataSetVisitPageMonitor.VisitPageMonitorRow VPMR)
		{
			cancelTimer(VPMR.PageId);
            DataSetVisitPageMonitor.VisitPageMonitorRow[] selectVPMR = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitors(dsDSPM.VisitPageMonitor, VPMR.SNID,VPMR.PageId);
            foreach (DataSetVisitPageMonitor.VisitPageMonitorRow sVPMR in selectVPMR)
            {
                DataRow selectRow = dataGridVisitor.FindRowFromDataView(new string[] { "PageId", "SNID" });
                DataSetVisitPageMonitor.VisitPageMonitorRow selectedVPMR = null;
                if (selectRow != null)
                    selectedVPMR = selectRow as DataSetVisitPageMonitor.VisitPageMonitorRow;
                if (selectedVPMR != null)
                {
                    if (selectedVPMR.SNID == VPMR.SNID)
                    {
                        // History rows for the visitor feed the track tab so the departure shows
                        // in the browsing trail.
                        DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + sVPMR.SNID + "'");
                        visiterTrackUI.UpdataTrackList(drs);
                    }
                }


                // Read before the row is rewritten; 0 means left rows are removed immediately.
                int i = getDeleteTimeDefault();
                DataSetVisitPageMonitor.VisitPageMonitorRow tempvpmr = dsDSPM.VisitPageMonitor.NewVisitPageMonitorRow();
                // VPMR is the raw leaving row; its values are copied so InitializeDataGridRow
                // converts the copy and leaves the raw row as it was.
                tempvpmr.ItemArray = (VPMR as DataSetVisitPageMonitor.VisitPageMonitorRow).ItemArray.Clone() as object[];
                tempvpmr = InitializeDataGridRow(tempvpmr);
                // Removes rows of this SNID that are already in the left state before the current
                // row takes that state, so older left rows of the visitor do not pile up.
                RemoveOfflineData(sVPMR.SNID);
                sVPMR.ItemArray = tempvpmr.ItemArray;
                //以下代码是为了实现离开且在配置时间内后不可见功能
                
                if (i == 0)//如果是0 说明离开时即时删除
                    dsDSPM.VisitPageMonitor.RemoveVisitPageMonitorRow(sVPMR);
       
                // Counts come from the raw shared table, so they follow the new state whatever the
                // grid filter shows.
                CountVisitStateNum();
            }
		}
		
		/// <summary>
		/// Removes display rows of the visitor whose state is the raw code '3' or the left display
		/// text; the filter needs both because display rows hold converted text. For a column
		/// without an expression, DataColumn.ToString returns the column name, so concatenating the
		/// column object gives the same text as ColumnName.
		/// </summary>
		private void RemoveOfflineData(string snid)
		{
            foreach (DataSetVisitPageMonitor.VisitPageMonitorRow dr in dsDSPM.VisitPageMonitor.Select(dsDSPM.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + snid + "' and " + dsDSPM.VisitPageMonitor.VisitStateColumn + " in ('3','"+Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateLeft")+"')"))
				if(dr != null)
					dsDSPM.VisitPageMonitor.RemoveVisitPageMonitorRow(dr);
		}

		/// <summary>
		/// Purges left rows whose leave time lies at least the stick time, in minutes, behind the
		/// server clock. For example, with stick time 3, LeftTime 10:00:00 and server time
		/// 10:03:10, the gap is about 3.17 minutes and the row is removed. Rows are collected first
		/// and removed afterwards.
		/// </summary>
		private void deletetimer_Tick(object sender, System.EventArgs e)
		{
			DataSetVisitPageMonitor.VisitPageMonitorRow vr;
			DataRow[] rows = dsDSPM.VisitPageMonitor.Select(dsDSPM.VisitPageMonitor.VisitStateColumn.ColumnName + " in ('3','" + Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateLeft") + "')");
			if (rows.Length > 0)
			{
				ArrayList al = new ArrayList();
				int i =  getDeleteTimeDefault();
				for ( int j = 0; j < rows.Length ; j++)
				{
					vr = (DataSetVisitPageMonitor.VisitPageMonitorRow)rows[j];

                    // If LeftTime cannot be parsed, local now is used instead, so the elapsed time
                    // becomes the difference between the server clock and the local clock.
                    DateTime leftTime = System.DateTime.Now;
                    try
                    {
                        leftTime = DateTime.Parse(vr.LeftTime);
                    }
                    catch
                    {
                        LogHelp.Loghelp.trace("离开时间转换出错！[" + vr.LeftTime + "]");
                    }

                    // The server time is formatted as text and parsed back to get a DateTime on
                    // the server's clock.
                    TimeSpan timespan = DateTime.Parse(FunctionUtility.Instance.GetServerTime("yyyy-MM-dd HH:mm:ss")) - leftTime;
					if( timespan.TotalMinutes >= i ) 
						al.Add(vr);
				}
				if(al.Count > 0){
					for(int k=0;k<al.Count;k++)
						dsDSPM.VisitPageMonitor.RemoveVisitPageMonitorRow((DataSetVisitPageMonitor.VisitPageMonitorRow)al[k]);
				}
			}
		}

		/// <summary>
		/// Returns the current user's StickTime in minutes, or 0 when the user has no row;
		/// int.Parse throws on a value that is not a number.
		/// </summary>
		private int getDeleteTimeDefault()
		{
			DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.Select(DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.UserIdColumn.ColumnName + " = '" + HJSession.Instance.Credential.UserId + "'");
			int i=0;
			if(drs.Length > 0)
			{
				DataSetCallerStickTime.StickTimeRow row = drs[0] as DataSetCallerStickTime.StickTimeRow;
					i =  int.Parse(row.StickTimes);
			}
			return i;
		}
		/// <summary>
		/// 通过已经加载好的缓存表来计算访客数量
		/// </summary>
		private void CountVisitStateNum()
		{
			// Counts use raw codes in the shared table: online is any state except '3', waiting is
			// '1' or '4', and talking is '2'. Each figure counts distinct visitors, not pages.
			DataRow[] drs=DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.VisitStateColumn.ColumnName + " <> '3'");
			DataRow[] drsw=DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.VisitStateColumn.ColumnName + " in ('1','4')");
			DataRow[] drst=DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.VisitStateColumn.ColumnName + " = '2'");
			// Writes into three named panels of the main form's status strip; those panel keys
			// must exist there.
			MainUIManageCenter.Instance.MainForm.statusStripMain.Panels["toolStripOnlineVisitors"].Text = "在线访客：" + GetRealNumber(drs).ToString();
			MainUIManageCenter.Instance.MainForm.statusStripMain.Panels["toolStripWaitingVisitor"].Text = "正在等待："+GetRealNumber(drsw).ToString();
			MainUIManageCenter.Instance.MainForm.statusStripMain.Panels["toolStripTalkingVisitor"].Text = "正在对话："+GetRealNumber(drst).ToString();
		}

		/// <summary>
		/// Counts distinct SNIDs, so rows with SNIDs A, A and B give 2. ArrayList.Contains scans
		/// the list, so the cost grows with the square of the row count.
		/// </summary>
		private int GetRealNumber(DataRow[] ds)
		{
			ArrayList al = new ArrayList();
			foreach (DataRow row in ds)
			{
				DataSetVisitPageMonitor.VisitPageMonitorRow vpmr= row as DataSetVisitPageMonitor.VisitPageMonitorRow;
				if(! al.Contains(vpmr.SNID))
					al.Add(vpmr.SNID);
			}
			return  al.Count;
		}

		/// <summary>
		/// Adds a display copy of an arriving raw row to dsDSPM and updates the counters. For a new
		/// visitor (raw state "0") it then alerts by popup or sound, following the user's sound
		/// settings of type '1'.
		/// </summary>
		private void IhjBusinessControl_VisitPageMonitorInComming(HJCommon.DataAccess.DataSetVisitPageMonitor DSVPM, DataSetVisitPageMonitor.VisitPageMonitorRow vpmr)
		{
			//增加到缓存	
			DataSetVisitPageMonitor.VisitPageMonitorRow tempvpmr = dsDSPM.VisitPageMonitor.NewVisitPageMonitorRow();
			// The clone is converted to display text, while the raw row owned by the shared table
			// stays unchanged.
			tempvpmr.ItemArray = vpmr.ItemArray.Clone() as object[];


			tempvpmr = InitializeDataGridRow(tempvpmr);
            dsDSPM.VisitPageMonitor.AddVisitPageMonitorRow(tempvpmr);
			CountVisitStateNum();//加载时计算访客数量

			// An empty nick shows the generic "访客" label.
			string nick = vpmr.VisiterNick;
			string visiterName = "访客";
			if(nick != "")
				visiterName = nick;


			//新访客进入时提示
			if(vpmr.VisitState == "0")
			{
				#region 提示音播放
			// The user's own type '1' sound row wins; otherwise the row stored under user id '0'
			// is used, and with neither row no alert is given.
			DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.SoundTypeColumn.ColumnName+" = '1' and "+HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.UserIdColumn.ColumnName +" = '"+HJSession.Instance.Credential.UserId+"'");
			DataRow[] defaultSoundDrs =DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.SoundTypeColumn.ColumnName+" = '1' and "+HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.UserIdColumn.ColumnName +" = '0'");
			if(drs.Length <=0 )
				drs = defaultSoundDrs;
			if(drs.Length>0)
			{
				DataSetPersonalSettings.PersonalSoundRow psr = drs[0] as DataSetPersonalSettings.PersonalSoundRow;
				string proxyTag="";
				// A '*' in the raw PlayerVersion adds the [代理] prefix, the same test
				// InitializeDataGridRow uses for the area column.
				if(vpmr.PlayerVersion.IndexOf("*") > -1)
					proxyTag="[代理]";
				// ShowType "1" shows a popup, and plays its sound only when IsShow is "1". Any
				// other ShowType plays the sound alone when IsShow is "1".
				if (psr.ShowType == "1")
				{//弹框
                    PopMessage pm = new PopMessage(visiterName + "[" + BusinessHelper.BusinessHelperInstance.IhjBusinessControl.getSNIDNUM(vpmr.SNID) + "]登录网站.\r\n来自:" + proxyTag + vpmr.LivingArea, null, false);
					if (psr.IsShow=="1") pm.SoundPath = psr.SoundPath; else pm.SoundPath = "";
					pm.LCH = new HJCommon.HJPOP.LinkClickedHandler(ClickVisiterAskPopWin);
					// The link covers the whole text and carries the page id, which
					// ClickVisiterAskPopWin uses to find the row and open an invite.
					pm.AddSuperLinkPack(new HJCommon.SuperLinkPack(0,pm.text.Length,"VisiterIncoming",vpmr.PageId));
					// The display time comes from ShowMinute; int.Parse throws if it is not a
					// whole number.
					pm.STtime = int.Parse(psr.ShowMinute);
					HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(pm);
				}
				else
					if (psr.IsShow=="1" )BusinessHelper.BusinessHelperInstance.IhjBusinessControl.PlaySoundFile(psr.SoundPath);
			}
			#endregion
			
			}
		}

		/// <summary>
		/// Click handler shared by the incoming-visitor and ask popups; both link kinds are ignored
		/// while btnInitiative is disabled.
		/// </summary>
		private void ClickVisiterAskPopWin(HJCommon.HJPOP.IPopWin pw, LinkLabelLinkClickedEventArgs e)
		{
			if(!btnInitiative.Enabled)
				return;
			SuperLinkPack slp = e.Link.LinkData as SuperLinkPack;
			if(slp.commandCode == "VisiterAsk")
			{
				// Ask links carry {PageId, SNID}, so index 1 is the SNID and index 0 the page id
				// for TakeVisiterAsk(snid, pageId, talk).
				TakeVisiterAsk(((string[])slp.data)[1],((string[])slp.data)[0],true);
			}
			if(slp.commandCode == "VisiterIncoming")
			{
				// VisiterIncoming links carry the page id alone.
				DataRow[] drs = dsDSPM.VisitPageMonitor.Select(dsDSPM.VisitPageMonitor.PageIdColumn.ColumnName+" = '"+(string)slp.data+"'");
				DataRow[] drsf = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.PageIdColumn.ColumnName+" = '"+(string)slp.data+"'");
				if(drs.Length > 0)
				{
					DataSetVisitPageMonitor.VisitPageMonitorRow vpmr = drs[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;
					DataSetVisitPageMonitor.VisitPageMonitorRow vpmrf = drs[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;
					// A display row holds either the raw "0" or the converted viewing text, so
					// both count as invitable.
					if(vpmr.VisitState == "0" || vpmr.VisitState == Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateViewing"))
					{
						InviteFrom inviteFromUI = new InviteFrom(vpmrf.SNID,vpmrf.PageId,vpmrf.VisiterNick);
						inviteFromUI.Show();
					}
					else
						HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage("该访客暂时不能被邀请。",null,false));
				}
			
			}
		}
		#region 从main wndproc移过来的
		/// <summary>
		/// Must run first. It creates TimerList and updatatimer for InitEvents, and makes dsDSPM
		/// with DataSet.Clone, which copies the schema but no rows, so the display set starts empty
		/// with the same columns as the shared set.
		/// </summary>
		private void InitVars()
		{
			TimerList=new ArrayList();
			updatatimer = new System.Windows.Forms.Timer();
			updatatimer.Interval = 5000;//5秒

			state               		= new Hashtable();
			dsDSPM              		= DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.Clone() as DataSetVisitPageMonitor;
            
		}

		/// <summary>
		/// initialize the controls
		/// </summary>
		private void InitSelf()
		{
			// The combos are filled before the track tab is added. initCombobox attaches its
			// handlers last, so setting the initial indexes does not run SetFilter.
			initCombobox();
			//访客轨迹
			visiterTrackUI = new VisiterTrack();
			this.ultraTabPageControl3.Controls.Add(visiterTrackUI);
			visiterTrackUI.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// The tray close item closes the main form, not only this view.
		/// </summary>
		private void NFI_mi3_Click(object sender, System.EventArgs e)//关闭
		{
			MainUIManageCenter.Instance.MainForm.Close();
		}

		/// <summary>
		/// Toggles the main form between minimized and maximized, and makes it visible when
		/// restoring.
		/// </summary>
		private void NFI_mi2_Click(object sender, System.EventArgs e)//打开、缩小
		{
			if( MainUIManageCenter.Instance.MainForm.WindowState==FormWindowState.Minimized)
			{
				MainUIManageCenter.Instance.MainForm.Visible=true;
				MainUIManageCenter.Instance.MainForm.WindowState=FormWindowState.Maximized;
				
			}
			else
			{
				MainUIManageCenter.Instance.MainForm.WindowState=FormWindowState.Minimized;
			}
		}

		/// <summary>
		/// Relabels the second tray item to match what a click will do in the current window state.
		/// </summary>
		public void NFI_contextmenu_Popup(Object sender, System.EventArgs e)//菜单按钮的转换;
		{
			if (MainUIManageCenter.Instance.MainForm.WindowState==FormWindowState.Minimized)
				NFI_mi2.Text="打开网站伴侣";
			else
				NFI_mi2.Text="缩小至托盘";
		}

		/// <summary>
		/// The Tag strings are the codes SetFilter switches on; the basic edition gets no invite
		/// entry. The indexes are set before the handlers are attached.
		/// </summary>
		private void initCombobox()
		{
			comboBoxStatus.Items.Add(new ComboBoxItem(Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateAll"), "0"));
			comboBoxStatus.Items.Add(new ComboBoxItem(Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateOnline"), "4"));
			comboBoxStatus.Items.Add(new ComboBoxItem(Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateAsking"), "5"));
            if(!HJSession.Instance.VersionNo.Equals(VersionInfor.Instance.基础版))
			    comboBoxStatus.Items.Add(new ComboBoxItem(Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateInvite"), "1"));
			comboBoxStatus.Items.Add(new ComboBoxItem(Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateTalking"), "2"));
			comboBoxStatus.Items.Add(new ComboBoxItem(Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateLeft"), "3"));

			this.comboBoxNakename.Items.Add(new ComboBoxItem("不限","0"));
			this.comboBoxNakename.Items.Add(new ComboBoxItem("有","1"));
			this.comboBoxNakename.Items.Add(new ComboBoxItem("无","2"));

			this.comboBoxView.Items.Add(new ComboBoxItem("不限","0"));
			this.comboBoxView.Items.Add(new ComboBoxItem("1分钟以上","1"));
			this.comboBoxView.Items.Add(new ComboBoxItem("3分钟以上","2"));
			this.comboBoxView.Items.Add(new ComboBoxItem("5分钟以上","3"));
			this.comboBoxView.Items.Add(new ComboBoxItem("10分钟以上","4"));
			comboBoxStatus.SelectedIndex=0;
			this.comboBoxNakename.SelectedIndex = 0;
			this.comboBoxView.SelectedIndex = 0;

			comboBoxStatus.ValueChanged += new System.EventHandler(comboBoxStatus_ValueChanged);
			this.comboBoxNakename.ValueChanged += new System.EventHandler(this.comboBoxNakename_ValueChanged);
			this.comboBoxView.ValueChanged+= new System.EventHandler(this.comboBoxView_ValueChanged);
		}

		/// <summary>
		/// All three combos rebuild the whole filter from scratch, so their conditions are always
		/// combined.
		/// </summary>
		private void comboBoxStatus_ValueChanged(object sender, System.EventArgs e)
		{
			this.SetFilter();
		}

		private void comboBoxNakename_ValueChanged(object sender, System.EventArgs e)
		{
			this.SetFilter();
		}

		private void comboBoxView_ValueChanged(object sender, System.EventArgs e)
		{
			this.SetFilter();
		}

		/// <summary>
		/// Builds one RowFilter from the three combos, joining the parts with " and ". For example,
		/// nick "有", status tag "2" and time tag "1" give "&lt;nick&gt; not in ('','访客') and
		/// &lt;state&gt; in ('2','&lt;talking text&gt;') and &lt;settle&gt; &gt;= '00:01:00'". Each
		/// state test lists both the raw code and its display text, because a row may hold either.
		/// </summary>
		private void SetFilter()
		{
			string newFilter = "";
			string mhfh = "";

			// Each combo must hold a ComboBoxItem as its value; its Tag carries the code the
			// switch reads.
			ComboBoxItem cbiView = this.comboBoxNakename.Value as ComboBoxItem;
			switch((string)(cbiView as ComboBoxItem).Tag)
			{
				case"1":
						newFilter = dsDSPM.VisitPageMonitor.VisiterNickColumn.ColumnName+" not in ('','访客')";
					break;
				case"2":
						newFilter = dsDSPM.VisitPageMonitor.VisiterNickColumn.ColumnName+" in ('','访客')";
					break;
				default:
						newFilter = "";
					break;
			}
			// mhfh becomes " and " only once an earlier part exists, so the filter never starts
			// with a connector.
			if(newFilter != "")
				mhfh = " and ";
			ComboBoxItem cbiStatus = this.comboBoxStatus.Value as ComboBoxItem;
			switch((string)(cbiStatus as ComboBoxItem).Tag)
			{
				// Status tag "1" (the invite entry) matches raw state '4' or the invite text.
				case"1":
						newFilter = newFilter + mhfh + dsDSPM.VisitPageMonitor.VisitStateColumn.ColumnName + " in ('4','"+Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateInvite")+"')";
					break;
				case"2":
						newFilter = newFilter+mhfh + dsDSPM.VisitPageMonitor.VisitStateColumn.ColumnName + " in ('2','"+Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateTalking")+"')";
					break;
				case"3":
						newFilter = newFilter + mhfh + dsDSPM.VisitPageMonitor.VisitStateColumn.ColumnName + " in ('3','"+Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateLeft")+"')";
					break;
				// Tag "4" (online) matches every row that has not left.
				case"4":
						newFilter =  newFilter + mhfh + dsDSPM.VisitPageMonitor.VisitStateColumn.ColumnName + " not in ('3','"+Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateLeft")+"')";
					break;
				// Tag "5" (asking) matches raw '1' or the asking text; tag "0" (all) adds nothing.
				case"5":
						newFilter = newFilter + mhfh + dsDSPM.VisitPageMonitor.VisitStateColumn.ColumnName + " in ('1','"+Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateAsking")+"')";
					break;
				default:
					break;
			}
			if(newFilter != "")
				mhfh = " and ";
			ComboBoxItem cbiView2 = this.comboBoxView.Value as ComboBoxItem;
			// SettleTime is compared as text, which orders correctly only when both sides share
			// the zero-padded hh:mm:ss layout.
			switch((string)cbiView2.Tag)
			{
				case"1":
					newFilter += mhfh + dsDSPM.VisitPageMonitor.SettleTimeColumn.ColumnName + " >= '00:01:00'";
					break;
				case"2":
					newFilter += mhfh + dsDSPM.VisitPageMonitor.SettleTimeColumn.ColumnName + " >= '00:03:00'";
					break;
				case"3":
					newFilter += mhfh + dsDSPM.VisitPageMonitor.SettleTimeColumn.ColumnName + " >= '00:05:00'";
					break;
				case"4":
					newFilter += mhfh + dsDSPM.VisitPageMonitor.SettleTimeColumn.ColumnName + " >= '00:10:00'"; 
					break;
				default:
					break;
			}
			// The grid sees this filter only while the first table is VisitPageMonitor, the table
			// whose DefaultView InitBinding bound.
			dsDSPM.Tables[0].DefaultView.RowFilter = newFilter;
		}

		/// <summary>
		/// Binds the grid to the default view, so the filter and sort set on that view apply to the
		/// grid; the newest EnterTime comes first.
		/// </summary>
		private void InitBinding()
		{
			this.dataGridVisitor.DataSource = dsDSPM.VisitPageMonitor.DefaultView;
			dsDSPM.VisitPageMonitor.DefaultView.Sort = this.defaultSort;
		}


		#region button event
		/// <summary>
		/// Click on a tray status item. An unchecked item clears the old check, becomes checked,
		/// and sets MyState to the entry at the same index, which runs
		/// MyState_SelectedIndexChanged. The cast throws if the sender is not a MenuItem.
		/// </summary>
		private void FrmVisitorMonitorMain_Click(object sender, System.EventArgs e)
		{
			MenuItem m = (MenuItem)sender;
			if(!m.Checked)
			{
				ClearCheckInNFIMenuItems();
				if (m != null)
				{
					m.Checked=true;
					MyState.SelectedIndex = m.Index;
				}
			}
		}
		#endregion
		
		//init pop windows
		private void InitStates()
		{
			// Loads status names and codes, then shows the session's current working state and
			// applies the initial filter, which is empty for the default combo entries. This runs
			// before InitEvents, so setting MyState.Value here does not reach
			// MyState_SelectedIndexChanged.
			DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.Select();
			foreach(DataRow dr in drs)
			{
				DataSetOnlineStatus.OnlineStatusRow myOnlineDr = dr as DataSetOnlineStatus.OnlineStatusRow; 
				if (myOnlineDr.Code != "A")
					state.Add((object)myOnlineDr.Name, (object)myOnlineDr.Code);
			}
			MyState.Value = HJSession.Instance.WorkingStateCode;
			SetFilter();
		}


		private void AddNFImenuItemEvent()
		{
			if(NFI_mi1 == null) return;
			foreach (MenuItem m in this.NFI_mi1.MenuItems)
			{
				m.Click +=NFI_statueClick; 
			}	
		}

		private void DelNFImenuItemEvent()
		{
			if(NFI_mi1 == null) return;
			foreach (MenuItem m in this.NFI_mi1.MenuItems)
			{
				m.Click -=NFI_statueClick; 
			}	
		}

		/// <summary>
		/// Clears only the first checked item, which leaves a single check only while at most one
		/// item was checked before.
		/// </summary>
		private void ClearCheckInNFIMenuItems()
		{
			foreach (MenuItem m in this.NFI_mi1.MenuItems)
			{
				if (m.Checked)
				{
					m.Checked=false;
					break;
				}
			}
		}

		//updatatimer's event

		private void updatatimer_Tick(object sender, System.EventArgs e)
		{
			// Ticks every 5 s. The purge in deletetimer_Tick is skipped until 15000 ms after
			// InitEvents, so the ticks at about 5 s and 10 s only refresh times.
			System.TimeSpan ts = System.DateTime.Now.Subtract(beginDate);
			if(ts.TotalMilliseconds >=15000)
				deletetimer_Tick(null,null);

			// Only rows that have not left get their time columns refreshed; left rows keep their
			// last values.
			DataRow[] drs = dsDSPM.VisitPageMonitor.Select(dsDSPM.VisitPageMonitor.VisitStateColumn.ColumnName+" not in ('3','"+Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateLeft")+"')");
			//多线程问题，在对列表进行操作的时候修改了值，会出错误
			
			lock(HJSession.Instance)
			{
				// The lock on HJSession.Instance is held for the whole loop, so any code that
				// locks that object waits until every row is refreshed.
				for (int i = 0; i < drs.Length; i++)
				{
					DataSetVisitPageMonitor.VisitPageMonitorRow vpmr = (DataSetVisitPageMonitor.VisitPageMonitorRow)drs[i];

					updataTimeSpanOfDataGrid(ref vpmr);
				}
			}
		}
		#endregion

		/// <summary>
		/// Opens the quick-experience address, with the company id appended, in iexplore.exe.
		/// </summary>
		private void quickXP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            string url = HJSystemParams.SystemParams.Instance.SQuickXPurl + HJSession.Instance.Credential.CompanyId;

			System.Diagnostics.Process.Start("iexplore.exe",url);
		}

		/// <summary>
		/// Uses the nick when it is not empty, otherwise the short number the business control
		/// derives from the SNID.
		/// </summary>
		private string GetVisiterShowName(DataSetVisitPageMonitor.VisitPageMonitorRow vpmr)
		{
			string returnStr = BusinessHelper.BusinessHelperInstance.IhjBusinessControl.getSNIDNUM(vpmr.SNID);
			if(vpmr.VisiterNick != "")
				returnStr =  vpmr.VisiterNick;
			return returnStr;
		}

		/// <summary>
		/// Turns a request target into a label. "" gives ""; "d:o" with both parts empty or "0"
		/// gives the all-classes text; a non-zero department wins, so "12:7" gives department 12's
		/// name; ":7" gives operator 7's name. Without a colon, "0" gives "" and "7" gives "*" plus
		/// operator 7's name, or "*" alone when that operator is missing. Ids that are not found
		/// give "".
		/// </summary>
		private string GetInvitTag(string data)
		{
			#region 显示出邀请目标的名称
			if(data != "")
			{
				if(data.IndexOf(":") != -1)
				{
					// Only the first two parts are used, so "1:2:3" reads department 1 and
					// operator 2.
					string[] temp = data.Split(new char[]{':'});
					string departId = string.Empty;
					string operatorId = string.Empty;
					if(temp.Length > 1)
					{
						departId = temp[0];
						operatorId = temp[1];
						if(departId == "")
							departId="0";
						if(operatorId == "")
							operatorId="0";
					}
					if(departId != "" && operatorId != "")
					{
						if(operatorId == "0" && departId == "0")
							return Resource.CalmeVan.HJResourceManager.Instance.GetString("SAskClassALL");
						else if(departId !="0")
						{
							DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Select(DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.DepartmentIdColumn.ColumnName + " = '" + departId + "'");
							if(drs.Length > 0)
							{
								DataSetDepartment.DepartmentRow ddr = drs[0] as DataSetDepartment.DepartmentRow;
								return ddr.DepartmentName;
							}
							else
								return "";
						}
						else if(operatorId !="0")
						{
							DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn.ColumnName + " = '" + operatorId + "'");
							if(drs.Length > 0)
							{
								DataSetOperator.OperatorRow dor =drs[0] as DataSetOperator.OperatorRow;
								return dor.Name;
							}
							else
								return "";
						}
							
						else
							return "";
					}
					else
					{
						LogHelp.Loghelp.trace("[指定对象]信息错误："+data);
						return "";
					}
				}
				else
				{
					string data_o = data;
					if (data_o != "0")
					{
						DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn.ColumnName + " = '" + data_o + "'");
						if(drs.Length > 0)
						{
							DataSetOperator.OperatorRow dor =drs[0] as DataSetOperator.OperatorRow;
							return "*"+dor.Name;
						}
						else
							return "*";
					}
					else
						return "";
				}
			}
			else
				return "";
			#endregion
		}
		//init VPMR 显示的dataGrid的行的时候调用
		private HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow InitializeDataGridRow(DataSetVisitPageMonitor.VisitPageMonitorRow vpmro)
		{
			// Snapshots the row into vpmrtemp first. vpmr_temp is the same row as vpmro, so each
			// assignment below overwrites a raw value that later lines still read from the
			// snapshot.
			vpmrtemp.ItemArray = vpmro.ItemArray.Clone() as object[];
			DataSetVisitPageMonitor.VisitPageMonitorRow	vpmr_temp;

			vpmr_temp = vpmro;
			// VisitState becomes display text here, which is why filters and state checks on
			// display rows accept both forms.
			vpmr_temp.VisitState = FunctionUtility.Instance.GetVisiterStartName(vpmrtemp.VisitState);

            // The PlayerVersion column of the display row is reused for the show name, so the
            // proxy '*' test below reads the snapshot instead.
            vpmr_temp.PlayerVersion = GetVisiterShowName(vpmrtemp);
			vpmr_temp.SearchEngineId        = FunctionUtility.Instance.getSearchEngine(vpmrtemp);
			vpmr_temp.Keyword				= FunctionUtility.Instance.getKeyWord(vpmrtemp.Keyword);
			vpmr_temp.RequestTarget			= GetInvitTag(vpmrtemp.RequestTarget);
			vpmr_temp.ServicingOP			= FunctionUtility.Instance.GetOPname(vpmrtemp.ServicingOP);
			//参考数据若是铁通
			if (vpmrtemp.PlayerVersion.IndexOf("*") > -1 )
			{
				// For example, PlayerVersion "x*" and area "A铁通" give "[代理]A铁通[参考数据]"; without the
				// '*' the result is "A铁通[参考数据]".
				vpmr_temp.LivingArea = vpmrtemp.LivingArea.IndexOf("铁通") > -1 ? "[代理]" + vpmrtemp.LivingArea + "[参考数据]" : "[代理]" + vpmrtemp.LivingArea;
			}
			else
			{
				vpmr_temp.LivingArea = vpmrtemp.LivingArea.IndexOf("铁通") > -1 ? vpmrtemp.LivingArea + "[参考数据]" : vpmrtemp.LivingArea;
			}


			vpmr_temp.Page					= FunctionUtility.Instance.GetPageName(vpmrtemp.Page, vpmrtemp.CustomPageName);
			// EnterTime is cut to HH:mm:ss; the elapsed times below are computed from the
			// snapshot's full value.
			vpmr_temp.EnterTime				= FunctionUtility.Instance.GetFormatTime(vpmrtemp.EnterTime, "HH:mm:ss");

			// The elapsed columns read the raw snapshot and write into the display row.
			updataTimeSpanOfDataGrid(vpmrtemp, ref vpmr_temp);
			vpmr_temp.VisiterNote			= vpmrtemp.VisiterNote;


			// Returns the same row it was given, now in display form.
			return vpmr_temp;

		}

		/// <summary>
		/// Timer path: finds the raw row by SNID and PageId in the current table, then in history,
		/// and skips rows found in neither.
		/// </summary>
		private void updataTimeSpanOfDataGrid(ref DataSetVisitPageMonitor.VisitPageMonitorRow vpmro)
		{
			string pageId = vpmro.PageId.ToString();
			DataSetVisitPageMonitor.VisitPageMonitorRow vpmr_temp = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(vpmro.SNID,pageId);
			//找不到就在历史记录里面找
			if(vpmr_temp == null)
				vpmr_temp =  FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor,vpmro.SNID,pageId);
			if(vpmr_temp == null)//同时找不到
				return;
			updataTimeSpanOfDataGrid(vpmr_temp,ref vpmro);
		}

		/// <summary>
		/// Writes elapsed strings into the display row from raw times. SettleTime runs from entry
		/// to server now. With a RequestTime and no StartTalkTime, RequestTime is the wait so far;
		/// once talking starts, RequestTime is fixed to request-to-talk and StartTalkTime runs from
		/// talk start to now. Without a RequestTime both columns are left as they are.
		/// </summary>
		private void updataTimeSpanOfDataGrid(DataSetVisitPageMonitor.VisitPageMonitorRow vpmr,ref DataSetVisitPageMonitor.VisitPageMonitorRow vpmrTemp)
		{
            vpmrTemp.SettleTime = FunctionUtility.Instance.GetFormatTimeSpan(vpmr.EnterTime, FunctionUtility.Instance.GetServerTime("yyyy-MM-dd HH:mm:ss"));
		
			if(vpmr.RequestTime != "")
			{
				if(vpmr.StartTalkTime == "" || vpmr.StartTalkTime == null)
				{
                    vpmrTemp.RequestTime = FunctionUtility.Instance.GetFormatTimeSpan(vpmr.RequestTime, FunctionUtility.Instance.GetServerTime("yyyy-MM-dd HH:mm:ss"));
				}
				else
				{
					if(vpmr.RequestTime != "" && vpmr.StartTalkTime != "")
					{
                        vpmrTemp.RequestTime = FunctionUtility.Instance.GetFormatTimeSpan(vpmr.RequestTime, vpmr.StartTalkTime);
						vpmrTemp.StartTalkTime = FunctionUtility.Instance.GetFormatTimeSpan(vpmr.StartTalkTime, FunctionUtility.Instance.GetServerTime("yyyy-MM-dd HH:mm:ss"));
					}
				}
			}
		}

		/// <summary>
		/// Colors a row by its state cell, which holds a raw code or display text: waiting or
		/// invite green (102,153,0), talking orange (255,102,0), left gray (102,102,102), anything
		/// else black. The color is assigned only when it differs, so an unchanged row's appearance
		/// is not touched.
		/// </summary>
		private void dataGridVisitor_CellPainting(Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			string invitestr = Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateInvite");
			string askingstr = Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateAsking");
			string talkstr  =Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateTalking");
			string leftstr  = Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateLeft");
			string state = e.Row.Cells["VisitState"].Value.ToString();
			if (state == "1" || state == "4" || state == invitestr || state == askingstr)
			{
				if (!e.Row.Appearance.ForeColor.Equals(Color.FromArgb(102, 153, 0)))//绿色
					e.Row.Appearance.ForeColor = Color.FromArgb(102, 153, 0);
			}
			else
				if ((state == "2") || (state == talkstr))
			{
				if (!e.Row.Appearance.ForeColor.Equals(Color.FromArgb(255, 102, 0)))
					e.Row.Appearance.ForeColor = Color.FromArgb(255, 102, 0);
			}
			else
				if ((state == "3") || (state == leftstr))
			{
				if (!e.Row.Appearance.ForeColor.Equals(Color.FromArgb(102, 102, 102)))//灰色
					e.Row.Appearance.ForeColor = Color.FromArgb(102, 102, 102);
			}
			else
			{
				if (!e.Row.Appearance.ForeColor.Equals(Color.FromArgb(0, 0, 0)))
					e.Row.Appearance.ForeColor = Color.FromArgb(0, 0, 0);
			}
		}

		#region DataGridVisitor event
		private void dataGridVisitor_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)//列表绘制事件
		{
			dataGridVisitor_CellPainting(e);
		}

		/// <summary>
		/// Repaints the row for the given SNID and PageId using its index in the default view,
		/// which relies on the grid's row order matching that view. Exceptions are only written to
		/// the console.
		/// </summary>
		private void changeColorByVPMR(DataSetVisitPageMonitor.VisitPageMonitorRow vpmr)
		{
			try
			{
				int place = -1;
				for(int i=0;i<dsDSPM.VisitPageMonitor.DefaultView.Count;i++)
				{
					DataSetVisitPageMonitor.VisitPageMonitorRow visitRow = (DataSetVisitPageMonitor.VisitPageMonitorRow)dsDSPM.VisitPageMonitor.DefaultView[i].Row;
					if(visitRow.SNID == vpmr.SNID && visitRow.PageId == vpmr.PageId)
					{
						place=i;
						break;
					}
				}
				//这一段代码就是为了实现这个改变颜色功能
				if(place > -1)
					dataGridVisitor_CellPainting(new Infragistics.Win.UltraWinGrid.InitializeRowEventArgs(this.dataGridVisitor.Rows[place],false));				
			}
			catch(Exception e)
			{
				System.Console.Out.WriteLine(e.ToString());
			}
		}

		//update the visiterInfo
		private void dataGridVisitor_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
            // Selection handler, also called with null arguments from the right-click handler.
            // With no active, selected row, all five buttons are disabled.
            if (this.dataGridVisitor.ActiveRow != null)
            {
                if (this.dataGridVisitor.ActiveRow.Selected)
                {
                    string pageId = this.dataGridVisitor.ActiveRow.Cells["PageId"].Value.ToString();
                    string sNId = this.dataGridVisitor.ActiveRow.Cells["SNID"].Value.ToString();
                    // Looks in the current table first and then in history, so visitors who have
                    // left still show their details.
                    DataSetVisitPageMonitor.VisitPageMonitorRow vpmr_temp = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(sNId, pageId);
                    if (vpmr_temp == null)
                        vpmr_temp = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor, sNId, pageId);
                    if (vpmr_temp == null)
                    {
                        LogHelp.Loghelp.trace("选中行改变时 函数中没有找到local数据集中的row!!");
                        return;                    
                    }
                
                    //处理访客访问记录时的信息，如果改变了选中行那么去更新tracelist
                    if (vpmr_temp.SNID != visiterTrackUI.SNID)
                    {
                        // The track list and chat record reload only when the visitor changes;
                        // moving between pages of one visitor keeps them.
                        DataRow[] drs = FunctionUtility.Instance.GetVpmrFLVPMs(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor, sNId);
                        visiterTrackUI.UpdataTrackList(drs);
                        chatRecordUI.SNID = vpmr_temp.SNID;
                    }

                    // The info and system tabs reload whenever the selected page changes.
                    if (vpmr_temp.PageId != visiterInfoUI.PageId)//当选中行改变
                    {
                        visiterInfoUI.UpdataVisiterInfo(vpmr_temp);
                        systemInfoUI.UpdataSystemInfo(vpmr_temp);
                    }

                    // Enables buttons from the raw state code, not the display text.
                    changeEnabelButton(vpmr_temp.VisitState);//改变按钮状态


                    this.LockVisiter.Enabled = true;
                }
                else
                    btnAcceptInvite.Enabled = btnInitiative.Enabled = btnRefuseRequest.Enabled = this.MonitorChat.Enabled = this.LockVisiter.Enabled = false;
            }
            else
                btnAcceptInvite.Enabled = btnInitiative.Enabled = btnRefuseRequest.Enabled = this.MonitorChat.Enabled = this.LockVisiter.Enabled = false;

            //没有相应权限的按钮禁用
            if (!HJMainUI.CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(2))
                btnInitiative.Enabled = false;
            // Permission checks run after the state logic, so a missing right overrides it:
            // function 2 controls btnInitiative, 6 LockVisiter and 5 MonitorChat.
            if (!HJMainUI.CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(6))
                this.LockVisiter.Enabled = false;
            if (!HJMainUI.CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(5))
                this.MonitorChat.Enabled = false;
		}
		//根据工作状态启用、禁用相应按钮
		private void changeEnabelButton(string id)
		{
			// Raw codes: "0" allows only inviting; "1" allows accepting and refusing; "2" allows
			// monitoring, for system administrators only. Any other code disables all four
			// buttons. LockVisiter is not changed here.
			switch(id)
			{		
				case "0"://访客
					btnInitiative.Enabled = true;
					btnRefuseRequest.Enabled = false;
					btnAcceptInvite.Enabled = false;
					this.MonitorChat.Enabled = false;
					break;
				case "1"://應答
					btnInitiative.Enabled = false;
					btnRefuseRequest.Enabled =true;
					btnAcceptInvite.Enabled = true;
					this.MonitorChat.Enabled = false;
					break;
				case "2"://對話
					btnInitiative.Enabled = false;
					btnRefuseRequest.Enabled = false;
					btnAcceptInvite.Enabled = false;
					//只有系统管理员才能监控对话组
					if(HJSession.Instance.Credential.IsSystemAdministrator)
					{
						this.MonitorChat.Enabled =true;
					}
					else
					{
						this.MonitorChat.Enabled = false;
					}
					break;
				default:
					btnAcceptInvite.Enabled = btnInitiative.Enabled = btnRefuseRequest.Enabled = this.MonitorChat.Enabled = false;
					break;
			}
			//在NWC中 注册窗体中的按钮，方便访客监控组的管理
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.btnInitiative, HJMainUI.CommonClass.ControlStateEnum.Enabled, 2);
			// Both calls register the invite and lock buttons again with ControlCommandCenter,
			// under functions 2 and 6, after their Enabled state has changed.
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.LockVisiter, HJMainUI.CommonClass.ControlStateEnum.Enabled, 6);

		}
		#endregion

		//按钮 主动邀请
		private void btnInitiative_Click(object sender, System.EventArgs e)
		{
			// Invites only a visitor whose raw state is "0"; other states get a popup, and a
			// missing raw row is only traced.
			if(this.dataGridVisitor.ActiveRow!=null)
			{
				string sNId =(this.dataGridVisitor.ActiveRow.Cells["SNID"].Value).ToString();
				string pageId = (this.dataGridVisitor.ActiveRow.Cells["PageId"].Value).ToString();
				DataSetVisitPageMonitor.VisitPageMonitorRow vpmr_temp =FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(sNId,pageId) ;
				if(vpmr_temp == null)
				{
					LogHelp.Loghelp.trace("没有找到要邀请的选中行！！");
					return;
				}
				if(vpmr_temp.VisitState == "0")
				{
                    InviteFrom inviteFromUI = new InviteFrom(vpmr_temp.SNID, vpmr_temp.PageId,vpmr_temp.VisiterNick);
					inviteFromUI.Show();
				}
				else
				{
					HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage("该访客暂时不能被邀请。",null,false));
				}
			}
		}

		//按钮	拒绝请求
		private void btnRefuseRequest_Click(object sender, System.EventArgs e)
		{
			// Refuse looks the row up in dsDSPM, where VisiterAskMsgComming stored the group id,
			// and sends the answer with talk false.
			if(this.dataGridVisitor.ActiveRow!=null)
			{
				string sNId =(this.dataGridVisitor.ActiveRow.Cells["SNID"].Value).ToString();
				string pageId = (this.dataGridVisitor.ActiveRow.Cells["PageId"].Value).ToString();
				DataSetVisitPageMonitor.VisitPageMonitorRow vpmr_temp = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(dsDSPM.VisitPageMonitor,sNId,pageId);
				if(vpmr_temp != null)
					TakeVisiterAsk(vpmr_temp.SNID, vpmr_temp.PageId,false);
			}
		}

		//按钮	接受邀请
		private void btnAcceptInvite_Click(object sender, System.EventArgs e)
		{
			// Accept passes the selected cells straight to TakeVisiterAsk, which looks the row up
			// in dsDSPM.
			if(this.dataGridVisitor.ActiveRow!=null)
			{
				string sNId =(this.dataGridVisitor.ActiveRow.Cells["SNID"].Value).ToString();
				string pageId = (this.dataGridVisitor.ActiveRow.Cells["pageid"].Value).ToString();
				TakeVisiterAsk(sNId,pageId,true);
			}
		}

		//按钮 监控对话
		private void MonitorChat_Click(object sender, System.EventArgs e)
		{
			//判断用户是不是管理员	
			if(!HJSession.Instance.Credential.IsSystemAdministrator)
			{
				HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage(Resource.CalmeVan.HJResourceManager.Instance.GetString("SWarningForNotAdminToMonitorChat"),null,false));
				return;
			}
			// Monitoring needs a stored group id, no existing entry in FrmChat.TalkGroup, and a
			// talking state in raw or display form; only then is command 9116 sent with the group
			// id and "0".
			if(this.dataGridVisitor.ActiveRow!=null)
			{
				string sNId =(this.dataGridVisitor.ActiveRow.Cells["SNID"].Value).ToString();
				string pageId = (this.dataGridVisitor.ActiveRow.Cells["PageId"].Value).ToString();
				DataSetVisitPageMonitor.VisitPageMonitorRow vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(dsDSPM.VisitPageMonitor,sNId,pageId);
				if(vpmr != null)
				{
					if(vpmr.localDataTag != null)
					{
						string messageId = vpmr.localDataTag;
						//在加入的时候判断是否已经加入
						if(FrmChat.Instance.TalkGroup.ContainsKey(messageId))
						{
							HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage("您已经在该对话组中，不能再次监控。",null,false));
							return;
						}
						if(vpmr.VisitState == "2" || vpmr.VisitState == Resource.CalmeVan.HJResourceManager.Instance.GetString("SStateTalking"))
						{
							MsgPack mp = new MsgPack();
							mp.commandCode = "9116";
							mp.commandArgs = new string[]{messageId,"0"};
							CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(),mp.toStringPack(CommunicationHelper.IXmlParse));
						}
						else
						{
							HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage("只能监控对话中的对话页面。",null,false));
						}
					}
					else
					{
						HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage("数据不正确，不能监控该对话组。",null,false));
					}
				}
			}
		}

        /// <summary>
        /// 封锁访客
        /// </summary>
        public bool LockVisiterFun(string snid)
        {
            // Finds any raw row of the visitor in the current table, then in history. It returns
            // false only when neither table has one, and true otherwise, including when the
            // duplicate-lock popup is shown.
            DataSetVisitPageMonitor.VisitPageMonitorRow vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(snid);
            //试着在历史记录中找一下 若还找不到就返回
            if(vpmr == null)
                vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor, snid);
            if(vpmr == null)
                return false;
            string visiterip = vpmr.VisiterIP==null?"":vpmr.VisiterIP;
            string visitername = vpmr.VisiterNick==null?"":vpmr.VisiterNick;
            string address = vpmr.LivingArea==null?"":vpmr.LivingArea;
            // A session entry "FSFK_"+snid marks a visitor already locked in this session; without
            // it, the lock dialog opens modally.
            object fetch = HJCommon.HJSession.Instance.GetSession("FSFK_" + snid);
            if(fetch!=null)
            {
                PopMessage pm = new PopMessage("不能重复封锁同一访客。",null,false);
                pm.SoundPath =HJCommon.HJSession.Instance.DefaultSoundPath;
                HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(pm);
            }
            else
            {
                LockVisiter frm = new LockVisiter(snid,visiterip,visitername,address);
                frm.ShowDialog();

            }
            return true;

        }

		/// <summary>
		/// 封锁访客
		/// </summary>
		private void LockVisiter_Click(object sender, System.EventArgs e)
		{
			// Locks the visitor of the selected row; the result of LockVisiterFun is not used
			// here.
			if(this.dataGridVisitor.ActiveRow != null)
			{
                string sNId = (this.dataGridVisitor.ActiveRow.Cells["SNID"].Value).ToString();
                LockVisiterFun(sNId);
			}
		}

		/// <summary>
		/// 处理访客邀请
		/// </summary>
		/// <param name="pageId">页面ID</param>
		/// <param name="talk">true同意对话请求  false 拒绝对话请求</param>
		private void TakeVisiterAsk(string pageId,bool talk)
		{
			#region 访客邀请流程（系统管理员拉会话组，加入对话组）

			// Page-id-only overload, used by the double-click path. It takes the first display row
			// with that page id and sends the same answer message as the three-argument overload.
			DataRow[] drs=	dsDSPM.VisitPageMonitor.Select(dsDSPM.VisitPageMonitor.PageIdColumn.ColumnName+"='"+pageId+"'");
				if(drs.Length > 0)
				{
					DataSetVisitPageMonitor.VisitPageMonitorRow vpmr = drs[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;
					if(vpmr != null)
					{
						// localDataTag is the group id saved by VisiterAskMsgComming; without it
						// there is no request to answer.
						if(vpmr.localDataTag != null)
						{
							string messageId = vpmr.localDataTag;
							MsgPack mp = new MsgPack();
							mp.commandCode = "9104";
							// talk true sends "0" as the first argument and false sends "1"; the
							// rest are the group id, company id, user id, SNID and page id.
							string temp = talk?"0":"1";
							mp.commandArgs = new string[]{temp,messageId,HJSession.Instance.Credential.CompanyId,HJSession.Instance.Credential.UserId,vpmr.SNID,vpmr.PageId};
							CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(),mp.toStringPack(CommunicationHelper.IXmlParse));
						}
						else
						{
							HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage("您不能接受该条交谈请求。",null,false));
						}
					}
				}
				else
				{
					LogHelp.Loghelp.trace("没有找到相关页面.");
				}
			#endregion
		}

		/// <summary>
		/// Looks up the display row by SNID and page id and sends the accept or refuse message. A
		/// row with no stored group id gets a popup, and a missing row is only traced.
		/// </summary>
		private void TakeVisiterAsk(string snid, string pageId,bool talk)
		{
			DataSetVisitPageMonitor.VisitPageMonitorRow vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(dsDSPM.VisitPageMonitor,snid,pageId);
			if(vpmr != null)
			{
				if(vpmr.localDataTag != null)
				{
					string messageId = vpmr.localDataTag;
					MsgPack mp = new MsgPack();
					mp.commandCode = "9104";
					string temp = talk?"0":"1";
					mp.commandArgs = new string[]{temp,messageId,HJSession.Instance.Credential.CompanyId,HJSession.Instance.Credential.UserId,vpmr.SNID,vpmr.PageId};
					CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(),mp.toStringPack(CommunicationHelper.IXmlParse));
				}
				else
				{
					HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage("您不能接受该条交谈请求。",null,false));
				}
			}
			else
			{
				LogHelp.Loghelp.trace("没有找到相关页面.");
			}
		}

		/// <summary>
		/// Stores the request's group id on the display row, which accept, refuse and monitor all
		/// need, then alerts. A visitor message shows in a popup with the default sound; without
		/// one, the user's type '2' sound settings apply, as for new visitors.
		/// </summary>
		private void IhjBusinessControl_VisiterAskMsgComming(string SNID, string PageId, string groupId, string msg)
		{
			DataSetVisitPageMonitor.VisitPageMonitorRow vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(dsDSPM.VisitPageMonitor,SNID,PageId);

			if(vpmr != null)
			{
				vpmr.localDataTag = groupId;//保存邀请的
				string nick = vpmr.VisiterNick;
				string visiterName = "访客";
				if(nick != "")
					visiterName = nick;
				if(msg != null && msg !="")
				{
					PopMessage pm = new PopMessage(visiterName + "["+BusinessHelper.BusinessHelperInstance.IhjBusinessControl.getSNIDNUM(vpmr.SNID)+"]：" + msg + "\r\n类别："+ vpmr.RequestTarget +"\r\n来自："+ vpmr.LivingArea, null, false);
					pm.LCH = new HJCommon.HJPOP.LinkClickedHandler(ClickVisiterAskPopWin);
                    // The link data is {PageId, SNID}, the order ClickVisiterAskPopWin unpacks.
                    pm.AddSuperLinkPack(new HJCommon.SuperLinkPack(0,pm.text.Length,"VisiterAsk",new string[]{vpmr.PageId,vpmr.SNID}));
					pm.SoundPath = HJSession.Instance.DefaultSoundPath;
					HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(pm);
				}
				else
				{
					#region 播放提示音
					// Same fallback as for incoming visitors: the user's own row, else the row
					// under user id '0'.
					DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.SoundTypeColumn.ColumnName+" = '2' and "+HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.UserIdColumn.ColumnName +" = '"+HJSession.Instance.Credential.UserId+"'");
					DataRow[] defaultSoundDrs =DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.SoundTypeColumn.ColumnName+" = '2' and "+HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.UserIdColumn.ColumnName +" = '0'");
					if(drs.Length <=0 )
						drs = defaultSoundDrs;
					if(drs.Length>0)
					{
						DataSetPersonalSettings.PersonalSoundRow psr = drs[0] as DataSetPersonalSettings.PersonalSoundRow;
						if (psr.ShowType == "1")
						{
							PopMessage pm = new PopMessage(visiterName + "["+BusinessHelper.BusinessHelperInstance.IhjBusinessControl.getSNIDNUM(vpmr.SNID)+"]请求对话.\r\n类别："+ vpmr.RequestTarget +"\r\n来自："+ vpmr.LivingArea, null, false);
							if (psr.IsShow=="1") pm.SoundPath = psr.SoundPath; else pm.SoundPath = "";
							pm.LCH = new HJCommon.HJPOP.LinkClickedHandler(ClickVisiterAskPopWin);
							pm.AddSuperLinkPack(new HJCommon.SuperLinkPack(0,pm.text.Length,"VisiterAsk",new string[]{vpmr.PageId,vpmr.SNID}));
							pm.STtime = int.Parse(psr.ShowMinute);
							HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(pm);
						}
						else
						{
							if (psr.IsShow=="1")BusinessHelper.BusinessHelperInstance.IhjBusinessControl.PlaySoundFile(psr.SoundPath);
						}
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// Replaces each display row matching SNID and PageId with a converted copy of the new raw
		/// values, updates the buttons if that page is selected, and recounts the visitors.
		/// </summary>
		private void IhjBusinessControl_VisitPageMonitorChangePageState(string SNID, string PageId, object[] itemsArray)
		{
            DataRow[] a = dsDSPM.VisitPageMonitor.Select(dsDSPM.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + SNID + "' and " + dsDSPM.VisitPageMonitor.PageIdColumn.ColumnName + " = '" + PageId + "'");

            DataRow selectRow = dataGridVisitor.FindRowFromDataView(new string[] { "PageId", "SNID" });
            DataSetVisitPageMonitor.VisitPageMonitorRow selectVPMR = null;
            if (selectRow != null)
                selectVPMR = selectRow as DataSetVisitPageMonitor.VisitPageMonitorRow;
            foreach (System.Data.DataRow layout in a)
			{
                DataSetVisitPageMonitor.VisitPageMonitorRow DVPMR = (DataSetVisitPageMonitor.VisitPageMonitorRow)layout; 
				if(DVPMR != null)
				{
                    DataSetVisitPageMonitor.VisitPageMonitorRow tempvpmr = dsDSPM.VisitPageMonitor.NewVisitPageMonitorRow();
					// itemsArray is cloned so InitializeDataGridRow converts only the copy; the
					// state read below for the buttons is still the raw code.
					tempvpmr.ItemArray = itemsArray.Clone() as object[];
					tempvpmr = InitializeDataGridRow(tempvpmr);					
                    DVPMR.ItemArray = tempvpmr.ItemArray;

					// The selected row was found before the rows were rewritten, and its PageId
					// decides whether the buttons follow this change.
					if(selectVPMR!=null)
						if(selectVPMR.PageId == PageId)
							changeEnabelButton(itemsArray[dsDSPM.VisitPageMonitor.VisitStateColumn.Ordinal].ToString());
				}
			}

			//统计访客数量
			CountVisitStateNum();
		}

		/// <summary>
		/// Right-click selects the active row and reruns the selection handler so the buttons match
		/// it. It then shows the shared context menu at the screen cursor position read through
		/// GetCursorPos.
		/// </summary>
		private void dataGridVisitor_CellRightClicked(System.EventArgs e)
		{
			//访客监控列表右键
			if(this.dataGridVisitor.ActiveRow!=null)
			{
				this.dataGridVisitor.ActiveRow.Selected = true;
				//激活事件是否选中行的改变函数
				dataGridVisitor_AfterSelectChange(null,null);
			}
			APIFunctions.LpPoint cursorPoint;
			cursorPoint = new APIFunctions.LpPoint();
			APIFunctions.GetCursorPos(ref cursorPoint);
			Point p = new Point(cursorPoint.x,cursorPoint.y);


			VisitorMonitorCenter.Instanc.ContextMenu.ShowPopup("VisitorMonitorContextMenu",this,p);



		}

		private void hjBaseButton1_Click(object sender, System.EventArgs e)
		{
			// Makes the singleton chat window visible.
			HJMainUI.HJChatWin.FrmChat.Instance.Visible = true;

		}

		/// <summary>
		/// 状态改变..
		/// 由服务器广播传过来
		/// myStateFlag逻辑，当人为更改时 发送给server 
		/// </summary>
		/// <param name="newStateID"></param>
		private void Instance_WorkingStateCodeChanged( string newStateID )
		{
			// A false myStateFlag means the change came from outside this combo. MyState is then
			// updated with its handler detached, so that handler does not run; the new state is
			// sent when the socket is connected, or logged as an error otherwise. When the flag is
			// set, it is only cleared.
			if(!myStateFlag)
			{
				MyState.ValueChanged -= new System.EventHandler(MyState_SelectedIndexChanged);
				MyState.Value = newStateID;
				if(HJSession.Instance.SocketState == HJCommon.HJEnum.SocketState.Connect)
					BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ChangeMyState(MyState.Value.ToString());
				else
					WriteLog.Instance.AppendErrorLog("断网,切换状态失败!");
				MyState.ValueChanged += new System.EventHandler(MyState_SelectedIndexChanged);
			}
			else
				myStateFlag=false;

		}

		/// <summary>
		/// Control变化的时候 处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void MyState_SelectedIndexChanged( object sender, System.EventArgs e)
        {
            // A null value is ignored. After the first change, every change sets myStateFlag and
            // sends the new state to the server; the session event is detached while
            // WorkingStateCode is written, so Instance_WorkingStateCodeChanged does not react to
            // this write.
            if ((MyState != null) && (MyState.Value != null))
            {
                if (!isFirst) myStateFlag = true;
                else isFirst = false;
                HJSession.Instance.WorkingStateCodeChanged -= new WorkingStateCodeChangedHandler(Instance_WorkingStateCodeChanged);
                if (myStateFlag) BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ChangeMyState(MyState.Value.ToString());
                HJSession.Instance.WorkingStateCode = MyState.Value.ToString();
                HJSession.Instance.WorkingStateCodeChanged += new WorkingStateCodeChangedHandler(Instance_WorkingStateCodeChanged);
                myStateFlag = false;
                // A switch to "D" whose change style is not HandChange is marked as AutoChange.
                if (HJSession.Instance.WorkingStateCode.Equals("D") &&
                    HJSession.Instance.WorkStateChangeStyle != WorkStateChangeStyle.HandChange)
                {
                    HJSession.Instance.WorkStateChangeStyle = WorkStateChangeStyle.AutoChange;

                }


            }
        }        
		//新增
		protected override void OnLoad(EventArgs e)
		{
			// Publishes the buttons, state combo, grid and form to VisitorMonitorCenter for shared
			// use, such as the context menu shown on right-click.
			base.OnLoad (e);
			VisitorMonitorCenter.Instanc.BtnInitiative = this.btnInitiative;
			VisitorMonitorCenter.Instanc.BtnAcceptInvite = this.btnAcceptInvite;
			VisitorMonitorCenter.Instanc.BtnRefuseRequest = this.btnRefuseRequest;
			VisitorMonitorCenter.Instanc.LockVisiter = this.LockVisiter;
			VisitorMonitorCenter.Instanc.MonitorChat = this.MonitorChat;
			VisitorMonitorCenter.Instanc.MyState   = this.MyState;
			VisitorMonitorCenter.Instanc.DataGridVisitor = this.dataGridVisitor;
			VisitorMonitorCenter.Instanc.Frm = this;
			// Monitoring is limited to system administrators, the same check MonitorChat_Click
			// makes.
			if(!HJSession.Instance.Credential.IsSystemAdministrator)
			{
				this.MonitorChat.Enabled = false;
			}

			// Assigned after the handler is attached, so a value that differs from the current one
			// reaches MyState_SelectedIndexChanged and clears isFirst.
			MyState.Value = HJSession.Instance.WorkingStateCode;

			// Registers controls under function ids. Ids 2, 5 and 6 are the ones
			// dataGridVisitor_AfterSelectChange checks, and the three filter combos share id 14.
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.btnInitiative, HJMainUI.CommonClass.ControlStateEnum.Enabled, 2);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.btnAcceptInvite, HJMainUI.CommonClass.ControlStateEnum.Enabled, 3);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.btnRefuseRequest, HJMainUI.CommonClass.ControlStateEnum.Enabled, 4);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.MonitorChat, HJMainUI.CommonClass.ControlStateEnum.Enabled, 5);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.LockVisiter, HJMainUI.CommonClass.ControlStateEnum.Enabled, 6);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[0], HJMainUI.CommonClass.ControlStateEnum.Enabled, 7);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[1], HJMainUI.CommonClass.ControlStateEnum.Enabled, 8);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[2], HJMainUI.CommonClass.ControlStateEnum.Enabled, 9);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[3], HJMainUI.CommonClass.ControlStateEnum.Enabled, 10);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.comboBoxStatus, HJMainUI.CommonClass.ControlStateEnum.Enabled, 14);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.comboBoxView, HJMainUI.CommonClass.ControlStateEnum.Enabled, 14);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.comboBoxNakename, HJMainUI.CommonClass.ControlStateEnum.Enabled, 14);
			HJMainUI.CommonClass.ControlCommandCenter.Instance.ChangeControlState(this.quickXP, HJMainUI.CommonClass.ControlStateEnum.Visible, 16);
		}
		#region WndProc
		/// <summary>
		/// 把菜单命令消息(1200-1204)异步交给 WndProc 处理(与 PostMessage 到本窗体相同)
		/// </summary>
		public void PostCommand(Message m)
		{
			// BeginInvoke queues the WndProc call on the UI thread, so callers on any thread
			// return at once; the captured parameter holds its own copy of the Message.
			BeginInvoke(new MethodInvoker(delegate { WndProc(ref m); }));
		}

		protected override void WndProc(ref Message m)
		{
			// The base handles the message first. Codes 1200 to 1204 then replay the matching
			// button click only when that button is enabled, so state and permission rules also
			// hold for menu commands.
			base.WndProc (ref m);
			switch(m.Msg)
			{
				case 1200://主动邀请
					if(this.btnInitiative.Enabled)
						btnInitiative_Click(null,null);
					break;
				case 1201://接受请求
					if(this.btnAcceptInvite.Enabled)
						btnAcceptInvite_Click(null,null);
					break;
				case 1202://拒绝请求
					if(this.btnRefuseRequest.Enabled)
						btnRefuseRequest_Click(null,null);
					break;
				case 1203://监控对话
					if(this.MonitorChat.Enabled)
						MonitorChat_Click(null,null);
					break;

				case 1204://封锁访客
					if(this.LockVisiter.Enabled)
						LockVisiter_Click(null,null);
					break;

			}
		}
		#endregion
		private void dataGridVisitor_CellDoubleClicked(System.EventArgs e)
		{
			// A double-click acts only if invite, accept or monitor is enabled. The raw state then
			// decides: "0" opens an invite, "1" accepts by page id, "2" starts monitoring (which
			// checks admin rights itself), and anything else shows a popup.
			if(!this.btnInitiative.Enabled && !this.btnAcceptInvite.Enabled && !this.MonitorChat.Enabled)
				return;
			if(this.dataGridVisitor.ActiveRow != null)
			{
				
				string sNId =(this.dataGridVisitor.ActiveRow.Cells["SNID"].Value).ToString();
				string pageId = (this.dataGridVisitor.ActiveRow.Cells["PageId"].Value).ToString();

				DataSetVisitPageMonitor.VisitPageMonitorRow vpmr_temp =FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(sNId,pageId) ;
				if(vpmr_temp == null)
				{
					LogHelp.Loghelp.trace("没有找到双击的行。。");
					return;
				}
				if(vpmr_temp.VisitState == "0")
				{
                    InviteFrom inviteFromUI = new InviteFrom(vpmr_temp.SNID, vpmr_temp.PageId,vpmr_temp.VisiterNick);
					inviteFromUI.Show();
				}
				else if (vpmr_temp.VisitState == "1")
				{
					TakeVisiterAsk(vpmr_temp.PageId, true);
				}
				else if (vpmr_temp.VisitState == "2")
				{
					MonitorChat_Click(this.MonitorChat,new System.EventArgs());
				}
				else
				{
					HJMainUI.POPWin.PopWinManage.PopmInstance.PopMessageWinFun(new HJCommon.PopMessage("该访客暂时不能被邀请。",null,false));
				}
			}
		}

		/// <summary>
		/// 打开访客当前访问的页面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridVisitor_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			// Opens the visitor's current page, taken from the raw row (current table first, then
			// history).
			string sNId =(e.Cell.Row.Cells["SNID"].Value).ToString();
			string pageId = (e.Cell.Row.Cells["PageId"].Value).ToString();

			DataSetVisitPageMonitor.VisitPageMonitorRow vpmr_temp = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(sNId,pageId);
			if(vpmr_temp == null)
				vpmr_temp =  FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor,sNId,pageId);
			if(vpmr_temp == null)
				return;
			//连接
			string lastUrl= vpmr_temp.Page;
			//打开访客访问的页面 
			//判断访问页面字符串是否为空
			if(lastUrl != "" && lastUrl != null)
			{
				Uri pageUri;
				// Only absolute http or https addresses are opened; anything else is traced.
				if(Uri.TryCreate(lastUrl.Trim(), UriKind.Absolute, out pageUri)
					&& (pageUri.Scheme == Uri.UriSchemeHttp || pageUri.Scheme == Uri.UriSchemeHttps))
					System.Diagnostics.Process.Start("iexplore.exe",pageUri.AbsoluteUri); 
				else
					LogHelp.Loghelp.trace("访问页面地址无效：" + lastUrl);
			}
		}
	}
}

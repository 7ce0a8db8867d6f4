/*
 * Builds the main window and keeps the local cached datasets in step with server messages. The
 * window has a docked Outlook-style navigation bar, a menu toolbar, a status bar and a tray icon.
 * The constructor builds the controls, registers the form with MainUIManageCenter and subscribes
 * to the business-control and session events. It then adds the navigation sections the user's role
 * allows, writes the auto-start entry when that setting is on, and starts a 90-second delay timer.
 * Server data arrives through IhjBusinessControl events: full downloads clear and merge a local
 * table, while broadcasts add, overwrite or delete single rows, and operator and department
 * changes then rebuild the UI filters. On first show the form requests the follow-up downloads,
 * one-shot timers later start idle tracking and buffered commands, and closing shuts down the
 * connection path in use, saves the local tables and exits.
 */
namespace HJMainUI
{
    using HJCommon;
    using HJCommon.Communication;
    using HJCommon.DataAccess;
    using HJCommon.Helper;
    using HJMainUI.CommonClass;
    using HJMainUI.HJControls;
    using HJMainUI.HJOutLook;
    using HJMainUI.Pattens.HelpCommand;
    using HJMainUI.POPWin;
    using HJMainUI.SectionChatRecord;
    using HJMainUI.SectionClientManage;
    using HJMainUI.SectionLeaveWord;
    using HJMainUI.SectionProvisionMessage;
    using HJMainUI.SectionSystemSetting;
    using HJMainUI.SectionTelphone;
    using HJMainUI.SectionVisitorMonitor;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinStatusBar;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinToolbars;
    using MyTimer;
    using Resource.CalmeVan;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml;

    public class HJMainForm : HJFormbase
    {
        private Infragistics.Win.UltraWinDock.AutoHideControl _HJFormbaseAutoHideControl;
        private UnpinnedTabArea _HJFormbaseUnpinnedTabAreaBottom;
        private UnpinnedTabArea _HJFormbaseUnpinnedTabAreaLeft;
        private UnpinnedTabArea _HJFormbaseUnpinnedTabAreaRight;
        private UnpinnedTabArea _HJFormbaseUnpinnedTabAreaTop;
        private UltraToolbarsDockArea _HJFormbase_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _HJFormbase_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _HJFormbase_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _HJFormbase_Toolbars_Dock_Area_Top;
        private IContainer components;
        private DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private UltraToolbarsManager ultraToolbarsManager1;
        private HJMainUI.HJControls.HJStatusBar hjStatusBar1;
        /// <summary>
        /// Built in InitializeComponent but started only from timer3_Tick, so the idle-state check
        /// in timer1_Tick begins only after that 90-second delay.
        /// </summary>
        private MyTimer.Timer timer1;
        private HJMainUI.HJControls.HJRichPanel mainPanel;
        private NotifyIcon notifyIcon;
        private HJMainUI.HJControls.PanelCaption topCaption;
        /// <summary>
        /// Set after the form first becomes visible, so HJMainForm_VisibleChanged issues the
        /// follow-up download requests only once per run.
        /// </summary>
        private bool showed = false;
        /// <summary>
        /// Public so other code can reach its panels; Instance_SocketStateChanged looks up the
        /// panel keyed toolStripStatusOnline, which InitializeComponent adds here.
        /// </summary>
        public HJMainUI.HJControls.HJStatusBar statusStripMain;
        /// <summary>
        /// One-shot 4-second timer started in HJMainForm_Load; its tick disposes it and sets this
        /// field to null, so it cannot be reused after it fires.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// One-shot 90-second timer started at the end of the constructor; its tick disposes it,
        /// sets this field to null, then starts timer1 and creates the global hook.
        /// </summary>
        private System.Windows.Forms.Timer timer3;
        private HJMainUI.HJOutLook.OutlookExplorerBar outlookExplorerBar;
        /// <summary>
        /// Tray popup menu built in HJMainForm_Load; it is null until then, which is why
        /// ChangenotifyIconMenuVisible checks it before touching its tools.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager notifyIconMenu;
        /// <summary>
        /// Personal settings row of the logged-in user, read again on every timer1 tick; it may be
        /// null when the user has no settings row.
        /// </summary>
        private DataSetPersonalSettings.PersonalNormalRow normalRow;
        /// <summary>
        /// Created by timer3_Tick and stopped and cleared on closing; it stays null if the form
        /// closes before that timer fires.
        /// </summary>
        private GlobalHook globalHook = null;
        private WindowDockingArea windowDockingArea1;
        /// <summary>
        /// Minimize behaviour code. "0" hides the tray icon, "1" shows only the tray icon and hides
        /// the form, and "2" shows both. It starts as "2" and is reloaded from the user's
        /// ReduceType each time the form is minimized.
        /// </summary>
        private String MinSizeStatueFlag = "2";

        /// <summary>
        /// Returned typed as a plain Panel; the underlying control is the HJRichPanel that fills
        /// the client area and holds topCaption at its top.
        /// </summary>
        public System.Windows.Forms.Panel MainPanel
        {
            get { return this.mainPanel; }
        }

        public HJMainUI.HJControls.PanelCaption TopCaption
        {
            get { return this.topCaption; }
        }

        public HJMainUI.HJOutLook.OutlookExplorerBar MainExplorerBar
        {
            get { return this.outlookExplorerBar; }
        }

        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UltraToolbarsManager1
        {
            get { return this.ultraToolbarsManager1; }
        }

        public HJMainForm()
        {
            // The controls must exist before the steps below touch outlookExplorerBar, topCaption,
            // notifyIcon or the timers.
            this.InitializeComponent();
            MainUIManageCenter.Instance.MainForm = this;
            // The broadcast and download handlers are attached before any request goes out;
            // DownloadDatasAfterMainUIShown sends those requests later, on first show.
            this.InitializeBroadCastEventHandlers();
            this.InitializeOutlookSections();
            this.VisibleChanged += new EventHandler(this.HJMainForm_VisibleChanged);
            this.Text = "5107网站伴侣";
            // InitEvents must run before InitSelf, because InitSelf assigns the session's
            // SocketState and the status-bar handler for that state is attached in InitEvents.
            InitEvents();
            InitSelf();

            // Runs once the session credential is set, because it reads the current user's
            // settings row.
            this.SetAutoRun();
            // Starts the 90-second delay after which timer3_Tick begins idle tracking and installs
            // the global hook.
            this.timer3.Start();
        }

        /// <summary>
        /// Writes the executable path to the machine-wide Run registry key when the user's
        /// AutoRunSystem setting is on. With no settings row, or with the setting off, nothing is
        /// written. Any exception, such as one caused by missing registry rights, is swallowed so
        /// startup continues.
        /// </summary>
        private void SetAutoRun()
        {
            try
            {
                HJCommon.DataAccess.DataSetPersonalSettings.PersonalNormalRow dr = null;
                bool isAutoRun = false;
                dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJCommon.HJSession.Instance.Credential.UserId);
                if (dr == null)
                    isAutoRun = false;
                else
                    isAutoRun = dr.AutoRunSystem;
                if (isAutoRun)
                {
                    // CreateSubKey opens the key when it already exists, so on later starts the
                    // same value is simply overwritten.
                    Microsoft.Win32.RegistryKey _haveRun = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("software\\microsoft\\windows\\CurrentVersion\\run");
                    _haveRun.SetValue("HJLiveChat", Application.ExecutablePath); //将程序启动，写入启动注册表 \\microsoft\\windows\\currentversion\\run HJLiveChat
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 初始化事件监听
        /// </summary>
        private void InitEvents()
        {
            // The status-bar image and text follow the connection state through this handler.
            HJSession.Instance.SocketStateChanged += new SocketStateChangedHandler(this.Instance_SocketStateChanged);
            // The heartbeat starts while the form is still being built, before it is first shown.
            CommunicationHelper.CommunicationInstance.StartHeartBit();
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.PopMessageComing += new HJCommon.HJBusiness.PopMessageComingHandler(IhjBusinessControl_PopMessageComing);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ReloginEvent += new HJCommon.HJBusiness.ReLoginEventHandler(IhjBusinessControl_ReloginEvent);
            // Keeps the checked state buttons in both state menus in step with the session's
            // working state.
            HJSession.Instance.WorkingStateCodeChanged += new WorkingStateCodeChangedHandler(this.Instance_WorkingStateCodeChanged);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadProvisionMessageCompleted += new HJCommon.HJBusiness.DownloadProvisionMessageCompletedEventHandler(IhjBusinessControl_DownLoadPMCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.GetNewLeaveWordNumCompleted += new HJCommon.HJBusiness.GetNewLeaveWordNumEventHandler(this.IhjBusinessControl_GetNewLeaveWordNum);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ReceiveBulletin += new HJCommon.HJBusiness.OnReceiveBulletinEventHandler(IhjBusinessControl_ReceiveBulletin);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.UpdataBulletin += new HJCommon.HJBusiness.OnUpdataBulletinEventHandler(IhjBusinessControl_UpdataBulletinn);
            // The tip-time reply to the request sent in DownloadDatasAfterMainUIShown arrives
            // through this event.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.RequestTipTimeEvent += new HJCommon.HJBusiness.RequestTipsTimeCompeltedHandler(IhjBusinessControl_RequestTipTimeEvent);
        }

        #region Event
        private void IhjBusinessControl_ReloginEvent()
        {
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.Login("");
        }
        /// <summary>
        /// 弹出消息窗口
        /// </summary>
        private void IhjBusinessControl_PopMessageComing( PopMessage popMsg )
        {
            // Each pushed message is handed straight to the pop-up manager, without filtering.
            PopWinManage.PopmInstance.PopMessageWinFun(popMsg);
        }

        /// <summary>
        /// "0" means success; any other value is shown to the user as the error text. This handler
        /// does not store the downloaded messages.
        /// </summary>
        private void IhjBusinessControl_DownLoadPMCompleted(string errMsg, HJCommon.DataAccess.DataSetProvisionMessage downMessage)
        {
            if (errMsg != "0")
                MsgBoxHelper.ShowErrorMessage(errMsg);
        }
        #endregion
        private void InitSelf()
        {
            // Keeps 代理连接 when it is already set and otherwise sets 正常连接. This runs after
            // InitEvents, so the status-bar handler is already attached when the state is
            // assigned.
            if (HJCommon.HJSession.Instance.SocketState == HJCommon.HJEnum.SocketState.代理连接)
                HJSession.Instance.SocketState = HJCommon.HJEnum.SocketState.代理连接;
            else
                HJSession.Instance.SocketState = HJCommon.HJEnum.SocketState.正常连接;

            // The tray icon is created from the bitmap resource's icon handle.
            this.notifyIcon.Icon = Icon.FromHandle(HJResourceManager.Instance.GetBitmap("favicon.ico").GetHicon()); 
            this.notifyIcon.DoubleClick += new System.EventHandler(notifyIcon_DoubleClick);
            // SizeChanged drives the minimize behaviour in changeMinType.
            this.SizeChanged += new System.EventHandler(HJMainForm_Resize);
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            //缩小后，隐藏托盘;
            if (this.WindowState == FormWindowState.Minimized)
            {
                // Restoring from the tray always maximizes rather than returning to the earlier
                // size, and it also hides the tray popup menu.
                this.Visible = true;
                this.notifyIconMenu.Visible = false;
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Only a change into the Minimized state matters here; restoring or resizing does nothing.
        /// </summary>
        private void HJMainForm_Resize(object sender, EventArgs e)
        {
            if(this.WindowState==FormWindowState.Minimized)
                this.changeMinType();
        }

        /// <summary>
        /// Reads the user's ReduceType each time the form is minimized. An empty value means no
        /// choice is stored, so MinAskWin is shown modally. Whatever the MinAskWin constructor
        /// leaves in the ref flag decides the result: empty falls back to the dialog's MinWith, and
        /// any other value is applied directly. A stored value skips the dialog entirely.
        /// </summary>
        public void changeMinType() {
            MinSizeStatueFlag = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJCommon.HJSession.Instance.Credential.UserId).ReduceType;
            if (MinSizeStatueFlag == "") {
                MinSizeStatueFlag = "2";
                MinAskWin Minwin = new MinAskWin(ref MinSizeStatueFlag);
                // The tray icon is hidden while the dialog is open and shown again afterwards;
                // ShowMinWithType may then hide it again for option "0".
                notifyIcon.Visible = false;
                Minwin.ShowDialog();
                notifyIcon.Visible = true;
                if (MinSizeStatueFlag == "")
                    this.ShowMinWithType(Minwin.MinWith);
                else
                    this.ShowMinWithType(MinSizeStatueFlag);
            }
            else
                this.ShowMinWithType(MinSizeStatueFlag);
        }
         /// <summary>
         /// Any value other than "0", "1" or "2" changes nothing. Example: "1" leaves only the tray
         /// icon, and double-clicking it brings the form back, because the window is still
         /// Minimized.
         /// </summary>
         private void ShowMinWithType(string types) { 
             switch(types) 
             { 
                 case "0": 
                     notifyIcon.Visible = false; 
                     break; 
                 case "1": 
                     notifyIcon.Visible = true; 
                     this.Visible = false; 
                     break; 
                 case "2": 
                     notifyIcon.Visible = true; 
                     this.Visible = true; 
                     break; 
             } 
         } 

        private void InitializeOutlookSections()
        {
            this.outlookExplorerBar.SupportThemes = false;
            this.outlookExplorerBar.ViewStyle = UltraExplorerBarViewStyle.Outlook;
            this.outlookExplorerBar.ImageSizeLarge = OutlookConsts.mainOutlookImageSize;

            // Replaces the 15-point bold caption font set in InitializeComponent with a 10-point
            // regular one.
            this.topCaption.Font = new Font("宋体", 10f);

            //Visitors Monitor
            OutlookVisitorMonitor SectionVisitorMonitor = new OutlookVisitorMonitor();
            // Visitor monitoring is added first, forced enabled and selected, so it is the section
            // the user sees at start.
            outlookExplorerBar.AddSection(SectionVisitorMonitor);
            ControlCommandCenter.Instance.ChangeControlState(SectionVisitorMonitor.SectionControl, ControlStateEnum.Enabled, (int)Infragistics.Win.DefaultableBoolean.True);
            this.outlookExplorerBar.SelectSection(SectionVisitorMonitor);

            //LeaveWord
            OutlookLeaveWord SectionLeaveWord = new OutlookLeaveWord();
            this.outlookExplorerBar.AddSection(SectionLeaveWord);

            //ChatRecord
            OutlookChatRecord SectionChatRecord = new OutlookChatRecord();
            this.outlookExplorerBar.AddSection(SectionChatRecord);

            //ProvisionMessage
            OutlookProvision SectionProvisionMessage = new OutlookProvision();
            this.outlookExplorerBar.AddSection(SectionProvisionMessage);

            //ClientManage
            OutlookClientSection SectionClientManage = new OutlookClientSection();
            this.outlookExplorerBar.AddSection(SectionClientManage);

            //System.Administrator need SystemSetting,CodeProduct,Report
          
            //SystemSetting
            if (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员)
            {
                // Everything from here on is added only for the 系统管理员 role; other users get just
                // the five sections added above.
                OutlookSystemSetting SectionSystemSetting = new OutlookSystemSetting();
                this.outlookExplorerBar.AddSection(SectionSystemSetting);

                //Report
                if (ControlCommandCenter.Instance.SetFunctionPopedom(124))
                {
                    // OutlookReport and OutlookGenerateCode are shared instances rather than new
                    // sections, and each is further gated by
                    // ControlCommandCenter.SetFunctionPopedom.
                    outlookExplorerBar.AddSection(OutlookReport.Instance);
                }

                //CodeProduct
                if (ControlCommandCenter.Instance.SetFunctionPopedom(125))
                {
                    outlookExplorerBar.AddSection(OutlookGenerateCode.Instance);
                }

                //UrlVoip
                if (HJCommon.HJSession.Instance.HasTelphone)
                {
                    // Exactly one of the two is added: OutlookTelphone when the session's
                    // HasTelphone is set, otherwise OutlookUrlVoip.
                    OutlookTelphone SectionTelphone = new OutlookTelphone();
                    this.outlookExplorerBar.AddSection(SectionTelphone);
                }
                else
                    outlookExplorerBar.AddSection(OutlookUrlVoip.Instance);

            }

            //module end
            
            this.outlookExplorerBar.NavigationOverflowButtonAreaAppearance.BackColor = this.outlookExplorerBar.Appearance.BackColor;
            // The overflow button area and the caption gradient reuse the bar's two appearance
            // colors, so the caption's high and low colors mirror the bar's BackColor and
            // BackColor2.
            this.outlookExplorerBar.NavigationOverflowButtonAreaAppearance.BackColor2 = this.outlookExplorerBar.Appearance.BackColor2;
            topCaption.LowColor = this.outlookExplorerBar.Appearance.BackColor2;
            topCaption.HighColor = this.outlookExplorerBar.Appearance.BackColor;
            this.outlookExplorerBar.NavigationOverflowButtonAreaAppearance.BackGradientStyle = GradientStyle.Vertical;

        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the global hook and timer1 are stopped
            // in HJMainForm_Closing instead.
            if (disposing && components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("a14c0837-662f-49c9-ac76-913282a498e1"));
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("1db8e8fc-6b1f-4407-a1c3-e64d0239266f"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("a14c0837-662f-49c9-ac76-913282a498e1"), -1);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MianMenu");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HJMainForm));
            this.outlookExplorerBar = new HJMainUI.HJOutLook.OutlookExplorerBar();
            this.mainPanel = new HJMainUI.HJControls.HJRichPanel();
            this.topCaption = new HJMainUI.HJControls.PanelCaption();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._HJFormbaseUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._HJFormbaseUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._HJFormbaseUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._HJFormbaseUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._HJFormbaseAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.hjStatusBar1 = new HJMainUI.HJControls.HJStatusBar();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._HJFormbase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._HJFormbase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._HJFormbase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._HJFormbase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.statusStripMain = new HJMainUI.HJControls.HJStatusBar();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.outlookExplorerBar)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // outlookExplorerBar
            // 
            this.outlookExplorerBar.AccessibleRole = System.Windows.Forms.AccessibleRole.Sound;
            this.outlookExplorerBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(245)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            this.outlookExplorerBar.Appearance = appearance1;
            this.outlookExplorerBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance2.FontData.SizeInPoints = 9F;
            this.outlookExplorerBar.GroupSettings.AppearancesSmall.HeaderAppearance = appearance2;
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.outlookExplorerBar.GroupSettings.AppearancesSmall.HeaderHotTrackAppearance = appearance3;
            appearance4.FontData.SizeInPoints = 10F;
            this.outlookExplorerBar.GroupSettings.AppearancesSmall.NavigationPaneHeaderAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.outlookExplorerBar.GroupSettings.AppearancesSmall.SelectedHeaderAppearance = appearance5;
            this.outlookExplorerBar.GroupSettings.HeaderVisible = Infragistics.Win.DefaultableBoolean.True;
            this.outlookExplorerBar.GroupSettings.ItemAreaInnerMargins.Bottom = 0;
            this.outlookExplorerBar.GroupSettings.ItemAreaInnerMargins.Left = 0;
            this.outlookExplorerBar.GroupSettings.ItemAreaInnerMargins.Right = 0;
            this.outlookExplorerBar.GroupSettings.ItemAreaInnerMargins.Top = 0;
            this.outlookExplorerBar.GroupSettings.ItemAreaOuterMargins.Bottom = 0;
            this.outlookExplorerBar.GroupSettings.ItemAreaOuterMargins.Left = 0;
            this.outlookExplorerBar.GroupSettings.ItemAreaOuterMargins.Right = 0;
            this.outlookExplorerBar.GroupSettings.ItemAreaOuterMargins.Top = 0;
            this.outlookExplorerBar.GroupSettings.NavigationAllowHide = Infragistics.Win.DefaultableBoolean.False;
            this.outlookExplorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ListView;
            this.outlookExplorerBar.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.outlookExplorerBar.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.outlookExplorerBar.Location = new System.Drawing.Point(0, 20);
            this.outlookExplorerBar.Margins.Bottom = 0;
            this.outlookExplorerBar.Margins.Left = 0;
            this.outlookExplorerBar.Margins.Right = 0;
            this.outlookExplorerBar.Margins.Top = 0;
            this.outlookExplorerBar.Name = "outlookExplorerBar";
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            this.outlookExplorerBar.NavigationSplitterAppearance = appearance6;
            this.outlookExplorerBar.ShowDefaultContextMenu = false;
            this.outlookExplorerBar.Size = new System.Drawing.Size(208, 556);
            this.outlookExplorerBar.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
            this.outlookExplorerBar.SupportThemes = false;
            this.outlookExplorerBar.TabIndex = 19;
            this.outlookExplorerBar.UseLargeGroupHeaderImages = Infragistics.Win.DefaultableBoolean.False;
            this.outlookExplorerBar.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Outlook;
            this.outlookExplorerBar.ActiveGroupChanging += new Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangingEventHandler(this.outlookExplorerBar_ActiveGroupChanging);
            // 
            // mainPanel
            // 
            this.mainPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPanel.BorderWidth = 0;
            this.mainPanel.Controls.Add(this.topCaption);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(213, 19);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RichBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.mainPanel.Size = new System.Drawing.Size(565, 578);
            this.mainPanel.TabIndex = 41;
            // 
            // topCaption
            // 
            this.topCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.topCaption.DrawLine = false;
            this.topCaption.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.topCaption.ForeColor = System.Drawing.Color.White;
            this.topCaption.HeaderText = "jjhjghjghjghj";
            this.topCaption.HeaderTextXPos = 4;
            this.topCaption.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            this.topCaption.Location = new System.Drawing.Point(0, 0);
            this.topCaption.LowColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(55)))), ((int)(((byte)(145)))));
            this.topCaption.Name = "topCaption";
            this.topCaption.Size = new System.Drawing.Size(563, 32);
            this.topCaption.TabIndex = 1;
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.AutoHideDelay = 100;
            this.ultraDockManager1.BorderStyleSplitterBars = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraDockManager1.CaptionStyle = Infragistics.Win.UltraWinDock.CaptionStyle.Large;
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.ultraDockManager1.DefaultPaneSettings.SlidingGroupAppearance = appearance7;
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(245)))));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraDockManager1.DefaultPaneSettings.TabAppearance = appearance8;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane1.DefaultPaneSettings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.DefaultPaneSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.DefaultPaneSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.DefaultPaneSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            dockAreaPane1.DefaultPaneSettings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.DefaultPaneSettings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(245)))));
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            dockAreaPane1.DefaultPaneSettings.CaptionAppearance = appearance9;
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dockAreaPane1.GroupSettings.TabAreaAppearance = appearance10;
            dockableControlPane1.Control = this.outlookExplorerBar;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 232, 620);
            dockableControlPane1.Size = new System.Drawing.Size(208, 578);
            dockableControlPane1.Text = "功能菜单";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(208, 578);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowCloseButton = false;
            this.ultraDockManager1.SupportThemes = false;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VS2005;
            // 
            // _HJFormbaseUnpinnedTabAreaLeft
            // 
            this._HJFormbaseUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._HJFormbaseUnpinnedTabAreaLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._HJFormbaseUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 19);
            this._HJFormbaseUnpinnedTabAreaLeft.Name = "_HJFormbaseUnpinnedTabAreaLeft";
            this._HJFormbaseUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._HJFormbaseUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 578);
            this._HJFormbaseUnpinnedTabAreaLeft.TabIndex = 42;
            // 
            // _HJFormbaseUnpinnedTabAreaRight
            // 
            this._HJFormbaseUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._HJFormbaseUnpinnedTabAreaRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._HJFormbaseUnpinnedTabAreaRight.Location = new System.Drawing.Point(778, 19);
            this._HJFormbaseUnpinnedTabAreaRight.Name = "_HJFormbaseUnpinnedTabAreaRight";
            this._HJFormbaseUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._HJFormbaseUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 578);
            this._HJFormbaseUnpinnedTabAreaRight.TabIndex = 43;
            // 
            // _HJFormbaseUnpinnedTabAreaTop
            // 
            this._HJFormbaseUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._HJFormbaseUnpinnedTabAreaTop.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._HJFormbaseUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 19);
            this._HJFormbaseUnpinnedTabAreaTop.Name = "_HJFormbaseUnpinnedTabAreaTop";
            this._HJFormbaseUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._HJFormbaseUnpinnedTabAreaTop.Size = new System.Drawing.Size(778, 0);
            this._HJFormbaseUnpinnedTabAreaTop.TabIndex = 44;
            // 
            // _HJFormbaseUnpinnedTabAreaBottom
            // 
            this._HJFormbaseUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._HJFormbaseUnpinnedTabAreaBottom.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._HJFormbaseUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 597);
            this._HJFormbaseUnpinnedTabAreaBottom.Name = "_HJFormbaseUnpinnedTabAreaBottom";
            this._HJFormbaseUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._HJFormbaseUnpinnedTabAreaBottom.Size = new System.Drawing.Size(778, 0);
            this._HJFormbaseUnpinnedTabAreaBottom.TabIndex = 45;
            // 
            // _HJFormbaseAutoHideControl
            // 
            this._HJFormbaseAutoHideControl.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._HJFormbaseAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._HJFormbaseAutoHideControl.Name = "_HJFormbaseAutoHideControl";
            this._HJFormbaseAutoHideControl.Owner = this.ultraDockManager1;
            this._HJFormbaseAutoHideControl.TabIndex = 46;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 19);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(213, 578);
            this.windowDockingArea1.TabIndex = 47;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.outlookExplorerBar);
            this.dockableWindow1.Controls.Add(this.hjStatusBar1);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Size = new System.Drawing.Size(208, 578);
            this.dockableWindow1.TabIndex = 0;
            // 
            // hjStatusBar1
            // 
            appearance11.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance11.BackColor2 = System.Drawing.SystemColors.ActiveBorder;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjStatusBar1.Appearance = appearance11;
            this.hjStatusBar1.BorderStylePanel = Infragistics.Win.UIElementBorderStyle.Solid;
            this.hjStatusBar1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.hjStatusBar1.DefaultProperty = true;
            this.hjStatusBar1.Location = new System.Drawing.Point(0, 0);
            this.hjStatusBar1.Name = "hjStatusBar1";
            this.hjStatusBar1.SupportThemes = false;
            this.hjStatusBar1.TabIndex = 20;
            this.hjStatusBar1.Text = "hjStatusBar1";
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.LockToolbars = true;
            appearance12.BackColor = System.Drawing.Color.White;
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraToolbarsManager1.MenuSettings.HotTrackAppearance = appearance12;
            this.ultraToolbarsManager1.MenuSettings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.Menu;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            this.ultraToolbarsManager1.SupportThemes = false;
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 0;
            ultraToolbar3.IsMainMenuBar = true;
            ultraToolbar3.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            ultraToolbar3.Settings.Appearance = appearance17;
            ultraToolbar3.Text = "MianMenu";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar3});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.Color.White;
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraToolbarsManager1.ToolbarSettings.HotTrackAppearance = appearance18;
            // 
            // _HJFormbase_Toolbars_Dock_Area_Left
            // 
            this._HJFormbase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._HJFormbase_Toolbars_Dock_Area_Left.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this._HJFormbase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._HJFormbase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._HJFormbase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._HJFormbase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 19);
            this._HJFormbase_Toolbars_Dock_Area_Left.Name = "_HJFormbase_Toolbars_Dock_Area_Left";
            this._HJFormbase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 578);
            this._HJFormbase_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _HJFormbase_Toolbars_Dock_Area_Right
            // 
            this._HJFormbase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._HJFormbase_Toolbars_Dock_Area_Right.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this._HJFormbase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._HJFormbase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._HJFormbase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._HJFormbase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(778, 19);
            this._HJFormbase_Toolbars_Dock_Area_Right.Name = "_HJFormbase_Toolbars_Dock_Area_Right";
            this._HJFormbase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 578);
            this._HJFormbase_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _HJFormbase_Toolbars_Dock_Area_Top
            // 
            this._HJFormbase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._HJFormbase_Toolbars_Dock_Area_Top.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this._HJFormbase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._HJFormbase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._HJFormbase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._HJFormbase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._HJFormbase_Toolbars_Dock_Area_Top.Name = "_HJFormbase_Toolbars_Dock_Area_Top";
            this._HJFormbase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(778, 19);
            this._HJFormbase_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _HJFormbase_Toolbars_Dock_Area_Bottom
            // 
            this._HJFormbase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._HJFormbase_Toolbars_Dock_Area_Bottom.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this._HJFormbase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._HJFormbase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._HJFormbase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._HJFormbase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 597);
            this._HJFormbase_Toolbars_Dock_Area_Bottom.Name = "_HJFormbase_Toolbars_Dock_Area_Bottom";
            this._HJFormbase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(778, 0);
            this._HJFormbase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // statusStripMain
            // 
            appearance19.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance19.BackColor2 = System.Drawing.SystemColors.ActiveBorder;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.statusStripMain.Appearance = appearance19;
            this.statusStripMain.BorderStylePanel = Infragistics.Win.UIElementBorderStyle.Solid;
            this.statusStripMain.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.statusStripMain.DefaultProperty = true;
            this.statusStripMain.Location = new System.Drawing.Point(0, 597);
            this.statusStripMain.Name = "statusStripMain";
            appearance20.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance20.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.statusStripMain.PanelAppearance = appearance20;
            ultraStatusPanel1.Key = "toolStripStatusHelp";
            ultraStatusPanel1.Text = "系统帮助 按F1";
            ultraStatusPanel1.Width = 200;
            ultraStatusPanel2.Key = "toolStripOnlineVisitors";
            ultraStatusPanel2.Text = "在线访客：0";
            ultraStatusPanel3.Key = "toolStripTalkingVisitor";
            ultraStatusPanel3.Text = "正在对话：0";
            ultraStatusPanel4.Key = "toolStripWaitingVisitor";
            ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel4.Text = "正在等待：0";
            appearance21.Image = resources.GetObject("appearance17.Image");
            appearance21.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance21.TextHAlign = Infragistics.Win.HAlign.Right;
            ultraStatusPanel5.Appearance = appearance21;
            ultraStatusPanel5.Key = "toolStripStatusOnline";
            ultraStatusPanel5.Text = "在线";
            this.statusStripMain.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5});
            this.statusStripMain.Size = new System.Drawing.Size(778, 23);
            this.statusStripMain.SupportThemes = false;
            this.statusStripMain.TabIndex = 52;
            // 
            // notifyIcon
            // 
            this.notifyIcon.Text = "notifyIcon1";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
            // 
            // timer1
            // 
            this.timer1 = new MyTimer.Timer(false, 4000);
            this.timer1.Tick += new MyTimer.Timer.TickHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 4000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 90000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // HJMainForm
            // 
            this.ShowInTaskbar = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(778, 620);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this._HJFormbaseAutoHideControl);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._HJFormbaseUnpinnedTabAreaTop);
            this.Controls.Add(this._HJFormbaseUnpinnedTabAreaBottom);
            this.Controls.Add(this._HJFormbaseUnpinnedTabAreaLeft);
            this.Controls.Add(this._HJFormbaseUnpinnedTabAreaRight);
            this.Controls.Add(this._HJFormbase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._HJFormbase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._HJFormbase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._HJFormbase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.statusStripMain);
            this.Name = "HJMainForm";
            this.Text = "HJMainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.HJMainForm_Closing);
            this.Load += new System.EventHandler(this.HJMainForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HJMainForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.outlookExplorerBar)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        private void HJMainForm_Load(object sender, System.EventArgs e)
        {
            this.Show();
            // The tray menu is styled after the main toolbar manager, and its items are then shown
            // or hidden to match the current window state.
            NotifyIconManager nim = new NotifyIconManager();
            notifyIconMenu = nim.InitNotifyIconMenu();
            nim.SetToolBarManagerStyle(notifyIconMenu, ultraToolbarsManager1);
            ChangenotifyIconMenuVisible();

            // The main menu is built from the menu XML into the first toolbar, which is the
            // MianMenu bar created in InitializeComponent.
            HJMenuService hms = new HJMenuService();
            hms.XmlDc = ProjectResource.Instance.MainMenuDocument;
            hms.CreateMainMenu(this.ultraToolbarsManager1.Toolbars[0], ultraToolbarsManager1);
            hms.SetSpliter(this.ultraToolbarsManager1.Toolbars[0]);

            XmlDocument xmlDc = ProjectResource.Instance.DataGridDocument;

            HJCommon.DataAccess.DataSetPersonalSettings.PersonalNormalRow dr = null;
            dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJCommon.HJSession.Instance.Credential.UserId);

            // Passed an empty ID because the handler reads the session's WorkingStateCode itself;
            // now that the menus exist, this checks the button for the current state.
            Instance_WorkingStateCodeChanged("");

            // Starts the 4-second delay before buffered commands are processed in timer2_Tick.
            timer2.Start();

            // Both version strings are read from the ini file in the startup folder and stored in
            // the session.
            IniManager iM = new IniManager(Application.StartupPath + "\\HJLiveChat.ini");
            //本地服务器版本，用于获取服务器更新
            HJCommon.HJSession.Instance.LocalServerVersion = iM.IniReadvalue("HJLiveChat", "LocalServerVersion");

            //桌面程序版本，用于程序更新和显示
            HJCommon.HJSession.Instance.ProgrameVersion = iM.IniReadvalue("HJLiveChat", "ProgrameVersion");

            string filename = HJSystemParams.SystemParams.Instance.UpdateFileName;
            string fullPath = Application.StartupPath + "\\" + filename;

            // An update package in the startup folder triggers an install: it is copied into
            // tempfolder under a time-stamped name, and FrmUpdateInfo is shown topmost. Example:
            // when ToLongTimeString gives "10:05:33", the copy is named tempfile100533 followed by
            // the package name.
            if (System.IO.File.Exists(fullPath))
            {
                //拷贝临时文件进行安装，用于更新成功后，重新启动进行删除更新包
                System.IO.Directory.CreateDirectory(Application.StartupPath + "\\tempfolder");
                string tempFilePath = Application.StartupPath + "\\tempfolder\\tempfile" + DateTime.Now.ToLongTimeString().Replace(":", "") + filename;
                System.IO.File.Copy(fullPath, tempFilePath);

                // FrmUpdateInfo receives the original package path, while ShowUpdateInfo receives
                // the temporary copy.
                FrmUpdateInfo frmShowUpdate = new FrmUpdateInfo(fullPath);
                frmShowUpdate.TopMost = true;
                frmShowUpdate.Show();
                frmShowUpdate.ShowUpdateInfo(tempFilePath);
            }
        }

        /// <summary>
        /// Looks up the display name of the current working state by Code in the local
        /// online-status table; with no match the brackets stay empty. Example: product name P,
        /// user name N and a matching status row named S give the title "P - N [S]".
        /// </summary>
        public void SetCaption()
        {
            notifyIcon.Text =  HJSystemParams.SystemParams.Instance.ProductName;

            string txtStateid = HJSession.Instance.WorkingStateCode;
            string txtStateName = "";
            System.Data.DataRow[] drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.CodeColumn.ColumnName + "= '" + txtStateid + "'");
            if (drs.Length > 0)
            {
                DataSetOnlineStatus.OnlineStatusRow drStatus = drs[0] as DataSetOnlineStatus.OnlineStatusRow;
                txtStateName = drStatus.Name;
            }
            this.Text = HJSystemParams.SystemParams.Instance.ProductName + " - " + HJSession.Instance.Credential.Name + " [" + txtStateName + "]";
        }

        /// <summary>
        /// Sends the post-login download requests; their results come back through the completion
        /// handlers attached in InitializeBroadCastEventHandlers and InitEvents, not as return
        /// values.
        /// </summary>
        public void DownloadDatasAfterMainUIShown()
        {
            System.Console.WriteLine("主窗体显示后下载数据开始时间 : " + DateTime.Now.ToString());
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadLanguageHelloMessage();
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadMovePrompt();
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadDomainBinding();

            //下载产品类别
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadProductUserInfo();

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.GetNewLeaveWordNum();
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.RequestBulletin();
            // Login times and monitor filters are requested only for 系统管理员, matching the
            // role-gated subscriptions to their completion events. The blocked-IP download is also
            // admin-only, although its completion handler is attached for every user.
            if (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员)
            {
                //登录时间设置
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadOperatorLoginTime();

                //黑名单
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadBlankIP();
                //规则
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadMonitorFilter();
             
            }
            // The reply is handled by IhjBusinessControl_RequestTipTimeEvent, which stores the
            // time in the session.
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.RequestWebTipsTime();

            System.Console.WriteLine("主窗体显示后下载数据结束时间: " + DateTime.Now.ToString());
        }

        private void HJMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Open chat tabs are left (9106) while the connection is still up, so the chat window
            // has none left to ask about when the program exits.
            HJMainUI.HJChatWin.FrmChat.Instance.LeaveAllChats();
            // The 代理连接 path has its own shutdown: the proxy heartbeat stops and a special message
            // is sent. Otherwise the direct communication system, the business control and the
            // re-login service are stopped.
            if (HJSession.Instance.SocketState != HJCommon.HJEnum.SocketState.代理连接)
            {
                CommunicationHelper.CommunicationInstance.RemoveCommunictionSystem();
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.StopHJBusinessControl();
                CommunicationHelper.CommunicationInstance.stopRELOGINService();
            }
            else
            {
                FakeProxyHelper.FPInstance.StopHeartBeat();
                FakeProxySendHelper.ProxySendInstance.SendSpecilMsg("5004");
            }
            // The local tables are saved whichever connection path was shut down above.
            DataAccessHelper.Instance.AccessCenter.SaveLocalOperator();
            DataAccessHelper.Instance.AccessCenter.SaveLocalDepartment();
            DataAccessHelper.Instance.AccessCenter.SaveLocalMonitorPage();
            DataAccessHelper.Instance.AccessCenter.SaveLocalOperDept();
            DataAccessHelper.Instance.AccessCenter.SaveLoginSettings();
            DataAccessHelper.Instance.AccessCenter.SaveLocalVersion();

            // The hook exists only if timer3 has already fired; Stop and StopMouseHook are both
            // called before the reference is dropped.
            if (globalHook != null)
            {
                globalHook.Stop();
                globalHook.StopMouseHook();
                globalHook = null;
            }
            // The idle switch repeats; stopped here, no tick reaches the closed form.
            timer1.Stop();
        }

        //事件监听初始化
        private void InitializeBroadCastEventHandlers()
        {
            // Each download-completed event replaces a whole local table held by DataAccessHelper,
            // while each broadcast event adds, overwrites or deletes single rows in it.
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadLoginInitializeData += new HJCommon.HJBusiness.DownloadLoginInitializeDataEventHandler(IhjBusinessControl_DownloadLoginInitializeData);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastChatRecordAddRemork += new HJCommon.HJBusiness.BroadCastChatRecordAddRemorkEventHandler(IhjBusinessControl_BroadCastChatRecordAddRemork);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastChatRecordDeleted += new HJCommon.HJBusiness.BroadCastChatRecordDeletedEventHandler(IhjBusinessControl_BroadCastChatRecordDeleted);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastOperatorAdded += new HJCommon.HJBusiness.BroadCastOperatorAddedEventHandler(IhjBusinessControl_BroadCastOperatorAdded);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastOperatorModify += new HJCommon.HJBusiness.BroadCastOperatorModifyEventHandler(IhjBusinessControl_BroadCastOperatorModify);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BoradCastOperatorDelete += new HJCommon.HJBusiness.BoradCastOperatorDeleteEventHandler(IhjBusinessControl_BoradCastOperatorDelete);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastMonitorPageAdded += new HJCommon.HJBusiness.BroadCastMonitorPageAddedEventHandler(IhjBusinessControl_BroadCastMonitorPageAdded);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastMonitorPageModified += new HJCommon.HJBusiness.BroadCastMonitorPageModifiedEventHandler(IhjBusinessControl_BroadCastMonitorPageModified);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastMonitorPageDeleted += new HJCommon.HJBusiness.BroadCastMonitorPageDeletedEventHandler(IhjBusinessControl_BroadCastMonitorPageDeleted);
            // Department, domain-binding change, monitor-filter, login-time and
            // hello-message-modify events are handled only for 系统管理員; for other users this form
            // attaches no handler to them.
            if (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员)
            {
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastDepartmentAdded += new HJCommon.HJBusiness.BroadCastDepartmentAddedEventHandler(IhjBusinessControl_BroadCastDepartmentAdded);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastDepartmentDeleted += new HJCommon.HJBusiness.BroadCastDepartmentDeletedEventHandler(IhjBusinessControl_BroadCastDepartmentDeleted);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastDepartmentModified += new HJCommon.HJBusiness.BroadCastDepartmentModifiedEventHandler(IhjBusinessControl_BroadCastDepartmentModified);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastDomainBindingAdded += new HJCommon.HJBusiness.BroadCastDomainBindingAddedEventHandler(IhjBusinessControl_BroadCastDomainBindingAdded);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastDomainBindingModified += new HJCommon.HJBusiness.BroadCastDomainBindingModifiedEventHandler(IhjBusinessControl_BroadCastDomainBindingModified);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastDomainBindingDeleted += new HJCommon.HJBusiness.BroadCastDomainBindingDeletedEventHandler(IhjBusinessControl_BroadCastDomainBindingDeleted);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastMonitorFilterAdded += new HJCommon.HJBusiness.BroadCastMonitorFilterAddedEventHandler(IhjBusinessControl_BroadCastMonitorFilterAdded);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastMonitorFilterModified += new HJCommon.HJBusiness.BroadCastMonitorFilterModifiedEventHandler(IhjBusinessControl_BroadCastMonitorFilterModified);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastMonitorFilterDeleted += new HJCommon.HJBusiness.BroadCastMonitorFilterDeletedEventHandler(IhjBusinessControl_BroadCastMonitorFilterDeleted);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadMonitorFilterCompleted += new HJCommon.HJBusiness.DownloadMonitorFilterCompletedEventHandler(IhjBusinessControl_DownloadMonitorFilterCompleted);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadOperatorLoginTimeCompleted += new HJCommon.HJBusiness.DownloadOperatorLoginTimeCompletedEventHandler(IhjBusinessControl_DownloadOperatorLoginTimeCompleted);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLanguageHelloMessageModify += new HJCommon.HJBusiness.BroadCastLanguageHelloMessageModifyCompletedEventHandler(IhjBusinessControl_BroadCastLanguageHelloMessageModify);
            }
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadDomainBindingCompleted += new HJCommon.HJBusiness.DownloadDomainBindingCompletedEventHandler(IhjBusinessControl_DownloadDomainBindingCompleted);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastProvisionMessageAdded += new HJCommon.HJBusiness.BroadCastProvisionMessageAddedEventHandler(IhjBusinessControl_BroadCastProvisionMessageAdded);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastProvisionMessageDeleted += new HJCommon.HJBusiness.BroadCastProvisionMessageDeletedEventHandler(IhjBusinessControl_BroadCastProvisionMessageDeleted);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastProvisionMessageModified += new HJCommon.HJBusiness.BroadCastProvisionMessageModifiedEventHandler(IhjBusinessControl_BroadCastProvisionMessageModified);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadLanguageHelloMessageCompleted += new HJCommon.HJBusiness.DownloadLanguageHelloMessageCompletedEventHandler(IhjBusinessControl_DownloadLanguageHelloMessageCompleted);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadProductUserInfoCompleted += new HJCommon.HJBusiness.DownloadProductUserInfoCompletedEventHandler(IhjBusinessControl_DownloadProductUserInfoCompleted);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadBlankIPCompleted += new HJCommon.HJBusiness.DownloadBlankIPCompletedEventHandler(IhjBusinessControl_DownloadBlankIPCompleted);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastBlankIPCompleted += new HJCommon.HJBusiness.BroadCastBlankIPCompletedEventHandler(IhjBusinessControl_BroadCastBlankIPCompleted);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastBlankIPUnBlankCompleted += new HJCommon.HJBusiness.BroadCastBlankIPUnBlankCompletedEventHandler(IhjBusinessControl_BroadCastBlankIPUnBlankCompleted);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastMovePromptModify += new HJCommon.HJBusiness.BroadCastMovePromptModifyEventHandler(IhjBusinessControl_BroadCastMovePromptModify);
        }

        /// <summary>
        /// Replaces one local dataset per command ID, and the type the payload is cast to shows
        /// which one: "9003" replaces departments and "9005" online statuses, for example. Clear
        /// runs before Merge so that rows the server no longer sends are dropped; Merge alone would
        /// keep them. Unknown IDs are ignored.
        /// </summary>
        private void IhjBusinessControl_DownloadLoginInitializeData(DataSet dsData, string commandID)
        {
            switch (commandID)
            {
                case "9002":  //操作员
                    {
                        DataSetOperator dsTemp = dsData as DataSetOperator;
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Clear();
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Merge(dsTemp);
                        break;
                    }

                case "9003":
                    {
                        DataSetDepartment dsTemp = dsData as DataSetDepartment;
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Clear();
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Merge(dsTemp);
                        break;
                    }

                case "9004":
                    {
                        DataSetMonitorPage dsTemp = dsData as DataSetMonitorPage;
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.Clear();
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.Merge(dsTemp);
                        break;
                    }

                case "9005":
                    {
                        DataSetOnlineStatus dsTemp = dsData as DataSetOnlineStatus;
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.Clear();
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.Merge(dsTemp);
                        break;
                    }

                case "9006":
                    {
                        DataSetOperDept dsTemp = dsData as DataSetOperDept;
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.Clear();
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.Merge(dsTemp);
                        break;
                    }
            }
        }

        /// <summary>
        /// Replaces the product data wholesale, so products removed on the server also disappear
        /// locally.
        /// </summary>
        private void IhjBusinessControl_DownloadProductUserInfoCompleted(string errMsg, DataSetProductInfo dsProduct)
        {
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProductInfo.Clear();
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProductInfo.Merge(dsProduct);
        }

        /// <summary>
        /// Removes the record from both the current and the history chat tables. Delete marks a
        /// loaded row as deleted until changes are accepted, while a newly added row is removed at
        /// once.
        /// </summary>
        private void IhjBusinessControl_BroadCastChatRecordDeleted(string ID)
        {
            DataSetChatRecords.ChatRecordsRow dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.FindBycr_id(ID);
            if (dr != null)
                dr.Delete();
            dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.FindBycr_id(ID);
            if (dr != null)
                dr.Delete();
        }

        /// <summary>
        /// Appends the remark on a new line to UIFileContent in each chat table that holds the
        /// record.
        /// </summary>
        private void IhjBusinessControl_BroadCastChatRecordAddRemork(string chatID,string remarkDate,string remarkContent)
        {
            DataSetChatRecords.ChatRecordsRow dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.FindBycr_id(chatID);
            if (dr != null)
            {
                dr.UIFileContent += Environment.NewLine;
                dr.UIFileContent += remarkContent;
            }
            dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalHistoryChatRecords.ChatRecords.FindBycr_id(chatID);
            if (dr != null)
            {
                dr.UIFileContent += Environment.NewLine;
                dr.UIFileContent += remarkContent;
            }
        }

        /// <summary>
        /// On error the message is shown and the existing local bindings are left untouched; only
        /// an empty errMsg replaces them. The success value here is "", unlike the "0" that several
        /// other handlers test.
        /// </summary>
        private void IhjBusinessControl_DownloadDomainBindingCompleted(string errMsg, DataSetDomainBinding dsDomain)
        {
            if (errMsg != "")
                MsgBoxHelper.ShowErrorMessage(errMsg);
            else
            {
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.Clear();
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.Merge(dsDomain);
            }
        }

        /// <summary>
        /// RemoveDomainBindingRow takes the row out of the table at once instead of marking it
        /// deleted, so no deleted row remains for a later save.
        /// </summary>
        private void IhjBusinessControl_BroadCastDomainBindingDeleted(string ID)
        {
            DataSetDomainBinding.DomainBindingRow dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.DomainBinding.FindByID(ID);
            if (dr != null)
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.DomainBinding.RemoveDomainBindingRow(dr);
        }

        /// <summary>
        /// Copies a clone of the broadcast row's values over the local row; IDs not held locally
        /// are ignored rather than added.
        /// </summary>
        private void IhjBusinessControl_BroadCastDomainBindingModified(DataSetDomainBinding.DomainBindingRow modifyRow)
        {
            DataSetDomainBinding.DomainBindingRow dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.DomainBinding.FindByID(modifyRow.ID);
            if (dr != null)
                dr.ItemArray = modifyRow.ItemArray.Clone() as object[];
        }

        /// <summary>
        /// The broadcast row object itself is added, not a copy of its values.
        /// </summary>
        private void IhjBusinessControl_BroadCastDomainBindingAdded(DataSetDomainBinding.DomainBindingRow newRow)
        {
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.DomainBinding.AddDomainBindingRow(newRow);
        }

        private void IhjBusinessControl_BroadCastMonitorPageDeleted(string ID)
        {
            DataSetMonitorPage.MonitorPageRow dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.FindByPageId(ID);
            if (dr != null)
                dr.Delete();
        }

        private void IhjBusinessControl_BroadCastMonitorPageModified(DataSetMonitorPage.MonitorPageRow modifyRow)
        {
            DataSetMonitorPage.MonitorPageRow dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.FindByPageId(modifyRow.PageId);
            if (dr != null)
                dr.ItemArray = modifyRow.ItemArray.Clone() as object[];
        }

        /// <summary>
        /// Adding the cloned value array builds a new row in the local table and leaves the
        /// broadcast row in its own table.
        /// </summary>
        private void IhjBusinessControl_BroadCastMonitorPageAdded(DataSetMonitorPage.MonitorPageRow newRow)
        {
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.Rows.Add(newRow.ItemArray.Clone() as object[]);
        }

        /// <summary>
        /// Finds the filter by ID with a Select expression and deletes only the first match.
        /// </summary>
        private void IhjBusinessControl_BroadCastMonitorFilterDeleted(string ID)
        {
            string filter = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.IDColumn.ColumnName;
            DataRow[] drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(filter + " = '" + ID + "'");
            if (drs.Length > 0)
            {
                DataSetMonitorFilter.MonitorFilterRow dr = drs[0] as DataSetMonitorFilter.MonitorFilterRow;
                if (dr != null)
                    dr.Delete();
            }
        }

        /// <summary>
        /// After the filters are replaced, every operator whose Active is "N" and who has no filter
        /// gets a placeholder row. The row is built from empty strings, the operator ID, the
        /// SMainUINullFilter resource text, "1" and the operator's user name. Operators holding the
        /// default row ID are skipped. Example: operator A with Active "N" and no filter, and
        /// operator B with Active "Y", give one new row, for A only.
        /// </summary>
        private void IhjBusinessControl_DownloadMonitorFilterCompleted(string errMsg, DataSetMonitorFilter dsMonitorFilter)
        {
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.Clear();
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.Merge(dsMonitorFilter);

            if (HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Rows.Count > 0)
            {
                string opColumn = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.OpIDColumn.ColumnName;
                foreach (DataSetOperator.OperatorRow dr in HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Rows)
                {
                    if (dr.Active != "N")
                        continue;
                    DataRow[] drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(opColumn + " = '" + dr.ID + "'");
                    if ((drs.Length == 0) && (dr.ID != HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID))
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.AddMonitorFilterRow(
                            "", dr.ID, "", HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUINullFilter"), "1", HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(dr.ID));
                }
            }
        }

        /// <summary>
        /// The whole value array is overwritten first, and UIOpName is then recomputed so the
        /// display name follows the copied OpID.
        /// </summary>
        private void IhjBusinessControl_BroadCastMonitorFilterModified(DataSetMonitorFilter.MonitorFilterRow modifyRow)
        {
            string filter = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.IDColumn.ColumnName;
            DataRow[] drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(filter + " = '" + modifyRow.ID + "'");
            if (drs.Length > 0)
            {
                DataSetMonitorFilter.MonitorFilterRow dr = drs[0] as DataSetMonitorFilter.MonitorFilterRow;
                if (dr != null)
                {
                    dr.ItemArray = modifyRow.ItemArray;
                    dr.UIOpName = HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(modifyRow.OpID);
                }
            }
        }

        /// <summary>
        /// UIOpName is set on the incoming row before its values are copied, so the new local row
        /// carries the operator's display name.
        /// </summary>
        private void IhjBusinessControl_BroadCastMonitorFilterAdded(DataSetMonitorFilter.MonitorFilterRow newRow)
        {
            newRow.UIOpName = HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(newRow.OpID);
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Rows.Add(newRow.ItemArray);
        }

        /// <summary>
        /// UILanguageName is filled after the ItemArray copy, which would otherwise overwrite it.
        /// Only the Admin flag of matching oper-dept links changes, and links not found locally are
        /// skipped. The UI filters are regenerated even when the department itself is not found.
        /// </summary>
        private void IhjBusinessControl_BroadCastDepartmentModified(DataSetDepartment.DepartmentRow modifyRow, DataSetOperDept.OperDeptRow[] relationRows)
        {
            DataSetDepartment.DepartmentRow drTemp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(modifyRow.DepartmentId);
            if (drTemp != null)
            {
                drTemp.ItemArray = modifyRow.ItemArray;

                //填充显示名称
                drTemp.UILanguageName = FunctionUtility.Instance.GetLanguageNameByID(drTemp.ShowLanguageId);
            }


            if ((relationRows != null) && (relationRows.Length > 0))
            {
                foreach (DataSetOperDept.OperDeptRow opDr in relationRows)
                {
                    DataSetOperDept.OperDeptRow opRow = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.FindByID(opDr.ID);
                    if (opRow != null)
                        opRow.Admin = opDr.Admin;
                }
            }

            FunctionUtility.Instance.GenerateAllUIFilters();
        }

        /// <summary>
        /// When transferID is set, each operator linked to the deleted department is moved to the
        /// transfer department. If the operator is already linked there, the old link is deleted
        /// instead, so no duplicate link appears. Example: A is in X and Y and B is only in X;
        /// deleting X with transfer Y deletes A's X link and moves B's link to Y. Without
        /// transferID, every link is deleted. The department's provision messages are deleted as
        /// well.
        /// </summary>
        private void IhjBusinessControl_BroadCastDepartmentDeleted(string id, string transferID)
        {
            DataSetDepartment.DepartmentRow drTemp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(id);
            if (drTemp != null)
            {
                drTemp.Delete();

                //OperDept
                string depColumn = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.DepIDColumn.ColumnName;
                string opColumn = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.OperIDColumn.ColumnName;
                string filter = depColumn + " = '" + id + "'";
                // Select leaves out rows already marked deleted, and this list is taken before any
                // link is moved, so the loop never revisits a link it has re-pointed.
                DataRow[] drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(filter);

                //转接的业务有操作人
                if (transferID != "")
                {
                    foreach (DataRow dr in drs)
                    {
                        DataSetOperDept.OperDeptRow opDrTemp = (DataSetOperDept.OperDeptRow)dr;
                        filter = opColumn + " = '" + opDrTemp.OperID + "' And " + depColumn + " = '" + transferID + "'";
                        DataRow[] drsTemp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(filter);
                        if (drsTemp.Length > 0)
                            opDrTemp.Delete();
                        else
                            opDrTemp.DepID = transferID;
                    }
                }
                else
                {
                    //不转接的业务没有操作人
                    foreach (DataRow dr in drs)
                    {
                        DataSetOperDept.OperDeptRow opDrTemp = (DataSetOperDept.OperDeptRow)dr;
                        opDrTemp.Delete();
                    }
                }


                string provisionFilter = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.DeptIDColumn.ColumnName;
                filter = provisionFilter + " = '" + id + "'";
                drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.Select(filter);
                foreach (DataRow dr in drs)
                    dr.Delete();
            }

            FunctionUtility.Instance.GenerateAllUIFilters();
        }

        private void IhjBusinessControl_BroadCastDepartmentAdded(DataSetDepartment.DepartmentRow newRow)
        {
            //填充显示名称
            newRow.UILanguageName = FunctionUtility.Instance.GetLanguageNameByID(newRow.ShowLanguageId);
            
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.AddDepartmentRow(newRow);

            FunctionUtility.Instance.GenerateAllUIFilters();
        }

        /// <summary>
        /// Removes a deleted operator from the local tables. The operator row, its oper-dept links,
        /// its monitor filters and its provision messages are deleted, while its chat records are
        /// reassigned to transferOperID along with the new display name. The UI filters are rebuilt
        /// last, once every table has been updated.
        /// </summary>
        private void IhjBusinessControl_BoradCastOperatorDelete(string delOperID, string transferDeptID, string transferOperID)
        {
            DataRow dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(delOperID);
            if (dr != null)
                dr.Delete();

            //OperDept
            string opColumn = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.OperIDColumn.ColumnName;
            string filter = opColumn + " = '" + delOperID + "' ";
            DataRow[] drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.Select(filter);
            if (drs != null)
            {
                foreach (DataRow d in drs)
                    d.Delete();
            }

            //跟踪到的对话记录（主要是不属于下线客服部门的对话记录）
            string operColumn = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.cr_op_idColumn.ColumnName;
            filter = operColumn + " = '" + delOperID + "'";
            drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.ChatRecords.Select(filter);
            foreach (DataRow d in drs)
            {
                DataSetChatRecords.ChatRecordsRow chatDr = (DataSetChatRecords.ChatRecordsRow)d;
                chatDr.cr_op_id = transferOperID;
                chatDr.UIOpName = HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(transferOperID);
            }

            //Monitorfilter
            string monitorfilter = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.OpIDColumn.ColumnName;
            drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.Select(monitorfilter + " = '" + delOperID + "'");
            foreach (DataRow d in drs)
                d.Delete();

            //provisionMessage
            string provisionFilter = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.OpIDColumn.ColumnName;
            filter = provisionFilter + " = '" + delOperID + "' ";
            drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.Select(filter);
            foreach (DataRow d in drs)
                d.Delete();

            FunctionUtility.Instance.GenerateAllUIFilters();
        }

        /// <summary>
        /// Only six fields are copied, so local-only columns such as Login, Logout, Onlinetime and
        /// CompanyID keep their values. Each link in operDeptRow carries a BusinessFlag: "0" adds
        /// it, "1" updates the matching local link's Admin flag, and any other value deletes that
        /// local link.
        /// </summary>
        private void IhjBusinessControl_BroadCastOperatorModify(DataSetOperator.OperatorRow operRow, DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            DataSetOperator.OperatorRow drTemp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(operRow.ID);
            if (drTemp != null)
            {
                drTemp.Username = operRow.Username;
                drTemp.Name = operRow.Name;
                drTemp.Email = operRow.Email;
                drTemp.Password = operRow.Password;
                drTemp.Type = operRow.Type;
                drTemp.Active = operRow.Active;
            }

            //有更改就更改OperDept
            if (operDeptRow != null)
            {
                foreach (DataSetOperDept.OperDeptRow dr in operDeptRow)
                {
                    if (dr.BusinessFlag == "0")
                        HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.AddOperDeptRow(dr);
                    else
                        if (dr.BusinessFlag == "1")
                        {
                            DataSetOperDept.OperDeptRow drOperDept = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.FindByID(dr.ID);
                            if (drOperDept != null)
                                drOperDept.Admin = dr.Admin;
                        }
                        else
                        {
                            DataSetOperDept.OperDeptRow drOperDept = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.FindByID(dr.ID);
                            if (drOperDept != null)
                                drOperDept.Delete();
                        }
                }
            }

            FunctionUtility.Instance.GenerateAllUIFilters();
        }

        /// <summary>
        /// CompanyID is set from the logged-in credential before the broadcast row is added; any
        /// links that arrive with it are added unchanged.
        /// </summary>
        private void IhjBusinessControl_BroadCastOperatorAdded(DataSetOperator.OperatorRow operRow, DataSetOperDept.OperDeptRow[] operDeptRow)
        {
            operRow.CompanyID = HJSession.Instance.Credential.CompanyId;
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.AddOperatorRow(operRow);
            if (operDeptRow != null)
            {
                foreach (DataSetOperDept.OperDeptRow dr in operDeptRow)
                    HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.AddOperDeptRow(dr);
            }
            FunctionUtility.Instance.GenerateAllUIFilters();
        }

        /// <summary>
        /// Runs only on an empty errMsg. It copies Login, Logout and Onlinetime onto local
        /// operators with the same ID and skips IDs not held locally.
        /// </summary>
        private void IhjBusinessControl_DownloadOperatorLoginTimeCompleted(string errMsg, DataSetOperator dsOperator)
        {
            if (errMsg == "")
            {

                DataSetOperator.OperatorRow drTemp;

                foreach (DataSetOperator.OperatorRow dr in dsOperator.Operator.Rows)
                {
                    drTemp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(dr.ID);
                    if (drTemp != null)
                    {
                        drTemp.Login = dr.Login;
                        drTemp.Logout = dr.Logout;
                        drTemp.Onlinetime = dr.Onlinetime;
                    }
                }
            }
        }

        /// <summary>
        /// Works as an upsert: a message missing locally is added, otherwise a clone of its values
        /// is copied over it. Listeners are then told which message type changed.
        /// </summary>
        private void IhjBusinessControl_BroadCastProvisionMessageModified(DataSetProvisionMessage.ProvisionMessageRow modifyRow)
        {
            DataSetProvisionMessage.ProvisionMessageRow drTemp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.FindByID(modifyRow.ID);
            if (drTemp == null)
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.AddProvisionMessageRow(modifyRow);
            else
                drTemp.ItemArray = modifyRow.ItemArray.Clone() as object[];
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged(modifyRow.MsgType);
        }

        private void IhjBusinessControl_BroadCastProvisionMessageDeleted(string id)
        {
            DataSetProvisionMessage.ProvisionMessageRow drTemp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.FindByID(id);
            if (drTemp != null)
            {
                // MsgType is read before Delete because the current values of a deleted row can no
                // longer be read.
                string msgType = drTemp.MsgType;
                drTemp.Delete();
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged(msgType);
            }
        }

        private void IhjBusinessControl_BroadCastProvisionMessageAdded(DataSetProvisionMessage.ProvisionMessageRow newRow)
        {
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.AddProvisionMessageRow(newRow);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged(newRow.MsgType);
        }

        /// <summary>
        /// Upsert by ID: the values are copied onto an existing row, otherwise the broadcast row
        /// itself is added.
        /// </summary>
        private void IhjBusinessControl_BroadCastLanguageHelloMessageModify(DataSetHelloMessage.AutoMessageRow modifyRow)
        {
            DataSetHelloMessage.AutoMessageRow drTemp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalHelloMessage.AutoMessage.FindByID(modifyRow.ID);
            if (drTemp != null)
                drTemp.ItemArray = modifyRow.ItemArray;
            else
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalHelloMessage.AutoMessage.AddAutoMessageRow(modifyRow);
        }

        /// <summary>
        /// Replaces hello messages and invite words together. When no invite word arrives, a
        /// default one is built for the current user: the default row ID, the session language, the
        /// SMainUIDefaultInviteWord text, ShowOrder 1 and MsgType "B". It is added locally and also
        /// passed to InviteWordAdd.
        /// </summary>
        private void IhjBusinessControl_DownloadLanguageHelloMessageCompleted(string errMsg, DataSetHelloMessage dsLanguage,DataSetInviteWord dsInviteWord)
        {
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalHelloMessage.Clear();
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalHelloMessage.Merge(dsLanguage);

            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.Clear();
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.Merge(dsInviteWord);

            if (HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.Count == 0)
            {
                DataSetInviteWord.InviteWordRow dr;
                string operColumn = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.OperIDColumn.ColumnName;
                string filter = operColumn + " = '"+HJSession.Instance.Credential.UserId+"'";
                if (HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.Select(filter).Length==0)
                {
                    dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.NewInviteWordRow();
                    dr.ID = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID;
                    dr.LanguageID = HJSession.Instance.LangueId;
                    dr.OperID = HJSession.Instance.Credential.UserId;
                    dr.MessageContent = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIDefaultInviteWord");
                    dr.ShowOrder = 1;
                    dr.MsgType = "B";
                    HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.AddInviteWordRow(dr);
                    HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.InviteWordAdd(dr);
                }
            }

        }

        /// <summary>
        /// Only the un-block operator and time are copied; the rest of the local row keeps its
        /// values.
        /// </summary>
        private void IhjBusinessControl_BroadCastBlankIPUnBlankCompleted(DataSetBlankIP.BlankIPRow unBlankRow)
        {
            DataSetBlankIP.BlankIPRow dr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.FindByID(unBlankRow.ID);
            if (dr != null)
            {
                dr.UnBlankOperatorID = unBlankRow.UnBlankOperatorID;
                dr.UnBlankTime = unBlankRow.UnBlankTime;
            }
        }

        private void IhjBusinessControl_DownloadBlankIPCompleted(string errMsg, DataSetBlankIP dsBlank)
        {
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.Clear();
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.Merge(dsBlank);
        }

        private void IhjBusinessControl_BroadCastBlankIPCompleted(DataSetBlankIP.BlankIPRow blankRow)
        {
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.AddBlankIPRow(blankRow);
        }

        private void IhjBusinessControl_BroadCastMovePromptModify(bool isPrompt)
        {
            HJSession.Instance.MovePrompt = isPrompt;
        }

        #region 显示主窗体后下载所需的数据
        /// <summary>
        /// Runs the post-show downloads only on the first change to visible; later hide and show
        /// cycles, such as a trip through the tray, return early. MainFormInitOK is set only after
        /// the requests have been sent.
        /// </summary>
        private void HJMainForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == false || this.showed)
                return;
            this.DownloadDatasAfterMainUIShown();
            this.showed = true;
            HJSession.Instance.MainFormInitOK = true;
        }

        /// <summary>
        /// A right-click opens the tray menu's Tools popup at the cursor position from
        /// GetCursorPos, moved up 20 pixels. Example: a cursor at (800, 600) opens it at (800,
        /// 580). Item visibility is refreshed first, so the minimize and open entries match the
        /// window state.
        /// </summary>
        private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                APIFunctions.LpPoint lp;
                lp = new APIFunctions.LpPoint();
                APIFunctions.GetCursorPos(ref lp);
                if ((this.notifyIcon != null))
                {
                    ChangenotifyIconMenuVisible();
                    notifyIconMenu.Visible = true;
                    notifyIconMenu.ShowPopup("Tools", this, new System.Drawing.Point(lp.x, lp.y - 20));
                }
            }
        }

        /// <summary>
        /// Every resize, including minimize and restore, refreshes which tray menu items are
        /// visible.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ChangenotifyIconMenuVisible();
        }

        #endregion

        /// <summary>
        /// The parameter is ignored and the current code is read from the session, which lets
        /// HJMainForm_Load call this with "". In both state menus, each StateButtonTool whose key
        /// equals the code is checked and every other one is reset.
        /// </summary>
        private void Instance_WorkingStateCodeChanged(string newStateID)
        {
            if (MainUIManageCenter.Instance.StateMenuItem != null)
            {
                for (int i = 0; i < MainUIManageCenter.Instance.StateMenuItem.Tools.Count; i++)
                {
                    if (MainUIManageCenter.Instance.StateMenuItem.Tools[i] is StateButtonTool)
                        if (!MainUIManageCenter.Instance.StateMenuItem.Tools[i].Key.ToString().Equals(HJSession.Instance.WorkingStateCode))
                        {
                            // Only the top state menu logs the Tag of each button it resets, so
                            // each of its state buttons needs a non-null Tag or ToString throws.
                            LogHelp.Loghelp.trace(MainUIManageCenter.Instance.StateMenuItem.Tools[i].SharedProps.Tag.ToString());
                            ((StateButtonTool)MainUIManageCenter.Instance.StateMenuItem.Tools[i]).ResetChecked();
                        }
                        else
                            ((StateButtonTool)MainUIManageCenter.Instance.StateMenuItem.Tools[i]).Checked = true;
                }
            }
            if (MainUIManageCenter.Instance.BottomStateMenuItem != null)
            {
                for (int i = 0; i < MainUIManageCenter.Instance.BottomStateMenuItem.Tools.Count; i++)
                {
                    if (MainUIManageCenter.Instance.BottomStateMenuItem.Tools[i] is StateButtonTool)
                        if (!MainUIManageCenter.Instance.BottomStateMenuItem.Tools[i].Key.ToString().Equals(HJSession.Instance.WorkingStateCode))
                            ((StateButtonTool)MainUIManageCenter.Instance.BottomStateMenuItem.Tools[i]).ResetChecked();
                        else
                            ((StateButtonTool)MainUIManageCenter.Instance.BottomStateMenuItem.Tools[i]).Checked = true;
                }
            }
            // FrmVisitorMonitorMain.myStateFlag is cleared after every state change.
            HJMainUI.SectionVisitorMonitor.FrmVisitorMonitorMain.myStateFlag = false;

        }

        /// <summary>
        /// "0" means success, and Num must then parse as an integer or int.Parse throws. A positive
        /// count pops a notice with STtime 4, while a count of 0 shows nothing. Any other errMsg
        /// shows a failure notice instead.
        /// </summary>
        private void IhjBusinessControl_GetNewLeaveWordNum(string errMsg, string Num)
        {
            int TiTime = 4;
            if (errMsg == "0")
            {
                if (int.Parse(Num) > 0 && TiTime > 0)
                {

                    PopMessage pm = new PopMessage("你有" + Num + "条尚未读取的留言：", null, false);
                    pm.STtime = TiTime;
                    PopWinManage.PopmInstance.PopMessageWinFun(pm);
                }

            }
            else
                HJCommon.Helper.MsgBoxHelper.ShowInformation("新留言提醒失败!");
        }

        /// <summary>
        /// The title is URL-decoded for display, while the link data keeps all six fields as
        /// received. The link spans the whole text, from index 0 to its length. Example: the title
        /// "A%20B" is shown as 公告:A B.
        /// </summary>
        private void IhjBusinessControl_ReceiveBulletin(string title, string content, string Writer, string WriteTime, string Puber, string PubTime)
        {
            PopMessage pm = new PopMessage("公告:"+HttpUtility.UrlDecode(title), null, false);
            pm.LCH = new HJCommon.HJPOP.LinkClickedHandler(ClickBulletinPopWin);
            pm.AddSuperLinkPack(new SuperLinkPack(0, pm.text.Length, "BulletinIncoming", new string[] { title, content, Writer, WriteTime, Puber, PubTime }));
            pm.STtime =15;
            PopWinManage.PopmInstance.PopMessageWinFun(pm);
        }

        /// <summary>
        /// Works like IhjBusinessControl_ReceiveBulletin, but with its own text prefix and shown
        /// through PopMessageUpdateWinFun.
        /// </summary>
        private void IhjBusinessControl_UpdataBulletinn(string title, string content, string Writer, string WriteTime, string Puber, string PubTime)
        {
            PopMessage pm = new PopMessage("升级提示:" + HttpUtility.UrlDecode(title), null, false);
            pm.LCH = new HJCommon.HJPOP.LinkClickedHandler(ClickBulletinPopWin);
            pm.AddSuperLinkPack(new SuperLinkPack(0, pm.text.Length, "BulletinIncoming", new string[] { title, content, Writer, WriteTime, Puber, PubTime }));
            pm.STtime = 15;
            PopWinManage.PopmInstance.PopMessageUpdateWinFun(pm);
        }

        private void ClickBulletinPopWin(HJCommon.HJPOP.IPopWin pw, LinkLabelLinkClickedEventArgs e)
        {
            SuperLinkPack slp = e.Link.LinkData as SuperLinkPack;
            if (slp.commandCode == "BulletinIncoming")
                return;
        }

        /// <summary>
        /// Maps each connection state to the online panel's image and text; any other state leaves
        /// the panel as it was. 代理连接 reuses the normal online image.
        /// </summary>
        private void Instance_SocketStateChanged(HJCommon.HJEnum.SocketState newState)
        {
            if (newState == HJCommon.HJEnum.SocketState.正常连接)
            {
                statusStripMain.Panels["toolStripStatusOnline"].Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("SYSonline.gif");
                statusStripMain.Panels["toolStripStatusOnline"].Text = "连机";
            }
            else
                if (newState == HJCommon.HJEnum.SocketState.断线等待)
                {
                    statusStripMain.Panels["toolStripStatusOnline"].Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("SYSoffline.gif");
                    statusStripMain.Panels["toolStripStatusOnline"].Text = "已断开";
                }
                else
                    if (newState == HJCommon.HJEnum.SocketState.正在重连)
                    {
                        statusStripMain.Panels["toolStripStatusOnline"].Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("SYSreConnect.gif");
                        statusStripMain.Panels["toolStripStatusOnline"].Text = "正在重连";
                    }
                    else
                        if (newState == HJCommon.HJEnum.SocketState.代理连接)
                        {
                            statusStripMain.Panels["toolStripStatusOnline"].Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("SYSonline.gif");
                            statusStripMain.Panels["toolStripStatusOnline"].Text = "代理连接";
                        }
        }

        #region HelpRequested
        /// <summary>
        /// Every F1 or help request opens the manual through ManualCommand, and setting Handled
        /// stops the default help processing.
        /// </summary>
        private void HJMainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ManualCommand command = new ManualCommand();
            command.Execute(null);

            hlpevent.Handled = true;
        }

        // Mono 按 F1 不发 WM_HELP，不引发 HelpRequested，这里代为引发
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.F1)
                return base.ProcessCmdKey(ref msg, keyData);
            this.OnHelpRequested(new HelpEventArgs(Control.MousePosition));
            // Returning true marks F1 as consumed after help has been raised, so the key is not
            // processed again.
            return true;
        }
        #endregion

        #region OnClosed
        /// <summary>
        /// After the base close, a helper executable in the startup folder, if present, is started
        /// with this process's ID as its argument. Any failure there is ignored so the application
        /// still exits.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            try
            {
                string exeName = Application.StartupPath + "\\HJInstead.Exe";
                if (File.Exists(exeName))
                {
                    int id = Process.GetCurrentProcess().Id;
                    Process.Start(exeName, id.ToString());
                }
            }
            catch
            { }
            Application.Exit();
            Application.ExitThread();
        }
        #endregion

        /// <summary>
        /// Checks whether to switch the working state automatically after a period with no reset.
        /// While disconnected, the start time is kept at now, so time offline never counts.
        /// Otherwise the threshold is ChangeStateTime minutes, with a default of 300 seconds: a
        /// setting of "10" gives 600. A missing settings row, or an IsAutoChangeState that is empty
        /// or "1", enables switching.
        /// </summary>
        private void timer1_Tick(MyTimer.Timer timer)
        {
            if (HJCommon.HJSession.Instance.SocketState != HJCommon.HJEnum.SocketState.正常连接 && HJCommon.HJSession.Instance.SocketState != HJCommon.HJEnum.SocketState.代理连接)
                MainUIManageCenter.Instance.BeginDate = DateTime.Now;
            else
            {
                bool AutoChangeState = false;
                DateTime startTime = MainUIManageCenter.Instance.BeginDate;
                normalRow = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJCommon.HJSession.Instance.Credential.UserId);
                if (normalRow == null)
                    AutoChangeState = true;
                else if ((FunctionUtility.Instance.IsNullOrEmpty(normalRow.IsAutoChangeState)) || (normalRow.IsAutoChangeState.Equals("1")))
                    AutoChangeState = true;
                int changeStateTime = 0;
                if ((normalRow == null) || (FunctionUtility.Instance.IsNullOrEmpty(normalRow.ChangeStateTime)))
                    changeStateTime = 300;
                else
                    changeStateTime = int.Parse(normalRow.ChangeStateTime) * 60;

                DateTime endTime = DateTime.Now;
                TimeSpan t = endTime.Subtract(startTime);
                DataRow[] drs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.Select();

                // Past the threshold in state "C", the change style is marked and the visitor
                // monitor's state text is set to the name of status "D". Example: with a threshold
                // of 600 and BeginDate 11 minutes ago, 660 ≥ 600, so the switch happens.
                if ((AutoChangeState) && (HJSession.Instance.WorkingStateCode.Equals("C")) && (t.TotalSeconds >= changeStateTime))
                {
                    HJSession.Instance.WorkStateChangeStyle = WorkStateChangeStyle.StyleChanged;
                    
                    foreach (DataRow dr in drs)
                    {
                        DataSetOnlineStatus.OnlineStatusRow rowTemp = dr as DataSetOnlineStatus.OnlineStatusRow;
                        if (rowTemp.Code.Equals("D"))
                        {
                            HJMainUI.SectionVisitorMonitor.VisitorMonitorCenter.Instanc.MyState.Text = rowTemp.Name;
                            break;
                        }
                    }
                }

                // Back under the threshold in state "D" after an automatic switch: if
                // IsCancelState is missing, empty or "1", the style is reset and the state text
                // shows the "C" status name again. A "D" reached without StyleChanged is left
                // alone.
                if ((AutoChangeState) && (HJSession.Instance.WorkingStateCode.Equals("D")) && ((normalRow == null) || (FunctionUtility.Instance.IsNullOrEmpty(normalRow.IsCancelState)) || (normalRow.IsCancelState.Equals("1"))))
                    if ((HJSession.Instance.WorkStateChangeStyle == WorkStateChangeStyle.StyleChanged) && (t.TotalSeconds < changeStateTime))
                    {
                        HJSession.Instance.WorkStateChangeStyle = WorkStateChangeStyle.StyleNormal;
                        foreach (DataRow dr in drs)
                        {
                            DataSetOnlineStatus.OnlineStatusRow rowTemp = dr as DataSetOnlineStatus.OnlineStatusRow;
                            if (rowTemp.Code.Equals("C"))
                            {
                                HJMainUI.SectionVisitorMonitor.VisitorMonitorCenter.Instanc.MyState.Text = rowTemp.Name;
                                break;
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// The Tools entry is hidden on every call. Of the two captioned buttons, the
        /// minimize-to-tray one shows only while the window is not minimized and the open one only
        /// while it is minimized.
        /// </summary>
        private void ChangenotifyIconMenuVisible()
        {
            if (this.notifyIconMenu != null)
            {
                this.notifyIconMenu.Tools["Tools"].SharedProps.Visible = false;
                bool booMin = false;
                if (this.WindowState == FormWindowState.Minimized)
                    booMin = true;
                if (this.WindowState == FormWindowState.Normal || this.WindowState == FormWindowState.Maximized)
                    booMin = false;
                for (int i = 0; i < this.notifyIconMenu.Tools.Count; i++)
                {
                    if (this.notifyIconMenu.Tools[i] is ButtonTool)
                    {
                        if (this.notifyIconMenu.Tools[i].SharedProps.Caption.Equals("缩小至托盘"))
                            this.notifyIconMenu.Tools[i].SharedProps.Visible = !booMin;
                        if(this.notifyIconMenu.Tools[i].SharedProps.Caption.Equals("打开网站伴侣"))
                            this.notifyIconMenu.Tools[i].SharedProps.Visible = booMin;
                    }
                }
            }
        }

        private void SectionControl_EnabledChanged(object sender, EventArgs e)
        {
            SectionControl curControl = sender as SectionControl;
            ControlCommandCenter.Instance.ChangeControlState(curControl, ControlStateEnum.Enabled, 17);
        }

        private void CompressMemeroy()
        {
            while (true)
            {
                if (Environment.WorkingSet > 90000000)
                    APIFunctions.SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
                Thread.Sleep(120000);
            }
        }

        /// <summary>
        /// Each section's control is built the first time its group is activated, and IsFirst
        /// prevents building it again. Every group must be a SectionBarGroup, or the cast throws.
        /// </summary>
        private void outlookExplorerBar_ActiveGroupChanging(object sender, CancelableGroupEventArgs e)
        {
            HJMainUI.HJOutLook.SectionBarGroup sbGroup = (HJMainUI.HJOutLook.SectionBarGroup)e.Group;
            if (sbGroup.IsFirst)
            {
                sbGroup.Section.InitlizeSectionControl();
                sbGroup.IsFirst = false;
            }
        }

        /// <summary>
        /// One-shot: 90 seconds after construction the timer disposes itself and clears its field,
        /// then starts the idle timer and creates the global hook.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            timer3.Stop();
            this.timer3.Dispose();
            this.timer3 = null;

            timer1.Start();
            globalHook = new GlobalHook();
        }

        /// <summary>
        /// One-shot: 4 seconds after Load the timer disposes itself and clears its field, reads
        /// FrmChat.Instance, and then asks the business control to process its buffered commands.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Stop();
            this.timer2.Dispose();
            this.timer2 = null;
            
            object chatForm = HJMainUI.HJChatWin.FrmChat.Instance;

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DoBuffedCommand( null ) ;
        }

        /// <summary>
        /// "0" stores the returned time in the session; any other value only writes an error log
        /// entry.
        /// </summary>
        private void IhjBusinessControl_RequestTipTimeEvent(string errMsg, string cid, string time)
        {     
            if (errMsg == "0")
            {               
                HJSession.Instance.TipTime = time;
            }
            else
            {
                WriteLog.Instance.AppendErrorLog("获取时间参数设置失败！");
            }
        }
    }
}

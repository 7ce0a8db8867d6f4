/*
 * A personal-options dialog with six tabs, each showing an embedded page form that is created only
 * the first time its tab is needed; the constructor creates just the page for the requested
 * SettingType. Every page created so far sits in frmList, and InitFrmInfor gives each one the
 * shared feedback label and subscribes to its save events once. OK and Apply validate the changed
 * pages, and SaveData counts them into successNum before starting their saves. frm_SaveSuccess
 * counts replies until all have arrived, while frm_SaveFailure halts the run. Cancel reverts the
 * changed pages and closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using HJMainUI;
using HJMainUI.HJControls;
using HJMainUI.CommonClass;
using HJCommon.Helper;

namespace HJMainUI.SectionPersonalSetting
{
	public class FrmPersonalSettingMain : FrmUIBase
	{
        private HJPanel hjPanel1;
        private Splitter splitter1;
        private HJTabControl hjTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private HJBaseButton hjBaseButton1;
        private HJBaseButton hjBaseButton2;
        private HJBaseButton hjBaseButton3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Panel panelNormal;
        private Panel panelPersonalInfor;
        private Panel panelWelcome;
        private Panel panelSetting;
        private Panel panelInvite;
        /// <summary>
        /// Page forms stay null until the constructor or the first selection of their tab creates
        /// them, so the null checks decide whether a page still has to be built.
        /// </summary>
        private FrmPersonalNormal frmNormal = null;
        private FrmPersonalInfor frmPersonalInfor = null;
        private FrmPersonalWelcome frmWelcome = null;
        private FrmPersonalSetting frmSetting = null;
        private FrmPersonalInvite frmInvite = null;
        private FrmNoteMessageBind frmSms = null;
        private HJFeedBackLabel hjFeedBackLabel1;
        /// <summary>
        /// Number of changed pages whose save belongs to the current run. It is reset to zero once
        /// they all succeed, which is also what lets hjButtonOK_Click close at once when nothing
        /// changed.
        /// </summary>
        private int successNum = 0;
        /// <summary>
        /// Success replies received in the current run; the run finishes when this equals
        /// successNum.
        /// </summary>
        private int saveReturnNum = 0;
        /// <summary>
        /// True when the save was started by OK, so the dialog closes after every page succeeds;
        /// Apply clears it so the dialog stays open.
        /// </summary>
        private bool saveApply = true;
        /// <summary>
        /// Set by the first failure of a run so that later success replies are dropped; SaveData
        /// clears it at the start of the next run.
        /// </summary>
        private bool saveFailure = false;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private System.Windows.Forms.Panel panelSMS;
        /// <summary>
        /// Every page created so far, in creation order rather than tab order; validation, cancel
        /// and save all loop over this list, so pages never opened take no part.
        /// </summary>
        private ArrayList frmList = new ArrayList();
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds only the page for settingType and leaves the others to
        /// hjTabControl1_SelectedTabChanged. hjButtonOK_Click indexes Tabs by (int)frm.SettingType,
        /// so the tab positions chosen here must match the enum values.
        /// </summary>
        public FrmPersonalSettingMain(SettingType settingType)
		{
			InitializeComponent();
            
            switch (settingType)
            {
                case SettingType.Noraml:
                    frmNormal = new FrmPersonalNormal();
                    frmNormal.SetParent(panelNormal);
                    // The null checks in hjTabControl1_SelectedTabChanged keep the page from being
                    // built twice if this selection raises that handler.
                    this.hjTabControl1.SelectedTab = this.hjTabControl1.Tabs[0]; 
                    this.frmList.Add(this.frmNormal);
                    break;
                case SettingType.PersonalInfor:
                    frmPersonalInfor = new FrmPersonalInfor();
                    frmPersonalInfor.SetParent(panelPersonalInfor);
                    this.hjTabControl1.SelectedTab = this.hjTabControl1.Tabs[1];
                    this.frmList.Add(this.frmPersonalInfor);
                    break;
                case SettingType.Welcome:
                    frmWelcome = new FrmPersonalWelcome();
                    frmWelcome.SetParent(panelWelcome);
                    this.hjTabControl1.SelectedTab = this.hjTabControl1.Tabs[2];
                    this.frmList.Add(this.frmWelcome);
                    break;
                case SettingType.Setting:
                    frmSetting = new FrmPersonalSetting();
                    frmSetting.SetParent(panelSetting);
                    this.hjTabControl1.SelectedTab = this.hjTabControl1.Tabs[3];
                    this.frmList.Add(this.frmSetting);
                    break;
                case SettingType.Invite:
                    frmInvite = new FrmPersonalInvite();
                    frmInvite.SetParent(panelInvite);
                    this.hjTabControl1.SelectedTab = this.hjTabControl1.Tabs[4];
                    this.frmList.Add(this.frmInvite);
                    break;
                case SettingType.SmsSetting:
                    frmSms = new FrmNoteMessageBind();
                    frmSms.FrmMain=this;
                    frmSms.SetParent(panelSMS);
                    this.hjTabControl1.SelectedTab = this.hjTabControl1.Tabs[5]; 
                    this.frmList.Add(this.frmSms);
                    break;

            }
            // Wires the page just added; if settingType matched no case, the list is empty and
            // nothing happens.
            InitFrmInfor();
		}

        #region Dispose
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}
        #endregion
        #region 窗体控件生成代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance selectedTabAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tabListButtonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelNormal = new System.Windows.Forms.Panel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelPersonalInfor = new System.Windows.Forms.Panel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelWelcome = new System.Windows.Forms.Panel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelSetting = new System.Windows.Forms.Panel();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelInvite = new System.Windows.Forms.Panel();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelSMS = new System.Windows.Forms.Panel();
            this.hjPanel1 = new HJMainUI.HJControls.HJPanel();
            this.hjFeedBackLabel1 = new HJMainUI.HJControls.HJFeedBackLabel();
            this.hjBaseButton3 = new HJMainUI.HJControls.HJBaseButton();
            this.hjBaseButton2 = new HJMainUI.HJControls.HJBaseButton();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.hjTabControl1 = new HJMainUI.HJControls.HJTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.hjPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjTabControl1)).BeginInit();
            this.hjTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.panelNormal);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(532, 437);
            // 
            // panelNormal
            // 
            this.panelNormal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNormal.Location = new System.Drawing.Point(0, 0);
            this.panelNormal.Name = "panelNormal";
            this.panelNormal.Size = new System.Drawing.Size(532, 437);
            this.panelNormal.TabIndex = 0;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.panelPersonalInfor);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(532, 437);
            // 
            // panelPersonalInfor
            // 
            this.panelPersonalInfor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPersonalInfor.Location = new System.Drawing.Point(0, 0);
            this.panelPersonalInfor.Name = "panelPersonalInfor";
            this.panelPersonalInfor.Size = new System.Drawing.Size(532, 437);
            this.panelPersonalInfor.TabIndex = 1;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.panelWelcome);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(532, 437);
            // 
            // panelWelcome
            // 
            this.panelWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWelcome.Location = new System.Drawing.Point(0, 0);
            this.panelWelcome.Name = "panelWelcome";
            this.panelWelcome.Size = new System.Drawing.Size(532, 437);
            this.panelWelcome.TabIndex = 2;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.panelSetting);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(532, 437);
            // 
            // panelSetting
            // 
            this.panelSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSetting.Location = new System.Drawing.Point(0, 0);
            this.panelSetting.Name = "panelSetting";
            this.panelSetting.Size = new System.Drawing.Size(532, 437);
            this.panelSetting.TabIndex = 3;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.panelInvite);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(532, 437);
            // 
            // panelInvite
            // 
            this.panelInvite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInvite.Location = new System.Drawing.Point(0, 0);
            this.panelInvite.Name = "panelInvite";
            this.panelInvite.Size = new System.Drawing.Size(532, 437);
            this.panelInvite.TabIndex = 3;
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.panelSMS);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(1, 20);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(532, 437);
            // 
            // panelSMS
            // 
            this.panelSMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSMS.Location = new System.Drawing.Point(0, 0);
            this.panelSMS.Name = "panelSMS";
            this.panelSMS.Size = new System.Drawing.Size(532, 437);
            this.panelSMS.TabIndex = 4;
            // 
            // hjPanel1
            // 
            this.hjPanel1.Controls.Add(this.hjFeedBackLabel1);
            this.hjPanel1.Controls.Add(this.hjBaseButton3);
            this.hjPanel1.Controls.Add(this.hjBaseButton2);
            this.hjPanel1.Controls.Add(this.hjBaseButton1);
            this.hjPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjPanel1.Location = new System.Drawing.Point(0, 461);
            this.hjPanel1.Name = "hjPanel1";
            this.hjPanel1.Size = new System.Drawing.Size(534, 40);
            this.hjPanel1.TabIndex = 0;
            // 
            // hjFeedBackLabel1
            // 
            this.hjFeedBackLabel1.AwokeImage = null;
            this.hjFeedBackLabel1.ForeColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.hjFeedBackLabel1.FrontText = "";
            this.hjFeedBackLabel1.Location = new System.Drawing.Point(4, 12);
            this.hjFeedBackLabel1.Name = "hjFeedBackLabel1";
            this.hjFeedBackLabel1.Size = new System.Drawing.Size(4, 18);
            this.hjFeedBackLabel1.TabIndex = 3;
            // 
            // hjBaseButton3
            // 
            this.hjBaseButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance11.BackColorAlpha = Infragistics.Win.Alpha.OpaqueAlphaValue;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton3.Appearance = appearance11;
            this.hjBaseButton3.ControlContainer = null;
            this.hjBaseButton3.DefaultProperty = true;
            this.hjBaseButton3.FlatMode = true;
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton3.HotTrackAppearance = appearance13;
            this.hjBaseButton3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.hjBaseButton3.Location = new System.Drawing.Point(456, 8);
            this.hjBaseButton3.Name = "hjBaseButton3";
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton3.PressedAppearance = appearance12;
            this.hjBaseButton3.ShowFocusRect = false;
            this.hjBaseButton3.Size = new System.Drawing.Size(66, 24);
            this.hjBaseButton3.SupportThemes = false;
            this.hjBaseButton3.TabIndex = 2;
            this.hjBaseButton3.Text = "应 用";
            this.hjBaseButton3.Click += new System.EventHandler(this.hjButtonApply_Click);
            // 
            // hjBaseButton2
            // 
            this.hjBaseButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance41.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance41.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance41.BackColorAlpha = Infragistics.Win.Alpha.OpaqueAlphaValue;
            appearance41.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance41.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance41.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance41.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton2.Appearance = appearance41;
            this.hjBaseButton2.ControlContainer = null;
            this.hjBaseButton2.DefaultProperty = true;
            this.hjBaseButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hjBaseButton2.FlatMode = true;
            appearance43.BackColor = System.Drawing.Color.White;
            appearance43.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance43.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance43.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton2.HotTrackAppearance = appearance43;
            this.hjBaseButton2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.hjBaseButton2.Location = new System.Drawing.Point(386, 8);
            this.hjBaseButton2.Name = "hjBaseButton2";
            appearance42.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance42.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton2.PressedAppearance = appearance42;
            this.hjBaseButton2.ShowFocusRect = false;
            this.hjBaseButton2.Size = new System.Drawing.Size(66, 24);
            this.hjBaseButton2.SupportThemes = false;
            this.hjBaseButton2.TabIndex = 1;
            this.hjBaseButton2.Text = "取 消";
            this.hjBaseButton2.Click += new System.EventHandler(this.hjButtonCancel_Click);
            // 
            // hjBaseButton1
            // 
            this.hjBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance21.BackColorAlpha = Infragistics.Win.Alpha.OpaqueAlphaValue;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance21.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance21.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton1.Appearance = appearance21;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.DefaultProperty = true;
            this.hjBaseButton1.FlatMode = true;
            appearance23.BackColor = System.Drawing.Color.White;
            appearance23.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance23.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton1.HotTrackAppearance = appearance23;
            this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.hjBaseButton1.Location = new System.Drawing.Point(316, 8);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance22.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton1.PressedAppearance = appearance22;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new System.Drawing.Size(66, 24);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 0;
            this.hjBaseButton1.Text = "确 定";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjButtonOK_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 458);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(534, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // hjTabControl1
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackColor2 = System.Drawing.Color.White;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderAlpha = Infragistics.Win.Alpha.OpaqueAlphaValue;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.hjTabControl1.ActiveTabAppearance = appearance4;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(245)))));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjTabControl1.Appearance = appearance2;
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
            selectedTabAppearance.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            selectedTabAppearance.BackColor2 = System.Drawing.Color.FromArgb(247, 248, 253);
            this.hjTabControl1.SelectedTabAppearance = selectedTabAppearance;
            this.hjTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.hjTabControl1.Size = new System.Drawing.Size(534, 458);
            this.hjTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.hjTabControl1.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.hjTabControl1.TabIndex = 2;
            tabListButtonAppearance.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            tabListButtonAppearance.BackColor2 = System.Drawing.Color.FromArgb(255, 128, 128);
            tabListButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjTabControl1.TabListButtonAppearance = tabListButtonAppearance;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "常规";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "个人信息";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "问候语";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "提示";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "邀请语";
            ultraTab6.TabPage = this.ultraTabPageControl6;
            ultraTab6.Text = "短信";            
            this.hjTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.hjTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.MicrosoftPlusGlideStyle;
            this.hjTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.hjTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(532, 437);
            // 
            // FrmPersonalSettingMain
            // 
            this.AcceptButton = this.hjBaseButton1;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.hjBaseButton2;
            this.ClientSize = new System.Drawing.Size(534, 501);
            this.Controls.Add(this.hjTabControl1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.hjPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPersonalSettingMain";
            this.Text = "个人选项设置";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmPersonalSetting_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl6.ResumeLayout(false);
            this.hjPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjTabControl1)).EndInit();
            this.hjTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region 窗体事件处理

        private void FrmPersonalSetting_Load(object sender, EventArgs e)
        {
            // Clears the Cancel button's designer DialogResult, so pressing it no longer ends the
            // dialog by itself; closing goes through hjButtonCancel_Click after changed pages are
            // reverted.
            this.hjBaseButton2.DialogResult = DialogResult.None;
            // 构造时嵌入的页面也是窗体，ShowDialog 会把它和其他窗体一起禁用，这里重新启用
            foreach (Form frm in this.frmList) frm.Enabled = true;
            // Each tab and each of the three buttons is handed to ControlCommandCenter with a
            // fixed number; the three buttons share the same number.
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[0], ControlStateEnum.Enabled, 127);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[1], ControlStateEnum.Enabled, 134);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[2], ControlStateEnum.Enabled, 136);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[3], ControlStateEnum.Enabled, 137);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[4], ControlStateEnum.Enabled, 143);
            ControlCommandCenter.Instance.ChangeControlState(this.hjTabControl1.Tabs[5], ControlStateEnum.Enabled, 144);
            ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton1, ControlStateEnum.Enabled, 126);
            ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton2, ControlStateEnum.Enabled, 126);
            ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton3, ControlStateEnum.Enabled, 126);
        }

        /// <summary>
        /// Only pages reporting IsChange get CancelData; untouched pages and unopened ones need no
        /// revert.
        /// </summary>
        private void hjButtonCancel_Click(object sender, EventArgs e)
        {
            foreach (FrmPersonalBase frm in this.frmList)
            {
                if (frm.IsChange)
                {
                    frm.CancelData();
                }
            }
            this.Close();
            
        }

        /// <summary>
        /// The first changed page that fails CheckInputValidate stops everything: its ErrMsg is
        /// shown, its tab is selected and no page is saved.
        /// </summary>
        private void hjButtonOK_Click(object sender, EventArgs e)
        {
            foreach (FrmPersonalBase frm in this.frmList)
            {
                if (frm.IsChange && !frm.CheckInputValidate())
                {
                    hjFeedBackLabel1.SetTextWithImage(FeedBackState.Failure, frm.ErrMsg);
                    hjTabControl1.SelectedTab = hjTabControl1.Tabs[(int)frm.SettingType];
                    return;
                }
            }
            saveApply = true;
            SaveData();   

            // Zero here means no page had changes, so there is nothing to wait for; otherwise
            // frm_SaveSuccess closes the dialog when the last reply arrives, because saveApply is
            // true.
            if (successNum == 0)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Creates the page for a tab on its first visit, adds it to frmList and docks it into that
        /// tab's panel; later visits skip creation. InitFrmInfor then runs on every tab change, and
        /// its IsRegisterEvent guard keeps it from subscribing twice.
        /// </summary>
        private void hjTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Index == 0 && frmNormal == null)
            {
                frmNormal = new FrmPersonalNormal();
                frmList.Add(frmNormal);
                frmNormal.SetParent(panelNormal);
            }
            if (e.Tab.Index == 1 && frmPersonalInfor == null)
            {
                frmPersonalInfor = new FrmPersonalInfor();
                frmList.Add(frmPersonalInfor);
                frmPersonalInfor.SetParent(panelPersonalInfor);
            }
            if (e.Tab.Index == 2 && frmWelcome == null)
            {
                frmWelcome = new FrmPersonalWelcome();
                frmList.Add(frmWelcome);
                frmWelcome.SetParent(panelWelcome);
            }
            if (e.Tab.Index == 3 && frmSetting == null)
            {
                frmSetting = new FrmPersonalSetting();
                frmList.Add(frmSetting);
                frmSetting.SetParent(panelSetting);
            }
            if (e.Tab.Index == 4 && frmInvite == null)
            {
                frmInvite = new FrmPersonalInvite();
                frmList.Add(frmInvite);
                frmInvite.SetParent(panelInvite);
            }
            if(e.Tab.Index==5&&frmSms==null)
            {
                frmSms=new FrmNoteMessageBind();
                frmSms.FrmMain=this;
                frmSms.SetParent(panelSMS);
                this.frmList.Add(this.frmSms);
            }
            InitFrmInfor();
        }

        /// <summary>
        /// Ignored after a timeout or a failure in this run. For example, with two changed pages
        /// successNum is 2: the first reply raises saveReturnNum to 1 and nothing more happens,
        /// while the second makes it 2, which matches and finishes the run.
        /// </summary>
        private void frm_SaveSuccess(FrmPersonalBase frmObj)
        {
            if (this.IsOverTime || this.saveFailure)
            {
                return;
            }
            saveReturnNum++;

            if (saveReturnNum == successNum)
            {
                foreach (FrmPersonalBase frm in this.frmList)
                {
                    // CancelData is called on every page in the list, not just the ones that were
                    // saved.
                    frm.CancelData();
                }
                successNum = 0;
                ClosePrograssBar();
                hjFeedBackLabel1.SetTextWithImage(HJControls.FeedBackState.Success, ResourceHelper.Instance.GetString("PersonalSaveSuccess"));
                if (saveApply)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Marks the run as failed so that any remaining success replies are dropped, then shows
        /// the failing page's ErrMsg; the dialog stays open whether OK or Apply started the save.
        /// </summary>
        private void frm_SaveFailure(FrmPersonalBase frmObj)
        {
            if (this.IsOverTime)
            {
                return;
            }
            this.saveFailure = true;
            ClosePrograssBar();
            hjFeedBackLabel1.SetTextWithImage(HJControls.FeedBackState.Failure, frmObj.ErrMsg);
        }

        /// <summary>
        /// Uses the same validation as OK but keeps the dialog open after a successful save.
        /// </summary>
        private void hjButtonApply_Click(object sender, EventArgs e)
        {
            foreach (FrmPersonalBase frm in this.frmList)
            {
                if (frm.IsChange && !frm.CheckInputValidate())
                {
                    this.hjFeedBackLabel1.SetTextWithImage(HJControls.FeedBackState.Failure, frm.ErrMsg);
                    this.hjTabControl1.SelectedTab = this.hjTabControl1.Tabs[(int)frm.SettingType];
                    return;
                }
            }
            this.saveApply = false;
            SaveData();  
        }
        #endregion
        #region SaveData Method
        /// <summary>
        /// Resets the counters before any save starts, so replies are counted only against this
        /// run.
        /// </summary>
        private void SaveData()
        {
            hjFeedBackLabel1.Reset();
            this.successNum = 0;
            this.saveReturnNum = 0;
            this.saveFailure = false;
            // All changed pages are counted before any save is started, so a reply that arrives
            // during the second loop is compared against the full total rather than a partial one.
            foreach (FrmPersonalBase frm in this.frmList)
            {
                if (frm.IsChange)
                {
                    this.successNum++;
                }
            }
            // The progress bar is opened only when at least one page will be saved;
            // frm_SaveSuccess and frm_SaveFailure close it.
            if (this.successNum > 0)
            {
                OpenSavePrograssBar(60, new bool[] { false });
            }
            foreach (FrmPersonalBase frm in this.frmList)
            {
                if (frm.IsChange)
                {
                    frm.SaveData();
                }
            }
        }

        /// <summary>
        /// Safe to call repeatedly: the label is simply reassigned, and IsRegisterEvent stops
        /// handlers being added again, which would otherwise count one success twice.
        /// </summary>
        private void InitFrmInfor()
        {
            foreach (FrmPersonalBase frm in this.frmList)
            {
                frm.FeedBackLabel = this.hjFeedBackLabel1;
                if (!frm.IsRegisterEvent)
                {
                    frm.SaveFailure += new SaveFailureEventHandler(frm_SaveFailure);
                    frm.SaveSuccess += new SaveSuccessEventHandler(frm_SaveSuccess);
                    frm.IsRegisterEvent = true;
                }
            }
        }
        #endregion
	}
}

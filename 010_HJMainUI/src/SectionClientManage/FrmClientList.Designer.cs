namespace HJMainUI.SectionClientManage
{
    partial class FrmClientList
    {
        private HJMainUI.HJControls.HJPanel hjPanel1;
        private HJMainUI.HJControls.HJHSplitButton hjhSplitButton1;
        private System.Windows.Forms.Panel panel1;
        private HJMainUI.HJControls.HJRichDataGrid hjRichDataGrid1;
        private HJMainUI.HJControls.HJTabControl hjTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private HJMainUI.HJControls.HJRichPanel hjRichPanel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private ClientInfor clientInfor1;
        private HJMainUI.HJControls.HJPrivouseButton hjPrivouseButton1;
        private HJMainUI.HJControls.HJNextButton hjNextButton1;
        private HJMainUI.HJControls.HJBaseButton hjBaseButton1;
        private HJMainUI.HJControls.HJCancelButton hjCancelButton1;
        private HJMainUI.HJControls.HJDeleteButton hjDeleteButton1;
        private HJMainUI.HJControls.HJRemindLabel hjRemindLabel1;
        private HJMainUI.HJControls.HistoryChatRecord historyChatRecord1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl clientInfor;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl historyRecord;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmClientList));
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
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
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            this.clientInfor = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.clientInfor1 = new ClientInfor();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.hjRichPanel1 = new HJMainUI.HJControls.HJRichPanel();
            this.hjRemindLabel1 = new HJMainUI.HJControls.HJRemindLabel();
            this.hjDeleteButton1 = new HJMainUI.HJControls.HJDeleteButton();
            this.hjCancelButton1 = new HJMainUI.HJControls.HJCancelButton();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.hjNextButton1 = new HJMainUI.HJControls.HJNextButton();
            this.hjPrivouseButton1 = new HJMainUI.HJControls.HJPrivouseButton();
            this.historyRecord = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.historyChatRecord1 = new HJMainUI.HJControls.HistoryChatRecord();
            this.hjPanel1 = new HJMainUI.HJControls.HJPanel();
            this.hjTabControl1 = new HJMainUI.HJControls.HJTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.hjRichDataGrid1 = new HJMainUI.HJControls.HJRichDataGrid();
            this.clientInfor.SuspendLayout();
            this.panel2.SuspendLayout();
            this.hjRichPanel1.SuspendLayout();
            this.historyRecord.SuspendLayout();
            this.hjPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjTabControl1)).BeginInit();
            this.hjTabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjRichDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // clientInfor
            // 
            this.clientInfor.Controls.Add(this.panel2);
            this.clientInfor.Controls.Add(this.splitter1);
            this.clientInfor.Controls.Add(this.hjRichPanel1);
            this.clientInfor.Location = new System.Drawing.Point(1, 20);
            this.clientInfor.Name = "clientInfor";
            this.clientInfor.Size = new System.Drawing.Size(800, 269);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.clientInfor1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 224);
            this.panel2.TabIndex = 3;
            // 
            // clientInfor1
            // 
            this.clientInfor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientInfor1.Location = new System.Drawing.Point(0, 0);
            this.clientInfor1.Name = "clientInfor1";
            this.clientInfor1.Size = new System.Drawing.Size(800, 224);
            this.clientInfor1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 224);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(800, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // hjRichPanel1
            // 
            this.hjRichPanel1.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjRichPanel1.BorderWidth = 1;
            this.hjRichPanel1.Controls.Add(this.hjRemindLabel1);
            this.hjRichPanel1.Controls.Add(this.hjDeleteButton1);
            this.hjRichPanel1.Controls.Add(this.hjCancelButton1);
            this.hjRichPanel1.Controls.Add(this.hjBaseButton1);
            this.hjRichPanel1.Controls.Add(this.hjNextButton1);
            this.hjRichPanel1.Controls.Add(this.hjPrivouseButton1);
            this.hjRichPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjRichPanel1.Location = new System.Drawing.Point(0, 227);
            this.hjRichPanel1.Name = "hjRichPanel1";
            this.hjRichPanel1.RichBackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.hjRichPanel1.Size = new System.Drawing.Size(800, 42);
            this.hjRichPanel1.TabIndex = 1;
            // 
            // hjRemindLabel1
            // 
            this.hjRemindLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hjRemindLabel1.AwokeFeed = true;
            this.hjRemindLabel1.IsError = false;
            this.hjRemindLabel1.Location = new System.Drawing.Point(182, 18);
            this.hjRemindLabel1.Name = "hjRemindLabel1";
            this.hjRemindLabel1.Size = new System.Drawing.Size(360, 16);
            this.hjRemindLabel1.TabIndex = 5;
            // 
            // hjDeleteButton1
            // 
            this.hjDeleteButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjDeleteButton1.Appearance = appearance1;
            this.hjDeleteButton1.AwokeInfor = null;
            this.hjDeleteButton1.ControlContainer = null;
            this.hjDeleteButton1.DefaultProperty = true;
            this.hjDeleteButton1.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance2.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjDeleteButton1.HotTrackAppearance = appearance2;
            this.hjDeleteButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjDeleteButton1.IsAwoke = true;
            this.hjDeleteButton1.Location = new System.Drawing.Point(704, 12);
            this.hjDeleteButton1.Name = "hjDeleteButton1";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjDeleteButton1.PressedAppearance = appearance3;
            this.hjDeleteButton1.ShowFocusRect = false;
            this.hjDeleteButton1.Size = new System.Drawing.Size(75, 24);
            this.hjDeleteButton1.SupportThemes = false;
            this.hjDeleteButton1.TabIndex = 4;
            this.hjDeleteButton1.Text = "删除";
            this.hjDeleteButton1.Click += new System.EventHandler(this.hjDeleteButton1_Click);
            // 
            // hjCancelButton1
            // 
            this.hjCancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance4.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjCancelButton1.Appearance = appearance4;
            this.hjCancelButton1.ControlContainer = null;
            this.hjCancelButton1.DefaultProperty = true;
            this.hjCancelButton1.FlatMode = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance5.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjCancelButton1.HotTrackAppearance = appearance5;
            this.hjCancelButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjCancelButton1.Location = new System.Drawing.Point(626, 12);
            this.hjCancelButton1.Name = "hjCancelButton1";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjCancelButton1.PressedAppearance = appearance6;
            this.hjCancelButton1.ShowFocusRect = false;
            this.hjCancelButton1.Size = new System.Drawing.Size(75, 24);
            this.hjCancelButton1.SupportThemes = false;
            this.hjCancelButton1.TabIndex = 3;
            this.hjCancelButton1.Text = "取消";
            this.hjCancelButton1.Click += new System.EventHandler(this.hjCancelButton1_Click);
            // 
            // hjBaseButton1
            // 
            this.hjBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton1.Appearance = appearance7;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.DefaultProperty = true;
            this.hjBaseButton1.FlatMode = true;
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance8.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjBaseButton1.HotTrackAppearance = appearance8;
            this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton1.Location = new System.Drawing.Point(548, 12);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance9.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjBaseButton1.PressedAppearance = appearance9;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new System.Drawing.Size(75, 24);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 2;
            this.hjBaseButton1.Text = "保存修改";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
            this.hjBaseButton1.EnabledChanged += new System.EventHandler(this.hjBaseButton1_EnabledChanged);
            // 
            // hjNextButton1
            // 
            appearance10.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance10.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance10.Image = resources.GetObject("appearance10.Image");
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjNextButton1.Appearance = appearance10;
            this.hjNextButton1.ControlContainer = null;
            this.hjNextButton1.DefaultProperty = true;
            this.hjNextButton1.FlatMode = true;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance11.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjNextButton1.HotTrackAppearance = appearance11;
            this.hjNextButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjNextButton1.Location = new System.Drawing.Point(98, 12);
            this.hjNextButton1.Name = "hjNextButton1";
            appearance12.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjNextButton1.PressedAppearance = appearance12;
            this.hjNextButton1.ShowFocusRect = false;
            this.hjNextButton1.Size = new System.Drawing.Size(75, 24);
            this.hjNextButton1.SupportThemes = false;
            this.hjNextButton1.TabIndex = 1;
            this.hjNextButton1.Text = "下一条";
            // 
            // hjPrivouseButton1
            // 
            appearance13.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance13.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance13.Image = resources.GetObject("appearance13.Image");
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjPrivouseButton1.Appearance = appearance13;
            this.hjPrivouseButton1.ControlContainer = null;
            this.hjPrivouseButton1.DefaultProperty = true;
            this.hjPrivouseButton1.FlatMode = true;
            appearance14.BackColor = System.Drawing.Color.White;
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance14.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjPrivouseButton1.HotTrackAppearance = appearance14;
            this.hjPrivouseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjPrivouseButton1.Location = new System.Drawing.Point(18, 12);
            this.hjPrivouseButton1.Name = "hjPrivouseButton1";
            appearance15.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.hjPrivouseButton1.PressedAppearance = appearance15;
            this.hjPrivouseButton1.ShowFocusRect = false;
            this.hjPrivouseButton1.Size = new System.Drawing.Size(75, 24);
            this.hjPrivouseButton1.SupportThemes = false;
            this.hjPrivouseButton1.TabIndex = 0;
            this.hjPrivouseButton1.Text = "上一条";
            // 
            // historyRecord
            // 
            this.historyRecord.Controls.Add(this.historyChatRecord1);
            this.historyRecord.Location = new System.Drawing.Point(-10000, -10000);
            this.historyRecord.Name = "historyRecord";
            this.historyRecord.Size = new System.Drawing.Size(800, 269);
            // 
            // historyChatRecord1
            // 
            this.historyChatRecord1.CanDelete = true;
            this.historyChatRecord1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyChatRecord1.IsOverTime = false;
            this.historyChatRecord1.Location = new System.Drawing.Point(0, 0);
            this.historyChatRecord1.Name = "historyChatRecord1";
            this.historyChatRecord1.Size = new System.Drawing.Size(800, 269);
            this.historyChatRecord1.TabIndex = 0;
            // 
            // hjPanel1
            // 
            this.hjPanel1.Controls.Add(this.hjTabControl1);
            this.hjPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjPanel1.Location = new System.Drawing.Point(0, 239);
            this.hjPanel1.Name = "hjPanel1";
            this.hjPanel1.Size = new System.Drawing.Size(802, 290);
            this.hjPanel1.TabIndex = 5;
            // 
            // hjTabControl1
            // 
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.BackColor2 = System.Drawing.Color.White;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance16.BorderColor = System.Drawing.Color.FromArgb(128, 128, 255);
            appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(128, 128, 255);
            this.hjTabControl1.ActiveTabAppearance = appearance16;
            appearance17.BackColor = System.Drawing.Color.FromArgb(175, 200, 245);
            appearance17.BackColor2 = System.Drawing.Color.FromArgb(90, 135, 215);
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjTabControl1.Appearance = appearance17;
            this.hjTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.hjTabControl1.Controls.Add(this.clientInfor);
            this.hjTabControl1.Controls.Add(this.historyRecord);
            this.hjTabControl1.DefaultProperty = true;
            this.hjTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hjTabControl1.Location = new System.Drawing.Point(0, 0);
            this.hjTabControl1.Name = "hjTabControl1";
            appearance18.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(247, 248, 253);
            this.hjTabControl1.SelectedTabAppearance = appearance18;
            this.hjTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.hjTabControl1.Size = new System.Drawing.Size(802, 290);
            this.hjTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.hjTabControl1.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.hjTabControl1.TabIndex = 0;
            appearance19.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(255, 128, 128);
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjTabControl1.TabListButtonAppearance = appearance19;
            ultraTab1.TabPage = this.clientInfor;
            ultraTab1.Text = "客户信息";
            ultraTab2.TabPage = this.historyRecord;
            ultraTab2.Text = "历史对话记录";
            this.hjTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.hjTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.hjTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(800, 269);
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.hjhSplitButton1.BottomControl = this.hjPanel1;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 229);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(802, 10);
            this.hjhSplitButton1.TabIndex = 6;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.hjRichDataGrid1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(802, 229);
            this.panel1.TabIndex = 7;
            // 
            // hjRichDataGrid1
            // 
            this.hjRichDataGrid1.Cursor = System.Windows.Forms.Cursors.Default;
            this.hjRichDataGrid1.DefaultProperty = false;
            appearance20.BackColor = System.Drawing.Color.White;
            appearance20.BackColor2 = System.Drawing.Color.White;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance20.ForeColor = System.Drawing.Color.Black;
            this.hjRichDataGrid1.DisplayLayout.Appearance = appearance20;
            this.hjRichDataGrid1.DisplayLayout.InterBandSpacing = 10;
            appearance21.BackColor = System.Drawing.Color.White;
            this.hjRichDataGrid1.DisplayLayout.Override.AddRowAppearance = appearance21;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.hjRichDataGrid1.DisplayLayout.Override.CardAreaAppearance = appearance22;
            this.hjRichDataGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.hjRichDataGrid1.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance23.BackColor = System.Drawing.SystemColors.Control;
            appearance23.BackColor2 = System.Drawing.SystemColors.Control;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance23.ForeColor = System.Drawing.Color.Black;
            appearance23.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.hjRichDataGrid1.DisplayLayout.Override.HeaderAppearance = appearance23;
            this.hjRichDataGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance24.BackColor = System.Drawing.Color.FromArgb(238, 248, 255);
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(238, 248, 255);
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjRichDataGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance24;
            appearance25.BorderColor = System.Drawing.SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.Override.RowAppearance = appearance25;
            appearance26.BackColor = System.Drawing.SystemColors.Control;
            appearance26.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance26;
            this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance27.BackColor = System.Drawing.SystemColors.Highlight;
            appearance27.BackColor2 = System.Drawing.SystemColors.Highlight;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.hjRichDataGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance27;
            this.hjRichDataGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance28.BorderColor = System.Drawing.SystemColors.Control;
            appearance28.FontData.BoldAsString = "True";
            appearance28.ForeColor = System.Drawing.SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterAppearance = appearance28;
            appearance29.FontData.SizeInPoints = 10F;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance29;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance30.BackColor = System.Drawing.Color.White;
            appearance30.ForeColor = System.Drawing.Color.FromArgb(98, 97, 121);
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryValueAppearance = appearance30;
            appearance31.BackColor = System.Drawing.Color.White;
            this.hjRichDataGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance31;
            this.hjRichDataGrid1.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            appearance32.BackColor = System.Drawing.SystemColors.Control;
            appearance32.BackColor2 = System.Drawing.SystemColors.Control;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance32.BorderColor = System.Drawing.SystemColors.Control;
            appearance32.BorderColor3DBase = System.Drawing.SystemColors.Control;
            scrollBarLook1.Appearance = appearance32;
            this.hjRichDataGrid1.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.hjRichDataGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.hjRichDataGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.hjRichDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hjRichDataGrid1.ExecuteDefaultButtonClicked = true;
            this.hjRichDataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hjRichDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.hjRichDataGrid1.Name = "hjRichDataGrid1";
            this.hjRichDataGrid1.Size = new System.Drawing.Size(802, 229);
            this.hjRichDataGrid1.SupportThemes = false;
            this.hjRichDataGrid1.TabIndex = 0;
            this.hjRichDataGrid1.TableName = "ClientInforList";
            this.hjRichDataGrid1.DeletePressKeyUp += new HJMainUI.HJControls.DeletePressKeyUpEventHandler(this.hjRichDataGrid1_DeletePressKeyUp);
            this.hjRichDataGrid1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.hjRichDataGrid1_InitializeRow);
            // 
            // FrmClientList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(802, 529);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.hjPanel1);
            this.DataGrid = this.hjRichDataGrid1;
            this.Name = "FrmClientList";
            this.NextButton = this.hjNextButton1;
            this.PrivouseButton = this.hjPrivouseButton1;
            this.Text = "FrmClientList";
            this.Load += new System.EventHandler(this.FrmClientList_Load);
            this.PrograssBarOverTime += new HJMainUI.HJControls.PrograssOverTimeEventHandler(this.FrmClientList_PrograssBarOverTime);
            this.clientInfor.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.hjRichPanel1.ResumeLayout(false);
            this.historyRecord.ResumeLayout(false);
            this.hjPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjTabControl1)).EndInit();
            this.hjTabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjRichDataGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

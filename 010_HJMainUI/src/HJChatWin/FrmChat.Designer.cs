namespace HJMainUI.HJChatWin
{
    partial class FrmChat
    {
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab media_tp = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab userinfo_tp = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.AllHold = new System.Windows.Forms.Panel();
            this.chatToolBar = new HJMainUI.HJControls.HJToolBar();
            this.ProMsgListAre = new System.Windows.Forms.Panel();
            this.proSaveMsgList = new System.Windows.Forms.TreeView();
            this.groupbox_chatshow = new System.Windows.Forms.GroupBox();
            this.mTcon1 = new HJControlLibrary.MyTabControl.MTcon();
            this.showWin = new HJMainUI.HJControls.HJWebbrowser();
            this.proInputView = new System.Windows.Forms.Panel();
            this.proInputViewTxt = new System.Windows.Forms.TextBox();
            this.showTalkListButton = new System.Windows.Forms.Button();
            this.talkList = new System.Windows.Forms.Panel();
            this.TB_chatG_info = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.media_tpPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.userinfo_tpPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mediaManager = new MediaManager();
            this.groupUser = new HJMainUI.HJControls.HJListView();
            this.groupbox_chatwrite = new System.Windows.Forms.GroupBox();
            this.ImportFont = new System.Windows.Forms.Button();
            this.ImportFace = new System.Windows.Forms.Button();
            this.ImportLink = new System.Windows.Forms.Button();
            this.ImportFile = new System.Windows.Forms.Button();
            this.ImportScreen = new System.Windows.Forms.Button();
            this.proMsgButton = new System.Windows.Forms.Button();
            this.HJHelp = new System.Windows.Forms.Button();
            this.lblScreenPage = new System.Windows.Forms.Label();
            this.inputWin = new HJMainUI.HJControls.HJWebbrowser();
            this.SendButton = new System.Windows.Forms.Button();
            this.visiterInfoButton = new System.Windows.Forms.Button();
            this.CustomInfoButton = new System.Windows.Forms.Button();
            this.sendToLabel = new System.Windows.Forms.Label();
            this.sendToSelect = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.VisiterINFOGB = new System.Windows.Forms.GroupBox();
            this.TB_visiterInfo = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.visiterInfoUI = new HJMainUI.SectionVisitorMonitor.VisiterInfo();
            this.systemInfoUI = new HJMainUI.HJControls.HJSystemInfor();
            this.chatRecordUI = new HJMainUI.HJControls.HistoryChatRecord();
            this.EPhold = new System.Windows.Forms.Panel();
            this.face = new System.Windows.Forms.Panel();
            this.faceHtml = new HJMainUI.HJControls.HJWebbrowser();
            this.closeFace = new System.Windows.Forms.Button();
            this.copyCM = new System.Windows.Forms.ContextMenu();
            this.copyMenuItem = new System.Windows.Forms.MenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.UserImageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.AllHold.SuspendLayout();
            this.ProMsgListAre.SuspendLayout();
            this.groupbox_chatshow.SuspendLayout();
            this.proInputView.SuspendLayout();
            this.talkList.SuspendLayout();
            this.groupbox_chatwrite.SuspendLayout();
            this.VisiterINFOGB.SuspendLayout();
            this.face.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faceHtml)).BeginInit();
            this.SuspendLayout();
            // 
            // AllHold
            // 
            this.AllHold.Controls.Add(this.face);
            this.AllHold.Controls.Add(this.chatToolBar);
            this.AllHold.Controls.Add(this.showTalkListButton);
            this.AllHold.Controls.Add(this.talkList);
            this.AllHold.Controls.Add(this.groupbox_chatshow);
            this.AllHold.Controls.Add(this.groupbox_chatwrite);
            this.AllHold.Controls.Add(this.sendToLabel);
            this.AllHold.Controls.Add(this.sendToSelect);
            this.AllHold.Controls.Add(this.visiterInfoButton);
            this.AllHold.Controls.Add(this.CustomInfoButton);
            this.AllHold.Controls.Add(this.VisiterINFOGB);
            this.AllHold.Controls.Add(this.ProMsgListAre);
            this.AllHold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AllHold.Location = new System.Drawing.Point(0, 0);
            this.AllHold.Name = "AllHold";
            this.AllHold.Size = new System.Drawing.Size(658, 486);
            this.AllHold.TabIndex = 0;
            // 
            // chatToolBar
            // 
            this.chatToolBar.Location = new System.Drawing.Point(2, 0);
            this.chatToolBar.Name = "chatToolBar";
            this.chatToolBar.Size = new System.Drawing.Size(656, 30);
            this.chatToolBar.TabIndex = 0;
            // 
            // ProMsgListAre
            // 
            this.ProMsgListAre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ProMsgListAre.Controls.Add(this.proSaveMsgList);
            this.ProMsgListAre.Location = new System.Drawing.Point(0, 32);
            this.ProMsgListAre.Name = "ProMsgListAre";
            this.ProMsgListAre.Size = new System.Drawing.Size(0, 454);
            this.ProMsgListAre.TabIndex = 1;
            // 
            // proSaveMsgList
            // 
            this.proSaveMsgList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proSaveMsgList.Location = new System.Drawing.Point(0, 0);
            this.proSaveMsgList.Name = "proSaveMsgList";
            this.proSaveMsgList.Size = new System.Drawing.Size(0, 454);
            this.proSaveMsgList.TabIndex = 0;
            // 
            // groupbox_chatshow
            // 
            this.groupbox_chatshow.Controls.Add(this.showWin);
            this.groupbox_chatshow.Controls.Add(this.mTcon1);
            this.groupbox_chatshow.Controls.Add(this.proInputView);
            this.groupbox_chatshow.Location = new System.Drawing.Point(2, 32);
            this.groupbox_chatshow.Name = "groupbox_chatshow";
            this.groupbox_chatshow.Size = new System.Drawing.Size(500, 278);
            this.groupbox_chatshow.TabIndex = 2;
            this.groupbox_chatshow.TabStop = false;
            this.groupbox_chatshow.Resize += new System.EventHandler(this.groupbox_chatshow_Resize);
            // 
            // mTcon1
            // 
            this.mTcon1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTcon1.Location = new System.Drawing.Point(3, 17);
            this.mTcon1.Name = "mTcon1";
            this.mTcon1.Size = new System.Drawing.Size(494, 44);
            this.mTcon1.TabIndex = 0;
            // 
            // showWin
            // 
            this.showWin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.showWin.Location = new System.Drawing.Point(3, 61);
            this.showWin.Name = "showWin";
            this.showWin.Size = new System.Drawing.Size(494, 177);
            this.showWin.TabIndex = 1;
            this.showWin.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.showWin_DocumentComplete);
            this.showWin.DocumentClickLink += new HJMainUI.HJControls.HJWebbrowser.DocumentClickLinkHandler(this.showWin_DocumentClickLink);
            this.showWin.DocumentMouseDown += new HJMainUI.HJControls.HJWebbrowser.DocumentMouseDownHandler(this.showWin_DocumentMouseDown);
            // 
            // proInputView
            // 
            this.proInputView.Controls.Add(this.proInputViewTxt);
            this.proInputView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.proInputView.Location = new System.Drawing.Point(3, 238);
            this.proInputView.Name = "proInputView";
            this.proInputView.Size = new System.Drawing.Size(494, 37);
            this.proInputView.TabIndex = 2;
            // 
            // proInputViewTxt
            // 
            this.proInputViewTxt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.proInputViewTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proInputViewTxt.ForeColor = System.Drawing.Color.DimGray;
            this.proInputViewTxt.Multiline = true;
            this.proInputViewTxt.Name = "proInputViewTxt";
            this.proInputViewTxt.ReadOnly = true;
            this.proInputViewTxt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.proInputViewTxt.Size = new System.Drawing.Size(494, 37);
            this.proInputViewTxt.TabIndex = 0;
            this.proInputViewTxt.TabStop = false;
            // 
            // showTalkListButton
            // 
            this.showTalkListButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.showTalkListButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.showTalkListButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.showTalkListButton.FlatAppearance.BorderSize = 0;
            this.showTalkListButton.Location = new System.Drawing.Point(646, 32);
            this.showTalkListButton.Name = "showTalkListButton";
            this.showTalkListButton.Size = new System.Drawing.Size(12, 80);
            this.showTalkListButton.TabIndex = 3;
            this.toolTip.SetToolTip(this.showTalkListButton, "隐藏用户列表");
            // 
            // talkList
            // 
            this.talkList.Controls.Add(this.TB_chatG_info);
            this.talkList.Location = new System.Drawing.Point(510, 32);
            this.talkList.Name = "talkList";
            this.talkList.Size = new System.Drawing.Size(136, 278);
            this.talkList.TabIndex = 4;
            // 
            // TB_chatG_info
            // 
            this.TB_chatG_info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_chatG_info.Location = new System.Drawing.Point(0, 0);
            this.TB_chatG_info.Name = "TB_chatG_info";
            this.TB_chatG_info.Size = new System.Drawing.Size(136, 278);
            this.TB_chatG_info.TabIndex = 0;
            media_tp.Key = "media_tp";
            media_tp.TabPage = this.media_tpPage;
            media_tp.Text = "语音视频";
            media_tp.Visible = false;
            userinfo_tp.Key = "userinfo_tp";
            userinfo_tp.TabPage = this.userinfo_tpPage;
            userinfo_tp.Text = "对话成员";
            this.TB_chatG_info.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                        media_tp,
                        userinfo_tp});
            // 
            // media_tpPage
            // 
            this.media_tpPage.Controls.Add(this.mediaManager);
            this.media_tpPage.Name = "media_tpPage";
            // 
            // mediaManager
            // 
            this.mediaManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaManager.Name = "mediaManager";
            this.mediaManager.TabIndex = 0;
            // 
            // userinfo_tpPage
            // 
            this.userinfo_tpPage.Controls.Add(this.groupUser);
            this.userinfo_tpPage.Name = "userinfo_tpPage";
            // 
            // groupUser
            // 
            this.groupUser.BackColor = System.Drawing.Color.White;
            this.groupUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupUser.Name = "groupUser";
            this.groupUser.TabIndex = 0;
            // 
            // groupbox_chatwrite
            // 
            this.groupbox_chatwrite.Controls.Add(this.ImportFont);
            this.groupbox_chatwrite.Controls.Add(this.ImportFace);
            this.groupbox_chatwrite.Controls.Add(this.ImportLink);
            this.groupbox_chatwrite.Controls.Add(this.ImportFile);
            this.groupbox_chatwrite.Controls.Add(this.ImportScreen);
            this.groupbox_chatwrite.Controls.Add(this.proMsgButton);
            this.groupbox_chatwrite.Controls.Add(this.HJHelp);
            this.groupbox_chatwrite.Controls.Add(this.lblScreenPage);
            this.groupbox_chatwrite.Controls.Add(this.inputWin);
            this.groupbox_chatwrite.Controls.Add(this.SendButton);
            this.groupbox_chatwrite.Location = new System.Drawing.Point(2, 311);
            this.groupbox_chatwrite.Name = "groupbox_chatwrite";
            this.groupbox_chatwrite.Size = new System.Drawing.Size(644, 146);
            this.groupbox_chatwrite.TabIndex = 5;
            this.groupbox_chatwrite.TabStop = false;
            // 
            // ImportFont
            // 
            this.ImportFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ImportFont.Location = new System.Drawing.Point(6, 14);
            this.ImportFont.Name = "ImportFont";
            this.ImportFont.Size = new System.Drawing.Size(44, 24);
            this.ImportFont.TabStop = false;
            this.ImportFont.Text = "字体";
            this.toolTip.SetToolTip(this.ImportFont, "设置字体");
            // 
            // ImportFace
            // 
            this.ImportFace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ImportFace.Location = new System.Drawing.Point(52, 14);
            this.ImportFace.Name = "ImportFace";
            this.ImportFace.Size = new System.Drawing.Size(44, 24);
            this.ImportFace.TabStop = false;
            this.ImportFace.Text = "表情";
            this.toolTip.SetToolTip(this.ImportFace, "插入表情");
            // 
            // ImportLink
            // 
            this.ImportLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ImportLink.Location = new System.Drawing.Point(98, 14);
            this.ImportLink.Name = "ImportLink";
            this.ImportLink.Size = new System.Drawing.Size(44, 24);
            this.ImportLink.TabStop = false;
            this.ImportLink.Text = "链接";
            this.toolTip.SetToolTip(this.ImportLink, "插入或推送网页");
            // 
            // ImportFile
            // 
            this.ImportFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ImportFile.Location = new System.Drawing.Point(144, 14);
            this.ImportFile.Name = "ImportFile";
            this.ImportFile.Size = new System.Drawing.Size(44, 24);
            this.ImportFile.TabStop = false;
            this.ImportFile.Text = "文件";
            this.toolTip.SetToolTip(this.ImportFile, "发送文件");
            // 
            // ImportScreen
            // 
            this.ImportScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ImportScreen.Location = new System.Drawing.Point(190, 14);
            this.ImportScreen.Name = "ImportScreen";
            this.ImportScreen.Size = new System.Drawing.Size(44, 24);
            this.ImportScreen.TabStop = false;
            this.ImportScreen.Text = "截屏";
            this.toolTip.SetToolTip(this.ImportScreen, "截屏发送");
            // 
            // proMsgButton
            // 
            this.proMsgButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.proMsgButton.Location = new System.Drawing.Point(236, 14);
            this.proMsgButton.Name = "proMsgButton";
            this.proMsgButton.Size = new System.Drawing.Size(44, 24);
            this.proMsgButton.TabStop = false;
            this.proMsgButton.Text = "预存";
            this.toolTip.SetToolTip(this.proMsgButton, "预存消息");
            // 
            // HJHelp
            // 
            this.HJHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HJHelp.Location = new System.Drawing.Point(282, 14);
            this.HJHelp.Name = "HJHelp";
            this.HJHelp.Size = new System.Drawing.Size(44, 24);
            this.HJHelp.TabStop = false;
            this.HJHelp.Text = "帮助";
            this.toolTip.SetToolTip(this.HJHelp, "在线帮助");
            // 
            // lblScreenPage
            // 
            this.lblScreenPage.AutoSize = true;
            this.lblScreenPage.ForeColor = System.Drawing.Color.Red;
            this.lblScreenPage.Location = new System.Drawing.Point(334, 19);
            this.lblScreenPage.Name = "lblScreenPage";
            this.lblScreenPage.Text = "正在传送图片，请稍候...";
            this.lblScreenPage.Visible = false;
            // 
            // inputWin
            // 
            this.inputWin.AllowDrop = true;
            this.inputWin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inputWin.Location = new System.Drawing.Point(6, 42);
            this.inputWin.Name = "inputWin";
            this.inputWin.Size = new System.Drawing.Size(556, 98);
            this.inputWin.TabIndex = 0;
            this.inputWin.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.inputWin_DocumentComplete);
            this.inputWin.DragDrop += new HJMainUI.HJControls.HJWebbrowser.HJDragEventHandler(this.inputWin_DragDrop);
            // 
            // SendButton
            // 
            this.SendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SendButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SendButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SendButton.FlatAppearance.BorderSize = 0;
            this.SendButton.Location = new System.Drawing.Point(568, 112);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new System.Drawing.Size(70, 28);
            this.SendButton.TabIndex = 1;
            this.SendButton.Text = "发送";
            this.SendButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SendButton_MouseDown);
            this.SendButton.MouseEnter += new System.EventHandler(this.SendButton_MouseEnter);
            this.SendButton.MouseLeave += new System.EventHandler(this.SendButton_MouseLeave);
            // 
            // visiterInfoButton
            // 
            this.visiterInfoButton.Enabled = false;
            this.visiterInfoButton.Location = new System.Drawing.Point(2, 460);
            this.visiterInfoButton.Name = "visiterInfoButton";
            this.visiterInfoButton.Size = new System.Drawing.Size(80, 24);
            this.visiterInfoButton.TabIndex = 6;
            this.visiterInfoButton.Text = "访客信息";
            // 
            // CustomInfoButton
            // 
            this.CustomInfoButton.Enabled = false;
            this.CustomInfoButton.Location = new System.Drawing.Point(84, 460);
            this.CustomInfoButton.Name = "CustomInfoButton";
            this.CustomInfoButton.Size = new System.Drawing.Size(80, 24);
            this.CustomInfoButton.TabIndex = 7;
            this.CustomInfoButton.Text = "访客名片";
            // 
            // sendToLabel
            // 
            this.sendToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sendToLabel.Location = new System.Drawing.Point(440, 460);
            this.sendToLabel.Name = "sendToLabel";
            this.sendToLabel.Size = new System.Drawing.Size(56, 24);
            this.sendToLabel.Text = "发送给：";
            this.sendToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sendToSelect
            // 
            this.sendToSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sendToSelect.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.sendToSelect.Location = new System.Drawing.Point(498, 461);
            this.sendToSelect.Name = "sendToSelect";
            this.sendToSelect.Size = new System.Drawing.Size(146, 21);
            this.sendToSelect.TabIndex = 8;
            // 
            // VisiterINFOGB
            // 
            this.VisiterINFOGB.Controls.Add(this.TB_visiterInfo);
            this.VisiterINFOGB.Location = new System.Drawing.Point(2, 486);
            this.VisiterINFOGB.Name = "VisiterINFOGB";
            this.VisiterINFOGB.Size = new System.Drawing.Size(644, 0);
            this.VisiterINFOGB.TabIndex = 9;
            this.VisiterINFOGB.TabStop = false;
            // 
            // TB_visiterInfo
            // 
            this.TB_visiterInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_visiterInfo.Name = "TB_visiterInfo";
            this.TB_visiterInfo.TabIndex = 0;
            ultraTab1.Key = "visiterinfo";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "访客信息";
            ultraTab2.Key = "systeminfo";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "系统信息";
            ultraTab3.Key = "visitertrack";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "访问轨迹";
            ultraTab4.Key = "chatrecord";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "历史对话";
            ultraTab5.Key = "visiterep";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "访客名片";
            this.TB_visiterInfo.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                        ultraTab1,
                        ultraTab2,
                        ultraTab3,
                        ultraTab4,
                        ultraTab5});
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.visiterInfoUI);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // visiterInfoUI
            // 
            this.visiterInfoUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visiterInfoUI.Name = "visiterInfoUI";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.systemInfoUI);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // systemInfoUI
            // 
            this.systemInfoUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemInfoUI.Name = "systemInfoUI";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.chatRecordUI);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // chatRecordUI
            // 
            this.chatRecordUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatRecordUI.Name = "chatRecordUI";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.EPhold);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            // 
            // EPhold
            // 
            this.EPhold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EPhold.Name = "EPhold";
            // 
            // face
            // 
            this.face.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.face.Controls.Add(this.faceHtml);
            this.face.Controls.Add(this.closeFace);
            this.face.Location = new System.Drawing.Point(50, 150);
            this.face.Name = "face";
            this.face.Size = new System.Drawing.Size(260, 160);
            this.face.TabIndex = 10;
            this.face.Visible = false;
            // 
            // faceHtml
            // 
            this.faceHtml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.faceHtml.Name = "faceHtml";
            this.faceHtml.TabIndex = 0;
            this.faceHtml.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.faceHtml_DocumentComplete);
            // 
            // closeFace
            // 
            this.closeFace.Dock = System.Windows.Forms.DockStyle.Top;
            this.closeFace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeFace.Name = "closeFace";
            this.closeFace.Size = new System.Drawing.Size(258, 18);
            this.closeFace.TabIndex = 1;
            this.closeFace.Text = "关闭";
            this.closeFace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.closeFace.Click += new System.EventHandler(this.closeFace_Click);
            // 
            // copyCM
            // 
            this.copyCM.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.copyMenuItem});
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Index = 0;
            this.copyMenuItem.Text = "复制(&C)";
            this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UserImageListSmall
            // 
            this.UserImageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.UserImageListSmall.ImageSize = new System.Drawing.Size(16, 16);
            this.UserImageListSmall.Images.Add(Resource.CalmeVan.HJResourceManager.Instance.GetImage("chatwin_v4_ppl_online.gif"));
            // 
            // FrmChat
            // 
            this.ClientSize = new System.Drawing.Size(658, 486);
            this.Controls.Add(this.AllHold);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "FrmChat";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "对话窗口";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmChat_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.showWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faceHtml)).EndInit();
            this.AllHold.ResumeLayout(false);
            this.ProMsgListAre.ResumeLayout(false);
            this.groupbox_chatshow.ResumeLayout(false);
            this.proInputView.ResumeLayout(false);
            this.talkList.ResumeLayout(false);
            this.groupbox_chatwrite.ResumeLayout(false);
            this.VisiterINFOGB.ResumeLayout(false);
            this.face.ResumeLayout(false);
            this.proInputView.PerformLayout();
            this.groupbox_chatwrite.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel AllHold;
        private HJMainUI.HJControls.HJToolBar chatToolBar;
        private System.Windows.Forms.Panel ProMsgListAre;
        private System.Windows.Forms.TreeView proSaveMsgList;
        private System.Windows.Forms.GroupBox groupbox_chatshow;
        private HJControlLibrary.MyTabControl.MTcon mTcon1;
        private HJMainUI.HJControls.HJWebbrowser showWin;
        private System.Windows.Forms.Panel proInputView;
        private System.Windows.Forms.TextBox proInputViewTxt;
        private System.Windows.Forms.Button showTalkListButton;
        private System.Windows.Forms.Panel talkList;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl TB_chatG_info;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl media_tpPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl userinfo_tpPage;
        public MediaManager mediaManager;
        private HJMainUI.HJControls.HJListView groupUser;
        private System.Windows.Forms.GroupBox groupbox_chatwrite;
        private System.Windows.Forms.Button ImportFont;
        private System.Windows.Forms.Button ImportFace;
        private System.Windows.Forms.Button ImportLink;
        private System.Windows.Forms.Button ImportFile;
        private System.Windows.Forms.Button ImportScreen;
        private System.Windows.Forms.Button proMsgButton;
        private System.Windows.Forms.Button HJHelp;
        private System.Windows.Forms.Label lblScreenPage;
        private HJMainUI.HJControls.HJWebbrowser inputWin;
        private System.Windows.Forms.Button SendButton;
        private System.Windows.Forms.Button visiterInfoButton;
        private System.Windows.Forms.Button CustomInfoButton;
        private System.Windows.Forms.Label sendToLabel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor sendToSelect;
        private System.Windows.Forms.GroupBox VisiterINFOGB;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl TB_visiterInfo;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private HJMainUI.SectionVisitorMonitor.VisiterInfo visiterInfoUI;
        private HJMainUI.HJControls.HJSystemInfor systemInfoUI;
        private HJMainUI.HJControls.HistoryChatRecord chatRecordUI;
        private System.Windows.Forms.Panel EPhold;
        private System.Windows.Forms.Panel face;
        private HJMainUI.HJControls.HJWebbrowser faceHtml;
        private System.Windows.Forms.Button closeFace;
        private System.Windows.Forms.ContextMenu copyCM;
        private System.Windows.Forms.MenuItem copyMenuItem;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList UserImageListSmall;
    }
}

/*
 * Runs the operator's live chat window as a single shared form. Each open conversation is a
 * ChatGroup kept in the talkGroup hashtable under its group id, and mTcon1.SelectedItemKey picks
 * the current one for sending, typing notices and link or shortcut actions. Incoming chat,
 * visitor, audio and video events arrive through handlers that InitEvents subscribes on the shared
 * business control. Outgoing requests are MsgPack commands sent to the server key: a 1010
 * heartbeat, a 9107 typing notice and a 9310 audio reply. The layout flags and winSize feed
 * ChangeLayout, which SizeChanged reruns each time the window is resized.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJEnum = HJCommon.HJEnum;

namespace HJMainUI.HJChatWin
{
    /// <summary>
    /// 在线交谈窗口
    /// 实现在线交谈功能。
    /// </summary>
    public partial class  FrmChat : HJCommon.HJFormbase
    {
        /// <summary>
        /// Builds the form lazily and builds a new one whenever the previous form is disposing or
        /// already disposed, so callers always get a live window.
        /// </summary>
        public static FrmChat Instance
        {
            get
            {
                // The static mutex makes the check and the creation one step, so two threads can't
                // each build a form.
                mutex.WaitOne();
                // The disposed flag is set by instance_Disposed, and Disposing covers a form that
                // is in the middle of tearing down.
                if (instance == null || instance.Disposing || instance.disposed)
                {
                    instance = new FrmChat();
                    // Hooking Disposed is what sets the disposed flag, which makes the next call
                    // to Instance build a new form.
                    instance.Disposed +=new EventHandler(instance_Disposed);
                }
                mutex.ReleaseMutex();
                return instance;
            }
        }

        /// <summary>
        /// Holds group id → ChatGroup, and is read with mTcon1.SelectedItemKey to find the
        /// conversation the user is looking at.
        /// </summary>
        public Hashtable TalkGroup
        {
            get { return talkGroup; }
        }


        /// <summary>
        /// Set only by instance_Disposed, and read by Instance to decide whether to build a new
        /// form.
        /// </summary>
        public bool disposed = false;

        /// <summary>
        /// Layout state read by ChangeLayout: each open flag chooses between its paired width or
        /// height below and zero for its panel.
        /// </summary>
        private bool openTalkListFlag = true;

        /// <summary>
        /// The talk list is 136 wide normally, and 230 (openMediaWidth) when the media panel is
        /// open.
        /// </summary>
        private int talkListWidth = 136;

        private bool openProMsgList = false;

        /// <summary>
        /// Added to the window width while the prestored message list is open, and taken off again
        /// in FrmChat_SizeChanged.
        /// </summary>
        private int openProMsgListWidth = 180;

        private bool openVisiterINFO = false;

        /// <summary>
        /// Added to the window height while the visitor info box is open.
        /// </summary>
        private int openVisiterINFOHeight = 230;

        private bool openMediaFlag = false;

        private int openMediaWidth = 230;

        private bool showedProSaveMsg = false;



        FontDialog fd = null;
        
        /// <summary>
        /// Keeps the designer location from before the constructor moves the form off screen.
        /// </summary>
        private Point oldPoint = Point.Empty;//初始化完成后的坐标位置

        private bool fontinitok = true;
        public Image myimage = null;


        /// <summary>
        /// A static handler that works on the static instance rather than sender. It marks the form
        /// disposed so Instance rebuilds it, and stops the heartbeat so a dead form sends nothing
        /// more.
        /// </summary>
        private static void instance_Disposed(object sender, EventArgs e)
        {
            instance.disposed = true;
            instance.heartBeatTimer.Stop();
        }

        /// <summary>
        /// 窗体显示时初始化工作
        /// </summary>
        public FrmChat()

        {
            // Controls must exist before anything below touches them.
            InitializeComponent();
            this.Visible = false;
            oldPoint = this.Location;
            // At (-1000,-1000) the base class's group setup can't be seen on screen while the form
            // is being built.
            this.Location = new Point(-1000, -1000);//让父类中的initmaingroup屏幕上看不到
            InitVars();
            InitEvents();
            // Initself shows and then hides the form, sets control permissions and centers it.
            Initself();
            // Runs last so the open flags and winSize size and place the controls that are already
            // built.
            ChangeLayout();
            inputWin.CanShowContentMenu = true;
        }
        private string picLocalPath = "";

        /// <summary>
        /// 发心跳给服务器
        /// </summary>
        private void  SendHeartBeat_Tick(MyTimer.Timer timer)
        {
            string roomIds = string.Empty;
            if (this.talkGroup != null && this.talkGroup.Count != 0)
            {
                foreach (ChatGroup chatGroup in this.talkGroup.Values)
                {
                    if (chatGroup.TrackTalk)
                    {
                        continue;
                    }
                    roomIds += chatGroup.GroupId + ",";
                }
                // Removes the trailing comma: "A,C," becomes "A,C".
                roomIds = roomIds == string.Empty ? string.Empty : roomIds.TrimEnd(',');
                if (roomIds == string.Empty) return;
            }

            if (HJSession.Instance.SocketState != HJEnum.SocketState.HJHandleCommandCodeKey
             && HJSession.Instance.SocketState != HJEnum.SocketState.HJSetSocketKey) HJSession.Instance.GlobalTag = -1;
            else if (HJSession.Instance.GlobalTag != -1) HJSession.Instance.GlobalTag += 1;

            // The tag ends at 0 when the session holds any chat group ids and at -1 otherwise, and
            // -1 stops the send below.
            if (HJSession.Instance.ChatGroupIDs.Count > 0) HJSession.Instance.GlobalTag = 0;
            else HJSession.Instance.GlobalTag = -1;

            // Sends command 1010 with the company id and room list, but not while the socket state
            // is HJHandleCommandCodeKey.
            if (HJSession.Instance.GlobalTag != -1 && HJSession.Instance.SocketState != HJEnum.SocketState.HJHandleCommandCodeKey)
            {
                MsgPack requestPack = new MsgPack();
                requestPack.commandCode = "1010";
                requestPack.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId, roomIds };
                CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), requestPack.toStringPack(CommunicationHelper.IXmlParse));
            }
      
        }

        /// <summary>
        /// 窗口初始化工作
        /// </summary>
        private void Initself()
        {
            // Custom painting, double buffering and redraw on resize keep the layout from
            // flickering when the window is resized.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SendButton.BackgroundImage = ResourceHelper.Instance.GetImage("正常.gif");
            // Sizing the button from its image makes the image fill it exactly.
            this.SendButton.Size = SendButton.BackgroundImage.Size;

            // true selects the "staff hidden" image to match the starting state of the talk list.
            setChatUserAndMedioGroupBoxStateImage(true);
            this.TB_chatG_info.SelectedTab = TB_chatG_info.Tabs["userinfo_tp"];
            // The visitor EP control goes into EPhold, and the track control fills its tab page.
            visiterEPUI = new HJMainUI.SectionVisitorMonitor.VisiterEP();
            this.EPhold.Controls.Add(visiterEPUI);
            visiterTrackUI = new HJMainUI.SectionVisitorMonitor.VisiterTrack();
            this.ultraTabPageControl3.Controls.Add(visiterTrackUI);
            visiterTrackUI.Dock = DockStyle.Fill;
            // Showing and then hiding creates the window and its child controls while the form
            // stays invisible.
            this.Show();

            this.Visible = false;
            // Centers on the primary working area by AllHold's size. With a 1280x1024 area and a
            // 700x540 AllHold, Left is 290 and Top is 242.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.AllHold.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.AllHold.Height) / 2;
            this.groupUser.Images = this.UserImageListSmall;
            TB_visiterInfo.SelectedTab = TB_visiterInfo.Tabs[0];
            //设置按钮是否可用
            chatToolBar.SoundMediaOn = false;
            // Enables toolbar items and controls from the user's function permissions.
            SetWarrents();
            // Runs after SetWarrents, so the video button stays hidden whatever permission 150
            // gives.
            chatToolBar.SetVisible("VideoControl", false);
        }

        /// <summary>
        /// Each toolbar item or control is switched by a function permission number from 146 to
        /// 164. visiterInfoButton and TB_visiterInfo tab 0 share 156, and CustomInfoButton and tab
        /// 4 share 157, so each button turns on together with its tab.
        /// </summary>
        private void SetWarrents()
        {
            chatToolBar.SetWarrent("InviteOPs", "enable", CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(146));
            chatToolBar.SetWarrent("ConveyChat", "enable", CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(147));
            chatToolBar.SetWarrent("LockVisitor", "enable", CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(148));
            chatToolBar.SetWarrent("MedioControl", "enable", CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(149));
            chatToolBar.SetWarrent("VideoControl", "enable", CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(150));

            CommonClass.ControlCommandCenter.Instance.ChangeControlState(ImportFont, CommonClass.ControlStateEnum.Enabled, 151);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(ImportFace, CommonClass.ControlStateEnum.Enabled, 152);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(ImportLink, CommonClass.ControlStateEnum.Enabled, 153);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(ImportFile, CommonClass.ControlStateEnum.Enabled, 154);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(proMsgButton, CommonClass.ControlStateEnum.Enabled, 155);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(visiterInfoButton, CommonClass.ControlStateEnum.Enabled, 156);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(TB_visiterInfo.Tabs[0], CommonClass.ControlStateEnum.Enabled, 156);

            CommonClass.ControlCommandCenter.Instance.ChangeControlState(CustomInfoButton, CommonClass.ControlStateEnum.Enabled, 157);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(TB_visiterInfo.Tabs[4], CommonClass.ControlStateEnum.Enabled, 157);

            CommonClass.ControlCommandCenter.Instance.ChangeControlState(TB_visiterInfo.Tabs[1], CommonClass.ControlStateEnum.Enabled, 158);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(TB_visiterInfo.Tabs[2], CommonClass.ControlStateEnum.Enabled, 159);
            CommonClass.ControlCommandCenter.Instance.ChangeControlState(TB_visiterInfo.Tabs[3], CommonClass.ControlStateEnum.Enabled, 160);

            CommonClass.ControlCommandCenter.Instance.ChangeControlState(sendToSelect, CommonClass.ControlStateEnum.Enabled, 164);
        }


        /// <summary>
        /// Both are created and placed in Initself.
        /// </summary>
        HJMainUI.SectionVisitorMonitor.VisiterEP visiterEPUI;
        HJMainUI.SectionVisitorMonitor.VisiterTrack visiterTrackUI;
        /// <summary>
        /// 事件初始化
        /// </summary>
        private void InitEvents()
        {
            //绑定交谈信息相应事件
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.InitChatGroup += new HJCommon.HJBusiness.InitChatGroupHandler(IhjBusinessControl_InitChatGroup);
            // Chat, visitor, file, provision, audio, video and rename events from the shared
            // business control all go to this form's handlers.
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ReceiveChatMsgs += new HJCommon.HJBusiness.ReceiveChatMsgsHandler(IhjBusinessControl_ReceiveChatMsgs);
            //访客离开
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisitPageMonitorLeft += new HJCommon.HJBusiness.VisitPageMonitorLeftHandler(IhjBusinessControl_VisitPageMonitorLeft);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OperatorInOrOutChatGroup += new HJCommon.HJBusiness.OperatorInOrOutChatGroupHandler(IhjBusinessControl_OperatorInOrOutChatGroup);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.FileAndPageSendingMsg += new HJCommon.HJBusiness.FileAndPageSendingMsgHandler(IhjBusinessControl_FileAndPageSendingMsg);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageChanged += new HJCommon.HJBusiness.ProvisionMessageChangedEventHandler(IhjBusinessControl_ProvisionMessageChanged);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisiterInputProView += new HJCommon.HJBusiness.VisiterInputProViewHandler(IhjBusinessControl_VisiterInputProView);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.AudioInviteMsgComing += new HJCommon.HJBusiness.AudioInviteMsgComingHandler(IhjBusinessControl_AudioInviteMsgComing);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.InitAudioChatGroup += new HJCommon.HJBusiness.InitAudioChatGroupHandler(IhjBusinessControl_InitAudioChatGroup);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.EnterOrOutAudioChat += new HJCommon.HJBusiness.EnterOrOutAudioChatHandler(IhjBusinessControl_EnterOrOutAudioChat);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisiterEPaperSubmit += new HJCommon.HJBusiness.VisiterEPaperSubmitHandler(IhjBusinessControl_VisiterEPaperSubmit);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VideoInviteMsgComing += new  HJCommon.HJBusiness.VideoInviteMsgComingHandler(IhjBusinessControl_VideoInviteMsgComing);

            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VideoInviteResoultMsg += new HJCommon.HJBusiness.VideoInviteResoultMsgHandler(IhjBusinessControl_VideoInviteResoultMsg);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ExitVideoChat += new HJCommon.HJBusiness.ExitVideoChatHandler(IhjBusinessControl_ExitVideoChat);
            HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisiterChangeName += new HJCommon.HJBusiness.VisiterChangeNameHandler(IhjBusinessControl_VisiterChangeName);




            // Local UI events: sending, tab switching and closing, the insert buttons and the
            // panel toggles.
            this.SendButton.Click += new EventHandler(SendButton_Click);
            this.mTcon1.SelectedChanged += new HJControlLibrary.MyTabControl.MTcon.SelectedChangedHandler(mTcon1_SelectedChanged);
            this.mTcon1.CloseLabel += new HJControlLibrary.MyTabControl.MTcon.CloseLabelHandler(mTcon1_CloseLabel);
            this.showTalkListButton.Click += new EventHandler(showTalkListButton_Click);

            this.TB_chatG_info.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(TB_chatG_info_SelectedTabChanged);
            chatToolBar.ToolBarButtonClicked += new HJControls.HJToolBar.ToolBarButtonClickedHandler(chatToolBar_ToolBarButtonClicked);
            this.ImportFont.Click += new EventHandler(ImportFont_Click);
            this.ImportFace.Click += new EventHandler(ImportFace_Click);
            this.ImportLink.Click += new EventHandler(ImportLink_Click);
            this.ImportFile.Click += new EventHandler(ImportFile_Click);
            this.ImportScreen.Click += new EventHandler(ImportScreen_Click);
            this.proMsgButton.Click += new EventHandler(proMsgButton_Click);
            this.HJHelp.Click += new EventHandler(HJHelp_Click);
            this.visiterInfoButton.Click += new EventHandler(visiterInfoButton_Click);
            this.CustomInfoButton.Click += new EventHandler(CustomInfoButton_Click);

            this.proSaveMsgList.MouseUp += new MouseEventHandler(proSaveMsgList_MouseUp);
            // Every resize recomputes winSize and reruns ChangeLayout.
            this.SizeChanged += new EventHandler(FrmChat_SizeChanged);
        }


        /// <summary>
        /// Lays out every panel from winSize plus the open panels. With the prestored list open,
        /// the form is winSize.Width + 180 wide and the list is 180 wide, and closed it has zero
        /// width.
        /// </summary>
        private void ChangeLayout()
        {
            if (openProMsgList)
            {
                this.Width = winSize.Width + openProMsgListWidth;
                this.ProMsgListAre.Width = openProMsgListWidth;
            }
            else
            {
                this.Width = winSize.Width;
                this.ProMsgListAre.Width = 0;
            }
            // The toolbar and both chat boxes start 2px to the right of the prestored message
            // list.
            this.chatToolBar.Left = this.groupbox_chatwrite.Left = this.groupbox_chatshow.Left = this.ProMsgListAre.Right + 2;
            // A closed talk list has zero width and sits at the staff button. An open one is 230
            // or 136 wide, and its right edge meets the button.
            if (!openTalkListFlag)
            {
                this.talkList.Width = 0;
                this.talkList.Left = this.showTalkListButton.Left;
            }
            else
            {
                if (openMediaFlag)
                {
                    this.talkList.Width = openMediaWidth;
                    this.talkList.Left = this.showTalkListButton.Left - openMediaWidth;
                }
                else
                {
                    this.talkList.Width = talkListWidth;
                    this.talkList.Left = this.showTalkListButton.Left - talkListWidth;
                }
            }
            // The show box stops at the talk list, but the write box runs on under it up to the
            // button.
            this.groupbox_chatshow.Width = this.talkList.Left - this.groupbox_chatshow.Left;
            this.groupbox_chatwrite.Width = this.showTalkListButton.Left - this.groupbox_chatwrite.Left;
            this.chatToolBar.Width = this.AllHold.Width - this.chatToolBar.Left;

            this.visiterInfoButton.Left = this.ProMsgListAre.Right + 2;
            this.CustomInfoButton.Left = this.visiterInfoButton.Right + 2;

            this.VisiterINFOGB.Left = this.visiterInfoButton.Left;
            // The visitor info box spans from the info button to the staff button.
            this.VisiterINFOGB.Width = this.showTalkListButton.Left - this.visiterInfoButton.Left;
            if (openVisiterINFO)
            {
                // An open info box adds 230 to the window height, and its bottom lines up with
                // ProMsgListAre's bottom.
                this.Height = winSize.Height + openVisiterINFOHeight;
                this.VisiterINFOGB.Height = openVisiterINFOHeight;
                this.VisiterINFOGB.Top = this.ProMsgListAre.Bottom - openVisiterINFOHeight;
            }
            else
            {
                this.Height = winSize.Height;
                this.VisiterINFOGB.Height = 0;
                this.VisiterINFOGB.Top = this.ProMsgListAre.Bottom;
            }
            // The send-to row and info buttons sit 1px above the info box, and the write box sits
            // above them. With Bottom 500 and the box open, the box Top is 270, a 20-high button
            // row is at 249, and a 100-high write box starts at 148.
            this.sendToSelect.Top = this.sendToLabel.Top = this.visiterInfoButton.Top = this.visiterInfoButton.Top = this.CustomInfoButton.Top = this.VisiterINFOGB.Top - this.visiterInfoButton.Height - 1;
            this.groupbox_chatwrite.Top = this.sendToSelect.Top - this.groupbox_chatwrite.Height - 1;


            // The show box takes whatever height is left above the write box, and the talk list
            // matches it.
            this.groupbox_chatshow.Height = this.groupbox_chatwrite.Top - this.groupbox_chatshow.Top - 1;
            this.talkList.Height = this.groupbox_chatshow.Height;
        }

        /// <summary>
        /// Works winSize back out by taking off the open panel sizes, then applies a minimum of
        /// 666x520. A 700-wide form with the list open gives 520, which becomes 666, and
        /// ChangeLayout then widens the form to 846.
        /// </summary>
        private void FrmChat_SizeChanged(object sender, EventArgs e)
        {
            if (openProMsgList)
                winSize.Width = this.Size.Width - openProMsgListWidth;
            else
                winSize.Width = this.Size.Width;
            if (openVisiterINFO)
                winSize.Height = this.Size.Height - openVisiterINFOHeight;
            else
                winSize.Height = this.Size.Height;

            if (winSize.Width < 666)
                winSize.Width = 666;
            if (winSize.Height < 520)
                winSize.Height = 520;
            // ChangeLayout can set the size again, and that raises SizeChanged once more, but once
            // winSize stops changing the sizes stay the same.
            ChangeLayout();
        }
        /// <summary>
        /// 修改聊天室用户和媒体库按钮状态图片
        /// </summary>
        /// <param name="isHide">true:头像隐藏</param>
        private void setChatUserAndMedioGroupBoxStateImage(bool isHide)
        {
            // isHide true shows the plain staff image, and false shows the "over" image.
            if (isHide)
                this.showTalkListButton.BackgroundImage = Resource.CalmeVan.HJResourceManager.Instance.GetImage("chatwin_v4_btn_staff.gif");
            else
                this.showTalkListButton.BackgroundImage = Resource.CalmeVan.HJResourceManager.Instance.GetImage("chatwin_v4_btn_staff-over.gif");
            // The button is sized to whichever image was just set.
            this.showTalkListButton.Size = showTalkListButton.BackgroundImage.Size;
        }


        private void inputWin_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            // Script events and the keydown hook can only be attached after the input document has
            // loaded.
            this.inputWin.InitWEBEVENTs();
            this.inputWin.DocumentKeyDown += new HJControls.HJWebbrowser.DocumentKeyDownHandler(inputWin_DocumentKeyDown);
        }

        /// <summary>
        /// Handles a key in the input editor. If CtrlEnterSendMsg is false, Enter without Ctrl
        /// sends (Shift+Enter too, since the first test catches it) and Ctrl+Enter inserts a line
        /// break. If it is true, Ctrl+Enter sends and a plain Enter inserts a line break.
        /// </summary>
        private void inputWin_DocumentKeyDown(mshtml.IHTMLEventObj eventobj)
        {
            bool usectrlenter = false;
            DataSetPersonalSettings.PersonalNormalRow pnr = (DataSetPersonalSettings.PersonalNormalRow)
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.Select(
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.UserIdColumn.ColumnName + " = '" + HJSession.Instance.Credential.UserId + "'")[0];
            if (pnr != null)
                usectrlenter = !pnr.CtrlEnterSendMsg;
            if (usectrlenter)
            {
                if (!eventobj.ctrlKey && eventobj.keyCode == 13)
                {
                    this.sendMsg();
                    // Clearing returnValue cancels the editor's own Enter handling so no extra
                    // break appears.
                    eventobj.returnValue = false;
                    return;
                }
                if (eventobj.shiftKey || eventobj.ctrlKey)
                    if (eventobj.keyCode == 13)
                    {
                        this.inputWin.InvokeScript("insertMsgNoSelect", new object[] { "\r\n" });
                        eventobj.returnValue = false;
                        return;
                    }
            }
            else
            {
                if (eventobj.keyCode == 13)
                {
                    if (eventobj.ctrlKey)
                    {

                        this.sendMsg();
                        eventobj.returnValue = false;
                        return;
                    }
                    else
                    {
                        this.inputWin.InvokeScript("insertMsgNoSelect", new object[] { "\r\n" });
                        eventobj.returnValue = false;
                        return;
                    }
                }
            }
            // For any other key, a typing notice (9107) goes out only while the group's
            // checkInputTimer is not running, and the timer is then restarted, so a burst of
            // typing sends one notice.
            ChatGroup gI = (ChatGroup)this.talkGroup[mTcon1.SelectedItemKey];
            if (gI != null)
            {
                if (!gI.checkInputTimer.Working)//-1使服务器只走改发送者串口动作
                {
                    MsgPack sendreq = new MsgPack();
                    sendreq.commandCode = "9107";
                    sendreq.commandArgs = new string[] { mTcon1.SelectedItemKey, "3", HJSession.Instance.Credential.UserId, "-1", "1" };
                    CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), sendreq.toStringPack(CommunicationHelper.IXmlParse));
                }
                gI.checkInputTimer.Start();
            }
            // Enter keys have already returned above, so only other keys reach the shortcut
            // lookup.
            ProcessShortcutKeys(eventobj);
        }

        private void inputWin_DocumentMouseDown(mshtml.IHTMLEventObj eventobj, System.Windows.Forms.MouseButtons button)
        {
            // Clicking in the input editor turns an IME that is On or NoControl off.
            if (this.inputWin.ImeMode == ImeMode.On || this.inputWin.ImeMode == ImeMode.NoControl)
                this.inputWin.ImeMode = ImeMode.Off;
        }

        private void showWin_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {

        }

        /// <summary>
        /// An element with no Name attribute is a plain link and opens in iexplore.exe. Otherwise
        /// the operation code comes from the Name: "0" opens the element id if it is an http or
        /// https address, and any other code goes to the current group's CUI along with the id.
        /// </summary>
        private void showWin_DocumentClickLink(mshtml.IHTMLEventObj eventobj, string url, MouseButtons button)
        {
            string type = (string)eventobj.srcElement.getAttribute("Name", 0);
            if (type == "" || type == null)//是一般链接
            {
                if (url != "") Process.Start("iexplore.exe", url);
            }
            else
            {
                string operation = getSendType(type);
                ChatGroup gI = (ChatGroup)talkGroup[mTcon1.SelectedItemKey];
                if (gI != null)
                {
                    if (operation == "0")
                    {
                        string nextValue = eventobj.srcElement.id;

                        if (nextValue != null && nextValue != string.Empty && IsWebAddress(nextValue))
                            Process.Start(nextValue);
                    }
                    else
                        gI.CUI.OnDocumentClickLink(operation, eventobj.srcElement.id);
                }
            }

            // Always cancels the default navigation, so the chat display itself never changes
            // page.
            eventobj.returnValue = false;
        }

        private static bool IsWebAddress(string value)
        {
            Uri uri;
            return Uri.TryCreate(value, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// 获取聊天内容上链类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string getSendType(string type)
        {
            // Drops the first two characters of the Name attribute: "op3" gives "3".
            string opstr = type.Substring(2);
            return opstr;
        }

        /// <summary>
        /// 聊天内容显示右键菜单
        /// </summary>
        /// <param name="eventobj"></param>
        /// <param name="button"></param>
        private void showWin_DocumentMouseDown(mshtml.IHTMLEventObj eventobj, System.Windows.Forms.MouseButtons button)
        {
            // The menu point is showWin's offset inside the group box plus the click's client
            // coordinates, which puts it in form coordinates. Invoke runs the menu on the form's
            // thread.
            if (button == MouseButtons.Right)
            {
                openCopyMenuDelegate d = new openCopyMenuDelegate(opencopymenuFun);
                this.Invoke(d, new object[] { this.showWin.Location.X + this.groupbox_chatshow.Location.X + eventobj.clientX, this.showWin.Location.Y + this.groupbox_chatshow.Location.Y + eventobj.clientY });
            }
        }
        private void opencopymenuFun(int x, int y)
        {
            // Copy is enabled only when the display script returns a selection that is not empty.
            string strSelection = (string)showWin.InvokeScript("showSelect");
            if (strSelection != "" && strSelection != null)
                copyMenuItem.Enabled = true;
            else
                copyMenuItem.Enabled = false;
            copyCM.Show(this, new Point(x, y));
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(showWin.InvokeScript("showSelect"));
        }

        /// <summary>
        /// Ignores empty messages. Flashes the taskbar button when the form is minimized or is not
        /// the session's active form, then adds a row to that group's table in the display.
        /// </summary>
        public void appendWord(string groupid, string msg)
        {
            if (msg == null || msg == "") return;
            if (this.WindowState == FormWindowState.Minimized || !this.Equals(HJSession.Instance.ActiveForm))
                CommonClass.APIFunctions.FlashWindow(this.Handle, true);
            showWin.InvokeScript("HJLiveChat_InsertRow", new object[] { groupid, msg });
        }

        /// <summary>
        /// Each group has its own table in the display, selected by id, and empty ids are ignored.
        /// </summary>
        public void showGroupText(string groupid)
        {
            if (groupid == null || groupid == "") return;
            showWin.InvokeScript("HJLiveChat_ShowHideTable", new object[] { groupid });
        }

        public void delGroupText(string groupid)
        {
            if (groupid == null || groupid == "") return;
            showWin.InvokeScript("HJLiveChat_DeleteTable",new object[]{groupid});
        }

        /// <summary>
        /// Builds a key name such as "Ctrl + 3" or "Ctrl + Alt + 3" from key codes 49–57 (the
        /// digits 1–9). Only complete names are looked up, so bare "Ctrl + " prefixes and keys
        /// without Ctrl are skipped.
        /// </summary>
        private void ProcessShortcutKeys(mshtml.IHTMLEventObj e)
        {
            string keyname = "";
            if (e.ctrlKey && e.altKey)
                keyname = "Ctrl + Alt + ";
            else if (e.ctrlKey)
                keyname = "Ctrl + ";
            else
                keyname = "";

            if (e.keyCode >= 49 && e.keyCode <= 57)
            {
                if (e.ctrlKey && e.altKey)
                    keyname = "Ctrl + Alt + " + (e.keyCode - 48).ToString();
                else if (e.ctrlKey)
                    keyname = "Ctrl + " + (e.keyCode - 48).ToString();
            }
            if (keyname != "" && keyname != "Ctrl + " && keyname != "Ctrl + Alt + ")
            {
                DataSetShortcut.ShortcutRow sr = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.FindByKeyName(keyname);
                if (sr != null)
                {
                    if (sr.DataType == "0")//文字
                        this.inputWin.InvokeScript("insertMsg", new object[] { sr.DataValue });
                    else if (sr.DataType == "1")//链接
                    {
                        // Type 1 inserts the value as an anchor whose text is the same as its
                        // link.
                        string linkStr = " <a href='" + sr.DataValue + "'>" + sr.DataValue + "</a>";
                        this.inputWin.InvokeScript("insertMsg", new object[] { linkStr });
                    }
                    else if (sr.DataType == "2")//预存文件下载地址
                    {
                        // Type 2 joins the prestored file name to the download base URL and sends
                        // it through the current group only after the user confirms.
                        string value = HJSystemParams.SystemParams.Instance.SProSaveFileDownUrl + "/" + sr.DataValue;
                        if (MessageBox.Show("您要发送文件[" + sr.DataValue + "]给对方吗？", "发送预存文件", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            ((ChatGroup)talkGroup[mTcon1.SelectedItemKey]).CUI.broadcaseUPLOADFILEOKmsg(value);//指定的talkGroup
                        // Cancels the key's default action for a file shortcut whether or not the
                        // user confirmed.
                        e.returnValue = false;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing for an unknown group. replay "-1" is a new invitation: accepting answers
        /// 9310 with the inviter id and "0", and refusing answers with our own user id and "1".
        /// Replies "0" and "1" to our own invitation appear as system lines, and any other value is
        /// logged.
        /// </summary>
        private void IhjBusinessControl_AudioInviteMsgComing(string groupid, string roomId, string inviterId, string replay)
        {
            ChatGroup gI = (ChatGroup)talkGroup[groupid];
            if (gI != null)
            {
                string name = ((ChatUserInfo)gI.Users[inviterId]).userName;
                if (replay == "-1")
                {
                    if (MessageBox.Show(name + "邀请您进行语音对话，您同意该邀请吗？", "语音对话邀请", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        MsgPack sendreq = new MsgPack();
                        sendreq.commandCode = "9310";
                        sendreq.commandArgs = new string[] { groupid, roomId, inviterId, "0" };
                        CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), sendreq.toStringPack(CommunicationHelper.IXmlParse));
                    }
                    else
                    {
                        MsgPack sendreq = new MsgPack();
                        sendreq.commandCode = "9310";
                        sendreq.commandArgs = new string[] { groupid, roomId, HJSession.Instance.Credential.UserId, "1" };
                        CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), sendreq.toStringPack(CommunicationHelper.IXmlParse));
                    }
                }
                else if (replay == "0")
                    this.SystemSay(groupid, "[" + name + "]同意您的语音交谈请求。");
                else if (replay == "1")
                    this.SystemSay(groupid, "[" + name + "]拒绝了您的语音交谈请求。");
                else
                    LogHelp.Loghelp.trace("语音邀请消息[回复]字段消息不正确:" + replay);
            }
        }
    }
}

/*
 * Manages the chat window's conversation tabs and the tools around them: each conversation group
 * is held in talkGroup, registered in the session's global group list and shown as a tab in
 * mTcon1. Server notices about operators or visitors joining or leaving update group membership,
 * post system lines and can end a group once too few users remain. Closing a tab asks for
 * confirmation, may send a goodbye line and then leaves the group. The rest fills the stored-reply
 * tree, inserts emoticons, screenshots and dropped images into the input page through script
 * calls, and uploads images through a shared FtpChat whose events lock the chat area during a
 * transfer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using HJCommon;
using HJCommon.Helper;
using HJCommon.DataAccess;

using mshtml;
using HJControlLibrary.MyTabControl;
using HJCommon.Communication;
using HJMainUI.HJControls;
using System.Diagnostics;
using AxSHDocVw;
using System.Web;
using flashCommunication;

namespace HJMainUI.HJChatWin
{
    public partial class FrmChat : HJFormbase
    {
        /// <summary>
        /// Returns false only when checkCanAddGroup rejects the group; otherwise a new id gets a
        /// tab and an existing id has its stored object and tab data replaced, and both return
        /// true.
        /// </summary>
        public bool addGroup(ChatGroup cg)
        {
            setCaption();
            if (!checkCanAddGroup(cg))
            {
                LogHelp.Loghelp.trace("错误：重复添加已有的组[" + cg.GroupId + "]");
                return false;
            }
            if (!talkGroup.ContainsKey(cg.GroupId))
            {
                //首次加载控件时
                try
                {
                    // Showing the form is wrapped so that a failure is only logged and the tab is
                    // still built.
                    this.Visible = true;
                }
                catch (Exception ex)
                {
                    LogHelp.Loghelp.trace(ex.ToString());
                }
                // Pumps pending window messages so the form can finish appearing before the tab is
                // added.
                Application.DoEvents();
                addChatGroupEvent(cg);
                talkGroup.Add(cg.GroupId, cg);
                HJSession.Instance.ChatGroupIDs.Add(cg.GroupId);//加入全局对话组
                mTcon1.AddLabel(cg.GroupId, cg.GroupId, cg.CUI, cg, true);
                SetGroupName(cg);
                cg.CUI.Dock = DockStyle.Fill;
                // Selects the new tab only when nothing is selected yet, so an active conversation
                // keeps the focus.
                if (mTcon1.SelectedItemKey == null) mTcon1.SelectedItemKey = cg.GroupId;
                // A minimized or unfocused window is focused and its taskbar button flashed to
                // draw the operator to the new conversation.
                if (this.WindowState == FormWindowState.Minimized || !this.Focused)
                {
                    this.Focus();
                    inputWin.Focus();
                    HJMainUI.CommonClass.APIFunctions.FlashWindow(this.Handle, true);
                }
            }
            else
            {//对话组内有更新信息
                addChatGroupEvent(cg);
                talkGroup[cg.GroupId] = cg;
                mTcon1.setDataAt(cg.GroupId, cg);
            }
            return true;
        }
        /// <summary>
        /// Hooks the group's upload-finished, link-click, visitor-typing and video-invite-timeout
        /// events to this form's handlers; called on both the first add and every update.
        /// </summary>
        private void addChatGroupEvent(ChatGroup cg)
        {
            cg.fileUDOK += new ChatGroup.fileUDOKHandler(cg_fileUDOK);
            cg.clickLink += new ChatGroup.clickLinkHandler(cg_clickLink);
            cg.VisiterProMsgViewChanged += new ChatGroup.VisiterProMsgViewChangedHandler(cg_VisiterProMsgViewChanged);
            cg.VideoChatInviteTimeOut += new ChatGroup.VideoChatInviteTimeOutHandler(cg_VideoChatInviteTimeOut);
        }
        /// <summary>
        /// Creates a group with no users and an empty third argument, returning false without
        /// building anything when the id is already open.
        /// </summary>
        public bool addGroup(string groupId)
        {
            if (talkGroup.ContainsKey(groupId)) return false;
            ChatGroup chatGroup = new ChatGroup(groupId, new string[] { }, "");
            return addGroup(chatGroup);
        }
        /// <summary>
        /// Does nothing for an unknown id. The tab index is read before the label is removed so a
        /// neighbouring tab can be selected afterwards.
        /// </summary>
        public void removeGroup(string groupId)
        {
            if (talkGroup.ContainsKey(groupId))
            {
                int index = this.mTcon1.getIndexByKey(groupId);
                ChatGroup cg = (ChatGroup)talkGroup[groupId];
                cg.CUI.closeMe();
                delGroupText(groupId);
                this.mTcon1.RemoveLabel(groupId);
                talkGroup.Remove(groupId);
                // With no tabs left the window is hidden, the input page is cleared through its
                // getAndClearMsg script and openVisiterINFO is reset.
                if (this.mTcon1.Labels.Count <= 0)
                {
                    try
                    {
                        this.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        LogHelp.Loghelp.trace(ex.ToString());
                    }
                    inputWin.InvokeScript("getAndClearMsg");
                    openVisiterINFO = false;
                }
                else if (index > 1) mTcon1.SelectedItemIndex = index - 1;
                else mTcon1.SelectedItemIndex = 0;
                // The group object is closed last, after its tab and map entry are gone.
                cg.Close();
            }
        }

        /// <summary>
        /// Only uploads (UD true) are announced; a finished download only gets the log line. The
        /// announcement goes to the server as a chat message whose arguments are the group id, the
        /// info message type, the operator's id, "-1" and the URL-encoded download address.
        /// </summary>
        private void cg_fileUDOK(string groupId, bool UD, string DownloadURL)
        {
            HJCommon.Helper.LogHelp.Loghelp.trace("上传(?:" + UD + ")完成：" + DownloadURL);
            if (UD)
            {
                MsgPack mp = new MsgPack();
                mp.commandCode = GameMessage.CHAT_OPT_MESSAGE;
                mp.commandArgs = new string[] { groupId, MessageType.COM_INFO_MESSAGE, HJSession.Instance.Credential.UserId, "-1", HttpUtility.UrlEncode(DownloadURL) };
                CommunicationHelper.Instance.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(CommunicationHelper.IXmlParse));
            }
        }

        /// <summary>
        /// sendType "0" starts the upload/download flash in the group's chat UI and warns in the
        /// group when a transfer is already running; "1" opens the URL in Internet Explorer; any
        /// other value is ignored.
        /// </summary>
        private void cg_clickLink(string groupId, string sendType, string URL)
        {
            if (sendType == "0")
            {
                ChatGroup cg = (ChatGroup)talkGroup[groupId];
                cg.CUI.InitUpOrDownloadFlash();
                if (cg.CUI.Working) SystemSay(groupId, "有一个上（下）载正在进行中，请稍后再试.");
            }
            else if (sendType == "1")
            {
                System.Diagnostics.Process.Start("iexplore.exe", URL);
            }
        }

        private void cg_VisiterProMsgViewChanged(string GroupId, string Msg)
        {
            // Only the selected tab's typing preview is shown. The message is HTML-decoded; an
            // empty result clears the box, otherwise it is shown under the "visitor is typing..."
            // prefix.
            if (mTcon1.SelectedItemKey == GroupId)
                if (System.Web.HttpUtility.HtmlDecode(Msg) == "") this.proInputViewTxt.Text = "";
                else this.proInputViewTxt.Text = "访客正在输入..." +
                        Environment.NewLine + System.Web.HttpUtility.HtmlDecode(Msg);
        }

        /// <summary>
        /// InOrOut true adds the user and announces the arrival; false announces the departure,
        /// removes the user and any voice entry, then checks whether the group should end. An
        /// unknown group id is only logged.
        /// </summary>
        private void IhjBusinessControl_OperatorInOrOutChatGroup(string groupId, bool InOrOut, string opId, string opName)
        {
            if (talkGroup.ContainsKey(groupId))
            {
                ChatGroup cg = (ChatGroup)talkGroup[groupId];
                if (InOrOut)
                {//加入组
                    // A duplicate join is logged and returns before the tab refresh at the end.
                    if (!cg.addUser(opId, opName))
                    {
                        LogHelp.Loghelp.trace("客服（或访客）登录(离开)交谈组消息出错：已经存在该用户，不能再次添加！");
                        return;
                    }
                    SomeOneInGroup(groupId, opId);
                }
                else
                {//离开组
                    // On any leave the group id is dropped from the session's global group list
                    // before membership is checked.
                    HJSession.Instance.ChatGroupIDs.Remove(groupId);//移出全局对话组
                    // The departure line must be posted before delUser, because SomeOneLeftGroup
                    // reads the leaving user's name from Users.
                    if (cg.Users.ContainsKey(opId)) SomeOneLeftGroup(groupId, opId);
                    if (!cg.delUser(opId))
                    {
                        LogHelp.Loghelp.trace("客服（或访客）登录(离开)交谈组消息出错：不存在该用户，不能删除！");
                        return;
                    }
                    // Voice participants are also removed from the group's voice list and from the
                    // flash control through its "deluser" call.
                    if (cg.SoundUsers.ContainsKey(opId))
                    {
                        cg.delSoundUser(opId);
                        cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "deluser", opId });
                    }
                    CheckIFnoOneElseInChatGroup(groupId);
                }
                // Refreshes the selected tab so its user list and state reflect the change.
                if (mTcon1.SelectedItemKey == groupId)
                    mTcon1_SelectedChanged(mTcon1, new MyPanel(), true);
            }
            else LogHelp.Loghelp.trace("客服（或访客）登录(离开)交谈组消息出错：本程序使用客服所有交谈组中，不含有指定组号！");
        }

        private void SomeOneLeftGroup(string group, string opidOrPageid)
        {
            // Throws if the user is not in the group; both callers add or check the user first.
            string opoppname = ((ChatUserInfo)(((ChatGroup)talkGroup[group]).Users[opidOrPageid])).ToString();
            SystemSay(group, Resource.CalmeVan.HJResourceManager.Instance.GetString("SChatSomeOneLeftChatGroup", opoppname));
        }

        private void SomeOneInGroup(string group, string opidOrPageid)
        {
            string opoppname = ((ChatUserInfo)(((ChatGroup)talkGroup[group]).Users[opidOrPageid])).ToString();
            SystemSay(group, Resource.CalmeVan.HJResourceManager.Instance.GetString("SChatSomeOneEnterChatGroup", opoppname));
        }

        public void CheckIFnoOneElseInChatGroup(string groupId)
        {
            // Leaves the group only when at most one user is left and the connection state is
            // neither State_Welcome_Connect nor State_Every_Thing_Is_Ok.
            if (((ChatGroup)talkGroup[groupId]).Users.Count <= 1 && HJSession.Instance.SocketState != HJCommon.HJEnum.SocketState.State_Welcome_Connect
                                                                 && HJSession.Instance.SocketState != HJCommon.HJEnum.SocketState.State_Every_Thing_Is_Ok)
            {
                LeftGroup(groupId);
            }
        }

        /// <summary>
        /// Treats a visitor page leaving the site as that page id leaving every open group that
        /// contains it.
        /// </summary>
        private void IhjBusinessControl_VisitPageMonitorLeft(DataSetVisitPageMonitor.VisitPageMonitorRow VPMR)
        {
            string snid = VPMR.SNID;
            string pageid = VPMR.PageId;
            ArrayList alist = new ArrayList();
            // Matching groups are gathered first and handled in a second loop, so talkGroup is not
            // enumerated while the leave handler runs and can change it.
            if (talkGroup.Count > 0)
            {
                foreach (ChatGroup cg in talkGroup.Values)
                    if (cg.Users.ContainsKey(pageid)) alist.Add(cg);
            }
            for (int i = 0; i < alist.Count; i++)
            {
                ChatGroup cg = (ChatGroup)alist[i];
                IhjBusinessControl_OperatorInOrOutChatGroup(
                    cg.GroupId,
                    false,
                    pageid,
                    ((ChatUserInfo)(cg.Users[pageid])).userName
                    );
            }
        }

        /// <summary>
        /// Builds the stored-reply tree from active ('A') rows of message type '0'. Operator id and
        /// department id sort a row into system (both '0'), department (only department set) or
        /// personal (only operator set); a row with both set matches none of the three filters and
        /// is not shown.
        /// </summary>
        private void ShowProSaveMsg()
        {
            string msgtype = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.MsgTypeColumn.ColumnName;
            string msgtype_0 = "0";
            string deptid = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.DeptIDColumn.ColumnName;
            string opid = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.OpIDColumn.ColumnName;
            string status = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.StatusColumn.ColumnName + " = 'A'";
            DataSetProvisionMessage.ProvisionMessageDataTable dt = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
            DataRow[] rowsSystem = dt.Select("" + msgtype + " = '" + msgtype_0 + "' and " +
                opid + " = '0' and " + deptid + " = '0' and " + status + "");
            dt = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
            DataRow[] rowsDept = dt.Select("" + msgtype + " = '" + msgtype_0 + "' and " +
                opid + " = '0' and " + deptid + " <> '0' and " + status + "");
            dt = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
            DataRow[] rowsPerson = dt.Select("" + msgtype + " = '" + msgtype_0 + "' and " +
                opid + " <> '0' and " + deptid + " = '0' and " + status + "");
            this.proSaveMsgList.Nodes.Clear();
            TreeNode systemMsgNode = new TreeNode("系统预存消息");
            TreeNode deptMsgNode = new TreeNode("部门预存消息");
            TreeNode personMsgNode = new TreeNode("个人预存消息");
            if (rowsSystem.Length > 0)
            {
                foreach (DataRow row in rowsSystem)
                {
                    var pmr = (DataSetProvisionMessage.ProvisionMessageRow)row;
                    TreeNode tn = new TreeNode(pmr.Subject);
                    // The message body rides in Tag, which proSaveMsgList_MouseUp inserts into the
                    // input page.
                    tn.Tag = pmr.MsgContent;
                    systemMsgNode.Nodes.Add(tn);
                }
            }
            if (rowsDept.Length > 0)
            {
                foreach (DataRow row in rowsDept)
                {
                    var pmr = (DataSetProvisionMessage.ProvisionMessageRow)row;
                    TreeNode tn = new TreeNode(pmr.Subject);
                    tn.Tag = pmr.MsgContent;
                    deptMsgNode.Nodes.Add(tn);
                }
            }
            if (rowsPerson.Length > 0)
            {
                foreach (DataRow row in rowsPerson)
                {
                    var pmr = (DataSetProvisionMessage.ProvisionMessageRow)row;
                    TreeNode tn = new TreeNode(pmr.Subject);
                    tn.Tag = pmr.MsgContent;
                    personMsgNode.Nodes.Add(tn);
                }
            }
            // Categories are shown personal first, then department, then system, fully expanded.
            this.proSaveMsgList.Nodes.AddRange(new[] { personMsgNode, deptMsgNode, systemMsgNode });
            this.proSaveMsgList.ExpandAll();
        }
        private void IhjBusinessControl_ProvisionMessageChanged(string provisionType)
        {
            // Rebuilds the tree only for type "0" changes and only once the tree has been shown.
            if (provisionType == "0" && showedProSaveMsg) ShowProSaveMsg();
        }

        private void proSaveMsgList_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode clicknode = proSaveMsgList.GetNodeAt(e.X, e.Y);
            // Category nodes carry no Tag, so clicks on them or on empty space insert nothing.
            if (clicknode != null && clicknode.Tag != null)
            {
                inputWin.InvokeScript("insertMsg", new object[] { clicknode.Tag });
            }
        }

        /// <summary>
        /// The closing tab is selected first so the prompt and later actions apply to it. A tracked
        /// (monitor) group gets the monitor exit prompt and is left without a farewell.
        /// </summary>
        private void mTcon1_CloseLabel(MTcon sender, MyPanel SelecteChangedObject, string Key)
        {
            if (Key != mTcon1.SelectedItemKey) mTcon1.SelectedItemKey = Key;
            if (Key == "" || Key == null) return;
            ChatGroup cg = (ChatGroup)talkGroup[Key];
            if (!cg.TrackTalk)
            {
                if (MessageBox.Show(Resource.CalmeVan.HJResourceManager.Instance.GetString("SChatUIExitChatCT", SelecteChangedObject.Text),
                                    Resource.CalmeVan.HJResourceManager.Instance.GetString("SChatUIExitChatTT"),
                                    MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (Key == "" || Key == null) return;
                    // For a normal chat the operator's goodbye text (getHelloByeMsg(false)) is
                    // sent, wrapped in a fixed-style span, before leaving, but only if a text
                    // exists and MovePrompt is set.
                    string hello = getHelloByeMsg(false);
                    if (hello != null && HJSession.Instance.MovePrompt)
                    {
                        string hellostr = "<span style='font-family:SIMSUN; font-style:normal; font-size:12px; text-decoration:; font-weight:normal; color:#000000;'>" + hello + "</span>";
                        sendMsg(Key, hellostr);
                    }
                    LeftGroup(Key);
                }
            }
            else
            {
                if (MessageBox.Show(Resource.CalmeVan.HJResourceManager.Instance.GetString("SChatUIExitChatMonitorCT", SelecteChangedObject.Text),
                                    Resource.CalmeVan.HJResourceManager.Instance.GetString("SChatUIExitChatMonitorTT"),
                                    MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (Key == "" || Key == null) return;
                    LeftGroup(Key);
                }
            }
        }
        /// <summary>
        /// Looks up the current operator's row; true returns its Hello text, false its Bey text,
        /// and null when the row is missing or not an OperatorRow.
        /// </summary>
        private string getHelloByeMsg(bool p)
        {
            DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn + " = '" + HJSession.Instance.Credential.UserId + "'");
            if (rows.Length > 0)
            {
                DataSetOperator.OperatorRow row = rows[0] as DataSetOperator.OperatorRow;
                if (row != null)
                    if (p) return row.Hello;
                    else return row.Bey;
                else return null;
            }
            else return null;
        }
        /// <summary>
        /// Labels the tab with the first user other than the current operator, cut to a width
        /// budget of 15. Characters in the list cost 1 and all others, including capitals and CJK,
        /// cost 2; when the budget reaches 0 the character is dropped and "..." added. A 17-letter
        /// lowercase name keeps 14 letters plus "...", a longer CJK name keeps 7 characters plus
        /// "...", and with no other user the label is blank.
        /// </summary>
        public void SetGroupName(ChatGroup cg)
        {
            string _name = "";
            string palseOfStrings = "abcdefghijklmnopqrstuvwxyz1234567890!@#$%^&*()_+-=/\\.,<>`~";
            int maxlen = 15;
            foreach (string userid in cg.Users.Keys)
                if (userid != HJSession.Instance.Credential.UserId && _name == "")
                {
                    _name = ((ChatUserInfo)(cg.Users[userid])).ToString();
                    break;
                }
            string s = "";
            for (int i = 0; i < _name.Length; i++)
            {
                char c = _name[i];
                if (palseOfStrings.IndexOf(c) == -1) maxlen -= 2;
                else maxlen--;
                if (maxlen <= 0)
                {
                    s += "...";
                    break;
                }
                s += c;
            }
            mTcon1.GetLabels(cg.GroupId).Text = s;
        }

        private void setCaption()
        {
            this.Text = HJCommon.HJSession.Instance.Credential.Name + " 的对话窗口";
        }
        /// <summary>
        /// Returns the current operator's name, duty, phone, mobile and email joined by '|', or ""
        /// when the operator row is missing.
        /// </summary>
        private string getEPofOperator()
        {
            string eps = "";
            DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn + " = '" + HJSession.Instance.Credential.UserId + "'");
            if (rows.Length > 0)
            {
                DataSetOperator.OperatorRow row = rows[0] as DataSetOperator.OperatorRow;
                if (row != null) eps = row.Name + "|" + row.Duty + "|" + row.Tel + "|" + row.Mobile + "|" + row.Email;
                else return "";
            }
            else return "";
            return eps;
        }

        private void groupbox_chatshow_Resize(object sender, EventArgs e)
        {
            // Stretches the message display down to the top of the visitor-typing preview.
            showWin.Height = proInputView.Top - showWin.Top;
        }

        private void faceHtml_DocumentComplete(object sender, DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            // Image clicks can only be hooked once the emoticon page has loaded.
            this.faceHtml.DocumentIMGClick += new HJMainUI.HJControls.HJWebbrowser.DocumentIMGClickHandler(faceHtml_DocumentIMGClick);
        }
        /// <summary>
        /// A clicked emoticon is written into the input as an img tag; the panel is hidden even
        /// when the URL is empty.
        /// </summary>
        private void faceHtml_DocumentIMGClick(IHTMLEventObj eventobj, string url, MouseButtons button)
        {
            string _url = url;
            if (_url != "")
            {
                string msg = "<Img src='" + _url + "' />";
                inputWin.InvokeScript("writeMsg", new object[] { msg });
            }
            this.face.Visible = false;
        }

        private void closeFace_Click(object sender, EventArgs e)
        {
            this.face.Visible = false;
        }

        private void showTalkListButton_Click(object sender, EventArgs e)
        {
            // The tooltip names the action the next click will do, so it is set from the current
            // state before the flag flips.
            if (openTalkListFlag) toolTip.SetToolTip(showTalkListButton, "展开用户列表");
            else toolTip.SetToolTip(showTalkListButton, "隐藏用户列表");
            openTalkListFlag = !openTalkListFlag;
            ChangeLayout();
        }

        /// <summary>
        /// While any group is open the close is cancelled and the exit routine runs instead, so the
        /// form stays open.
        /// </summary>
        private void FrmChat_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (talkGroup.Count > 0)
            {
                ExitCurrentChat_Click();
                e.Cancel = true;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The timer is one-shot: its first tick stops it and moves the window to oldPoint,
            // after loading has finished.
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            this.Location = oldPoint;
        }

        private void SendButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.SendButton.BackgroundImage = ResourceHelper.Instance.GetImage("鼠标按下.gif");
        }

        private void SendButton_MouseEnter(object sender, EventArgs e)
        {
            this.SendButton.BackgroundImage = ResourceHelper.Instance.GetImage("鼠标上移.gif");
        }

        private void SendButton_MouseLeave(object sender, EventArgs e)
        {
            this.SendButton.BackgroundImage = ResourceHelper.Instance.GetImage("正常.gif");
        }
        #region 截屏
        /// <summary>
        /// Win32 GDI block transfer, used to copy pixels from the desktop device context into a
        /// bitmap.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        /// <summary>
        /// Captures the primary screen at its full size. The window-handle-zero Graphics gives the
        /// desktop, the device contexts are released before their Graphics objects are disposed,
        /// and the caller owns the returned bitmap.
        /// </summary>
        private Bitmap Getallscreen()
        {
            Graphics g1 = Graphics.FromHwnd(IntPtr.Zero);
            Bitmap screenbap = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, g1);

            Graphics g2 = Graphics.FromImage(screenbap);
            IntPtr dc1 = g1.GetHdc();
            IntPtr dc2 = g2.GetHdc();
            BitBlt(dc2, 0, 0, screenbap.Width, screenbap.Height, dc1, 0, 0, 13369376);
            g2.ReleaseHdc(dc2);
            g1.ReleaseHdc(dc1);
            g2.Dispose();
            g1.Dispose();
            return screenbap;
        }
        //点击截屏的按钮后执行的事件
        private void ImportScreen_Click(object sender, EventArgs e)
        {
            // Cleared before capture so only a path set by the screenshot dialog through
            // SetScreenImage triggers the insert below.
            picLocalPath = "";
            // The short pause comes before the desktop is captured.
            System.Threading.Thread.Sleep(50);
            AllBitmap = Getallscreen();

            // The FTP helper is created once and shared with drag and drop; its events toggle the
            // busy state and insert the image after upload.
            if (ftpChat == null)
            {
                ftpChat = new FtpChat();
                ftpChat.BeginFtpWorking += new BeginFtpWorkingEventHandler(ftpChat_BeginFtpWorking);
                ftpChat.FtpWorkingCompleted += new FtpWorkingCompletedEventHandler(ftpChat_FtpWorkingCompleted);
            }
            ftpChat.IsRetry = true;

            FrmScreen frm = new FrmScreen(AllBitmap, this);
            // The dialog is modal, so picLocalPath is checked only after the operator is done with
            // it.
            frm.ShowDialog();
            frm.Dispose();
            if (picLocalPath != "")
            {
                string str = "<img src='" + picLocalPath + "'></img>";
                inputWin.InvokeScript("writeMsg", new object[] { str });
            }
        }
        private static System.Threading.Mutex mutex = new System.Threading.Mutex();
        //将图片的路径传到 picLocalPath 中
        public void SetScreenImage(string picLocalPath)
        {
            this.picLocalPath = picLocalPath;
        }
        #endregion
        private void ftpChat_BeginFtpWorking(EnumFtpType operatorType)
        {
            lblScreenPage.Visible = true;
            groupbox_chatshow.Enabled = false;
        }

        private void ftpChat_FtpWorkingCompleted(EnumFtpType operatorType, string errMsg)
        {
            lblScreenPage.Visible = false;
            groupbox_chatshow.Enabled = true;
            if (errMsg != "") MsgBoxHelper.ShowErrorMessage("给访客传送图片失败，请重新截屏！");
            else if (picLocalPath != "")
            {
                string str = "<img src='" + picLocalPath + "'></img>";
                inputWin.InvokeScript("writeMsg", new object[] { str });
            }
        }

        /// <summary>
        /// 拖进交谈窗口
        /// </summary>
        /// <param name="e"></param>
        private void inputWin_DragDrop(object e)
        {
            // The extension is the text after the last '.', lower-cased, so "C:\pics\photo.JPG"
            // gives "jpg"; tif and tiff are accepted as well as the formats named in the message.
            string path = e.ToString();
            string pathType = path.Substring(path.LastIndexOf(Convert.ToChar(".")) + 1).ToLower();
            if (pathType.Equals("ico") || pathType.Equals("jpg") || pathType.Equals("jpeg") || pathType.Equals("gif")
                || pathType.Equals("png") || pathType.Equals("bmp") || pathType.Equals("tif") || pathType.Equals("tiff"))
            {

                if (ftpChat == null)
                {
                    ftpChat = new FtpChat();
                    ftpChat.BeginFtpWorking += new BeginFtpWorkingEventHandler(ftpChat_BeginFtpWorking);
                    ftpChat.FtpWorkingCompleted += new FtpWorkingCompletedEventHandler(ftpChat_FtpWorkingCompleted);
                    ftpChat.IsRetry = true;
                }
                // The upload name joins company id, user id, the date as yyyyMMdd and the long
                // time string with colons removed, then "drag" and the original file name are
                // prefixed.
                string PathName = HJSession.Instance.Credential.CompanyId + HJSession.Instance.Credential.UserId + System.DateTime.Now.ToString("yyyy:MM:dd").Replace(":", "") + System.DateTime.Now.ToLongTimeString().Replace(":", "");
                string picName = "drag" + PathName + Path.GetFileName(path);
                // The local path is set before the upload starts so the completion handler can
                // insert the image.
                picLocalPath = HJSystemParams.SystemParams.Instance.HttpScreenImage + picName;//获取图片在客户端本地的路径
                ftpChat.AsyncUploadFile(path, picName);
            }
            else
            {
                MessageBox.Show("不支持的文件格式！\r\n(只支持bmp、jpg、gif、png、ico文件)", "提示");
            }
        }
        /// <summary>
        /// 访客离开时关闭可输入区域
        /// </summary>
        /// <param name="boolean"></param>
        public void CloseInput(bool boolean)
        {
            // Enables or disables the whole input area.
            groupbox_chatwrite.Enabled = boolean;
        }
        /// <summary>
        /// 重载关闭区域
        /// </summary>
        /// <param name="groupid"></param>
        /// <param name="boolean"></param>
        public void CloseInput(string groupid, bool boolean)
        {
            // Sets the same input area as the one-argument overload; groupid does not affect the
            // result.
            groupbox_chatwrite.Enabled = boolean;
        }

        private void RequestVisitorInfo(string snid, string groupId, string pageid)
        {
        }

        public delegate void mydelegate(Bitmap mybitmap);

        private delegate void openCopyMenuDelegate(int x, int y);
    }
}

/*
 * Handles the agent chat window's toolbar actions (locking a visitor, inviting to, joining and
 * leaving audio or video chat), refreshes the side panels and toolbar whenever the selected chat
 * tab changes, and creates or leaves chat groups. Each ChatGroup lives in talkGroup keyed by group
 * ID, and most actions work on the group of mTcon1.SelectedItemKey. Server requests are built as
 * MsgPack objects with a command code and string arguments and sent through
 * CommunicationHelper.IXmlParse to the session's server key, while the media view is driven by
 * calling "flashFun" on the group's Flash bridge. Visitor details come from the local live and
 * history VisitPageMonitor tables, queried with DataTable.Select filters whose SNID values pass
 * through EscapeFilterValue. mTcon1_SelectedChanged is the common refresh point: it runs after a
 * group is created and after the agent leaves audio or video, so lists, tabs and buttons match the
 * group's new state.
 */
#region Using Directives
using System;
using System.Web;
using System.Data;
using System.Drawing;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;

using HJControlLibrary.MyTabControl;

using AxShockwaveFlashObjects;

using flashCommunication;
using HJCommon.Communication;

using HJCommon;
using static HJCommon.Helper.LogHelp;
using HJCommon.DataAccess;
using HJCommon.HJEnum;

using HJMainUI.POPWin;
using HJMainUI.HJControls;
using HJMainUI.SectionVisitorMonitor;
using HJMainUI.CommonClass;
#endregion
namespace HJMainUI.HJChatWin
{
    /// <summary>
    /// 坐席聊天界面
    /// </summary>
    public partial class FrmChat : HJCommon.HJFormbase
    {
        #region 成员

        #region 界面交互方法

        #region chatToolbar
        /// <summary>
        /// 锁定访客
        /// </summary>
        private void LockVisitor_Click()
        {
            // A null or empty selected key means no chat tab is selected, so there is no group
            // whose visitor could be locked.
            if (mTcon1.SelectedItemKey == string.Empty || mTcon1.SelectedItemKey == null)
                return;

            // Locking is only attempted while the socket is logging in or connected; any other
            // state returns without any message to the agent.
            if (HJSession.Instance.SocketState != SocketState.Logging
                && HJSession.Instance.SocketState != SocketState.Connected)
            {
                return;
            }

            // talkGroup maps group ID to ChatGroup, so this is the group shown in the selected
            // tab; a group with an empty Snid has no visitor session to lock.
            ChatGroup cg = (ChatGroup)talkGroup[mTcon1.SelectedItemKey];
            if (cg.Snid == "") return;

            // Trace-talk groups are skipped, so only a normal chat can lock its visitor.
            if (cg != null && cg.TrackTalk == false)
            {
                // Finds the visitor's rows in the local live VisitPageMonitor table;
                // EscapeFilterValue doubles single quotes, so an SNID of a'b becomes the filter
                // SNID='a''b'.
                DataSetVisitPageMonitor.VisitPageMonitorRow[] vpmrs
                    = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor
                    .Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName.Trim()
                    + "='" + EscapeFilterValue(cg.Snid) + "'") as DataSetVisitPageMonitor.VisitPageMonitorRow[];

                // When the SNID has no row in the local table nothing happens.
                if (vpmrs != null && vpmrs.Length > 0)
                {
                    string snid = vpmrs[0].SNID;

                    // A session entry named "FSFK_" plus the SNID marks a visitor already locked;
                    // in that case a pop-up with the default sound says the same visitor cannot be
                    // locked twice.
                    object obj = HJSession.Instance.GetSession("FSFK_" + snid);
                    if (obj != null)
                    {
                        PopMessage msg = new PopMessage("不能重复封锁同一访客。", null, false);
                        //修改系统弹出窗口错误提示信息声音
                        msg.SoundPath = HJSession.Instance.DefaultSoundPath;
                        PopWinManage.PopmInstance.PopMessageWinFun(msg);

                        return;
                    }
                    else
                    {
                        // Null IP, nickname or area in the row are passed to the lock dialog as
                        // empty strings.
                        string userIp = vpmrs[0].VisiterIP == null ? "" : vpmrs[0].VisiterIP;
                        string userName = vpmrs[0].VisiterNick == null ? "" : vpmrs[0].VisiterNick;
                        string area = vpmrs[0].LivingArea == null ? "" : vpmrs[0].LivingArea;

                        LockVisiter lv = new LockVisiter(snid, userIp, userName, area);

                        // Only an OK result from the lock dialog closes the chat tab, through the
                        // same handler the tab's close label uses.
                        DialogResult rl = lv.ShowDialog();
                        if (rl == DialogResult.OK)
                        {
                            mTcon1_CloseLabel(mTcon1, mTcon1.GetLabels(cg.GroupId), cg.GroupId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 发出了音频对话邀请
        /// </summary>
        private void INVITEforAC()
        {
            // Looks up the selected group; a missing group ends the invite with nothing sent.
            ChatGroup cg = (ChatGroup)talkGroup[mTcon1.SelectedItemKey];
            if (cg == null) return;

            // The selection dialog is shown only when there are candidate users (TatolUser above
            // zero).
            InviteForAudioChat iac = new InviteForAudioChat(cg);
            if (iac.TatolUser > 0)
                iac.ShowDialog();
            iac.Dispose();

            // The audio invite is sent when at least one user was picked, or when there was nobody
            // to pick at all; in that second case the target list is "-1".
            if (iac.SelectedUser.Length > 0 || iac.TatolUser == 0)
            {
                HJCommon.Communication.MsgPack mp = new HJCommon.Communication.MsgPack();
                mp.commandCode = "9310";

                // JionArray joins the chosen user IDs with commas, e.g. users u1 and u2 give
                // "u1,u2".
                string tous = JionArray(iac.SelectedUser, ",");
                if (tous == "") tous = "-1";
                // Arguments in order: group ID, the sound room ID held by the group's UI, the
                // current user ID, "-1", and the target list.
                mp.commandArgs = new string[] { mTcon1.SelectedItemKey, cg.CUI.SoundCRoomid, HJSession.Instance.Credential.UserId, "-1", tous };

                HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));

                // AudioInvited records on the group that an audio invitation was sent.
                cg.AudioInvited = true;
            }
        }
        /// <summary>
        /// 退出视频对话
        /// </summary>
        private void EXITVchat()
        {
            ChatGroup cg = (ChatGroup)talkGroup[mTcon1.SelectedItemKey];
            if (cg != null)
            {
                // Tells the Flash media view to leave the video, then clears the group's video
                // users so IfMeInCVideoGroup returns false from here on.
                cg.CUI.Fcom2.InvokeMethod("flashFun", "LeftChatVideo");
                cg.VideoUsers.Clear();

                // Rerunning the selection handler rebuilds the user lists and hides the media tab
                // unless the agent is still in this group's audio.
                mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(mTcon1.SelectedItemKey), true);

                // Command 9317 carries the group ID and the current user ID.
                HJCommon.Communication.MsgPack mp = new HJCommon.Communication.MsgPack();
                mp.commandCode = "9317";
                mp.commandArgs = new string[2];
                mp.commandArgs[0] = cg.GroupId;
                mp.commandArgs[1] = HJSession.Instance.Credential.UserId;

                HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));
            }
        }
        /// <summary>
        /// 发出了视频对话邀请
        /// </summary>
        private void INVITEforVC()
        {
            ChatGroup cg = (ChatGroup)talkGroup[mTcon1.SelectedItemKey];
            if (cg == null) return;

            // The media tab and Flash are initialised first, because the room ID is asked from
            // that Flash view a few lines below.
            InitTabOfMedia(cg);

            // As with audio, the selection dialog appears only when there are candidate users.
            InviteForVideoChat ifvc = new InviteForVideoChat(cg);
            if (ifvc.TatolUser > 0)
                ifvc.ShowDialog();

            // Asks Flash to set up a video room and return its ID; DoEvents lets pending window
            // messages run before the reply is used, and a null reply ends the invite with nothing
            // sent.
            object vroomid = cg.CUI.Fcom2.InvokeMethod("flashFun", "SetVRoom", "").Data;
            System.Windows.Forms.Application.DoEvents();

            if (vroomid == null) return;

            // The reply is an array of Flash parameters and the room ID is the data of the first
            // one.
            string vRoomid = ((flashCommunication.Parameter[])vroomid)[0].Data.ToString();

            // Only the first selected user is invited, unlike the audio invite which sends the
            // whole list.
            if (ifvc.SelectedUser.Length > 0)
            {
                HJCommon.Communication.MsgPack mp = new HJCommon.Communication.MsgPack();
                mp.commandCode = "9308";
                mp.commandArgs = new string[4];
                mp.commandArgs[0] = cg.GroupId;
                mp.commandArgs[1] = vRoomid;
                mp.commandArgs[2] = HJSession.Instance.Credential.UserId;
                mp.commandArgs[3] = ifvc.SelectedUser[0].userId;
                // VideoInvited plus the disabled VideoControl button stop a second invite;
                // cg_VideoChatInviteTimeOut clears the flag and re-enables the button.
                cg.VideoInvited = true;

                chatToolBar.SetEnable("VideoControl", false);

                // The group starts its invite tracking for that user and Flash asks the same user;
                // then command 9308 goes to the server and the agent sees a system line saying the
                // request was sent.
                cg.startInviteVideoChat(ifvc.SelectedUser[0].userId);
                cg.CUI.Fcom2.InvokeMethod("flashFun", "AskForChatVideo", ifvc.SelectedUser[0].userId);

                HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));
                SystemSay(mTcon1.SelectedItemKey, "您已经发出了视频对话请求.");
            }
        }

        /// <summary>
        /// 用指定分隔符连接用户ID
        /// </summary>
        /// <param name="users"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private string JionArray(ChatUserInfo[] users, string str)
        {
            // Each ID is appended with the separator, then the last separator is removed: for IDs
            // "a","b" and "," the loop builds "a,b," and Remove cuts the final comma, giving
            // "a,b"; an empty array gives "".
            string result = "";
            for (int i = 0; i < users.Length; i++)
            {
                result = result + users[i].userId + str;
            }
            if (result != "")
                result = result.Remove(result.LastIndexOf(str), str.Length);
            return result;
        }

        /// <summary>
        /// 退出语音对话
        /// </summary>
        private void EXITfromAC()
        {
            // The agent must answer Yes, and the leave request is sent only if the agent is
            // actually among the selected group's sound users.
            if (MessageBox.Show("您要退出语音对话吗？", "退出语音对话", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (this.IfMeInCSoundGroup())
                {
                    // Command 9311 carries the group ID, "1" and the current user ID.
                    HJCommon.Communication.MsgPack temp = new HJCommon.Communication.MsgPack();
                    temp.commandCode = "9311";
                    temp.commandArgs = new string[3];
                    temp.commandArgs[0] = this.mTcon1.SelectedItemKey;
                    temp.commandArgs[1] = "1";
                    temp.commandArgs[2] = HJSession.Instance.Credential.UserId;

                    HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), temp.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));

                    // This first refresh runs before the agent is removed; afterwards the agent is
                    // deleted from the group's SoundUsers.
                    this.mTcon1_SelectedChanged(this.mTcon1, this.mTcon1.GetLabels(this.mTcon1.SelectedItemKey), true);

                    ((ChatGroup)(this.talkGroup[this.mTcon1.SelectedItemKey])).delSoundUser(HJCommon.HJSession.Instance.Credential.UserId);
                    // The audio button state is recomputed from the updated sound users, then the
                    // group's Flash is told "exitme".
                    changeAudioButtonType();

                    ((ChatGroup)(this.talkGroup[this.mTcon1.SelectedItemKey])).CUI.Fcom2.InvokeMethod("flashFun", new string[] { "exitme" });

                    // The second refresh runs after the removal, so the audio list and media tab
                    // now show the exit; a system line then announces the agent's name leaving the
                    // audio chat.
                    mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(mTcon1.SelectedItemKey), true);
                    string meName = HJSession.Instance.Credential.Name;
                    SystemSay(mTcon1.SelectedItemKey, "[" + meName + "]退出语音对话.");
                }
            }
        }

        /// <summary>
        /// 视频邀请无响应
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="toId"></param>
        private void cg_VideoChatInviteTimeOut(string groupId, string toId)
        {
            // The group is looked up by the given ID rather than the selected tab, since a timeout
            // can arrive for a group that is not on screen.
            ChatGroup cg = (ChatGroup)talkGroup[groupId];
            if (cg != null)
            {
                SystemSay(groupId, "视频邀请超时，请稍候再试.");
                // After a system line about the timeout, Flash cancels the pending invite to that
                // user.
                cg.CUI.Fcom2.InvokeMethod("flashFun", "TerminationInvite", toId);

                // Clearing VideoInvited lets the selection handler enable the video button again;
                // the button itself is re-enabled here only when this group is the selected one.
                cg.VideoInvited = false;

                //邀请超时
                if (mTcon1.SelectedItemKey == groupId) chatToolBar.SetEnable("VideoControl", true);
            }
        }

        /// <summary>
        /// 初始化多媒体聊天窗口
        /// </summary>
        /// <param name="cg"></param>
        public void InitTabOfMedia(ChatGroup cg)
        {
            // The first info tab holds the media view; it is shown and selected before the group's
            // Flash media is initialised.
            this.TB_chatG_info.Tabs[0].Visible = true;
            this.TB_chatG_info.Tabs[0].Selected = true;
            cg.CUI.InitMediumFlash();
        }

        #endregion

        #region VM change VI
        /// <summary>
        /// 访客名
        /// </summary>
        /// <param name="SNID"></param>
        /// <param name="newName"></param>
        private void IhjBusinessControl_VisiterChangeName(string SNID, string newName)
        {
            // The new name is applied only when tabs exist and the selected group's Snid matches;
            // any exception is logged through Loghelp.trace and not rethrown.
            try
            {
                if (mTcon1.Labels.Count > 0)
                {
                    ChatGroup cg = mTcon1.getDataAt(mTcon1.SelectedItemKey) as ChatGroup;

                    if (SNID == cg.Snid)
                        visiterInfoUI.ChangeName(newName);
                }
            }
            catch (Exception e)
            {
                HJCommon.Helper.LogHelp.Loghelp.trace(e.ToString());
            }
        }
        #endregion

        #region mTcon1
        /// <summary>
        /// 改变聊天分组时，修改U界面并为分组中的用户创建输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="SelecteChangedObject"></param>
        /// <param name="selected"></param>
        private void mTcon1_SelectedChanged(MTcon sender, MyPanel SelecteChangedObject, bool selected)
        {
            // With selected true the newly selected tab is rebuilt from its group; with false only
            // the unsent input text of the tab being left is saved.
            if (selected)
            {//改变选中
                ChatGroup chatGroup = sender.getDataAt(sender.SelectedItemKey) as ChatGroup;
                // Shows the chat text of the selected group.
                this.showGroupText(chatGroup.GroupId);

                #region 选择发送消息的用户
                // The recipient list always starts with an everyone entry whose user ID is "-1",
                // followed by every member except the agent; index 0 makes everyone the default.
                this.sendToSelect.Items.Clear();
                ValueListItem vli = new ValueListItem();
                vli.DataValue = new ChatUserInfo("-1", "所有人");
                vli.DisplayText = "所有人";
                this.sendToSelect.Items.Add(vli);

                foreach (string userid in chatGroup.Users.Keys)
                {
                    if (userid != HJSession.Instance.Credential.UserId)
                    {
                        vli = new ValueListItem();
                        vli.DataValue = chatGroup.Users[userid];
                        vli.DisplayText = chatGroup.Users[userid].ToString();
                        this.sendToSelect.Items.Add(vli);
                    }
                }
                this.sendToSelect.SelectedIndex = 0;
                // Shows the visitor's in-progress input preview stored for this group by
                // IhjBusinessControl_VisiterInputProView.
                this.proInputViewTxt.Text = chatGroup.VisiterInputProMsgs;
                #endregion

                #region 街面下面的用户分组情况
                // Rebuilds the member list as four groups in fixed order: visitors, operators,
                // audio chat and video chat.
                this.groupUser.Groups.Clear();
                bool visiterOn = false;
                string visiterID = "";

                //访客的聊天者ID中含有"PAGE"标识
                HJListViewGroup guestGroup = new HJListViewGroup("访客组");
                HJListViewGroup operatorGroup = new HJListViewGroup("客服组");
                HJListViewGroup acVgroup = new HJListViewGroup("语音对话组");
                HJListViewGroup vcVgroup = new HJListViewGroup("视频对话组");

                this.groupUser.Groups.Add(guestGroup);
                this.groupUser.Groups.Add(operatorGroup);
                this.groupUser.Groups.Add(acVgroup);
                this.groupUser.Groups.Add(vcVgroup);

                foreach (string userid in chatGroup.Users.Keys)
                {
                    ListViewItem lvi = new ListViewItem(chatGroup.Users[userid].ToString());
                    lvi.Tag = chatGroup.Users[userid];
                    lvi.ImageIndex = 0;

                    // A user ID containing "PAGE" is listed as a visitor; the last such ID is kept
                    // in visiterID and passed on when visitor details are filled.
                    if (userid.IndexOf("PAGE") != -1)
                    {
                        guestGroup.Add(userid, lvi);
                        visiterID = userid; visiterOn = true;
                    }
                    else
                        operatorGroup.Add(userid, lvi);
                }

                // The audio and video groups are filled from SoundUsers and VideoUsers, so a
                // member can appear both here and in the visitor or operator group.
                foreach (ChatUserInfo info in chatGroup.SoundUsers.Values)
                {
                    ListViewItem lvi = new ListViewItem(info.ToString());
                    lvi.Tag = info;
                    lvi.ImageIndex = 0;
                    acVgroup.Add(info.userId, lvi);
                }

                foreach (ChatUserInfo info in chatGroup.VideoUsers.Values)
                {
                    ListViewItem lvi = new ListViewItem(info.ToString());
                    lvi.Tag = info;
                    lvi.ImageIndex = 0;
                    vcVgroup.Add(info.userId, lvi);
                }

                this.SetGroupName(chatGroup);

                // With a visitor present the visitor and customer info buttons are enabled;
                // otherwise an open visitor info panel is closed by clearing openVisiterINFO and
                // calling ChangeLayout.
                if (visiterOn)
                {
                    visiterInfoButton.Enabled = true;
                    CustomInfoButton.Enabled = true;
                }
                else
                {
                    if (openVisiterINFO)
                    {
                        openVisiterINFO = false;
                        ChangeLayout();//需要改状态
                    }
                }
                #endregion

                #region 如果处于视频或语音对话中，切换到多媒体界面

                // When the agent is in this group's audio or video, the media tab is shown with
                // only this group's Flash; otherwise the media tab is hidden and the second tab
                // selected.
                if (IfMeInCSoundGroup() || IfMeInCVideoGroup())
                {
                    InitTabOfMedia(chatGroup);

                    mediaManager.ShowOneMediaFlash(chatGroup.GroupId);
                    TB_chatG_info.SelectedTab = TB_chatG_info.Tabs[0];
                }
                else
                {
                    TB_chatG_info.Tabs[0].Visible = false;
                    TB_chatG_info.SelectedTab = TB_chatG_info.Tabs[1];
                }
                #endregion

                #region 工具栏状态
                // Trace-talk groups disable inviting operators, conveying the chat, media control
                // and visitor locking; normal groups enable all four.
                if (chatGroup.TrackTalk)
                {
                    chatToolBar.SetEnable("InviteOPs", false);
                    chatToolBar.SetEnable("ConveyChat", false);
                    chatToolBar.SetEnable("MedioControl", false);
                    chatToolBar.SetEnable("LockVisitor", false);
                }
                else
                {
                    chatToolBar.SetEnable("InviteOPs", true);
                    chatToolBar.SetEnable("ConveyChat", true);
                    chatToolBar.SetEnable("MedioControl", true);
                    chatToolBar.SetEnable("LockVisitor", true);
                }

                // In video, VideoMediaOn is set and media control stays disabled; for a trace-talk
                // group neither branch runs, so media control stays disabled from above and
                // VideoMediaOn keeps its previous value.
                if (IfMeInCVideoGroup() && !chatGroup.TrackTalk)
                {
                    chatToolBar.VideoMediaOn = true;
                    chatToolBar.SetEnable("MedioControl", false);
                }
                else
                    if (!chatGroup.TrackTalk)
                    {
                        chatToolBar.SetEnable("MedioControl", true);
                        chatToolBar.VideoMediaOn = false;
                    }

                this.changeAudioButtonType();

                // A pending video invite keeps the video button disabled; otherwise it is enabled
                // for normal groups and left disabled for trace-talk.
                if (chatGroup.VideoInvited)
                    chatToolBar.SetEnable("VideoControl", false);
                else if (!chatGroup.TrackTalk)
                    chatToolBar.SetEnable("VideoControl", true);
                #endregion

                #region 如果是来访则查询访客及史记录
                // With a known entry page, visitor details, history and the visitor card are
                // loaded and the chat record view gets the SNID; otherwise the entry page is
                // looked up again and only stored on the group, and if still empty the three
                // visitor panels are cleared.
                if (chatGroup.DependPage != string.Empty)
                {
                    FillVisiterInfos(chatGroup.Snid, chatGroup.DependPage, visiterID);

                    //修产生名片
                    updataVisiterEPinfo(chatGroup);

                    if (chatGroup.Snid != "")
                        this.chatRecordUI.SNID = chatGroup.Snid;

                }
                else
                {
                    chatGroup.DependPage = GetVisiterFROMpage(chatGroup.Snid);

                    if (chatGroup.DependPage == string.Empty)
                    {
                        this.visiterInfoUI.UpdataVisiterInfo(null);
                        this.systemInfoUI.UpdataSystemInfo(null);
                        this.visiterTrackUI.UpdataTrackList(null);
                    }
                }

                #endregion

                #region 当前状态：显示正在输入,具体用户的输入状态显示
                // Logs which users of the group are currently typing.
                this.ReflashStateOfInput(chatGroup);
                #endregion

                #region 打开对话框的背景声音
                // Plays this group's media sound and mutes every other group that has media.
                this.openOrShoutDownGroupSound(chatGroup.GroupId);
                #endregion

                // Restores the unsent input text saved for this group when it was last left.
                this.inputWin.InvokeScript("setContent", chatGroup.ImportTextContent);

                // Input is closed when the socket is neither logging in nor connected; otherwise
                // CloseInput gets whether this tab's label text is non-empty.
                if (HJSession.Instance.SocketState != SocketState.Logging
                && HJSession.Instance.SocketState != SocketState.Connected)
                {
                    CloseInput(false);
                }
                else
                {
                    CloseInput(mTcon1.GetLabels(chatGroup.GroupId).Text != "");
                }
            }
            else
            {
                // On deselect, the editor's current content is read through its script and kept in
                // ImportTextContent so it can be restored when the tab is selected again.
                ChatGroup cg = SelecteChangedObject.Tag as ChatGroup;

                if (cg != null)
                    cg.ImportTextContent = (string)this.inputWin.InvokeScript("getContent");
            }
        }

        #endregion

        #region ihjBusinessControl
        /// <summary>
        /// Stores the decoded typing preview only for a group ID that talkGroup contains; this
        /// method does not update the screen itself.
        /// </summary>
        private void IhjBusinessControl_VisiterInputProView(string groupId, string msg)
        {
            if (talkGroup.ContainsKey(groupId))
            {
                ChatGroup cg = (ChatGroup)talkGroup[groupId];
                if (cg != null)
                    cg.VisiterInputProMsgs = BackTRURstring(msg);
            }
        }

        /// <summary>
        /// 还原转义的HTML字符
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string BackTRURstring(string s)
        {
            // "&amp;" is decoded after the other entities so that an escaped entity such as
            // "&amp;lt;" becomes "&lt;" and is not decoded a second time into "<".
            s = s.Replace("&nbsp;", " ");
            // For example "a&lt;b&gt;" becomes "a<b>".
            s = s.Replace("&lt;", "<");
            s = s.Replace("&gt;", ">");
            s = s.Replace("&amp;", "&");
            s = s.Replace("&quot;", "\"");
            // The literal text "null" is treated as no text and becomes an empty string.
            if (s == "null")
                s = "";
            return s;
        }

        /// <summary>
        /// 改变语音按钮状态
        /// </summary>
        public void changeAudioButtonType()
        {
            // SoundMediaOn follows whether the agent is in the selected group's sound users.
            if (IfMeInCSoundGroup())
                chatToolBar.SoundMediaOn = true;
            else
                chatToolBar.SoundMediaOn = false;
        }

        /// <summary>
        /// 改变多媒体按钮状态
        /// </summary>
        public void changeVideoButtonType()
        {
            // VideoMediaOn follows whether the agent is in the selected group's video users.
            if (IfMeInCVideoGroup())
                chatToolBar.VideoMediaOn = true;
            else
                chatToolBar.VideoMediaOn = false;
        }        

        //判断我自己是否在指定的组中
        private bool IfMeInCSoundGroup(string groupid)
        {
            // When the lookup gives null for the ID, the result is false.
            ChatGroup cg = (ChatGroup)talkGroup[groupid];
            if (cg != null)
                return cg.SoundUsers.ContainsKey(HJSession.Instance.Credential.UserId);
            else
                return false;
        }
        //判断我自己是否在指定的组中
        private bool IfMeInCSoundGroup()
        {
            // This overload checks the selected tab's group.
            return this.IfMeInCSoundGroup(mTcon1.SelectedItemKey);
        }
        //判断我自己是否在指定的组中
        private bool IfMeInCVideoGroup(string groupid)
        {
            // When the lookup gives null for the ID, the result is false.
            ChatGroup cg = (ChatGroup)talkGroup[groupid];
            if (cg != null)
                return cg.VideoUsers.ContainsKey(HJSession.Instance.Credential.UserId);
            else
                return false;
        }
        //判断我自己是否在指定的组中
        private bool IfMeInCVideoGroup()
        {
            // This overload checks the selected tab's group.
            return this.IfMeInCVideoGroup(mTcon1.SelectedItemKey);
        }

        /// <summary>
        /// 更新访客名片信息
        /// </summary>
        /// <param name="cg"></param>
        private void updataVisiterEPinfo(ChatGroup cg)
        {
            // Loads the group's card data into the card panel, then refreshes that panel's visitor
            // information.
            this.visiterEPUI.UpdataVisiterInfoF(cg);
            this.visiterEPUI.updataVisitorInfos();
        }

        private void IhjBusinessControl_VisiterEPaperSubmit(string Snid, string infos, string groupid)
        {
            // Each submission is appended to the group's card history, and the card panel updates
            // only if this group is on screen.
            ChatGroup cg = (ChatGroup)talkGroup[groupid];
            if (cg != null)
            {
                cg.VisiterSMinfoHistroy.Add(infos);

                if (mTcon1.SelectedItemKey == groupid)
                    this.visiterEPUI.UpdataVisiterInfoF(cg);

                // The system line about new card information appears only from the second
                // submission on, so the first card arrives silently.
                if (cg.VisiterSMinfoHistroy.Count > 1)
                    this.SystemSay(cg.GroupId, "访客提交了新的名片信息！");
            }
        }

        //从已拥有的访客信息表里面查找访客的来访页
        private string GetVisiterFROMpage(string snid)
        {
            // First looks for rows of this SNID with a non-empty SearchEngineId, and falls back to
            // any row of the SNID when there is none.
            DataSetVisitPageMonitor.VisitPageMonitorDataTable dt = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor;

            DataRow[] dr;

            dr = dt.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + "= '"
                            + EscapeFilterValue(snid) + "' and " + HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SearchEngineIdColumn.ColumnName + "<>''");

            if (dr.Length <= 0)
            {
                DataRow[] dr1 = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor
                    .Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName
                    + "= '" + EscapeFilterValue(snid) + "'");
                dr = dr1;
            }

            // The first matching row's PageId is returned, or an empty string when the SNID has no
            // rows; e.g. rows p1 without a search engine and p2 with one give p2.
            if (dr.Length > 0)
            {
                DataSetVisitPageMonitor.VisitPageMonitorRow visitPageMonitorRow = (DataSetVisitPageMonitor.VisitPageMonitorRow)dr[0];
                return visitPageMonitorRow.PageId;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// 转义筛选表达式中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // Doubling a single quote is how a DataTable filter escapes it inside a string
            // literal; null becomes empty so the filter still parses.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 填充访客资料
        /// </summary>
        /// <param name="snid"></param>
        /// <param name="pageid"></param>
        /// <param name="pageid2"></param>
        void FillVisiterInfos(string snid, string pageid, string pageid2)
        {
            #region 基本信息
            // Lookups are tried in order, live table by SNID and page, history table by SNID and
            // page, the live table again, then history by SNID alone; the first non-null row is
            // used.
            DataSetVisitPageMonitor.VisitPageMonitorRow vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(snid, pageid);

            if (vpmr == null)
                vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor, snid, pageid);//当前以历史表优先

            if (vpmr == null)
                vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(snid, pageid);//如果历史表中没有 即请求实时表中该访客有没单进访；客服主动发起的对话

            if (vpmr == null)
                vpmr = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor, snid);

            if (vpmr != null)
            {
                // A found row fills the visitor and system info panels, and the visit track is
                // always taken from the history table by SNID; with no row all three panels are
                // cleared.
                visiterInfoUI.UpdataVisiterInfo(vpmr);
                systemInfoUI.UpdataSystemInfo(vpmr);
                #endregion

                #region 访问轨迹
                DataRow[] vpmrF = FunctionUtility.Instance.GetVpmrFLVPMs(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor, snid);
                visiterTrackUI.UpdataTrackList(vpmrF);
                #endregion
            }
            else
            {
                visiterInfoUI.UpdataVisiterInfo(null);
                systemInfoUI.UpdataSystemInfo(null);
                visiterTrackUI.UpdataTrackList(null);
            }
        }

        /// <summary>
        /// 当前组显示的用户的状态
        /// </summary>
        /// <param name="cg"></param>
        private void ReflashStateOfInput(ChatGroup cg)
        {
            // Only logs the IDs in inputingUsers, each followed by a comma, e.g. "u1,u2,"; nothing
            // on screen changes here.
            string[] inputUsers = (string[])cg.inputingUsers.ToArray(typeof(string));
            string str = "";
            for (int i = 0; i < inputUsers.Length; i++)
            {
                str += inputUsers[i] + ",";
            }
            Loghelp.trace("组[" + cg.GroupId + "]正在输入的用户ID：" + str);
        }
        /// <summary>
        /// 打开或关闭组中的声音
        /// </summary>
        /// <param name="groupid"></param>
        private void openOrShoutDownGroupSound(string groupid)
        {
            // Only groups whose media Flash is initialised are touched: the given group gets
            // "playgroups" and every other one gets "shutgroups".
            foreach (ChatGroup chatGroup in talkGroup.Values)
            {
                if (chatGroup.CUI.MediumInited)
                {
                    if (chatGroup.GroupId == groupid)
                    {
                        chatGroup.CUI.Fcom2.InvokeMethod("flashFun", new string[] { "playgroups" });
                    }
                    else
                    {
                        chatGroup.CUI.Fcom2.InvokeMethod("flashFun", new string[] { "shutgroups" });
                    }
                }
            }
        }

        #endregion

        #region 展示消息输入框的字体

        /// <summary>
        /// 初始化输入框的字体
        /// </summary>
        private void ImputWin_InitFont()
        {
            // The saved font is a comma-separated string for the current user: 0 family, 1 italic,
            // 2 bold, 3 size, 4 underline, 5 colour hex without '#', 6 strikeout; a flag counts
            // only when it is exactly "True".
            string currFontFromSv = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJSession.Instance.Credential.UserId).CurrFont;

            if (currFontFromSv != null && currFontFromSv != "")
            {
                Font newFond = null;
                string currfont = currFontFromSv;
                string[] currvalue = currfont.Split(',');
                // Example: "SimSun,False,True,12,False,000000,False" gives bold 12-point SimSun
                // with colour #000000.
                float currsize = float.Parse(currvalue[3]);

                FontStyle currstyle = 0;

                if (currvalue[1] == "True")
                    currstyle = currstyle | FontStyle.Italic;

                if (currvalue[2] == "True")
                    currstyle = currstyle | FontStyle.Bold;

                if (currvalue[4] == "True")
                    currstyle = currstyle | FontStyle.Underline;

                if (currvalue[6] == "True")
                    currstyle = currstyle | FontStyle.Strikeout;

                newFond = new Font(currvalue[0], currsize, currstyle);

                // Underline and strikeout map to CSS text-decoration values joined by a space,
                // e.g. both set gives "underline line-through".
                string desorate = string.Empty;
                if (newFond.Underline)
                    desorate += "underline";
                if (newFond.Strikeout)
                {
                    if (desorate != string.Empty)
                        desorate += " ";
                    desorate += "line-through";
                }

                // The Font is kept in inputFont and each part is pushed to the HTML input editor
                // through its script functions.
                this.inputFont = newFond;
                this.inputWin.InvokeScript("setFontFamily", this.inputFont.FontFamily.Name);
                this.inputWin.InvokeScript("setFontStyle", this.inputFont.Italic ? "italic" : "");
                this.inputWin.InvokeScript("setFontWeight", this.inputFont.Bold ? "bold" : "");
                this.inputWin.InvokeScript("setFontSize", this.inputFont.Size.ToString());
                this.inputWin.InvokeScript("setTextDecoration", desorate);

                string foreColor = currvalue[5];

                this.inputWin.InvokeScript("setColor", "#" + foreColor);
            }
        }
        #endregion

        #region 离开组
        /// <summary>
        /// 离开组
        /// </summary>
        /// <param name="groupid"></param>
        private void LeftGroup(string groupid)
        {
            // A null ID or a group not in talkGroup does nothing.
            if (groupid != null)
            {
                ChatGroup cg = (ChatGroup)talkGroup[groupid];

                if (cg != null)
                {
                    // A normal group sends command 9106 with the group ID; a trace-talk group
                    // sends 9116 with the group ID and "1".
                    if (!cg.TrackTalk)
                    {
                        HJCommon.Communication.MsgPack mp = new HJCommon.Communication.MsgPack();
                        mp.commandCode = "9106";
                        mp.commandArgs = new string[1];
                        mp.commandArgs[0] = groupid;

                        HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));

                        // In both cases the group is removed locally and its ID dropped from the
                        // session's ChatGroupIDs.
                        removeGroup(groupid);
                        HJSession.Instance.ChatGroupIDs.Remove(groupid);
                    }
                    else
                    {
                        HJCommon.Communication.MsgPack mp = new HJCommon.Communication.MsgPack();
                        mp.commandCode = "9116";
                        mp.commandArgs = new string[2];
                        mp.commandArgs[0] = groupid;
                        mp.commandArgs[1] = "1";

                        HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));

                        removeGroup(groupid);
                        HJSession.Instance.ChatGroupIDs.Remove(groupid);
                    }
                }
            }
        }
        #endregion

        #region 创建一个聊天组
        /// <summary>
        /// 创建一个聊天组
        /// </summary>
        /// <param name="groupId">组ID</param>
        /// <param name="snid">拜访者当前会话ID</param>
        /// <param name="userId">用户ID列表</param>
        /// <param name="userName">用户名列表</param>
        /// <param name="SoundUserIds">在语音对话中的用户ID，包括当前登录的用户</param>
        /// <param name="talkHistory">聊天历史</param>
        /// <param name="TrackTalk">表明这个聊天对话是否是访问追踪聊天</param>
        private void IhjBusinessControl_InitChatGroup(string groupId, string snid,
            string[] userId, string[] userName, string[] SoundUserIds, string[] talkHistory,
            bool TrackTalk)
        {
            // fontinitok makes the saved font apply only on the first group creation; it is
            // cleared right after.
            if (fontinitok)
            {
                this.ImputWin_InitFont();
                fontinitok = false;
            }

            // When a group with this ID already exists, the new ChatGroup starts with an empty
            // history.
            if (talkGroup.ContainsKey(groupId))
                talkHistory = new string[] { };

            ChatGroup cg = new ChatGroup(groupId, talkHistory, snid);

            cg.TrackTalk = TrackTalk;

            string opUid = "";

            // userId and userName are parallel arrays; a name with "~" is split into name and work
            // number, e.g. "abc~1001" gives "abc" and "1001", and that ID becomes opUid, the last
            // such one winning.
            for (int i = 0; i < userId.Length; i++)
            {
                if (userName[i].IndexOf("~") != -1)
                {
                    string[] temps = userName[i].Split('~');
                    string name = temps[0];
                    string worknum = "";
                    if (temps.Length > 1)
                        worknum = temps[1];

                    cg.addUser(userId[i], name, worknum);
                    opUid = userId[i];
                }
                else
                    cg.addUser(userId[i], userName[i]);
            }
            // An SNID of "-1" means no visitor session, so no entry page or Snid is set.
            if (snid != "-1")
            {
                cg.DependPage = GetVisiterFROMpage(snid);
                cg.Snid = snid;
            }

            // Adds the sound users sent with the group; per the parameter note these include the
            // current user.
            for (int i = 0; i < SoundUserIds.Length; i++)
            {
                cg.addSoundUser(SoundUserIds[i]);
            }



            // addGroup refuses duplicates, and on refusal this method returns before Flash setup,
            // greeting and focus; if the new group is the selected tab the selection handler draws
            // it.
            if (addGroup(cg, !TrackTalk))
            {
                if (mTcon1.SelectedItemKey == groupId)
                    mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(groupId), true);
            }
            else
                return;

            cg.CUI.OnInitOk(showWin);

            if (!TrackTalk)
            {
                // For normal groups a greeting from getHelloByeMsg(true) is sent, wrapped in a
                // fixed 12px SimSun black span, when one exists and MovePrompt is on.
                string helloMsg = this.getHelloByeMsg(true);
                if (helloMsg != null && HJSession.Instance.MovePrompt)
                {
                    string toSend = "<span style='font-family:SIMSUN; font-style:normal; font-size:12px; text-decoration:; font-weight:normal; color:#000000;'>"
                                        + helloMsg + "</span>";
                    this.sendMsg(groupId, toSend, true);
                }
                // When an operator with a work number was found, command 9300 is sent with the
                // SNID, that operator's ID, "4", the current user ID and getEPofOperator's value.
                if (opUid != "")
                {
                    string needEP = this.getEPofOperator();
                    HJCommon.Communication.MsgPack mp = new HJCommon.Communication.MsgPack();
                    mp.commandCode = "9300";

                    mp.commandArgs = new string[5];
                    mp.commandArgs[0] = snid;
                    mp.commandArgs[1] = opUid;
                    mp.commandArgs[2] = "4";
                    mp.commandArgs[3] = HJSession.Instance.Credential.UserId;
                    mp.commandArgs[4] = needEP;

                    HJCommon.Helper.CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mp.toStringPack(HJCommon.Helper.CommunicationHelper.IXmlParse));
                }
            }

            // Puts the caret in the HTML input editor.
            this.inputWin.InvokeScript("focusMe");
        }
        #endregion

        /// <summary>
        /// 添加群
        /// </summary>
        /// <param name="cg"></param>
        /// <param name="enterF"></param>
        /// <returns></returns>
        public bool addGroup(ChatGroup cg, bool enterF)
        {
            // After adding, a minimized or unfocused window gets focus and flashes through
            // FlashWindow; a refused group is logged as a duplicate and false is returned.
            if (this.checkCanAddGroup(cg))
            {
                this.addGroup(cg);

                if (WindowState == FormWindowState.Minimized || !this.Focused)
                {
                    this.Focus();
                    this.inputWin.Focus();
                    APIFunctions.FlashWindow(this.Handle, true);
                }

                return true;
            }
            else
            {
                Loghelp.trace("错误：重复添加已有的组[" + cg.GroupId + "]");
                return false;
            }

        }

        /// <summary>
        /// 判断是否可以添加新的聊天组
        /// </summary>
        /// <param name="toAdd"></param>
        /// <returns></returns>
        private bool checkCanAddGroup(ChatGroup toAdd)
        {
            // A new ID is always allowed; an existing ID is allowed only when the new group is a
            // normal chat and the stored one is trace-talk, and every other duplicate is refused.
            if (talkGroup.ContainsKey(toAdd.GroupId))
            {
                if (!toAdd.TrackTalk && ((ChatGroup)talkGroup[toAdd.GroupId]).TrackTalk)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
        #endregion

        #endregion
    }
}

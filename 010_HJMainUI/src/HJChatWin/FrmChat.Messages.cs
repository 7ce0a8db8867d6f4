/*
 * Handles the chat window's message traffic. This covers incoming server events for voice and
 * video chat, chat text, file and page pushes, renames and typing state, plus the toolbar and
 * button handlers that compose outgoing messages. Each outgoing packet is a MsgPack with a command
 * code and a positional argument array, sent through CommunicationHelper.IXmlParse to the
 * session's server key. Handlers look up the ChatGroup for a group id in talkGroup and drive its
 * ChatUI, whose Fcom2 bridge receives commands through the "flashFun" method. Text is shown
 * through appendWord or SystemSay, and when the affected group is the selected tab it is redrawn
 * by calling mTcon1_SelectedChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Web;
using Infragistics.Win;
using HJCommon.Helper;
using HJCommon;
using HJCommon.DataAccess;
using Resource;
using Resource.CalmeVan;
using HJCommon.Communication;
using System.Collections;
using HJMainUI;

namespace HJMainUI.HJChatWin
{
    /// <summary>
    /// 聊天窗口
    /// </summary>
    public partial class FrmChat : HJFormbase
    {
        #region 访客语音
        /// <summary>
        /// Sets up a group's voice session from the server's member list. Every id in userids is
        /// added as a sound user. Only if the local user is among them is the media tab built, the
        /// Flash side given the room and the audio controls enabled; otherwise the message is only
        /// logged.
        /// </summary>
        void IhjBusinessControl_InitAudioChatGroup(string groupid, string roomId, string[] userids)
        {
            ChatGroup cg = (ChatGroup)this.talkGroup[groupid];
            // When the event is for a group other than the selected one, the selected tab is
            // redrawn before any state changes and before the null check below.
            if (groupid != this.mTcon1.SelectedItemKey)
                mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(mTcon1.SelectedItemKey), true);

            if (cg == null)
                return;

            // Members are added before the membership test, so IfMeInCSoundGroup can see the local
            // user if the list contains it.
            for (int i = 0; i < userids.Length; i++)
            {
                cg.addSoundUser(userids[i]);
            }
            if (IfMeInCSoundGroup(groupid))
            {
                InitTabOfMedia(cg);
                // The room id reaches the Flash side through "setroom" before the local user is
                // registered as a sound user on the next line.
                cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "setroom", roomId });
                cg.AddInToSoundUsers();
                //开启语音按钮
                changeAudioButtonType();

                // AudioInvited is cleared before the redraw, so the tab is drawn with the flag
                // already reset.
                cg.AudioInvited = false;

                if (groupid == this.mTcon1.SelectedItemKey)
                    mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(mTcon1.SelectedItemKey), true);

                // The settings view is turned on only on the member path; the log-only branch
                // leaves the UI untouched.
                cg.CUI.ShowSetting = true;
            }
            else
            {
                LogHelp.Loghelp.trace("语音组初始化消息不正确！[自己并不在语音组中]");
            }
        }

        /// <summary>
        /// Applies a join or leave notice for one user in a voice group. Command "1" removes the
        /// user; any other value takes the add branch. A leave for a user who is not in SoundUsers
        /// passes neither test and is ignored, while a "0" join is always processed. For example,
        /// command "1" for an id not in SoundUsers changes nothing and shows no notice.
        /// </summary>
        void IhjBusinessControl_EnterOrOutAudioChat(string groupid, string command, string userid)
        {
            ChatGroup cg = (ChatGroup)this.talkGroup[groupid];
            if (cg == null) return;
            string username = ((ChatUserInfo)cg.Users[userid]).userName;
            if (cg.SoundUsers.ContainsKey(userid) || command == "0")
            {
                if (command == "1")
                {
                    cg.delSoundUser(userid);
                    SystemSay(groupid, "[" + username + "]退出语音对话.");
                }
                else
                {
                    cg.addSoundUser(userid);
                    SystemSay(groupid, "[" + username + "]加入语音对话.");
                }
                // When the local user is in the voice group, a join re-registers the local user in
                // the sound list, while a leave only tells the Flash side to drop that user. The
                // else binds to the inner test on command.
                if (IfMeInCSoundGroup(groupid))
                    if (command == "0")
                        cg.AddInToSoundUsers();//把自己添加到SOUND用户列表中
                    else
                        //在flashComm中加入消息，并不是核心层的SoundUsers
                        cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "deluser", userid });
                // The redraw runs only when this group is the visible tab; other tabs pick up the
                // change when they are next selected.
                if (groupid == this.mTcon1.SelectedItemKey)
                    mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(mTcon1.SelectedItemKey), true);
            }
        }
        #endregion

        #region 访客视频
        /// <summary>
        /// Handles an incoming video invitation, and the Flash side hears of it first. If
        /// VInvitingId is non-empty, an invitation is already in progress: one from the same
        /// inviter is accepted at once with the room id Flash reports, and one from anyone else is
        /// rejected. With none pending, the group's tab is selected and a modal dialog asks the
        /// user, and the answer is sent back through AorDtheVInvite.
        /// </summary>
        void IhjBusinessControl_VideoInviteMsgComing(string groupid, string roomid, string fromId, string toId)
        {
            ChatGroup cg = (ChatGroup)this.talkGroup[groupid];
            if (cg == null) return;

            InitTabOfMedia(cg);
            cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "ReceiveVideoInvite", fromId, roomid });
            // DoEvents processes pending window messages before the branch that may open a modal
            // dialog.
            System.Windows.Forms.Application.DoEvents();
            //如果已经有邀请正在进行
            if (cg.VInvitingId != "")
                if (fromId == cg.VInvitingId)//和前面的邀请人相同
                {
                    //改变房间号
                    object GetR = cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "SetVRoom", "" }).Data;
                    if (GetR != null)
                        roomid = ((flashCommunication.Parameter[])GetR)[0].Data.ToString();
                    AorDtheVInvite(true, cg, roomid, fromId);
                }
                else//和前面邀请人不相同，回复为拒绝
                    AorDtheVInvite(false, cg, roomid, fromId);
            else
            {
                // The inviting group's tab is made current before the dialog opens.
                this.mTcon1.SelectedItemKey = groupid;
                InviteDLforVChat idlgVc = new InviteDLforVChat(cg, fromId);
                idlgVc.ShowDialog();
                // Resout is true when the user accepted in the dialog.
                if (idlgVc.Resout)
                {
                    AorDtheVInvite(true, cg, roomid, fromId);
                    // Both the inviter and the local user are recorded as video users, as
                    // VideoInviteResoultMsg does when the other side accepts.
                    cg.addVideoUser(fromId);
                    cg.addVideoUser(HJSession.Instance.Credential.UserId);
                    //如果是在当前显示的tabpage上，即时更新界面状态
                    if (this.mTcon1.SelectedItemKey == groupid)
                    {
                        // The video toolbar control is enabled only when this group is still the
                        // selected tab after the dialog closes.
                        this.chatToolBar.SetEnable("VideoControl", true);
                        mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(groupid), true);
                    }
                }
                else AorDtheVInvite(false, cg, roomid, fromId);
            }
        }

        /// <summary>
        /// Sends the answer to a video invitation and mirrors it in the local Flash view. The
        /// arguments are group id, room id, own user id, inviter id and a state string. On
        /// acceptance the state is the camera state, with "ok" rewritten to "agree" and any other
        /// value passed on unchanged. On refusal it is "reject". Both branches share the send on
        /// the last line.
        /// </summary>
        void AorDtheVInvite(bool r, ChatGroup cg, string roomid, string toId)
        {
            MsgPack newMsg = new MsgPack();
            newMsg.commandCode = "9319";

            if (r)//如果是同意
            {
                // Example: GetCameraState "ok" is sent as "agree"; a different camera state string
                // goes out as it is, both to the server and to the Flash "AgreeGuestVideo" call.
                string RC = cg.GetCameraState;
                if (RC == "ok") RC = "agree";
                //向服务器发送信息
                newMsg.commandArgs = new string[]{cg.GroupId, 
                                                        roomid, 
                                                        HJSession.Instance.Credential.UserId,
                                                        toId,
                                                        RC};

                System.Windows.Forms.Application.DoEvents();
                //调用本地的FLASH
                cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "AgreeGuestVideo", toId, RC });
            }
            else
            {
                newMsg.commandArgs = new string[]{cg.GroupId, 
                                                        roomid, 
                                                        HJSession.Instance.Credential.UserId,
                                                        toId,
                                                        "reject"};
                cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "RejectGuestVideo", toId });
            }
            // The destination is the string form of the session's ServerKey, as in every send in
            // this file.
            CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), newMsg.toStringPack(CommunicationHelper.IXmlParse));
        }

        /// <summary>
        /// Handles the other party's answer to an invitation the local user sent. The outgoing
        /// invitation is stopped whatever the answer. Any state other than "reject" counts as
        /// acceptance: both users become video users and a notice is shown.
        /// </summary>
        void IhjBusinessControl_VideoInviteResoultMsg(string groupid, string roomid, string fromId, string toId, string state)
        {
            ChatGroup cg = (ChatGroup)this.talkGroup[groupid];
            if (cg != null)
            {
                cg.stopInviteVideoChat();
                cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "ReplayFromGuest", fromId, state });
                if (state != "reject")
                {
                    cg.addVideoUser(fromId);
                    cg.addVideoUser(HJSession.Instance.Credential.UserId);
                    if (this.mTcon1.SelectedItemKey == groupid)
                    {
                        // VideoInvited is cleared only when this group is the selected tab, just
                        // before its redraw.
                        cg.VideoInvited = false;
                        mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(groupid), true);
                    }
                    SystemSay(cg.GroupId, "对方同意了你的视频对话请求.");
                }
                else
                    SystemSay(cg.GroupId, "对方拒绝了您的视频对话请求.");
            }
        }

        /// <summary>
        /// When the other side leaves video, Flash is told, and both that user and the local user
        /// are removed from the group's video users.
        /// </summary>
        void IhjBusinessControl_ExitVideoChat(string groupid, string fromId)
        {
            ChatGroup cg = (ChatGroup)this.talkGroup[groupid];
            if (cg != null)
            {
                cg.CUI.Fcom2.InvokeMethod("flashFun", new object[] { "ReceiveVideoClose", fromId });
                cg.delVideoUser(fromId);
                cg.delVideoUser(HJSession.Instance.Credential.UserId);
                if (this.mTcon1.SelectedItemKey == groupid)
                    mTcon1_SelectedChanged(mTcon1, mTcon1.GetLabels(groupid), true);
                SystemSay(groupid, "对方已经退出视频对话。");
            }
        }
        #endregion

        #region 发送消息
        /// <summary>
        /// 发送文本至浏览器
        /// </summary>
        private void sendMsg()
        {
            // A null message makes the overload read from the input box for the selected tab's
            // group.
            sendMsg(this.mTcon1.SelectedItemKey, null);
        }
        /// <summary>
        /// 发送文本
        /// </summary>
        /// <param name="groupId">目标群</param>
        /// <param name="msgs">要发送的消息</param>
        private void sendMsg(string groupId, string msgs, bool justAll)
        {
            // Sends either explicit text or the input box content. With msgs null the input box is
            // read, and this is refused in monitored groups (TrackTalk). Passing text skips both
            // the input box and the monitoring check. justAll forces a broadcast. The packet
            // carries group, chat type, sender, recipient and UTF-8 URL-encoded text, and the same
            // message is then shown locally through the receive handler.
            ChatGroup g = (ChatGroup)this.talkGroup[groupId];

            if (msgs == null && g.TrackTalk)
            {
                SystemSay(groupId, Resource.CalmeVan.HJResourceManager.Instance.GetString("SWarningForChatInMonitor"));
                return;
            }
            string strSendMsg = "";
            if (msgs == null)
            {
                string temp = string.Empty;
                try
                {
                    // getContent reads the text for the length check; the text is only taken and
                    // cleared by getAndClearMsg once the check passes.
                    temp = (string)inputWin.InvokeScript("getContent");
                }
                catch (Exception)
                {
#pragma warning disable CS0618 // 类型或成员已过时
                    // If the page script fails, the input page is reloaded from the 2.html
                    // resource, its mouse-down handler and display flags are applied again, and
                    // the send is abandoned after telling the user.
                    inputWin.DocumentText = HJResourceManager.Instance.GetFileString("2.html");
#pragma warning restore CS0618 // 类型或成员已过时
                    inputWin.DocumentMouseDown += new HJControls.HJWebbrowser.DocumentMouseDownHandler(inputWin_DocumentMouseDown);
                    inputWin.IsScroll = false;
                    inputWin.Is3DBorder = false;
                    MsgBoxHelper.ShowInformation("你的输入的内容系统不能处理!");
                    return;
                }
                // Only text length is limited here: 3500 characters pass and 3501 are rejected,
                // with the content left in the box.
                if (temp.Length > 3500)
                {
                    MsgBoxHelper.ShowInformation("无法输入超长的内容!");
                    return;
                }
                else
                {
                    try
                    {
                        strSendMsg = (string)inputWin.InvokeScript("getAndClearMsg");
                    }
                    catch (Exception)
                    {
#pragma warning disable CS0618 // 类型或成员已过时
                        inputWin.DocumentText = HJResourceManager.Instance.GetFileString("2.html");
#pragma warning restore CS0618 // 类型或成员已过时
                        inputWin.DocumentMouseDown += new HJControls.HJWebbrowser.DocumentMouseDownHandler(inputWin_DocumentMouseDown);
                        inputWin.IsScroll = false;
                        inputWin.Is3DBorder = false;
                        MsgBoxHelper.ShowInformation("你的输入的内容系统不能处理!");
                        return;
                    }
                }
                // ImportTextContent is cleared only on the input box path, not when explicit text
                // is sent.
                g.ImportTextContent = "";
            }
            else
            {
                strSendMsg = msgs;
            }
            // Empty or null text, such as an empty input box, sends nothing and shows nothing.
            if (strSendMsg != "" && strSendMsg != null)
            {
                MsgPack mypack = new MsgPack();
                // The recipient comes from the sendToSelect combo's selected item.
                ChatUserInfo user = (ChatUserInfo)sendToSelect.SelectedItem.DataValue;
                if (user == null)
                {
                    // With no selected user, only a justAll send continues.
                    if (!justAll) return;
                }


                // Chat type "1" is a private message to the selected user; "0" goes to everyone
                // with toid "-1". Example: with justAll false and a selected entry whose userId is
                // "-1", chattype becomes "0" and toid "-1".
                string chattype = "1";
                if (justAll || user.userId == "-1")
                    chattype = "0";
                string formid = HJSession.Instance.Credential.UserId;
                string toid = "";
                toid = chattype == "1" ? user.userId : "-1";

                mypack.commandCode = "9105";
                mypack.commandArgs = new string[]{groupId,
                                                       chattype,
                                                       formid,
                                                       toid,
                                                       HttpUtility.UrlEncode(strSendMsg,Encoding.UTF8)//UrlEncode
                                                       };
                // The message goes to the server first and is then echoed locally.
                CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), mypack.toStringPack(CommunicationHelper.IXmlParse));

                // The local copy is URL-encoded with the UTF-8 default of
                // HttpUtility.UrlEncode(string) and decoded again in
                // IhjBusinessControl_ReceiveChatMsgs, so it is displayed the same way as an
                // incoming message.
                IhjBusinessControl_ReceiveChatMsgs(groupId, chattype, formid, toid,
                    System.Web.HttpUtility.UrlEncode(strSendMsg));
            }
        }
        /// <summary>
        /// The two-argument form never forces a broadcast; the target still comes from
        /// sendToSelect.
        /// </summary>
        private void sendMsg(string groupId, string msgs)
        {
            sendMsg(groupId, msgs, false);
        }

        /// <summary>
        /// Appends a system notice to a group's chat: the current time and a header in red, the
        /// message in a black span, then a line break followed by four non-breaking spaces. Msg is
        /// inserted as HTML without encoding, so it may carry markup such as links; callers in this
        /// file encode user-supplied parts themselves. The group's tab label then flashes.
        /// </summary>
        public void SystemSay(string groupId, string Msg)
        {

            ChatUI cui = ((Control)mTcon1.GetPanels(groupId)).Controls[0] as ChatUI;

            string str = " <font color='#ff3300' style='font-size:12px'>" + DateTime.Now.ToLongTimeString() + "系统提示:<br>    <span style='font-size:12px;color:#000000;'>" + Msg + "</span>";
            str += "<br>&nbsp;&nbsp;&nbsp;&nbsp;";
            appendWord(groupId, str);
            mTcon1.FlashLabel(groupId);

        }
        #endregion

        #region 会话事件
        /// <summary>
        /// 会话发送按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendButton_Click(object sender, EventArgs e)
        {
            // Sends the selected tab's input box content.
            sendMsg();
        }
        /// <summary>
        /// 接收到对话消息
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="chatType"></param>
        /// <param name="formId"></param>
        /// <param name="toId"></param>
        /// <param name="text"></param>
        private void IhjBusinessControl_ReceiveChatMsgs(string groupId, string chatType, string formId, string toId, string text)
        {
            // Formats and shows one chat line. Messages for an unknown group or from a sender not
            // in the group's Users are dropped. The header is the time, the sender's name, an
            // HTML-encoded userName2 in brackets when non-empty, and a whisper marker when
            // chatType is "1". Incoming messages from others may then play a notification sound.
            if (talkGroup.ContainsKey(groupId) == false)
                return;
            ChatGroup cg = ((ChatGroup)talkGroup[groupId]);
            ChatUI cui = cg.CUI;
            string userName = "";
            string userName2 = null;
            if (talkGroup.ContainsKey(groupId) == false)
                return;
            cg = ((ChatGroup)talkGroup[groupId]);
            if (cg.Users[formId] == null)
                return;
            ChatUserInfo user = (ChatUserInfo)cg.Users[formId];
            userName = user.userName;
            //姓名后面添加（用户的问题说明）
            if (user.userName2 != null)
                userName2 = user.userName2;

            string sendMsg = DateTime.Now.ToLongTimeString()
                + " " + userName
                + (userName2 == null || userName2 == "" ? "" : "[" + HttpUtility.HtmlEncode(userName2) + "]")
                + (chatType == "1" ? " 悄悄" : " ")
                + "说:";
            // For sender ids containing "page" in any letter case, the decoded text is
            // HTML-encoded and shown as plain text. For other senders the decoded text is inserted
            // as HTML, so markup from the input box or the farewell span is rendered.
            if (formId.ToLower().IndexOf("page") != -1)
            {
                sendMsg = "<span style='font-size:12px;color:#666666;'>" + sendMsg + "</span><br>";
                sendMsg += HttpUtility.HtmlEncode(HttpUtility.UrlDecode(text));
            }
            else
            {
                sendMsg = "<span style='font-size:12px;color:#666666;'>" + sendMsg + "</span><br>";
                sendMsg += HttpUtility.UrlDecode(text);
            }

            appendWord(cg.GroupId, sendMsg);

            //播放消息的提示语音
            if (formId != HJSession.Instance.Credential.UserId)
            {
                DataSetPersonalSettings.PersonalSoundDataTable pTable =
                    DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound;
                // Finds the local user's sound setting of type '3'. If there is none, the rows
                // with user id '0' serve as the default, and only the first matching row is used.
                DataRow[] rows = pTable.Select(DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.SoundTypeColumn.ColumnName + " = '3' and " +
                    DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.UserIdColumn.ColumnName + " = '" + HJSession.Instance.Credential.UserId + "'");
                DataRow[] rows2 = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.Select(
                    DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.SoundTypeColumn.ColumnName + " = '3' and " +
                    DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.UserIdColumn.ColumnName + " = '0'");
                if (rows.Length <= 0)
                    rows = rows2;
                if (rows.Length > 0)
                {
                    DataSetPersonalSettings.PersonalSoundRow row = rows[0] as DataSetPersonalSettings.PersonalSoundRow;
                    // IsShow "1" enables both the tab flash (only when the group is not the
                    // selected tab) and playing the row's sound file.
                    if (row.IsShow == "1" && this.mTcon1.SelectedItemKey != groupId)
                        mTcon1.FlashLabel(groupId);
                    if (row.IsShow == "1")
                        BusinessHelper.BusinessHelperInstance.IhjBusinessControl.PlaySoundFile(row.SoundPath);
                }

            }
        }

        /// <summary>
        /// 字体控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportFont_Click(object sender, EventArgs e)
        {

            // The FontDialog is created on first use and reused on later clicks.
            if (fd == null)
                fd = new FontDialog();

            // The dialog opens with the current input font; the color choice is shown, and the
            // Apply button is hidden so only OK applies changes.
            fd.Font = inputFont;
            fd.ShowApply = false;
            fd.ShowColor = true;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                inputFont = fd.Font;

                // Each font attribute is applied to the input page through its own script call.
                inputWin.InvokeScript("setFontFamily",
                    new object[] { fd.Font.FontFamily.Name });
                inputWin.InvokeScript("setFontStyle",
                    new object[] { fd.Font.Italic ? "italic" : "" });
                inputWin.InvokeScript("setFontWeight",
                    new object[] { fd.Font.Bold ? "bold" : "" });
                inputWin.InvokeScript("setFontSize",
                    new object[] { fd.Font.Size.ToString() });
                // Builds the CSS text-decoration value: underline alone gives "underline", both
                // give "underline line-through", and neither gives an empty string.
                string des = string.Empty;
                if (fd.Font.Underline)
                    des += "underline";
                if (fd.Font.Strikeout)
                {
                    if (des != string.Empty)
                        des += " ";
                    des += "line-through";
                }
                inputWin.InvokeScript("setTextDecoration",
                    new object[] { des });
                // ToArgb returns 0xAARRGGBB, which is negative for an opaque color, so base 16
                // gives eight hex digits and Substring(2) drops the alpha pair. Example: red gives
                // "ffff0000", which becomes "#ff0000".
                inputWin.InvokeScript("setColor", new object[] { "#" + Convert.ToString(fd.Color.ToArgb(), 16).Substring(2) });

                // Saved font format: family, italic, bold, size, underline, hex color and
                // strikeout, each followed by a comma. Example:
                // "Arial,False,True,9,False,ff0000,False,".
                string[] strs = new string[]{fd.Font.FontFamily.Name,fd.Font.Italic.ToString(),
                fd.Font.Bold.ToString(),fd.Font.Size.ToString(),fd.Font.Underline.ToString(),
                        Convert.ToString(fd.Color.ToArgb(), 16).Substring(2),
                        fd.Font.Strikeout.ToString()};
                string s = "";
                for (int i = 0; i < strs.Length; i++)
                {
                    s += strs[i];
                    s += ",";
                }
                // The string is stored on the current user's PersonalNormal row and saved to the
                // local settings at once.
                DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJSession.Instance.Credential.UserId).CurrFont = s;
                DataAccessHelper.Instance.AccessCenter.SaveLocalPersonalSettings();

            }

        }

        /// <summary>
        /// 为输入框增加表情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportFace_Click(object sender, EventArgs e)
        {
            // Toggles the emoticon panel. When it opens, its top is the button's top plus the
            // group box's top minus the panel's height, so its bottom edge lines up with the
            // button's top in form coordinates.
            if (face.Visible == false)
            {
                face.Top = this.ImportFace.Top + this.groupbox_chatwrite.Top - face.Height;
                face.Left = this.ImportFace.Bounds.X + this.groupbox_chatwrite.Left;
                face.Visible = true;
            }
            else
            {
                face.Visible = false;
            }
        }

        /// <summary>
        /// 超链接函数，向输入框插入链接代码或发送超链接消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportLink_Click(object sender, EventArgs e)
        {
            // The link dialog yields two separate results, and both can be handled in one click.
            // InsertUrl is written into the input box as an anchor. SendUrl is pushed to the whole
            // group as a page unless the group is monitored.
            LinkWin lwin = new LinkWin();
            string linkStr = "";
            lwin.ShowDialog();
            lwin.Dispose();
            if (lwin.InsertUrl != "")
            {
                if (lwin.InsertUrl.ToLower().IndexOf("http://") != -1)
                {
                    linkStr = "<a href='" + lwin.InsertUrl + "' target=\"_blank\">" + lwin.InsertUrl + "</a>";
                }
                else
                {
                    linkStr = "<a href='http://" + lwin.InsertUrl + "' target=\"_blank\">" + lwin.InsertUrl + "</a>";
                }
                this.inputWin.InvokeScript("writeMsg", new object[] { linkStr });
            }
            if (lwin.SendUrl != "")
            {
                if (((ChatGroup)talkGroup[this.mTcon1.SelectedItemKey]).TrackTalk == false)
                {
                    if (lwin.SendUrl.ToLower().IndexOf("http://") != -1)
                        linkStr = lwin.SendUrl;
                    else
                        linkStr = "http://" + lwin.SendUrl;
                    // The push packet carries the group, "1", the own user id, "-1" and the
                    // URL-encoded link. A local notice with a clickable link follows.
                    MsgPack newMsg = new MsgPack();
                    newMsg.commandCode = "9107";
                    newMsg.commandArgs = new string[]{mTcon1.SelectedItemKey, 
                                                        "1", 
                                                        HJSession.Instance.Credential.UserId,
                                                        "-1",
                                                        HttpUtility.UrlEncode(linkStr)};
                    CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), newMsg.toStringPack(CommunicationHelper.IXmlParse));

                    SystemSay(mTcon1.SelectedItemKey, "您给组内成员推送了一个<a href='" + linkStr + "' style='color:#ff9c00'>网页</a>.");
                }
                else
                {
                    SystemSay(mTcon1.SelectedItemKey, "监控中不允许推送网页。");
                }
            }
        }
        #endregion

        #region 一些其他操作按钮

        /// <summary>
        /// 选择传送文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportFile_Click(object sender, EventArgs e)
        {
            // The transfer picker opens only for groups that are not monitored; monitored groups
            // get a warning. With no group for the selected tab nothing happens.
            ChatGroup cg = (ChatGroup)(talkGroup[mTcon1.SelectedItemKey]);
            if (cg != null)
            {
                if (!cg.TrackTalk)
                    //选择传送方式：文件希还是数据传送（特别是小文件）
                    ((ChatGroup)talkGroup[mTcon1.SelectedItemKey]).CUI.ShowTFileSelete();
                else
                    SystemSay(cg.GroupId, HJResourceManager.Instance.GetString("SWarningForTrsFilesInMonitor"));
            }
        }
        #endregion

        #region 人员信息、保存信息、多媒体等等操作

        private void proMsgButton_Click(object sender, EventArgs e)
        {
            // Toggles the saved-message panel. The saved messages are loaded only on the first
            // opening, which showedProSaveMsg records.
            openProMsgList = !openProMsgList;
            ChangeLayout();
            if (openProMsgList && !showedProSaveMsg)
            {
                ShowProSaveMsg();
                showedProSaveMsg = true;
            }
        }

        private void TB_chatG_info_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // openMediaFlag is true only while the tab keyed "media_tp" is selected; the layout is
            // then recomputed.
            if (e.Tab.Key == "media_tp")
                openMediaFlag = true;
            else
                openMediaFlag = false;
            ChangeLayout();
        }
        #region 按钮事件
        /// <summary>
        /// Toggles the visitor panel on tab 0. If the panel is open on another tab, it switches to
        /// tab 0; if it is open on tab 0, it closes; if it is closed, it opens on tab 0.
        /// </summary>
        private void visiterInfoButton_Click(object sender, EventArgs e)
        {
            if (openVisiterINFO)
            {
                if (TB_visiterInfo.SelectedTab.Index != 0)
                {
                    TB_visiterInfo.SelectedTab = TB_visiterInfo.Tabs[0];
                }
                else
                {
                    openVisiterINFO = false;
                }
            }
            else
            {
                openVisiterINFO = true;
                TB_visiterInfo.SelectedTab = TB_visiterInfo.Tabs[0];
            }
            ChangeLayout();
        }

        /// <summary>
        /// Same toggle as the visitor info button, but for the tab at index 4.
        /// </summary>
        private void CustomInfoButton_Click(object sender, EventArgs e)
        {
            if (openVisiterINFO)
            {
                if (TB_visiterInfo.SelectedTab.Index != 4)
                {
                    TB_visiterInfo.SelectedTab = TB_visiterInfo.Tabs[4];
                }
                else
                {
                    openVisiterINFO = false;
                }
            }
            else
            {
                openVisiterINFO = true;
                TB_visiterInfo.SelectedTab = TB_visiterInfo.Tabs[4];
            }
            ChangeLayout();
        }
        #endregion

        #region 搜索引擎使用帮助，获得用户手册，获得产品介绍
        private void HJHelp_Click(object sender, EventArgs e)
        {
            HJHelpFun();
        }

        public void HJHelpFun()
        {
            // The online support address from the system parameters is passed to the input page's
            // OPENWin script.
            inputWin.InvokeScript("OPENWin", new object[] { HJSystemParams.SystemParams.Instance.OnLineSupport });
        }


        #endregion
        #endregion

        /// <summary>
        /// 收到页面推送或文件传送消息
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="SendingType"></param>
        /// <param name="fromId"></param>
        /// <param name="toId"></param>
        /// <param name="Data"></param>
        private void IhjBusinessControl_FileAndPageSendingMsg(string groupId, string SendingType, string fromId, string toId, string Data)
        {
            // Dispatches on SendingType: "0" file, "1" pushed page, "2" rename and "3" typing
            // state; other values are ignored. For "0" and "1", Data is a UTF-8 URL-encoded path.
            // It is decoded and placed, attribute-encoded, in the link's id, and the link's name
            // carries the sending type as "s_0" or "s_1".
            if (SendingType == "0")
            {
                if (talkGroup[groupId] == null || ((ChatGroup)talkGroup[groupId]).Users[fromId] == null)
                    return;
                string path = System.Web.HttpUtility.UrlDecode(Data, System.Text.Encoding.UTF8);
                string strmsg = ((ChatUserInfo)((ChatGroup)talkGroup[groupId]).Users[fromId]).ToString() + " 给您发送了一个<a href=\"#\" id=\"" + HttpUtility.HtmlAttributeEncode(path) +
                            "\" name=\"s_" + SendingType + "\">文件</a>.";
                this.SystemSay(groupId, strmsg);
            }
            else if (SendingType == "1")
            {
                if (talkGroup[groupId] == null || ((ChatGroup)talkGroup[groupId]).Users[fromId] == null)
                    return;
                string path = System.Web.HttpUtility.UrlDecode(Data, System.Text.Encoding.UTF8);
                string strmsg = ((ChatUserInfo)((ChatGroup)talkGroup[groupId]).Users[fromId]).ToString() + " 给您推送了一个网页，您可以点击 <a href=\"#\" id=\"" + HttpUtility.HtmlAttributeEncode(path) +
                  "\" name=\"s_" + SendingType + "\">这里</a>打开。";
                this.SystemSay(groupId, strmsg);
            }
            else if (SendingType == "2")
            {
                if (talkGroup[groupId] != null)
                {
                    if (((ChatGroup)talkGroup[groupId]).Users[fromId] == null)
                        return;
                }
                else return;

                // The old userName2 is read before the rename, so the notice can show both the old
                // and the new name.
                string temp = ((ChatUserInfo)((ChatGroup)talkGroup[groupId]).Users[fromId]).userName2;
                ((ChatGroup)talkGroup[groupId]).rename(fromId, Data);
                this.SystemSay(groupId, "[" + HttpUtility.HtmlEncode(temp) + "] 更名为 [" + HttpUtility.HtmlEncode(Data) + "]");
                // The redraw passes a new empty MyPanel instead of the selected tab's label.
                mTcon1_SelectedChanged(mTcon1, new HJControlLibrary.MyTabControl.MyPanel(), true);
            }
            else if (SendingType == "3")
            {
                // Typing updates from the local user are ignored. Data "1" marks the sender as
                // typing and any other value clears it, and the list holds each id at most once.
                if (fromId == HJSession.Instance.Credential.UserId)
                    return;
                ChatGroup cg = (ChatGroup)talkGroup[groupId];
                if (cg != null)
                {
                    if (Data == "1")
                    {
                        if (!cg.inputingUsers.Contains(fromId))
                            cg.inputingUsers.Add(fromId);
                    }
                    else
                    {
                        if (cg.inputingUsers.Contains(fromId))
                            cg.inputingUsers.Remove(fromId);
                    }
                    // The typing indicator is refreshed only when this group is the visible tab.
                    if (groupId == this.mTcon1.SelectedItemKey)
                        ReflashStateOfInput(cg);
                }


            }
        }

        /// <summary>
        /// Routes toolbar clicks by key after writing the key to the console. Plain buttons and
        /// drop-down menu items are told apart by dropdownmenuitemClicked, so a key is matched only
        /// in its own set. Both settings items select tab 0 of TB_chatG_info.
        /// </summary>
        private void chatToolBar_ToolBarButtonClicked(object sender, bool dropdownmenuitemClicked, string key)
        {
            System.Console.Out.WriteLine(key);
            //如果不是下拉菜单项交互
            if (!dropdownmenuitemClicked)
            {
                if (key == "ExitCurrentChat")//结束当前形象咨询
                    ExitCurrentChat_Click();
                else if (key == "InviteOPs")//邀请其他座席
                    InviteOPs_Click();
                else if (key == "LockVisitor")//锁定访客
                    LockVisitor_Click();
                else if (key == "ConveyChat")//转接
                    ConveyChat_Click();
            }
            else if (key == "mu_inviteForSC")
                INVITEforAC();
            else if (key == "mu_exitOfSC")
                EXITfromAC();
            else if (key == "mu_settingForSC")
                TB_chatG_info.Tabs[0].Selected = true;
            else if (key == "mu_inviteForVC")
                INVITEforVC();
            else if (key == "mu_exitOFVC")
                EXITVchat();
            else if (key == "mu_settingForVC")
                TB_chatG_info.Tabs[0].Selected = true;
        }

        #region 客门客人右键菜单操作
        /// <summary>
        /// 退出当前对话
        /// </summary>
        private void ExitCurrentChat_Click()
        {
            // All chats are closed only after the user confirms with Yes.
            if (MessageBox.Show("您要关闭所有的对话吗？", "退出交谈", MessageBoxButtons.YesNo) == DialogResult.Yes)
                LeaveAllChats();
        }

        /// <summary>
        /// 关闭所有的对话（退出交谈确认后，以及退出系统、切换用户时）
        /// </summary>
        public void LeaveAllChats()
        {
            {
                // The groups are copied to an array first, so the loop is not enumerating
                // talkGroup while LeftGroup runs.
                System.Collections.ArrayList a = new System.Collections.ArrayList();
                foreach (ChatGroup ccg in talkGroup.Values)
                {
                    a.Add(ccg);
                }

                ChatGroup[] cgs = (ChatGroup[])a.ToArray(typeof(ChatGroup));
                for (int iCg = 0; iCg < cgs.Length; ++iCg)
                {
                    string groupId = cgs[iCg].GroupId;
                    // Monitored groups are left without a farewell message.
                    if (!cgs[iCg].TrackTalk)
                    {


                        //增加发送“再见”走动语
                        string hellomsg = getHelloByeMsg(false);
                        // A farewell is sent only if getHelloByeMsg returns text and MovePrompt is
                        // on. It is wrapped in a fixed-style span and sent with the explicit-text
                        // overload, so neither the input box nor the monitoring check is involved.
                        if (hellomsg != null && HJSession.Instance.MovePrompt)
                        {
                            string msgSend = "<span style='font-family:SIMSUN; font-style:normal; font-size:12px; text-decoration:; font-weight:normal; color:#000000;'>" + hellomsg + "</span>";
                            sendMsg(groupId, msgSend);
                        }
                        this.LeftGroup(groupId);
                    }
                    else
                        this.LeftGroup(groupId);//（监听情况下）
                    // DoEvents runs between groups so the window keeps processing messages during
                    // the loop.
                    System.Windows.Forms.Application.DoEvents();

                }
            }
        }

        /// <summary>
        /// 邀请座席
        /// </summary>
        private void InviteOPs_Click()
        {
            // InviteClient in invite mode (true) for the selected group; the dialog is disposed
            // before SelectedUser is read.
            InviteClient cig = new InviteClient(true, (ChatGroup)talkGroup[mTcon1.SelectedItemKey]);
            cig.ShowDialog();
            cig.Dispose();
            // The ids are joined with a leading comma that Remove(0, 1) strips. Example: ["a",
            // "b"] gives ",a,b" and then "a,b". An empty selection sends nothing.
            if (cig.SelectedUser.Length > 0)
            {
                string users = "";
                for (int i = 0; i < cig.SelectedUser.Length; i++)
                {
                    users = users + "," + cig.SelectedUser[i];
                }
                users = users.Remove(0, 1);

                MsgPack newMsg = new MsgPack();
                newMsg.commandCode = "9108";
                newMsg.commandArgs = new string[]{mTcon1.SelectedItemKey, users};
                CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), newMsg.toStringPack(CommunicationHelper.IXmlParse));
            }
        }
        /// <summary>
        /// 转接
        /// </summary>
        private void ConveyChat_Click()
        {
            // Transfer uses InviteClient in its false mode and sends the same packet format as an
            // invitation, then closes the selected tab through mTcon1_CloseLabel, so the local
            // user leaves the conversation.
            ChatGroup cg = (ChatGroup)talkGroup[mTcon1.SelectedItemKey];
            InviteClient cic = new InviteClient(false, cg);
            cic.ShowDialog();
            cic.Dispose();
            if (cic.SelectedUser.Length > 0)
            {
                string users = "";
                for (int i = 0; i < cic.SelectedUser.Length; i++)
                {
                    users = users + "," + cic.SelectedUser[i];
                }
                users = users.Remove(0, 1);

                MsgPack newMsg = new MsgPack();
                newMsg.commandCode = "9108";
                newMsg.commandArgs = new string[]{mTcon1.SelectedItemKey, users};
                CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), newMsg.toStringPack(CommunicationHelper.IXmlParse));

                //断开座席和访客界面
                mTcon1_CloseLabel(mTcon1, mTcon1.GetLabels(mTcon1.SelectedItemKey), mTcon1.SelectedItemKey);

            }
        }

        #endregion
    }
}

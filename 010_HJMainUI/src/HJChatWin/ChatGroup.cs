/*
 * Holds one chat session: a users table keyed by id, plus sound and video tables that store the
 * same ChatUserInfo objects taken from users. The constructor builds a ChatUI, listens for its
 * init, upload and link events, and raises them again with this group's id attached. When the UI
 * reports it is ready, the saved history is decoded and written to the FrmChat output. A 9107
 * notice goes to the server on each tick of checkInputTimer. A second timer raises
 * VideoChatInviteTimeOut for the invited id. Close shuts and disposes the UI and then empties
 * every table.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using HJCommon;
using HJCommon.Communication;
using HJCommon.Helper;
using MyTimer;
using static HJCommon.Helper.LogHelp;

namespace HJMainUI.HJChatWin
{
    public class ChatGroup
    {
        private string groupId;
        private string dependPage = "";
        private string snid = "";
        private string visiterInputProMsgs;

        /// <summary>
        /// Allocated in the constructor and emptied by Close; in this class only the public setter
        /// can change it otherwise.
        /// </summary>
        private ArrayList visiterSMinfoHistroy;

        public ArrayList VisiterSMinfoHistroy
        {
            get { return visiterSMinfoHistroy; }
            set { visiterSMinfoHistroy = value; }
        }
        //访客洽谈信息记录.

        public void Close()
        {
            // The UI is closed and disposed before the tables are cleared. After this, members
            // that reach CUI, such as GetCameraState and AddInToSoundUsers, act on a disposed
            // object.
            CUI.closeMe();
            CUI.Dispose();
            visiterSMinfoHistroy.Clear();
            videoUsers.Clear();
            users.Clear();
            soundUsers.Clear();
            inputingUsers.Clear();
        }
        public delegate void clickLinkHandler(string groupId, string sendType, string URL);
        public event clickLinkHandler clickLink;
        public string Snid
        {
            get { return snid; }
            set { snid = value; }
        }
        public string DependPage
        {
            get { return dependPage; }
            set { dependPage = value; }
        }

        public bool AudioInvited
        {
            get { return audioInvited; }
            set { audioInvited = value; }
        }
        public bool VideoInvited
        {
            get { return videoInvited; }
            set { videoInvited = value; }
        }
        public string VInvitingId
        {
            get 
            {
                // Reads element 0 of the array that startInviteVideoChat stored in Parames.
                // stopInviteVideoChat leaves videoInvited true, so the last invited id stays
                // readable until VideoInvited is set to false.
                if (videoInvited)
                    return ((object[])timeoutOfInviteV.Parames)[0].ToString();
                else
                    return "";
            }
        }
        public Hashtable SoundUsers
        {
            get { return soundUsers; }
        }
        public Hashtable VideoUsers
        {
            get { return videoUsers; }
        }
        public bool TrackTalk
        {
            get { return trackTalk; }
            set { trackTalk = value; }
        }
        /// <summary>
        /// 获取摄像头状态
        /// </summary>
        public string GetCameraState
        {
            get
            {
                // Asks the flash control to run CheckCameraState and takes the Data of the first
                // returned Parameter as a string.
                object obj = CUI.Fcom2.InvokeMethod("flashFun", new string[] { "CheckCameraState" }).Data;
                string readr = ((flashCommunication.Parameter[])((obj)))[0].Data.ToString();//-1(检测插件失败，相机正被占用中),0(没有相机),1(相机成功开启)
                string stateMsg = "";
                // Any reply outside the three known codes, for example "2", gives "unknow".
                switch (readr)
                {
                    case "-1":
                        stateMsg = "CameraBusing";
                        break;
                    case "0":
                        stateMsg = "NoCamera";
                        break;
                    case "1":
                        stateMsg = "ok";
                        break;
                    default:
                        stateMsg = "unknow";
                        break;
                }
                return stateMsg;
            }
        }

        public bool addVideoUser(string id)
        {
            if (videoUsers.ContainsKey(id))
                return false;
            else
            {
                // Unlike addSoundUser, nothing checks membership here, and a Hashtable returns
                // null for a missing key. An id that is not in users is therefore stored with a
                // null value.
                videoUsers.Add(id,users[id]);
                return true;
            }
        }
        public bool delVideoUser(string id)
        {
            if (videoUsers.ContainsKey(id))
            {
                videoUsers.Remove(id);
                return true;
            }
            else
                return false;
        }
        //videoUsers

        public string VisiterInputProMsgs
        {
            get { return visiterInputProMsgs; }
            set
            {
                // The incoming text is URL-decoded before it is stored, so "a%20b" or "a+b" is
                // kept as "a b". Subscribers get that decoded text together with groupId.
                visiterInputProMsgs = HttpUtility.UrlDecode(value);
                if(VisiterProMsgViewChanged!=null)
                    VisiterProMsgViewChanged(groupId,visiterInputProMsgs);
            }
        }
        public delegate void VisiterProMsgViewChangedHandler(string GroupId, string Msg);
        public event VisiterProMsgViewChangedHandler VisiterProMsgViewChanged;

        private Hashtable users;
        public Hashtable Users
        {
            get { return users; }
        }

        public string GroupId
        {
            get { return groupId; }
        }
        private string importTextContent = "";
        /// <summary>
        /// Given in seconds. The constructor multiplies it by 1000, so the invite timer is built
        /// with 30000.
        /// </summary>
        private int InviteTimeOut = 30;
        private string[] history;
        private Hashtable soundUsers;
        private Hashtable videoUsers;
        private string chatText = "";

        private bool audioInvited;
        private bool videoInvited;
        private bool trackTalk;




        public string ImportTextContent
        {
            get { return importTextContent; }
            set { importTextContent = value; }
        }
        public string ChatText
        {
            get { return chatText; }
        }

        public ChatUI CUI;
        public ArrayList inputingUsers;
        public MyTimer.Timer checkInputTimer;
        public delegate void fileUDOKHandler(string groupId, bool UD, string DownloadURL);
        public event fileUDOKHandler fileUDOK;
        private MyTimer.Timer timeoutOfInviteV;
        public delegate void VideoChatInviteTimeOutHandler(string groupId, string toId);
        public event VideoChatInviteTimeOutHandler VideoChatInviteTimeOut;
        public ChatGroup(string GroupIds,string[] History,string snid)
        {
            inputingUsers = new ArrayList();
            visiterSMinfoHistroy = new ArrayList();
            history = History;
            // The tables must exist before the ChatUI is created and its events are attached,
            // because CUI_initOk and the timers may reach them.
            initVars();
            groupId = GroupIds;
            this.snid = snid;

            // Requires FrmChat.Instance to be set already, since its mediaManager is passed to the
            // UI.
            CUI = new ChatUI(FrmChat.Instance.mediaManager, GroupId, this.snid);
            CUI.initOk += new ChatUI.initOkHandler(CUI_initOk);

            CUI.fileUploadOK+=new ChatUI.fileUploadOKHandler(CUI_fileUploadOK);
            CUI.clickLink+=new ChatUI.clickLinkHandler(CUI_clickLink);

            // Built with 3000 and this group. Each tick sends the notice built in
            // checkInputTimer_Tick.
            checkInputTimer = new MyTimer.Timer(true, 3000, this);
            checkInputTimer.Tick += new MyTimer.Timer.TickHandler(checkInputTimer_Tick);

            timeoutOfInviteV = new MyTimer.Timer(true,InviteTimeOut*1000);
            timeoutOfInviteV.Tick += new MyTimer.Timer.TickHandler(timeoutOfInviteV_Tick);
            
        }

        void checkInputTimer_Tick(MyTimer.Timer timer)
        {
            MsgPack inputP = new MsgPack();
            inputP.commandCode = "9107";//对方正在按键.
            // The arguments are the group id, "3", the signed-in user's id, "-1" and "0", in that
            // order. The pack is sent through the session's ServerKey.
            inputP.commandArgs = new string[] { groupId, "3", HJSession.Instance.Credential.UserId, "-1","0"};
            
            CommunicationHelper.notifyMsg(HJSession.Instance.ServerKey.ToString(), inputP.toStringPack(CommunicationHelper.IXmlParse));
        }
        private void CUI_initOk(HJControls.HJWebbrowser win)
        {
            foreach (string word in history)
            {
                // History entries are URL-encoded. Entries that decode to an empty string are
                // skipped.
                string dWord = HttpUtility.UrlDecode(word);
                if (dWord != "") FrmChat.Instance.appendWord(GroupId, dWord);//add to ouput.
            }
            // Emptied so that a second initOk does not append the same history again.
            history = new string[] { };
        }

        private void CUI_clickLink(string sendType, string url)
        {
            if (clickLink != null)
                clickLink(groupId, sendType, url);
        }

        private void CUI_fileUploadOK(bool UD,string downloadurl)
        {
            if (fileUDOK != null)
            fileUDOK(groupId, UD, downloadurl);
        }

        public bool rename(string id, string newName)
        {
            if (users.ContainsKey(id))
            {
                ((ChatUserInfo)users[id]).userName2 = newName;
                return true;
            }
            else
                return false;
        }

   

        public void startInviteVideoChat(string id)
        {
            // A one-element array; VInvitingId and timeoutOfInviteV_Tick both read index 0.
            // Starting again for another id replaces the stored id.
            timeoutOfInviteV.Parames = new string[] { id };
            timeoutOfInviteV.Start();
            videoInvited = true;
        }
        public void stopInviteVideoChat()
        {
            timeoutOfInviteV.Stop();
        }
        private void timeoutOfInviteV_Tick(Timer timer)
        {
            if (VideoChatInviteTimeOut != null)
                FrmChat.Instance.Invoke(VideoChatInviteTimeOut, new object[] { groupId, ((string[])timer.Parames)[0] });
        }

        public bool addUser(string id,string name,string Cname)
        {
            if (!users.ContainsKey(id))
            {
                users.Add(id, new ChatUserInfo(id,name,Cname));
                return true;
            }
            else
                return false;
        }
        public bool addUser(string id, string name)
        {
            if (!users.ContainsKey(id))
            {
                users.Add(id, new ChatUserInfo(id, name));
                return true;
            }
            else
                return false;
        }
        public bool delUser(string id)
        {
            if (users.ContainsKey(id))
            {
                users.Remove(id);
                return true;
            }
            else
                return false;
        }
        //sound
        public bool addSoundUser(string id)
        {
            // The id must already be in users. A non-member gets a logged warning, and a repeated
            // add returns false with no log.
            if (users.ContainsKey(id))
                if (!soundUsers.ContainsKey(id))
                {
                    soundUsers.Add(id, users[id]);
                    return true;
                }
                else
                    return false;
            else
            {
                Loghelp.trace("**警告**试图增加一个不在对话组中的成员到语音组.");
                return false;
            }
        }
        public bool delSoundUser(string id)
        {
            if (soundUsers.ContainsKey(id))
            {
                soundUsers.Remove(id);
                return true;
            }
            else
            {
                Loghelp.trace("**警告**试图删除一个不在对话组中的成员.");
                return false;
            }
        }
        public void AddInToSoundUsers()
        {
            // With zero or one sound member only a log line is written. With two or more, each
            // member's userId, the caller included if present, is passed to the flash adduser
            // call. So fill soundUsers before calling this.
            if (soundUsers.Count > 1)
            {
                //添加其他人到语音组.
                foreach (ChatUserInfo c in soundUsers.Values)
                {
                    CUI.Fcom2.InvokeMethod("flashFun", new string[] { "adduser", c.userId });
                }
            }
            else
                HJCommon.Helper.LogHelp.Loghelp.trace("语音组初始化消息[只有自己在语音组中，不开启对话]");
        }
        /// <summary>
        /// Resets flags and creates empty tables. groupId, snid and history are set separately by
        /// the constructor.
        /// </summary>
        private void initVars()
        {
            trackTalk = false;
            users = new Hashtable();
            soundUsers = new Hashtable();
            videoUsers = new Hashtable();
            visiterInputProMsgs = "";
            audioInvited = false;
            videoInvited = false;
        }
    }

    /// <summary>
    /// A chat member's id and names. userName2 is null unless the three-argument constructor or
    /// ChatGroup.rename sets it.
    /// </summary>
    public class ChatUserInfo
    {
        public string userId;
        public string userName;
        public string userName2;
        public ChatUserInfo(string userid,string username)
        {
            userId = userid;
            userName = username;
            userName2 = null;
        }
        public ChatUserInfo(string userid, string username, string username2)
        {
            userId = userid;
            userName = username;
            userName2 = username2;
        }
        public override string ToString()
        {
            return userName;
        }
    }
}

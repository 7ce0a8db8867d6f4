/*
 * Holds the chat window's shared state and builds it once in InitVars: the group table, the base
 * size and input font, the screenshot bitmap, the image uploader and the heartbeat timer. It then
 * loads the input and display browser pages. The display page is a script-driven HTML document
 * with one table per conversation group, so the form adds messages and switches groups by calling
 * its script functions instead of rebuilding the page. InitVars reads this.Size and this.Font and
 * uses inputWin, showWin and faceHtml, so it must run after those controls have been created.
 */
using System.Collections;
using System.Drawing;
using Resource.CalmeVan;

namespace HJMainUI.HJChatWin
{
    /// <summary>
    /// 在线交谈窗口：成员变量与初始化
    /// </summary>
    public partial class FrmChat
    {
        private static FrmChat instance = null;

        /// <summary>
        /// 所有对话组，键为组号
        /// </summary>
        private Hashtable talkGroup;

        /// <summary>
        /// 不含预存消息列表和访客信息栏的窗口大小
        /// </summary>
        private Size winSize;

        /// <summary>
        /// 输入框的字体
        /// </summary>
        private Font inputFont;

        /// <summary>
        /// 截屏时的整个屏幕
        /// </summary>
        private Bitmap AllBitmap;

        /// <summary>
        /// 图片上传
        /// </summary>
        private FtpChat ftpChat = null;

        /// <summary>
        /// 对话心跳(1010)
        /// </summary>
        private MyTimer.Timer heartBeatTimer;

        /// <summary>
        /// 对话显示窗口：每个对话组一个表格(id为组号)，只显示当前组(HJLiveChat_ShowHideTable 最后显示的组)的表格
        /// </summary>
        private const string ShowWinPage =
            "<html><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' />" +
            "<style>body{margin:4px;font-size:12px;word-wrap:break-word;} table{width:100%;}</style><script type='text/javascript'>" +
            "var shown=null;function HJLiveChat_InsertRow(g,msg){var t=document.getElementById(g);if(!t){t=document.createElement('table');t.id=g;if(shown!=null&&shown!=g)t.style.display='none';document.body.appendChild(t);}" +
            "t.insertRow(-1).insertCell(-1).innerHTML=msg;window.scrollTo(0,document.body.scrollHeight);}" +
            "function HJLiveChat_ShowHideTable(g){shown=g;var ts=document.getElementsByTagName('table');for(var i=0;i<ts.length;i++)ts[i].style.display=(ts[i].id==g?'':'none');}" +
            "function HJLiveChat_DeleteTable(g){var t=document.getElementById(g);if(t)t.parentNode.removeChild(t);}" +
            "function showSelect(){return document.selection?document.selection.createRange().text:'';}" +
            "</script></head><body></body></html>";

        /// <summary>
        /// 变量初始化
        /// </summary>
        private void InitVars()
        {
            talkGroup = new Hashtable();
            // The base size is taken from the form's current size, so this must run before the
            // stored-message list or visitor panel enlarges the form; otherwise the base size
            // would include them.
            winSize = this.Size;
            inputFont = this.Font;

            // The input page comes from the resource manager by name, and its mouse-down event is
            // hooked here so the handler is attached from the first click.
            inputWin.DocumentText = HJResourceManager.Instance.GetFileString("2.html");
            inputWin.DocumentMouseDown += new HJControls.HJWebbrowser.DocumentMouseDownHandler(inputWin_DocumentMouseDown);
            inputWin.IsScroll = false;
            inputWin.Is3DBorder = false;
            // In the loaded page, HJLiveChat_InsertRow creates a group's table on its first
            // message and hides it if another group is shown, then appends a row and scrolls to
            // the bottom. HJLiveChat_ShowHideTable records the shown group so tables created later
            // start hidden, and HJLiveChat_DeleteTable removes one group's table. showSelect
            // returns the selected text only where document.selection exists, otherwise an empty
            // string.
            showWin.DocumentText = ShowWinPage;
            showWin.IsScroll = true;
            faceHtml.Navigate("about:blank");

            // 每30秒向服务器报告自己所在的对话组
            heartBeatTimer = new MyTimer.Timer(false, 30000);
            // The Tick handler is attached before Start so no tick can fire without it.
            heartBeatTimer.Tick += new MyTimer.Timer.TickHandler(SendHeartBeat_Tick);
            heartBeatTimer.Start();
        }
    }
}

/*
 * Describes a pop-up message for the HJPOP window: its text, image, optional sound and timing
 * values, and a list of SuperLinkPack entries that mark clickable parts of the text. The
 * AddSuperLinkPack overloads add link entries. The click and close callbacks are kept in LCH and
 * CPWH for the pop-up to call. The overload that takes a keyword and a URL also installs a
 * built-in click handler that opens the pack's URL in Internet Explorer.
 */
using System;
using System.Collections;
using HJCommon;
using System.Drawing;
using System.Media;

namespace HJCommon
{
    #region 专为资源管理系统提供的
    public class PopMessage
    {
        public ArrayList slp;
        public string text;
        public HJPOP.LinkClickedHandler LCH = null;
        public HJPOP.ClosePopWinHandler CPWH = null;
        public Image popImage;
        public bool DefaultImage;
        public string SoundPath = null;
        public int STtime = -1;

        public PopMessage(string text, Image popimage, bool DefaultImage)
        {
            this.popImage = popimage;
            this.DefaultImage = DefaultImage;
            // initVars runs before text is set and gives the link list a new empty ArrayList.
            // Calling it later throws away every pack already added.
            initVars();
            this.text = text;
        }
        /// <summary>
        /// 对将要被显示的资源进行组织(自循环)
        /// </summary>
        public void initVars()
        {
            slp = new ArrayList();
        }
        /// <summary>
        /// 为连接服务添加一个信息包
        /// </summary>
        /// <param name="slp">信息包</param>
        public void AddSuperLinkPack(SuperLinkPack slp)
        {
            this.slp.Add(slp);
        }
        /// <summary>
        /// 特定生成Http连接
        /// </summary>
        /// <param name="keyWord">需要被连接的关键字</param>
        /// <param name="URL">所被连接的URL</param>
        public void AddSuperLinkPack(string keyWord,string URL)
        {
            SuperLinkPack superLink = new SuperLinkPack(keyWord, null, URL);
            // Replaces any click handler set earlier with LinkToOpenIE. A later AddLinkClickFun
            // call replaces it again.
            LCH = new HJPOP.LinkClickedHandler(this.LinkToOpenIE);
            slp.Add(superLink);
        }
        /// <summary>
        /// 特定格式设计
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <param name="command">功能种类</param>
        /// <param name="data">扩充数据</param>
        public void AddSuperLinkPack(string keyWord,string command,object data)
        {
            // No handler is installed here; the command and data are left to whatever handler LCH
            // holds.
            SuperLinkPack superLink = new SuperLinkPack(keyWord, command, data);
            slp.Add(superLink);
        }


        public void AddSuperLinkPack(int start,int linkLong, string command, object data)
        {
            SuperLinkPack superLink = new SuperLinkPack(start, linkLong, command, data);
            slp.Add(superLink);
        }


        public void RemoveSuperLinkPack(SuperLinkPack slp)
        {
            this.slp.Remove(slp);
        }
        /// <summary>
        /// 为连接对象添加一个触发函数名称
        /// </summary>
        /// <param name="lch">触发函数名</param>
        public void AddLinkClickFun(HJPOP.LinkClickedHandler lch)
        {
            this.LCH = lch;
        }

        public void AddCloseFun(HJPOP.ClosePopWinHandler cpwh)
        {
            this.CPWH = cpwh;
        }

        private void LinkToOpenIE(HJPOP.IPopWin sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // LinkData must be a SuperLinkPack whose data is a string, or these casts throw.
            SuperLinkPack pack = (SuperLinkPack)e.Link.LinkData;
            string url = (string)pack.data;
            if (url != null)
                url = "\"" + url.Replace("\"", "%22") + "\"";
            System.Diagnostics.Process.Start("iexplore.exe", url);
        }
    }
    /// <summary>
    /// 信息包(即跨越时空封装后的关键字信息)是为弹出的框而设计的(超链接文本)
    /// </summary>
    public class SuperLinkPack
    {
        public string KeyWord;
        public int LinkLong = 0;
        public int StartIndex = 0;
        public string commandCode;
        public object data;



        /// <summary>
        /// 通过提供htm的起始位置，连接内容长度和关键字，连接指令及触发后信息
        /// 能实现对相同字符的跳选
        /// </summary>
        public SuperLinkPack(int startIndex, string keyWord, string command,object data)
        {
            StartIndex = startIndex;
            // The link length comes from the keyword, so keyword "abc" at index 5 covers
            // characters 5 to 7. A null keyword throws here.
            LinkLong = keyWord.Length;
            KeyWord = keyWord;
            this.commandCode = command;
            this.data = data;
        }


        /// <summary>
        /// 通过关键字，连接指令及触发后信息
        /// </summary>
        public SuperLinkPack(string keyWord, string command, object data)
        {
            // With this constructor, StartIndex and LinkLong stay 0.
            this.KeyWord = keyWord;
            this.commandCode = command;
            this.data = data;
        }

        /// <summary>
        /// 超链接文本片断包在特定的文本中，需要显示出来的长度及文本片断起始点，关键字，连接指令及触发后信息
        /// </summary>
        public SuperLinkPack(int startIndex, int linkLong,string command, object data)
        {
            // With this constructor, KeyWord stays null; the linked range is set only by position
            // and length.
            StartIndex = startIndex;
            LinkLong = linkLong;
            commandCode = command;
            this.data = data;
        }
    }
    #endregion
}

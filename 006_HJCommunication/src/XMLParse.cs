/*
 * Keeps a table from string keys to MsgParse objects and subscribes to each one's message and
 * error events. Each framed payload from a socket is loaded as XML of the form
 * <M><C>code;args</C><D><R><F>..</F></R></D></M>, converted to a MsgPack by ToPack, and raised
 * through MsgComing together with its key. Socket errors are raised through ErrorComing with the
 * key. Outgoing text is wrapped in border characters, encoded, and sent through the keyed parser's
 * socket client. In proxy session state it is handed to a proxy sender instead. PackToString
 * builds the same XML shape from a MsgPack.
 */
#region using

using System;
using System.Collections;
using System.Text;

using System.IO;
using System.Xml;

using HJCommon.Communication;

#endregion

namespace HJCommunication
{
    /// <summary>
    /// 实现类:短消息打包解包实现类
    /// </summary>
    public class XMLParse:IXMLParse
    {
        #region Attribute
        /// <summary>
        /// 存储IMsgParse对象的Hashtable
        /// </summary>
        private Hashtable mps;//msgparses[心跳的socketclient],
        /// <summary>
        /// Border bytes used by the four-argument SendMsg to frame outgoing messages; both start at
        /// 0 until SetDefaultBorder is called.
        /// </summary>
        private byte st;
        private byte et;
        /// <summary>
        /// Border characters kept so that SetDefaultEncoding can re-derive st and et; '\0' means no
        /// character border has been set.
        /// </summary>
        private char bst;
        private char bet;
        private Encoding encode;
        /// <summary>
        /// The same delegate instances are attached in addEvent and detached in delEvent, so
        /// removal matches the handlers that were added.
        /// </summary>
        private ErrorCommingFromISCHandler ecfisc;
        private MsgComingHandler mch;
        #endregion

        #region event

        /// <summary>
        /// 解析XML后消息到达的消息
        /// </summary>
        public event MsgComingEventHandler MsgComing;


        /// <summary>
        /// ISoccetClient发生错误
        /// </summary>
        public event ErrorComingEventHandler ErrorComing;
        /// <summary>
        /// ISoccetClient发生错误的响应函数
        /// </summary>
        /// <param name="imp"></param>
        /// <param name="isc"></param>
        /// <param name="error"></param>
        private void imp_ErrorComingEvent(IMsgParse imp, ISocketClient isc,System.Net.Sockets.SocketException error)
        {
            // Reports the key that BindToIMsgParse stored in Tag, not the parser object.
            if (this.ErrorComing != null)
                ErrorComing((string)imp.Tag, error);
        }

        #endregion

        #region 成员属性

        public Hashtable MPs
        {
            get { return mps; }
        }
        #endregion

        /// <summary>
        /// 初始化对象
        /// </summary>
        public XMLParse()
        {
            init();
        }

        /// <summary>
        /// 内部成员初始化
        /// </summary>
        public void init()
        {
            // Defaults: UTF-8, zero borders and an empty table.
            mps = new Hashtable();
            encode = Encoding.UTF8;
            st = 0;
            et = 0;
            bst = '\0';
            bet = '\0';
            ecfisc = new ErrorCommingFromISCHandler(imp_ErrorComingEvent);
            mch = new MsgComingHandler(mp_MsgComing);
        }

        /// <summary>
        /// 将一个IMsgParse对象添加到管理集合中（实现与SocketClient的“绑定”）
        /// </summary>
        /// <param name="key">IMsgParse对象要绑定到的一个SocketClient的唯一标识</param>
        /// <param name="mp">具体的IMsgParse对象</param>
        public bool BindToIMsgParse(string key, IMsgParse mp)
        {
            // A duplicate key is refused with false, and the existing entry stays unchanged.
            if (mps.ContainsKey(key))
                return false;
            else
            {
                // Only MsgParse is accepted; any other IMsgParse implementation throws
                // InvalidCastException here.
                MsgParse mp2 = (MsgParse)mp;
                addEvent(mp2);
                Hashtable.Synchronized(mps).Add(key, mp2);
                // Tag must hold the key, because both event handlers cast it back to string to
                // report it.
                mp2.Tag = key;
                return true;
            }

        }
        /// <summary>
        /// item中添加消息到达事件和消息错误事件
        /// </summary>
        /// <param name="mp"></param>
        private void addEvent(IMsgParse mp)
        {
            mp.ErrorComingEvent += ecfisc;
            mp.MsgComing += mch;
        }

        /// <summary>
        /// item中删除消息到达时间和消息错误事件
        /// </summary>
        /// <param name="mp"></param>
        private void delEvent(IMsgParse mp)
        {
            mp.ErrorComingEvent -= ecfisc;
            mp.MsgComing -= mch;
        }

        /// <summary>
        /// 删除一个IMsgParse对象
        /// </summary>
        /// <param name="key">根据建立时klay字段</param>
        public void RemoveIMsgParse(string key)
        {
            // An unknown key does nothing. Otherwise handlers are detached before the socket is
            // stopped, so callbacks raised during shutdown no longer reach this object's events,
            // and the entry is removed last.
            if (!mps.ContainsKey(key))
                return;
            HJCommon.Helper.LogHelp.Loghelp.trace(":::::::::::::::::::::::::::::::::::::::::::::::删除的socket[" + ((IMsgParse)Hashtable.Synchronized(mps)[key]).ISC().ToString()+"]");

            //停止事件
            delEvent((IMsgParse)Hashtable.Synchronized(mps)[key]);

            //关闭并停止socket
            ((IMsgParse)Hashtable.Synchronized(mps)[key]).StopSocket();

            //从表中移除
            Hashtable.Synchronized(mps).Remove(key);
        }

        /// <summary>
        /// 设置打包的起止符号
        /// </summary>
        /// <param name="beginBorder">起始符号(char)</param>
        /// <param name="endBorder">终止符号(char)</param>
        public void SetDefaultBorder(char beginBorder, char endBorder)
        {
            this.bst = beginBorder;
            this.bet = endBorder;
            // Only the first byte of each encoded character is kept as the border byte.
            this.st = encode.GetBytes(new char[] { this.bst })[0];
            this.et = encode.GetBytes(new char[] { this.bet })[0];
        }

        /// <summary>
        /// 设置打包的起止符号
        /// </summary>
        /// <param name="beginBorder">起始符号(byte)</param>
        /// <param name="endBorder">终止符号(byte)</param>
        public void SetDefaultBorder(byte beginBorder, byte endBorder)
        {
            // This overload leaves bst and bet untouched, so a later SetDefaultEncoding can
            // overwrite these bytes from earlier character borders.
            this.et = endBorder;
            this.st = beginBorder;
        }

        /// <summary>
        /// 设置默认编码
        /// </summary>
        /// <param name="encode">编码 </param>
        public void SetDefaultEncoding(Encoding encode)
        {
            this.encode = encode;//setencode
            // Re-encodes only the borders that were set as characters, so they match the new
            // encoding.
            if (bst != '\0')
                this.st = this.encode.GetBytes(new char[] { this.bst })[0];//rechange hex encode
            if (bet != '\0')
                this.et = this.encode.GetBytes(new char[] { this.bet })[0];//rechange hex encode
        }

        /// <summary>
        /// 向指定的消息处理对象发送消息
        /// </summary>
        /// <param name="imsgParseKey">消息处理对象的唯一标识</param>
        /// <param name="msgWithNoBorder">信息内容，不包括起止标记</param>
        /// <param name="beginBorder">起止标记[BeginBorder]</param>
        /// <param name="endBorder">起止标记[EndBorder]</param>
        /// <param name="encode">起止标记[Encoding]</param>
        public void SendMsg(string imsgParseKey, string msgWithNoBorder, char beginBorder, char endBorder, Encoding encode)
        {
            // Example: "abc" with '<' and '>' becomes "<abc>", which is then encoded with the
            // given encoding.
            char[] data = msgWithNoBorder.ToCharArray();
            char[] messageData = new char[data.Length + 2];//add border

            Array.Copy(data, 0, messageData, 1, data.Length);
            messageData[0] = beginBorder;
            messageData[data.Length + 1] = endBorder;

            // An unknown key gives a null lookup, so this line throws NullReferenceException.
            byte[] messageBytes = encode.GetBytes(messageData);//gen bytes from char[]
            ((IMsgParse)mps[imsgParseKey]).ISC().Send(messageBytes);
        }

        /// <summary>
        /// 向指定的消息处理对象发送消息
        /// </summary>
        /// <param name="imsgParseKey">消息处理对象的唯一标识</param>
        /// <param name="msgWithNoBorder">信息内容，不包括起止标记</param>
        /// <param name="endChar">自定义的结束符,在早期aps设备上使用，现在已经不使用了</param>
        /// <param name="encode">起止标记[Encoding]</param>
        public void SendMsg(string imsgParseKey, string msgWithNoBorder, char endChar, Encoding encode)
        {
            char[] data = msgWithNoBorder.ToCharArray();
            char[] messageData;
            // 'b' acts as a sentinel for no trailing character. Any other value is added after the
            // end border, e.g. "abc" with 'x' becomes st,abc,et,'x'.
            if (endChar != 'b')
            {
                messageData = new char[data.Length + 3];//add border
                Array.Copy(data, 0, messageData, 1, data.Length);
                // The border bytes are turned back into characters with the default encoding,
                // while the whole message is encoded with the encode parameter.
                messageData[0] = (this.encode.GetChars(new byte[] { this.st }))[0];
                messageData[data.Length + 1] = (this.encode.GetChars(new byte[] { this.et }))[0];
                messageData[data.Length + 2] = endChar;//add
            }
            else
            {
                messageData = new char[data.Length + 2];//add border
                Array.Copy(data, 0, messageData, 1, data.Length);
                messageData[0] = (this.encode.GetChars(new byte[] { this.st }))[0];
                messageData[data.Length + 1] = (this.encode.GetChars(new byte[] { this.et }))[0];
            }

            byte[] messageBytes = encode.GetBytes(messageData);//gen bytes from char[]
            IMsgParse mp = (IMsgParse)mps[imsgParseKey];
            // Unlike the five-argument overload, an unknown key is logged instead of throwing.
            if (mp != null)
                mp.ISC().Send(messageBytes);
            else
                HJCommon.Helper.LogHelp.Loghelp.trace("空连接发送数据出错！\r\n --发送数据为：[" + new string(messageData) + "]");
        }

        /// <summary>
        /// 向指定的消息处理对象发送消息
        /// </summary>
        /// <param name="imsgParseKey">消息处理对象的唯一标识</param>
        /// <param name="msgWithNoBorder">信息内容，不包括起止标记</param>
        public void SendMsg(string imsgParseKey, string msgWithNoBorder)
        {
            // In proxy session state the plain message text goes to the proxy sender, and no
            // borders or encoding are added here.
            if (HJCommon.HJSession.Instance.SocketState != HJCommon.HJEnum.SocketState.Proxy)
            {
                HJCommon.Helper.LogHelp.Loghelp.trace("----------------- 发送消息 ----------- \r\n" + msgWithNoBorder + "\r\n----------------- -------- -----------");

                // Uses the default encoding, and 'b' so that no trailing character is added.
                SendMsg(imsgParseKey, msgWithNoBorder, 'b', encode);
            }
            else
            {
                HJCommon.Helper.LogHelp.Loghelp.trace("-----------------代理 发送消息 ----------- \r\n" + msgWithNoBorder + "\r\n----------------- -------- -----------");

                HJCommon.Helper.FakeProxySendHelper.ProxySendInstance.Send(msgWithNoBorder);
            }
        }

        //数据到达，处理为包
        private void mp_MsgComing(IMsgParse imp, BuffClip buffClip) 
        {
            try
            {
                MemoryStream ms = new MemoryStream(buffClip.datas);
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, the document does not fetch external DTDs or entities while
                // loading.
                xmldoc.XmlResolver = null;
                xmldoc.Load(ms);
                MsgPack mpack = ToPack(xmldoc);
                //触发消息到达事件
                if (MsgComing != null)
                    MsgComing((string)imp.Tag, mpack);
            }
            catch (XmlException err)
            {
                HJCommon.Helper.LogHelp.Loghelp.trace("解析XML出错[可能含有非法字符(" + err.Message + ")]，尝试恢复...");
                try
                {
                    string xmlhf = System.Text.Encoding.UTF8.GetString(buffClip.datas);
                    // '%' must be replaced before '&'; in the other order, the '%' in each "%26"
                    // would become "%2526".
                    xmlhf = xmlhf.Replace("%", "%25");
                    xmlhf = xmlhf.Replace("&", "%26");
                    byte[] xmlone = System.Text.Encoding.UTF8.GetBytes(xmlhf);
                    MemoryStream outstreamer = new MemoryStream(xmlone);
                    XmlDocument xmldocer = new XmlDocument();
                    xmldocer.XmlResolver = null;
                    xmldocer.Load(outstreamer);
                    // ToPack returns null when conversion fails, so MsgComing can be raised with a
                    // null pack.
                    MsgPack mpackone = ToPack(xmldocer);
                    if (MsgComing != null)
                        MsgComing((string)imp.Tag, mpackone);
                    HJCommon.Helper.LogHelp.Loghelp.trace("----------------------------  恢复成功！");
                }
                catch
                {
                    HJCommon.Helper.LogHelp.Loghelp.trace("----------------------------  恢复失败！");
                }
            }
            catch (Exception err)
            {
                // Any other failure, including an exception from a MsgComing subscriber, is logged
                // with the payload decoded as UTF-8.
                HJCommon.Helper.LogHelp.Loghelp.trace("解析成XML消息包时出错：\r\n" + System.Text.Encoding.UTF8.GetString(buffClip.datas) + "\r\n--------------\r\n" + err.ToString());
            }
        }

        /// <summary>
        /// 消息包转换成XML字符串
        /// </summary>
        /// <param name="mp">消息包</param>
        /// <returns>XML字符串</returns>
        public string PackToString(MsgPack mp)
        {
            // Builds <M><C>code;arg1;arg2</C><D><R><F>v</F>...</R></D></M>. Values are
            // XML-escaped before they are concatenated.
            string s1 = "<M>";
            string s2 = "</M>";
            string s3 = "<C>";
            string s4 = "</C>";
            string s5 = "<D>";
            string s6 = "</D>";
            string s7 = "<R>";
            string s8 = "</R>";
            string s9 = "<F>";
            string s10 = "</F>";


            // Example: code 101, args ["a","b"] and one record with field "x" give
            // <M><C>101;a;b</C><D><R><F>x</F></R></D></M>.
            string re = s1;

            re += s3;
            re += System.Security.SecurityElement.Escape(Convert.ToString(mp.commandCode));
            if (mp.commandArgs != null && mp.commandArgs.Length > 0)
            {
                for (int i = 0; i < mp.commandArgs.Length; i++)
                {
                    re = re + ";" + System.Security.SecurityElement.Escape(Convert.ToString(mp.commandArgs[i]));
                }
            }
            re += s4;

            // With datas null the <D> element is left out; an empty array still produces <D></D>.
            if (mp.datas != null)
            {
                re += s5;
                for (int i = 0; i < mp.datas.Length; i++)
                {
                    re += s7;
                    // Each record's field count comes from its length property and its values from
                    // its indexer.
                    for (int j = 0; j < mp.datas[i].length; j++)
                    {
                        re += s9;
                        re += System.Security.SecurityElement.Escape(Convert.ToString(mp.datas[i][j]));
                        re += s10;
                    }
                    re += s8;
                }
                re += s6;
            }

            re += s2;


            return re;
        }

        /// <summary>
        /// 消息串转换成XML字符串
        /// </summary>
        /// <param name="xpd">XML字符串</param>
        /// <returns>MsgPack消息包</returns>
        private MsgPack ToPack(XmlDocument xpd)
        {
            try
            {
                // C is required and D is optional; a missing /M/C makes InnerText throw, which
                // ends up in the null return below.
                XmlNode headNode = xpd.SelectSingleNode("/M/C");//##只查看一级头信息C

                XmlNode dataNode = xpd.SelectSingleNode("/M/D");//##查看一级数据区D

                string commandcode = headNode.InnerText;
                string commandargs = null;

                string[] args = null;//命令的附加参数值

                MsgPack mp = new MsgPack();

                // Example: "101;a;b" gives code "101" and args ["a","b"]; "101" gives args null.
                // Empty items are kept, so "101;a;;b" gives ["a","","b"].
                int index = commandcode.IndexOf(';');
                //检测命令编号
                if (index != -1)
                {
                    //检测到附加参数值
                    commandargs = commandcode.Substring(index + 1);
                    commandcode = commandcode.Substring(0, index);
                }
                else
                    commandargs = "";


                // A trailing ';' alone ("101;") leaves commandargs empty, so args stays null.
                if (commandargs != "")
                {
                    args = commandargs.Split(new char[] { ';' });
                }

                mp.commandArgs = args;    //##消息类型参数
                mp.commandCode = commandcode;//##消息类型编号
                if (dataNode != null)
                {
                    //##首先查看是否有数据

                    //##查看下一级是否存在记录节点R
                    XmlNodeList records = dataNode.SelectNodes("./R");

                    //##存储RecordItem对象的ArrayList
                    ArrayList als = new ArrayList();
                    // Every R becomes a RecordItem, with its F texts added in document order.
                    for (int i = 0; i < records.Count; i++)
                    {
                        RecordItem ri = new RecordItem();

                        //##查看每一个记录下的字段节点F
                        XmlNodeList fields = records[i].SelectNodes("./F");

                        for (int j = 0; j < fields.Count; j++)
                        {
                            //#store field to item
                            ri.Add(fields[j].InnerText);
                        }

                        //#将item添加到数组
                        als.Add(ri);
                    }

                    // datas is set only when at least one R exists; otherwise it keeps the value a
                    // new MsgPack has.
                    if (als.Count > 0)//##有数据就添加到数据区
                    {
                        RecordItem[] ris = (RecordItem[])als.ToArray(typeof(RecordItem));
                        mp.datas = ris;
                    }
                }

                return mp;
            }
            catch (Exception err)
            {
                // Every conversion failure is logged and reported to the caller as null.
                HJCommon.Helper.LogHelp.Loghelp.trace(err.ToString());
                return null;
            }

        }
    }
}

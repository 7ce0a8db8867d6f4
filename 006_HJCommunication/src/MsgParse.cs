/*
 * Turns a raw byte stream from one socket client into whole framed messages. Bytes arrive through
 * the client's DataReceived event and are appended to a carry-over buffer. fix then trims that
 * buffer so it starts at the right start marker. sc_Ondata cuts the payload up to the first end
 * marker, raises MsgComing with it, keeps the remainder and repeats while another end marker is
 * left. bindToSocketClient must be called before any data can arrive, because it sets the markers,
 * resets the buffer and subscribes to the client's events.
 */
using System;
using System.Text;
using HJCommon.Communication;

namespace HJCommunication
{
    public class MsgParse : IMsgParse
    {
        /// <summary>
        /// Only the value 0 makes init subscribe to the client's Error and DataReceived events; any
        /// other value leaves this parser unsubscribed.
        /// </summary>
        private int mypt = 0;//socket对象类型(数据来源) 0:ISocketClient 
        private object tag;
        /// <summary>
        /// XMLParse.BindToIMsgParse sets this to its lookup key, and reads it back as a string when
        /// it forwards messages and errors.
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        private ISocketClient isc;
        public ISocketClient ISC()
        {
            return isc;
        }

        /// <summary>
        /// Bytes received but not yet framed; each arrival replaces this array with a larger copy
        /// instead of resizing it.
        /// </summary>
        private byte[] buff;
        /// <summary>
        /// Single-byte start and end markers that fix and sc_Ondata search for.
        /// </summary>
        private byte st;
        private byte et;

        Encoding encode;

        public event MsgComingHandler MsgComing;//消息到达: 已经转义完成的消息。

        public event ErrorCommingFromISCHandler ErrorComingEvent;//错误消息到达: 连接socket发生错误（要注销连接）。

        public MsgParse()
        {

        }

        #region IMsgParse 成员

        //必须是由msgparse指挥引发的：stope,delete
        /// <summary>
        /// 停止SocketClient
        /// </summary>
        public void StopSocket()
        {
            if (isc != null)
                isc.StopSocket();//stop current sockets
        }


        /// <summary>
        /// 将IMsgParse与一个SocketClient相连
        /// </summary>
        /// <param name="isc"></param>
        /// <param name="type"></param>
        /// <param name="encode"></param>
        /// <param name="st"></param>
        /// <param name="et"></param>
        public void bindToSocketClient(ISocketClient isc ,int type , Encoding encode ,string st , string et )
        {
            //设定转义编码
            this.encode = encode;
            //设定转义字符
            this.st = encode.GetBytes(st)[0];
            // Only the first encoded byte of each marker string is kept; an empty string encodes
            // to no bytes, so indexing [0] throws.
            this.et = encode.GetBytes(et)[0];

            this.isc = isc;
            this.mypt = type;
            // init has to run after isc and mypt are assigned, because it subscribes to isc
            // depending on mypt.
            init();
        }

        #endregion
       

        private void init()
        {
            buff = new byte[0];

            if (mypt == 0)//ISocketClient
            {
                isc.Error += new ErrorHandler(isc_Error);
                isc.DataReceived += new DataReceivedHandler(sc_Ondata);
            }

        }

  
        /// <summary>
        /// SocketClient出现错误
        /// </summary>
        /// <param name="isc"></param>
        /// <param name="error"></param>
        private void isc_Error(ISocketClient isc, System.Net.Sockets.SocketException error)
        {
            //ErrorHappened
            if (ErrorComingEvent != null)
                ErrorComingEvent(this, isc, error);
        }


        /// <summary>
        /// ISocketClient来数据时的处理
        /// </summary>
        /// <param name="MSC"></param>
        private void sc_Ondata( BuffClip MSC )
        {
            // Serialises overlapping arrivals on the shared buffer; the recursive call below
            // re-enters the same lock, since Monitor locks are reentrant.
            lock (this)
            {
                byte[] b = new byte[buff.Length + MSC.datas.Length];
                Buffer.BlockCopy(buff, 0, b, 0, buff.Length);//copy old
                Buffer.BlockCopy(MSC.datas, 0, b, buff.Length, MSC.datas.Length);//copy new

                buff = null;
                buff = b;
                // After fix the buffer is empty or starts with a start marker, so a payload always
                // begins at index 1.
                if (buff.Length > 0)
                    fix(ref buff);//修正数组

                int p = -1;
                if (buff.Length > 0)
                {
                    p = Array.IndexOf(buff, et);//#寻找转义字符
                    // Example: buff = [st,'a','b',et,'x'] gives p = 3, so the payload is the 2
                    // bytes at indexes 1..2. With p == 1 ([st,et]) the payload is empty and no
                    // event is raised.
                    if (p > 0)
                    {
                        b = new byte[p - 1];
                        Buffer.BlockCopy(buff, 1, b, 0, b.Length);//copy new消息
                        if (MsgComing != null)
                            if (p > 1)//包含数据
                                MsgComing(this, new BuffClip(b, b.Length, this.isc)); //转包后传出

                        // Keeps everything after the end marker. In the example above this is
                        // ['x'], which has length 5 - 3 - 1.
                        b = new byte[buff.Length - p - 1];
                        Buffer.BlockCopy(buff, p + 1, b, 0, b.Length);//copy 转义后剩余

                        // Every zero byte in the remainder is removed, including zeros inside
                        // later payloads.
                        buff = delC(b, 0);
                        
                        p = Array.LastIndexOf(buff, et);
                        // Another end marker after index 0 means a further message may be
                        // complete. Recursing with no new bytes frames it without waiting for the
                        // next arrival.
                        if (p > 0)//还有完整包
                        {
                            MSC.datas = new byte[0];
                            sc_Ondata(MSC);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除空指针
        /// </summary>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        public static byte[] delC(byte[] b, byte c)
        {
            // Removes each byte equal to c, one at a time, rebuilding the array each time.
            // Example: [0,5,0,7] with c = 0 becomes [5,0,7] and then [5,7].
            int p = Array.IndexOf(b, c);//c=0移动数组
            byte[] ob = b;
            while (p >= 0)
            {
                ob = new byte[b.Length - 1];//目标数组长度小1
                if (p == 0)
                {
                    Buffer.BlockCopy(b, 1, ob, 0, ob.Length);//copy原来数组至目标数组(deleted index byte)
                }
                else
                {
                    Buffer.BlockCopy(b, 0, ob, 0, p);
                    Buffer.BlockCopy(b, p + 1, ob, p, b.Length - p - 1);
                }
                b = ob;
                p = Array.IndexOf(b, c);
            }

            // If c never occurs, ob is still the input array itself and no copy is made.
            return ob;
        }

       /// <summary>
       /// 修正数组
       /// </summary>
       /// <param name="b"></param>
        private void fix(ref byte[] b)
        {
            // s is the first start marker and p the first end marker; p is -1 when there is none.
            int s = Array.IndexOf(b, st);
            int p = Array.IndexOf(b, et);
            int pl = p;
            // An end marker at index 0 is a leftover. The loop moves p past a run of adjacent end
            // markers to the first end marker that has bytes before it, or back to 0 if there is
            // none.
            if (p == 0)//if exist a zero value in head  = xx = 0 = xx                                               =>  =xx =
            {
                while (true)
                {
                    p = Array.IndexOf(b, et, pl + 1);
                    if (p - pl > 1)//pl is first.xx[0]xxx[p]     break jump for
                    {
                        break;
                    }
                    else if (p < 0)
                    {
                        p = pl;
                        break;
                    }
                    pl = p;
                }
            }

            // Keeps the last start marker that lies before p and drops every byte ahead of it.
            // Example: [x,st,y,st,a,et] cuts at index 3, leaving [st,a,et]. With p = -1 the cut is
            // at the first start marker. With no start marker the whole buffer is discarded.
            if (s >= 0)//exist start indicator
            {
                int tmp = s;
                while (true)
                {
                    s = Array.IndexOf(b, st, s + 1);//search start indicator
                    if ((s > 0) && (s < p))//exist and in right position
                        tmp = s;//keep
                    else
                    {
                        //cut
                        byte[] ob = new byte[b.Length - tmp];
                        Buffer.BlockCopy(b, tmp, ob, 0, ob.Length);
                        b = ob;
                        return;
                    }
                }
            }
            else
                b = new byte[0];//clear
        }

    }
}

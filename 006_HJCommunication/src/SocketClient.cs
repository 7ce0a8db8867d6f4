/*
 * Wraps one TCP socket with a continuous asynchronous read loop and asynchronous sends. connect or
 * startReadFromSocket starts a BeginReceive into a pooled buffer. Each ReadCall copies the
 * received bytes, raises DataReceived, frees the buffer and starts the next receive. Socket
 * failures are logged and reported through the Error event. StopSocket sets closeSocket first, so
 * callbacks that are still pending return without further work.
 */
#region using

using System;
using System.Net;
using System.Net.Sockets;
using HJCommon.Communication;

#endregion

namespace HJCommunication
{
    /// <summary>
    /// 提供对socket的操作实现类
    /// </summary>

    public class SocketClient : ISocketClient 
    {
       


        private ReceiveBuffsManage RBM;//管理接受的数据
        /// <summary>
        /// Both the size of each pooled buffer and the byte count passed to every BeginReceive; the
        /// two must stay equal so that a receive fits its buffer.
        /// </summary>
        private int buff = 1024;

        private Socket socket;
        /// <summary>
        /// Set by StopSocket or by a zero-byte receive; ReadCall, Send and SendCall return early
        /// once it is true.
        /// </summary>
        private bool closeSocket = false;

        public event DataReceivedHandler DataReceived;//数据到达事件

        public event SendedHandler Sended;//数据发送

        public event ErrorHandler Error;//错误消息发生



        public SocketClient()
        {
            socket = new Socket(
                AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp);
            init();
        }

        public SocketClient(Socket socket)
        {
            this.socket = socket;
            init();
           
        }
        /// <summary>
        /// Replaces the socket only; the buffer pool and closeSocket keep their current state.
        /// </summary>
        public void bindAnSocket(Socket socket)
        {
            this.socket = socket;
        }
        private void init()
        {
            // Starts with 32 buffers of buff bytes each; the pool grows on demand.
            RBM = new ReceiveBuffsManage(32, buff);
            closeSocket = false;
        }

        #region ISocketClient 成员

        /// <summary>
        /// 连接IP与端口的服务器，并初始化通信
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns>成功与否</returns>
        public bool connect(string ip, int port)
        {
            // A connect is only attempted when a socket exists and is not yet connected; otherwise
            // the method returns false without raising Error.
            if (socket != null)
                if (!socket.Connected)
                {
                    try
                    {
                        // IPAddress.Parse throws FormatException on bad text, and the
                        // SocketException handler below does not catch it.
                        IPEndPoint iep = new IPEndPoint(IPAddress.Parse(ip), port);

                        // The read loop starts right after the connect, so data can arrive before
                        // the log line below is written.
                        socket.Connect(iep); startReadFromSocket();
                        HJCommon.Helper.LogHelp.Loghelp.trace(":::::::::::::::::::::::::::::::::::::::::::::::成功连接上的socket[" + socket.LocalEndPoint.ToString()+" -->> "+socket.RemoteEndPoint.ToString() + "]");
                        return true;
                    }
                    catch (SocketException err)
                    {
                        HJCommon.Helper.LogHelp.Loghelp.trace( err.ToString() );
                        if (Error != null)
                            Error(this, err);
                        return false;
                    }
                }
                else { return false; }
            else { return false; }
        }

        public void startReadFromSocket()//接收线程
        {
            // Requires a connected socket; the chosen pooled buffer travels as AsyncState so that
            // ReadCall knows where the bytes landed.
            if (socket.Connected)
            {
                ReceiveBuffC vb = RBM.getEmpyt();
                socket.BeginReceive(vb.buf, 0, buff, SocketFlags.None,
                    new AsyncCallback(ReadCall), vb);//传大数组
            }
            else
                throw new Exception("not connected.");
        }

        private void ReadCall(IAsyncResult ia)
        {
            lock (this)
            {
                try
                {
                    if (closeSocket)
                        return;
                    //len
                    int bvb = 0;
                    // The returned count says how many bytes of the pooled buffer are valid. The
                    // next buffer is taken from the pool before this one is processed and freed.
                    bvb = socket.EndReceive(ia);//要根据返回值截取

                    //Begin Again
                    ReceiveBuffC vb = RBM.getEmpyt();

                    //Do Work
                    ReceiveBuffC rb = (ReceiveBuffC)ia.AsyncState;

                    //在接收0个字节的时候做出提示
                    if (bvb == 0 )
                    {
                        // Zero bytes means the remote side closed. With an Error handler, Error
                        // gets a SocketException with code 10053 and closeSocket is set. Without a
                        // handler, the thrown exception is caught by the SocketException block
                        // below, which logs it and returns.
                        if (Error != null)
                            Error(this, new SocketException(10053));
                        else
                            throw new SocketException(10053);
                        this.closeSocket = true;
                        return;
                    }

                    if (DataReceived != null)
                    {
                        // Copies exactly bvb bytes into a fresh array, because the pooled buffer
                        // is larger and is reused once it is freed.
                        byte[] r = new byte[bvb];
                        rb.getData(ref r, bvb);
                        DataReceived(new BuffClip(r, bvb, this));
                        
                    }
                    // Returns the buffer to the pool only after the subscribers have run, since
                    // they received a copy.
                    rb.clear();


                    // Re-arms the read into the buffer taken earlier, which keeps exactly one
                    // receive outstanding.
                    if (!closeSocket )
                        socket.BeginReceive(vb.buf, 0, buff, SocketFlags.None,
                            new AsyncCallback(ReadCall), vb);//传大数组
                }
                catch (SocketException err)
                {
                    // LocalEndPoint can throw once the socket is closed, so the socket's own
                    // ToString is used for the log instead.
                    string string_SocketClient="";
                     try {
                      string_SocketClient= socket.LocalEndPoint.ToString();
                    }
                    catch (Exception ee)
                    {
                        string_SocketClient = socket.ToString();
                    }
                    HJCommon.Helper.LogHelp.Loghelp.trace(":::::::::::::::::::::::::::::::::::::::::::::::出错的socket[" + string_SocketClient+ "]" );
                    HJCommon.Helper.LogHelp.Loghelp.trace( err.ToString() );
                    if (Error != null)
                        Error(this, err);
                    return;
                }
                catch (ObjectDisposedException err)
                {
                    // Raised when a pending receive completes after StopSocket has closed the
                    // socket; it is only logged.
                    HJCommon.Helper.LogHelp.Loghelp.trace( err.ToString() );
                    return;
                }
            }
        }

        public void Send(byte[] msg)
        {
            try
            {
                if (closeSocket)
                    return;
                // The message array is passed as AsyncState, so Sended receives the same array
                // that was given to Send.
                socket.BeginSend(msg, 0, msg.Length, SocketFlags.None,
                    new AsyncCallback(SendCall), msg);
            }
            catch (SocketException err)
            {
                HJCommon.Helper.LogHelp.Loghelp.trace( err.ToString() );
                if (Error != null)
                    Error(this, err);
                else
                    throw err;
            }
        }

        private void SendCall(IAsyncResult ia)
        {
            try
            {

                if (closeSocket)
                    return;
                //len
                int bvb = socket.EndSend(ia);//要根据返回值截取
                if (Sended != null)
                    Sended(ia.AsyncState);
            }
            catch (ObjectDisposedException err)
            {
                HJCommon.Helper.LogHelp.Loghelp.trace( err.ToString() );
            }
            catch (SocketException err)
            {
                HJCommon.Helper.LogHelp.Loghelp.trace( err.ToString() );
                if (Error != null)
                    Error(this, err);
            }
        }

        #endregion
     
        #region ISocketClient 成员

        public void StopSocket()
        {
            try
            {
                // The flag is set before the socket closes, so ReadCall and SendCall callbacks
                // that fire during the close return early.
                this.closeSocket = true;
                socket.Shutdown(SocketShutdown.Receive);
                socket.Close();
               
            }
            catch (Exception err)
            {
                HJCommon.Helper.LogHelp.Loghelp.trace(err.ToString());
            }
        }

        #endregion

        public override string ToString()
        {
            // Returns the local endpoint when there is one; otherwise it returns fixed placeholder
            // text.
            if (socket == null)
                return "null   [未提供地址(可能是没有连接)]";
            else
                if (socket.LocalEndPoint != null)
                    return ((EndPoint)socket.LocalEndPoint).ToString();
                else return "null   [未提供地址(可能是没有连接)]";
        }
    }
}

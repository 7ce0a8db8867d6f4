/*
 * Runs a background heartbeat for the fake-proxy connection mode and exposes a shared web proxy
 * plus two events, one for incoming messages and one for errors. StartProxyHB starts one thread
 * only when the session socket state is 伪代理连接. That thread posts heartbeats through
 * FakeProxySendHelper until StopHeartBeat clears the hbrun flag, marks the session 断开 and aborts
 * it. The shared instance comes from FPInstance, and FakeProxySendHelper reads HJWebProxy for
 * every request.
 */
using System;
using System.Net;
using System.Threading;

namespace HJCommon.Helper
{
    /// <summary>
    /// 伪代理连接连接状态监听Helper
    /// </summary>
    public class FakeProxyHelper
    {
        private static FakeProxyHelper fpInstance = null;
        public FakeProxyHelper()
        { }

        public WebProxy HJWebProxy
        {
            get
            {
                // The proxy is built once, and only when the configured server string is longer
                // than five characters; otherwise null is returned and requests go out without a
                // proxy. ProxyPort must parse as an integer, or int.Parse throws here.
                if (HJSession.Instance.ProxyServer.Length > 5&&webproxy==null)
                {
                    webproxy = new WebProxy(HJSession.Instance.ProxyServer, int.Parse(HJSession.Instance.ProxyPort));
                    webproxy.BypassProxyOnLocal = true;
                    ICredentials ic = new NetworkCredential(
                        HJSession.Instance.ProxyUserName, HJSession.Instance.ProxyPassWord);
                    webproxy.Credentials = ic;
                }
                return webproxy;
            }
        }


        public delegate void FakeProxyMsgComingEventHandler(string k, Communication.MsgPack mp);
        public delegate void FakeProxyErrorEventHandler(string ErrMsg);
        #region 事件
        static object lockFalg = new object();
        public static FakeProxyHelper FPInstance
        {
            get
            {
                // Double-checked locking: the unlocked test skips the lock once the instance
                // exists, and the second test inside the lock stops two threads from both creating
                // one.
                if (fpInstance == null)
                {
                    lock(lockFalg)
                    {
                        if (fpInstance == null)
                            fpInstance = new FakeProxyHelper();
                    }
                }
                return fpInstance;
            }
        }

        public event FakeProxyMsgComingEventHandler FakeProxyMsgComingEventComing;
        public event FakeProxyErrorEventHandler FakeProxyErrorEventComing;


        public void OnFakeProxyMsgComingEventComing(string k, Communication.MsgPack mp)
        {
            if (FakeProxyMsgComingEventComing != null)
                FakeProxyMsgComingEventComing(k, mp);
        }

        public void OnFakeProxyErrorEventComing(string ErrMsg)
        {
            if (FakeProxyErrorEventComing != null)
                FakeProxyErrorEventComing(ErrMsg);
        }
        #endregion
        #region 心跳线程管理

        bool hbrun = false;
        WebProxy webproxy = null;
        /// <summary>
        /// 伪代理连接心跳线程
        /// </summary>
        Thread th = null;
        /// <summary>
        /// 心跳标志
        /// </summary>
        public bool HBRuned { get { return hbrun; } }
        /// <summary>
        /// 开始伪代理连接心跳线程
        /// 通常用于用户登录成功后自动启动
        /// </summary>
        public void StartProxyHB()
        {
            if (HJSession.Instance.SocketState == HJEnum.SocketState.伪代理连接)
            {
                // hbrun prevents a second heartbeat thread when StartProxyHB is called again while
                // one is already running.
                if (hbrun) return;
                hbrun = true;
                th = new Thread(new ThreadStart(ProxyHBFun));
                th.Name = "FakeProxy Heat Beat";
                th.IsBackground = true;
                th.Start();
            }
        }

        /// <summary>
        /// 线程循环函数
        /// </summary>
        private void ProxyHBFun()
        {
            DateTime nowTime = DateTime.Now;
            //启动第一次心跳
            FakeProxySendHelper.ProxySendInstance.SendSpecilMsg("5000");
            while (hbrun)
            {
                // Trace: one heartbeat goes out at start. The first check, at elapsed 0, fails and
                // the thread sleeps 120 s. Then elapsed 120 ≥ 100 sends again, so heartbeats
                // follow roughly every 120 s while the state stays 伪代理连接.
                if (((DateTime.Now - nowTime).TotalSeconds >= 100) && (HJSession.Instance.SocketState == HJEnum.SocketState.伪代理连接))
                {
                    Console.WriteLine("发送心跳:"+DateTime.Now.ToString("yy-MM-dd HH:mm:ss"));
                    FakeProxySendHelper.ProxySendInstance.SendSpecilMsg("5000");
                    nowTime = DateTime.Now;
                }
                Thread.Sleep(120000);
            }
            hbrun = false;
        }

        /// <summary>
        /// 停止伪代理连接心跳线程
        /// 通常在用户退出时外部调用
        /// </summary>
        public void StopHeartBeat()
        {
            if (!hbrun) return;
            if (hbrun)
            {
                // Setting the session to 断开 also makes the send condition in ProxyHBFun false if
                // the thread wakes before the abort takes effect.
                HJSession.Instance.SocketState = HJEnum.SocketState.断开;
                hbrun = false;
                if (th.IsAlive)
                {
                    try
                    {
                        th.Abort();
                    }
                    catch (ThreadAbortException) { Thread.ResetAbort(); }
                }
            }
        }
        #endregion
    }
}

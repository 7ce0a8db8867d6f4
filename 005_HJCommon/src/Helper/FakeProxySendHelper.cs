/*
 * Posts protocol messages over HTTP to the fake-proxy send URL and identifies the client by a
 * check code built once in the constructor. Send wraps a message in the $…^ border before posting,
 * while SendSpecilMsg posts it bare, as the heartbeat does. Both go through SendBase, which
 * applies the shared proxy from FakeProxyHelper and reports success as a bool. One shared instance
 * is reached through ProxySendInstance. Its URL is read from DataAccessHelper at creation and can
 * be replaced through FakeProxySendUrl.
 */
using System;
using System.Text;
using System.Web;
using System.Collections.Specialized;
using System.Net;
using HJFramework;
using System.IO;

namespace HJCommon.Helper
{
    /// <summary>
    /// 伪代理连接消息发送Helper
    /// 1.  普通消息发送
    /// </summary>
    public class FakeProxySendHelper
    {
        private string checkCode = String.Empty;
        private string proxySendurl = "";
        private WebClient WebClientObj = new WebClient();
        private NameValueCollection PostVars = new NameValueCollection();

        static object lockFalg = new object();
        private static FakeProxySendHelper proxySendInstance = null;    
        /// <summary>
        /// 服务器无响应记数
        /// </summary>
        private int sendnum = 1;
        public static int roCount = 0;
        public FakeProxySendHelper()
        {
            proxySendurl = DataAccessHelper.Instance.AccessCenter.FakeProxySendURL;
            // The session credential must already be set when the instance is first created,
            // because the check code reads its company and user names.
            CreateCheckCode();
        }
        #region 得到检验码
        public String CheckCode
        {
            get { return checkCode; }
        }
        public String FakeProxySendUrl
        {
            get { return proxySendurl; }
            set { proxySendurl = value; }
        }

        public static FakeProxySendHelper ProxySendInstance
        {
            get
            {
                if (proxySendInstance == null)
                {
                    lock (lockFalg)
                    {
                        if (proxySendInstance == null)
                            proxySendInstance = new FakeProxySendHelper();
                    }
                }
                return proxySendInstance;
            }
        }

        private void CreateCheckCode()
        {
            checkCode = HJSession.Instance.Credential.CompanyName
                  + HJSession.Instance.Credential.UserName
                  + getFormatedNumeric(1, 1000);
        }
        #endregion
        /// <summary>
        /// min and max do not affect the result, which is the current DateTime tick count written
        /// as a decimal string.
        /// </summary>
        public string getFormatedNumeric(int min, int max)
        {
            return DateTime.Now.Ticks.ToString();
        }

        #region 发送
        public bool SendSpecilMsg(string msg)
        {
            return SendBase(false,msg);
        }
        public bool SendBase(bool isBorder, string msg)
        {
            Console.WriteLine("Http Post:"+msg);
            bool isb = isBorder;
            string mg = msg;
            // Example: Send("abc") becomes "$abc^", URL-encoding turns it into "%24abc%5e", and
            // the body is "c=<encoded check code>&m=%24abc%5e".
            if (isBorder)
                msg = "$" + msg + "^";
            msg = System.Web.HttpUtility.UrlEncode(msg);
            string postData = "c=" + System.Web.HttpUtility.UrlEncode(checkCode) + "&m=" + msg;

            try
            {
                // After URL-encoding the body is pure ASCII, so the default code page yields the
                // same bytes that the UTF-8 content type announces.
                byte[] requestBytes = System.Text.Encoding.Default.GetBytes(postData);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(proxySendurl);
                request.Proxy = FakeProxyHelper.FPInstance.HJWebProxy;
                request.KeepAlive = false;
                request.ContentType = "application/x-www-form-urlencoded;" + "charset=" + "UTF-8";
                request.Method = "POST";
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(requestBytes, 0, requestBytes.Length);
                requestStream.Close();
                requestStream = null;
                // The response body is not read. Getting here without an exception counts as a
                // successful send, and the failure counter resets to 1.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using (Stream responseStream = response.GetResponseStream())
                {
                }
                request = null;
                sendnum = 1;
                return true;
            }
            catch (Exception ex)
            {
                string errorString = ex.ToString();
                // Only a "407" found past the first two characters of the exception text triggers
                // the proxy message box; every other failure is logged, and false is returned
                // either way.
                if (errorString.IndexOf("407") > 1)
                {
                    MsgBoxHelper.ShowInformation("请检查代理服务器：" + ex.ToString());
                }
                else
                {
                    WriteLog.Instance.AppendErrorLog("SendBase:" + errorString);
                }
                sendnum++;
            }
            return false;
        }

        /// <summary>
        /// (对html编码处理发送正常消息)
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool Send(string msg)
        {
            return SendBase(true,msg);
        }
        /// <summary>
        /// Only writes a console line; the message itself is not sent.
        /// </summary>
        public void SendForLogin(string msg)//对登录信息处理
        {
            Console.WriteLine("Post to LS  For Login :");
        }
        #endregion

    }
}

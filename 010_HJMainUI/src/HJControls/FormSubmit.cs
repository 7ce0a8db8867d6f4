/*
 * Uploads a local file (a screenshot or an ordinary file) to a server by HTTP POST through
 * WebClient and returns the server's reply as text. SubmitFile checks its arguments and maps the
 * type word to a numeric code. It builds the target URL from the configured base address, the
 * URL-encoded remote name and that code, then uploads and decodes the reply. The last local and
 * remote names are kept in fields. A rejected argument yields an empty string, and any exception
 * during the upload yields the literal "error".
 */
using System;
using System.Text;
using System.Net;
using System.Timers;
using System.Web;
using HJSystemParams;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 文件（截图或文件）的传输。本类需要添加引用系统库"System.Web"
    /// 本类作为Post提交文件时的客户端
    /// </summary>
    public class FormSubmit
    {
        private string localFileName;
        private string remoteFileName;

        public FormSubmit()
        {
        }
        /// <summary>
        /// 客户端向服务器端传递文件
        /// </summary>
        /// <param name="parmLocalName">欲传输文件的本地完整路径名</param>
        /// <param name="parmRemoteName">欲传输文件存入服务器的文件名</param>
        public string SubmitFile(string parmLocalName, string parmRemoteName, string type)
        {
            string message = "";
            // Only an exactly empty local path stops here. A null path is not equal to
            // string.Empty, so it goes on to the upload, which fails there and returns "error".
            if (parmLocalName == string.Empty)
            {
                return message;
            }

            if (parmRemoteName == "")
                parmRemoteName = parmLocalName;
            //把传递参数值保存到全局变量中
            localFileName = parmLocalName;
            remoteFileName = parmRemoteName;
            // Only "screen" (sent as ft=1) and "file" (sent as ft=2) are accepted. Any other type
            // returns the empty string, which is the same result as an empty local path.
            if (type == "screen")
                type = "1";
            else if (type == "file")
                type = "2";
            else return message;
            // The encoded name is appended directly to the configured base, so that base must end
            // where the name's value starts. For example, remote name "a b.png" with type "screen"
            // appends "a+b.png&ft=1".
            string postUrl = HJSystemParams.SystemParams.Instance.FormSubmitUrl + HttpUtility.UrlEncode(parmRemoteName) + "&ft=" + type;//如果参数为中文，服务器端会变成乱码，所以用URLEncode编码后传输
            WebClient webClient = new WebClient();
            byte[] responseArray = null;
            try
            {
                //向指定的Url发送指定的文件,并获得服务器返回的信息
                responseArray = webClient.UploadFile(postUrl, "POST", parmLocalName);
                // The reply bytes are turned into text with the system's default ANSI code page
                // and then URL-decoded, so the server's reply is expected in that encoding.
                message = HttpUtility.UrlDecode(Encoding.Default.GetString(responseArray));          // HttpUtility为命名空间"System.Web"中的一个类
            }
            catch (Exception)
            {
                if(responseArray!=null)
                    responseArray = null;
                // Every failure collapses into the same text, whether a network error, an
                // unreadable local file or an error status from the server.
                message = "error";
            }
            finally
            {
                webClient.Dispose();
                webClient = null;
                postUrl = null;
            }
            return message;
        }
    }
}

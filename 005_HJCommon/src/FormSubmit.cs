/*
 * Uploads one local file by HTTP POST to a URL built from a caller-supplied prefix, the remote
 * name and a numeric type code, and returns the server's reply as text.
 */
using System;
using System.Web;
using System.Text;
using System.Net;

namespace HJCommon
{
    public class FormSubmit
    {
        private String localFileName;
        private String remoteFileName;
        public FormSubmit()
        {
        }
        #region 表单上传文件
        /// <summary>
        /// 通过表单提交文件
        /// </summary>
        /// <param name="parmLocalName">本地文件名</param>
        /// <param name="parmRemoteName">上传后的文件名</param>
        /// <param name="type">相应操作类型 type="screen" ,type="file",type="prestorefile"</param>
        public String SubmitFile(String parmLocalName, String parmRemoteName, String type, string formSubmitUrl)
        {
            String resultStr = "";
            if (parmLocalName == String.Empty) return resultStr;
            if (parmRemoteName == "")
                parmRemoteName = parmLocalName;
            localFileName = parmLocalName;
            remoteFileName = parmRemoteName;
            
            // Only three type words are accepted, mapped to codes 1, 2 and 3; any other word
            // returns an empty string without uploading.
            if (type == "screen")
                type = "1";
            else if (type == "file")
                type = "2";
            else if (type == "prestorefile")
                type = "3";
            else
                return resultStr;
            // The prefix is used as given, so it must already end where the name belongs: prefix
            // "U?f=", name "a.png" and type "screen" give "U?f=a.png&ft=1".
            String uploadUrl = formSubmitUrl + parmRemoteName+"&ft="+type;
            WebClient client = new WebClient();
            byte[] result = null;
            try
            {
                result = client.UploadFile(uploadUrl, "POST", parmLocalName);
                // Reply bytes are decoded with the system default code page and then URL-decoded;
                // any exception yields the literal "error" instead.
                resultStr = HttpUtility.UrlDecode(Encoding.Default.GetString(result));
            }
            catch
            {
                if(result!=null)result=null;
                resultStr = "error";
            }
            finally
            {
                client.Dispose();
                client = null;
                uploadUrl = null;
            }     
            return resultStr;
        }   
        #endregion
    }
}

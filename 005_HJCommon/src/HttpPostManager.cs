/*
 * Uploads files through a form submission and downloads files over HTTP. CheckFile checks a local
 * file before upload: it must exist, be openable and fit the size limit, and a message box is
 * shown when it fails. Upload reports progress 0 through ProcessPercentageChanged, passes the file
 * to FormSubmit and throws when the reply signals an error. Download calls SaveFileFromUrl, which
 * writes the response body to disk in 1 KB chunks and returns success as a bool.
 */
using System;
using System.Net;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using HJCommon.Helper;
namespace HJCommon
{
    /// <summary> 
    /// upload by http post protocol 
    /// </summary> 
    /// 
    public class HttpPostManager
    {
        private string formSubmitUrl = String.Empty;
        /// <summary>
        /// This value is compared directly with the file length in bytes. With the default, a file
        /// of 3,072,001 bytes is rejected and one of exactly 3,072,000 bytes passes.
        /// </summary>
        private long maxUploadKBSize = 3072000L ; // 3MB

        public HttpPostManager()
        {
        }

        public string FormSubmitUrl
        {
            get
            {
                return formSubmitUrl;
            }
            set
            {
                formSubmitUrl = value;
            }
        }
        public long MaxUploadKBSize
        {
            get
            {
                return maxUploadKBSize;
            }
            set
            {
                maxUploadKBSize = value;
            }
        }

        /// <summary>
        /// 简单检测选择的文件是否合法
        /// 文件存在
        /// 文件没有被其它进程所用
        /// 文件大小
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool CheckFile(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
            {
                MsgBoxHelper.ShowInformation("文件不存在!");
                return false;
            }
            else
            {
                System.IO.Stream fs=null;
                try
                {
                    // Opens with FileMode.Open and the default sharing, which throws IOException
                    // when another process holds the file; that is how an in-use file is detected.
                    // Other failures, such as denied access, reach the second catch and return
                    // false without a message box.
                    fs = System.IO.File.Open(filePath, FileMode.Open);
                }
                catch (System.IO.IOException ex)
                {
                    LogHelp.Loghelp.trace(ex.ToString());
                    MsgBoxHelper.ShowInformation("选择的文件失败,或者此文件正在使用!");
                    fs = null;
                    return false;
                }
                catch (Exception ex)
                {
                    fs = null;
                    Console.WriteLine(ex.ToString());
                    return false;
                }
                if (fs != null)
                {
                    // The comparison is strictly greater-than. In both outcomes the stream is
                    // closed before the method returns.
                    if (fs.Length > maxUploadKBSize)
                    {
                        MsgBoxHelper.ShowInformation("您选择的文件大于系统要求的,请重新选择!");
                        fs.Close();
                        return false;
                    }
                    fs.Close();
                }
            }
            return true;
        }

        public event ProcessPercentageChangedEventHandler ProcessPercentageChanged;


        /// <summary>
        /// 上传单个文件
        /// </summary>
        /// <param name="fileName">本地文件名</param>
        /// <param name="remoteFileName">远程文件名</param>
        /// <returns></returns>
        public string Upload(string fileName, string remoteFileName)
        {
            //进度条
            OnPercentageChanged(0);
            string returnstring = string.Empty;

            FormSubmit ff = new FormSubmit();
            // Passes the constant "prestorefile" and the current FormSubmitUrl, which stays empty
            // until it is assigned.
            returnstring = ff.SubmitFile(fileName, remoteFileName, "prestorefile", formSubmitUrl);
            // The reply is URL-encoded before the check. Plain replies such as "error" or "fe" are
            // unchanged by encoding, so they still match; they and an empty reply throw.
            returnstring = System.Web.HttpUtility.UrlEncode(returnstring);
            if (returnstring == "error" || returnstring == "fe" || returnstring == string.Empty)
                throw new Exception("上传失败!");

            return returnstring;
        }

        /// <summary>
        /// 下载单个文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="locFileName"></param>
        /// <returns></returns>
        public bool Download(string url, string locFileName)
        {
            // Note the order of arguments: SaveFileFromUrl takes the local file name first and the
            // URL second.
            return SaveFileFromUrl(locFileName, url);
        }

        public void DeleteFileOnServer(string fileName)
        {
        }

        private void OnPercentageChanged(int percentage)
        {
            if (ProcessPercentageChanged != null)
            {
                // Goes through InvokeEvents so that a control subscriber receives the percentage
                // on its own UI thread.
                InvokeEvents(ProcessPercentageChanged, percentage);
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary> 

        public bool SaveFileFromUrl(string FileName, string Url)
        {
            bool flag = false;
            WebResponse response = null;
            Stream responseStream = null;

            try
            {
                // Any failure while creating the request, connecting or reading the body is logged
                // and returns false instead of throwing.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                response = request.GetResponse();
                responseStream = response.GetResponseStream();
                flag = SaveBinaryFile(response, FileName);
            }
            catch (Exception ex)
            {

                LogHelp.Loghelp.trace(ex.ToString());
            }
            return flag;
        } // end of SaveFileFromUrl


        private bool SaveBinaryFile(WebResponse response, string FileName)
        {
            bool Value = true;
            byte[] buffer = new byte[1024];

            try
            {
                // Any existing file is deleted before the download is written, so a failure after
                // this step leaves no earlier copy behind.
                if (File.Exists(FileName))
                {
                    File.Delete(FileName);
                }
                Stream outStream = File.Create(FileName);
                Stream inStream = response.GetResponseStream();

                int l;

                // Reads up to 1024 bytes at a time until Read returns 0 at the end of the body,
                // and writes only the bytes actually read.
                do
                {
                    l = inStream.Read(buffer, 0, buffer.Length);

                    if (l > 0)
                    {
                        outStream.Write(buffer, 0, l);
                    }
                }
                while (l > 0);

                outStream.Close();
                inStream.Close();
            }
            catch
            {
                // Any exception during the delete, the create or the copy gives a false result.
                Value = false;
            }
            return Value;
        }


        /// <summary>
		/// 异步调用事件
		/// </summary>
		/// <param name="Event">事件</param>
		/// <param name="args">异步调用参数</param>
		public void InvokeEvents(Delegate Event, params object[] args)
		{
			// Dispatches the same way as HJSession.InvokeEvents, except that here the Disposing
			// check sits outside the try.
			if (Event == null)
			{
				return;
			}

			Delegate[] events = Event.GetInvocationList();

			foreach (Delegate ev in events)
			{
				Control ctrl = ev.Target as Control ;
                //异步调用
				if (ctrl != null &&  ctrl.InvokeRequired)
				{
                    //判断对象是否已经释放，如果已释放就跳过异步调用步骤
                    if (ctrl.Disposing)
                    {
                        continue;
                    }
					try
					{
						ctrl.Invoke(ev, args) ;
					}
					catch (Exception ex)
					{
                        ex = new Exception(ev.Target.ToString());
                        HJCommon.Helper.ExceptionHelper.Instance.WriteEmailLog(ex, false, "");
					}
				}
				else
				{
                    //正常调用
					try
					{
						ev.DynamicInvoke(args);
					}
					catch (Exception ex)
					{
                        HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("发生一次异步调用错误！" + ex.ToString());
					}
				}
			}
		}


    }
}

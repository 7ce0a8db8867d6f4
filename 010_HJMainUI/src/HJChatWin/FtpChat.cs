/*
 * Uploads a local image file to the FTP server from LiveChatConfig.GetScreenImagesFtp on a
 * background thread and reports the start and finish through events. The constructor captures the
 * creating thread's SynchronizationContext, and Raise posts both events to it so UI handlers can
 * touch controls. When there is no context, Raise calls the handler inline, which for the
 * completion event means on the worker thread. AsyncUploadFile raises BeginFtpWorking, lets the
 * worker try UploadFile once or twice, then always raises FtpWorkingCompleted with an empty
 * message on success or the last exception's message.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using HJSystemParams;
using HJCommon.Helper;
using HJMainUI.HJControls;

namespace HJMainUI.HJChatWin
{
    /// <summary>
    /// 对话中的图片(截屏、拖入的图片)经FTP上传到图片服务器(LiveChatConfig.GetScreenImagesFtp)，
    /// 上传在后台线程进行，开始和结束事件回到创建本对象的(界面)线程上发出。
    /// </summary>
    public class FtpChat
    {
        public event BeginFtpWorkingEventHandler BeginFtpWorking;
        public event FtpWorkingCompletedEventHandler FtpWorkingCompleted;

        private bool isRetry = false;
        private SynchronizationContext context;

        /// <summary>
        /// 上传失败时是否再试一次
        /// </summary>
        public bool IsRetry
        {
            get { return isRetry; }
            set { isRetry = value; }
        }

        public FtpChat()
        {
            // The object must be constructed on the UI thread for the events to arrive there. On a
            // plain thread Current is usually null, and events then run synchronously.
            context = SynchronizationContext.Current;
        }

        /// <summary>
        /// 异步上传文件
        /// </summary>
        /// <param name="localFile">本地文件的完整路径</param>
        /// <param name="remoteFileName">存到服务器上的文件名</param>
        public void AsyncUploadFile(string localFile, string remoteFileName)
        {
            // Post is asynchronous, so BeginFtpWorking may be handled after the worker thread has
            // already started uploading.
            Raise(delegate
            {
                if (BeginFtpWorking != null) BeginFtpWorking(EnumFtpType.上传文件);
            });
            Thread t = new Thread(delegate()
            {
                string errMsg = "";
                // isRetry is read when the worker runs. For example, true gives 2 attempts and
                // false gives 1; a size-limit IOException is retried like any other failure.
                int tries = isRetry ? 2 : 1;
                for (int i = 0; i < tries; i++)
                {
                    try
                    {
                        UploadFile(localFile, remoteFileName);
                        // Clearing the message means that a success on the second try does not
                        // report the first attempt's error.
                        errMsg = "";
                        break;
                    }
                    catch (Exception ex)
                    {
                        errMsg = ex.Message;
                        LogHelp.Loghelp.trace("FTP上传图片出错：" + ex.ToString());
                    }
                }
                Raise(delegate
                {
                    if (FtpWorkingCompleted != null) FtpWorkingCompleted(EnumFtpType.上传文件, errMsg);
                });
            });
            // As a background thread, an upload still in progress does not keep the process alive
            // at exit; it is simply dropped.
            t.IsBackground = true;
            t.Start();
        }

        private void UploadFile(string localFile, string remoteFileName)
        {
            FtpSettings setting = LiveChatConfig.GetScreenImagesFtp();
            // A MaxFileKBSize of zero or less means no limit. For example, 500 allows files up to
            // 512000 bytes.
            FileInfo fi = new FileInfo(localFile);
            // 超过允许大小的图片不上传
            if (setting.MaxFileKBSize > 0 && fi.Length > setting.MaxFileKBSize * 1024L)
                throw new IOException("文件超过" + setting.MaxFileKBSize + "KB");

            string uri = "ftp://" + setting.FtpHost + ":" + setting.FtpPort + "/" + setting.FtpFolder.Trim('/') + "/" + remoteFileName;
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(uri);
            req.Method = WebRequestMethods.Ftp.UploadFile;
            req.Credentials = new NetworkCredential(setting.Username, setting.Password);
            // Binary mode keeps the image bytes unchanged, passive mode has the client open the
            // data connection, and a null Proxy skips any configured proxy.
            req.UseBinary = true;
            req.UsePassive = true;
            req.Proxy = null;
            using (FileStream input = fi.OpenRead())
            using (Stream output = req.GetRequestStream())
            {
                input.CopyTo(output);
            }
            // The request stream is closed before GetResponse, which completes the transfer; a
            // failure status surfaces here as an exception for the retry loop.
            using (FtpWebResponse resp = (FtpWebResponse)req.GetResponse())
            {
                LogHelp.Loghelp.trace("FTP上传图片：" + uri + " " + resp.StatusDescription);
            }
        }

        private void Raise(SendOrPostCallback d)
        {
            if (context != null) context.Post(d, null);
            else d(null);
        }
    }
}

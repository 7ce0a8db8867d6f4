/*
 * Turns a chat record value into its text: a web address is fetched, anything else comes back
 * unchanged.
 */
using System;
using System.Net;
using System.Text;

namespace HJMainUI.SectionChatRecord
{
    /// <summary>
    /// 对话记录文件内容：9156 返回的是记录页面的地址（已解码），取回该页面作为记录内容
    /// </summary>
    public static class ChatRecordFile
    {
        /// <summary>
        /// 内容为 http(s) 地址时返回该页面的文本，否则原样返回
        /// </summary>
        public static string ReadContent(string fileContent)
        {
            if (fileContent == null || !(fileContent.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || fileContent.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
                return fileContent;
            using (WebClient client = new WebClient())
            {
                // The page is always decoded as UTF-8; download errors reach the caller.
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(fileContent);
            }
        }
    }
}

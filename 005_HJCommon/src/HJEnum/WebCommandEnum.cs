using System;

namespace HJCommon.HJEnum
{
    /// <summary>
    /// Web command codes, compared as strings.
    /// </summary>
    public class WebCommandEnum
    {
        /// <summary>
        /// 获取留言条数
        /// </summary>
        public const String WEBGETLEAVEWORDCOUNT = "1";
        /// <summary>
        /// 下载留言信息（提取特定的条数）
        /// </summary>
        public const String WEBDOWNLOADLEAVEWORD = "2";
        /// <summary>
        /// 下载预存消息
        /// </summary>
        public const String WEBDOWNLOADPROVISIONMESSAGE = "3";
        /// <summary>
        /// 获取对话记录数
        /// </summary>
        public const String WEBGETCHATRECORDCOUNT = "4";
        /// <summary>
        /// 下载对话记录列表
        /// </summary>
        public const String WEBDOWNLOADCHATRECORDLIST = "5";
        /// <summary>
        /// 读取版本号
        /// </summary>
        public const String WEBGETVERSION = "6";
        /// <summary>
        /// 下载历史对话记录的具体内容
        /// </summary>
        public const String WEBDOWENLOADHISTORYCHATRECORDS = "7";
        /// <summary>
        /// 获取聊天记录总数
        /// </summary>
        public const String WEBGETHISTORYCHATRECORDSCOUNT = "-1";
        /// <summary>
        /// 将聊天记录以XML的形式返回给客户端
        /// </summary>
        public const String WEBCHATRECORDTOEXCEL="8";
    }
}

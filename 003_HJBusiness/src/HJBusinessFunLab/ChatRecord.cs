/*
 * Turns server replies and broadcasts about chat records (deletions, remarks and chat file
 * downloads) into calls on HJBusinessControl. Each reply handler reads a result code from
 * commandArgs[0]. "0" is success, "5107" maps to the NoUpdate resource string, and any other code
 * maps to an operation-specific error string from ResourceHelper, passed on as errorNo, which
 * stays empty on success. Broadcasts carry no result code; the handlers pass a version argument to
 * ChangeChatRecordVersion and then forward the broadcast.
 */
using System;
using System.Text;
using HJCommon;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJCommon.Communication;
using HJCommon.HJEnum;

namespace HJBusiness.HJBusinessFunLab
{
    public class ChatRecord
    {
        /// <summary>
        /// 将object转换为string格式
        /// </summary>
        /// <param name="parm"></param>
        public string ConvertToString(object parm, string direction)
        {
            // Falls back to direction for null, DBNull and empty text. Any other value is returned
            // through its own ToString.
            if (parm == DBNull.Value || parm == null || parm.ToString() == "")
                return direction;
            else
                return parm.ToString();
        }

        /// <summary>
        /// 删除聊天记录订阅回应
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnDeleteChatRecord(HJBusinessMsgProcess.BMsgPack receivePack)
        {
            string errorNo = "";
            MsgPack msgPack = receivePack.msgPack;
            string code = msgPack.commandArgs[0];

            if (code != "0")
                errorNo = ResourceHelper.Instance.GetString(code == "5107" ? "NoUpdate" : "SBusinessDeleteChatRecordError");

            // commandArgs[1] is passed on whatever the result code, so failure replies also need
            // at least two arguments.
            HJBusinessControl.HjBusinessControlInstance.OnDeleteChatRecordCompleted(errorNo, msgPack.commandArgs[1]);
        }

        /// <summary>
        /// 添加聊天备注订阅回应
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnAddRemark(HJBusinessMsgProcess.BMsgPack receivePack)
        {
            string errorNo = "";
            MsgPack msgPack = receivePack.msgPack;
            string code = msgPack.commandArgs[0];


            if (code != "0")
            {
                errorNo = ResourceHelper.Instance.GetString(code == "5107" ? "NoUpdate" : "SBusinessRemarkChatRecordError");
                HJBusinessControl.HjBusinessControlInstance.OnAddRemarkCompleted(errorNo, msgPack.commandArgs[1], "");
            }
            else
            {
                // On success, commandArgs[3] goes to ChangeChatRecordVersion before the callback,
                // which then receives commandArgs[2]. The failure path passes an empty string in
                // that position.
                ChangeChatRecordVersion(msgPack.commandArgs[3]);   
                HJBusinessControl.HjBusinessControlInstance.OnAddRemarkCompleted(errorNo, msgPack.commandArgs[1], msgPack.commandArgs[2]);
            }
        }

        /// <summary>
        /// 获取下载聊天文件地址
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnDownloadChatFile(HJBusinessMsgProcess.BMsgPack receivePack)
        {
            string errorNo = "";
            MsgPack msgPack = receivePack.msgPack;
            // showDirect is false only when commandArgs[1] is exactly "1". Any other value,
            // including an empty one, makes it true.
            bool showDirect = msgPack.commandArgs[1] == "1" ? false : true;
            string code = msgPack.commandArgs[0];

            if (code != "0")
            {
                errorNo = ResourceHelper.Instance.GetString(code == "5107" ? "NoUpdate" : "SBusinessDownloadChatFileError");
                HJBusinessControl.HjBusinessControlInstance.OnDownloadChatFileCompleted(errorNo, showDirect, msgPack.commandArgs[2], "");
            }
            else
            {

                // The URL arrives percent-encoded and is decoded with HttpUtility's default UTF-8
                // before the callback. The failure path passes an empty URL instead.
                string url = System.Web.HttpUtility.UrlDecode(msgPack.commandArgs[3]);

                HJBusinessControl.HjBusinessControlInstance.OnDownloadChatFileCompleted(errorNo, showDirect, msgPack.commandArgs[2], url);
            }
        }

        /// <summary>
        /// 获取下载聊天压缩前文件地址
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnDownloadPackedChatFile(HJBusinessMsgProcess.BMsgPack receivePack)
        {
            string errorNo = "";
            MsgPack msgPack = receivePack.msgPack;
            string code = msgPack.commandArgs[0];

            if (code != "0")
            {
                errorNo = ResourceHelper.Instance.GetString(code == "5107" ? "NoUpdate" : "SBusinessDownloadChatFileError");
                // A successful reply passes commandArgs[1] on unchanged, without the URL decoding
                // done in OnDownloadChatFile.
                HJBusinessControl.HjBusinessControlInstance.OnDownloadPackedChatFileCompleted(errorNo, "");
            }
            else
                HJBusinessControl.HjBusinessControlInstance.OnDownloadPackedChatFileCompleted(errorNo, msgPack.commandArgs[1]);
        }

        /// <summary>
        /// 聊天记录被其他坐席删除广播
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastChatRecordDeleted(HJBusinessMsgProcess.BMsgPack receivePack)
        {
            MsgPack msgPack = receivePack.msgPack;
            // The version comes from commandArgs[1] here but from commandArgs[3] in the remark
            // broadcast, so argument positions differ by message.
            ChangeChatRecordVersion(msgPack.commandArgs[1]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastChatRecordDeleted(msgPack.commandArgs[0]);
        }

        /// <summary>
        /// 聊天记录被其他坐席添加备注广播
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastChatRecordAddRemork(HJBusinessMsgProcess.BMsgPack receivePack)
        {
            MsgPack msgPack = receivePack.msgPack;
            ChangeChatRecordVersion(msgPack.commandArgs[3]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastChatRecordAddRemork(msgPack.commandArgs[0], msgPack.commandArgs[1], msgPack.commandArgs[2]);
        }

        private void ChangeChatRecordVersion(string newVersion)
        {
        }
    }
}

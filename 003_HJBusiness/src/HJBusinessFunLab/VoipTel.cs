/*
 * Relays server replies about adding or renewing, modifying and deleting VOIP phones to the
 * HJBusinessControl singleton. Direct replies test commandArgs[0] as a result code where "0" means
 * success. Failure passes a non-empty message with null data, and success passes an empty message
 * plus identifiers. Broadcast handlers forward positional arguments to the matching broadcast
 * callbacks without any result check.
 */
using System.Text;
using HJCommon.DataAccess;
using HJCommon.Communication;
using HJCommon.Helper;
using static HJBusiness.HJBusinessMsgProcess;
using System.Windows.Forms;

namespace HJBusiness.HJBusinessFunLab
{
    public class VoipTel
    {

        #region 增加和删除电话

        /// <summary>
        /// 处理返回的VOIP客服增加（续费）电话计费返回
        /// </summary>
        /// <param name="receivePack"></param>
        public void ProcessVoipTelAddMsg(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;
            // The specific codes are checked first. 8024 takes its text from the resource key
            // FSError8024, and 8204 reports that the phone limit is reached. Any other non-zero
            // code gets the generic add-failed text.
            if (resultPack.commandArgs[0] == "8024")
            {
                HJBusinessControl.HjBusinessControlInstance.OnVoipTelAddCompleted(ResourceHelper.Instance.GetString("FSError8024"), null, null);
                return;
            }
            else if (resultPack.commandArgs[0] == "8204")
            {
                HJBusinessControl.HjBusinessControlInstance.OnVoipTelAddCompleted("已经达到电话数目上限，不能继续添加了！", null, null);
                return;
            }
            else if (resultPack.commandArgs[0] != "0")
            {
                HJBusinessControl.HjBusinessControlInstance.OnVoipTelAddCompleted("添加电话失败！", null, null);
                return;
            }
            // On success commandArgs[1] is the operator ID and commandArgs[2] the 800 number of
            // the added phone.
            string operid = resultPack.commandArgs[1];
            string number800 = resultPack.commandArgs[2];
            HJBusinessControl.HjBusinessControlInstance.OnVoipTelAddCompleted("", operid, number800);
        }

        public void ProcessVoipTelModifyMsg(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;
            // Any non-zero code fails with a null number. On success commandArgs[1] is the
            // modified phone's 800 number.
            if (resultPack.commandArgs[0] != "0")
            {
                HJBusinessControl.HjBusinessControlInstance.OnVoipTelModifyCompleted("修改电话失败！", null);
                return;
            }
            string number800 = resultPack.commandArgs[1];
            HJBusinessControl.HjBusinessControlInstance.OnVoipTelModifyCompleted("", number800);
        }

        public void ProcessVoipTelDeleteMsg(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;
            if (resultPack.commandArgs[0] != "0")
            {
                HJBusinessControl.HjBusinessControlInstance.OnVoipTelDeleteCompleted("删除电话失败");
                return;
            }
            // A successful delete reports only the empty message, with no identifier.
            HJBusinessControl.HjBusinessControlInstance.OnVoipTelDeleteCompleted("");
        }

        #endregion


        #region Broadcast增加和删除电话
        /// <summary>
        /// 广播Voip客服增加（续费）电话
        /// </summary>
        /// <param name="receivePack"></param>
        public void ProcessBroadCastVoipTelAddMsg(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;

            // Broadcast arguments are positional: operator ID, 800 number, phone and modified
            // time. The modify broadcast uses the same four-field layout.
            string operid = resultPack.commandArgs[0];
            string number800 = resultPack.commandArgs[1];
            string telephone = resultPack.commandArgs[2];
            string modifytime = resultPack.commandArgs[3];

            HJBusinessControl.HjBusinessControlInstance.OnBroadCastVoipTelAddCompleted(operid, number800, telephone, modifytime);
        }

        public void ProcessBroadCastVoipTelModifyMsg(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;

            string operid = resultPack.commandArgs[0];
            string number800 = resultPack.commandArgs[1];
            string telephone = resultPack.commandArgs[2];
            string modifytime = resultPack.commandArgs[3];

            HJBusinessControl.HjBusinessControlInstance.OnBroadCastVoipTelModifyCompleted(operid, number800, telephone, modifytime);
        }

        public void ProcessBroadCastVoipTelDeleteMsg(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;

            // The delete broadcast carries only the 800 number of the removed phone.
            string number800 = resultPack.commandArgs[0];

            HJBusinessControl.HjBusinessControlInstance.OnBroadCastVoipTelDeleteCompleted(number800);
        }


        #endregion
    }
}

/*
 * Turns server replies about agent-to-phone bindings into calls on the HJBusinessControl
 * singleton. Each handler reads the MsgPack inside the received BMsgPack, where commandArgs[0] of
 * a direct reply is a result code and "0" means success. Failures pass a Chinese message with
 * empty or null payloads, and success passes an empty message. The download handler builds a phone
 * table and an agent table, filling agent rows from the phone rows. Broadcast handlers forward
 * their positional arguments without checking any result code.
 */
using System;
using HJCommon.DataAccess;
using HJCommon.Communication;
using HJCommon.Helper;
using static HJBusiness.HJBusinessMsgProcess;
using System.Windows.Forms;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// 负责处理运营平台虚拟坐席的操作
    /// </summary>
    public class VoipOper
    {
        /// <summary>
        /// 下载所有的坐席信息
        /// </summary>
        public void OnDownloadTelOperatorCompleted(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;
            RecordItem[] datas = resultPack.datas;
            // Any non-zero code ends here with the failure text and null datasets, so listeners
            // must test the message before touching the sets.
            if (resultPack.commandArgs[0] != "0")
            {
                string message = "下载电话坐席列表失败";
                HJBusinessControl.HjBusinessControlInstance.OnDownloadVoipPhone(message, null, null);
                return;
            }

            // Both sets are created before the null check, so a successful reply with no data
            // still delivers two empty sets.
            DataSetOperatorTelphone operatorSet = new DataSetOperatorTelphone();
            DataSetVoipPhone telSet = new DataSetVoipPhone();

            // datas[1] holds phone records and datas[0] agent records. Phones are loaded first
            // because each agent row looks up its phone by Number800.
            if (datas != null)
            {
                // 处理电话列表信息
                RecordItem tels = datas[1];
                for (int i = 0; i < tels.length; i++)
                {
                    string TelphoneData = tels[i];
                    // Each phone record is a semicolon-separated string of 800 number, phone, type
                    // code and modified time. A record with fewer than four fields makes the array
                    // index throw.
                    System.String[] TelphoneRecord = TelphoneData.Split(new char[] { ';' });

                    // 构建电话列表相关的表格
                    DataSetVoipPhone.TelphoneRow Telphone = telSet.Telphone.NewTelphoneRow();
                    Telphone.Number800 = TelphoneRecord[0];
                    Telphone.Telphone = TelphoneRecord[1];
                    Telphone.TelType = TelphoneRecord[2];
                    Telphone.ModifiedTime = TelphoneRecord[3];
                    // Type code "0" maps to mobile (手机) and "1" to landline (座机). Any other value,
                    // including an empty one, becomes special number (特殊号码).
                    if (Telphone.TelType == "0")
                        Telphone.TypeName = "手机";
                    else if (Telphone.TelType == "1")
                        Telphone.TypeName = "座机";
                    else
                        Telphone.TypeName = "特殊号码";

                    telSet.Telphone.AddTelphoneRow(Telphone);
                }

                // 处理坐席列表信息
                RecordItem operators = datas[0];

                for (int i = 0; i < operators.length; i++)
                {
                    string OperTelphoneData = operators[i];
                    // Each agent record holds the binding ID, the operator ID and the 800 number,
                    // in that order.
                    System.String[] OperTelphoneRecord = OperTelphoneData.Split(new char[] { ';' });

                    // 构建坐席列表相关的表格
                    DataSetOperatorTelphone.OperatorTelphoneRow OperatorTelphone = operatorSet.OperatorTelphone.NewOperatorTelphoneRow();
                    OperatorTelphone.ID = OperTelphoneRecord[0];
                    OperatorTelphone.OperID = OperTelphoneRecord[1];
                    // The display name comes from the local user list. An empty result is replaced
                    // by the deleted-agent label 已删除客服.
                    OperatorTelphone.OperName = AuthorizationHelper.Instance.GetUserNameByID(OperatorTelphone.OperID);
                    if (OperatorTelphone.OperName == "")
                        OperatorTelphone.OperName = "已删除客服";
                    OperatorTelphone.Number800 = OperTelphoneRecord[2];
                    DataSetVoipPhone.TelphoneRow OneTele = telSet.Telphone.FindByNumber800(OperatorTelphone.Number800);
                    // An agent whose 800 number has no matching phone row keeps its Telphone
                    // column unset.
                    if (OneTele != null)
                        OperatorTelphone.Telphone = OneTele.Telphone;

                    operatorSet.OperatorTelphone.AddOperatorTelphoneRow(OperatorTelphone);
                }
            }
            // Reached on success only, whether or not data arrived, and the empty message marks
            // success.
            HJBusinessControl.HjBusinessControlInstance.OnDownloadVoipPhone("", telSet, operatorSet);
        }

        #region 删除电话座席

        /// <summary>
        /// 删除座席
        /// </summary>
        public void OnVoipOperatorDelete(BMsgPack receivePack)
        {

            string message = "";
            MsgPack resultPack = receivePack.msgPack;
            // On failure an empty ID is sent. On success commandArgs[1] is forwarded as the
            // deleted binding's identifier.
            if (resultPack.commandArgs[0] != "0")
            {
                message = "删除座席失败";
                HJBusinessControl.HjBusinessControlInstance.BroadCastVoipOperatorDeleteCompleted(message, "");
                return;
            }

            HJBusinessControl.HjBusinessControlInstance.BroadCastVoipOperatorDeleteCompleted(message, resultPack.commandArgs[1]);
        }

        /// <summary>
        /// 广播删除座席
        /// </summary>
        public void OnVoipOperatorDeleteBroadCast(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;
            // A broadcast carries no result code, and its first argument is forwarded unchanged.
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastVoipOperatorDelete(resultPack.commandArgs[0]);
        }

        #endregion

        #region 修改电话座席

        public void OnVoipOperatorModify(BMsgPack receivePack)
        {

            string message = "";
            MsgPack resultPack = receivePack.msgPack;
            // Unlike add and delete, this reply reports only a message, never an identifier.
            if (resultPack.commandArgs[0] != "0")
                message = "修改座席失败";

            HJBusinessControl.HjBusinessControlInstance.OnVoipOperatorModifyCompleted(message);
        }

        public void OnBroadCastVoipOperatorModify(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastVoipOperatorModify(resultPack.commandArgs[0], resultPack.commandArgs[1], resultPack.commandArgs[2]);
        }

        #endregion

        #region 增加电话座席

        /// <summary>
        /// 增加座席
        /// </summary>
        public void OnVoipOperatorAdd(BMsgPack receivePack)
        {

            string message = "";
            MsgPack resultPack = receivePack.msgPack;
            // Code 8004 is tested before the general non-zero check so that it gets its own
            // message, that the agent is already bound to this phone.
            if (resultPack.commandArgs[0] == "8004")
            {
                message = "该客服已绑定该电话！";
                HJBusinessControl.HjBusinessControlInstance.OnVoipOperatorAddCompleted(message, "");
                return;
            }
            else if (resultPack.commandArgs[0] != "0")
            {
                message = "新增座席失败";
                HJBusinessControl.HjBusinessControlInstance.OnVoipOperatorAddCompleted(message, "");
                return;
            }
            // On success the new binding's identifier, from commandArgs[1], goes with the empty
            // message.
            HJBusinessControl.HjBusinessControlInstance.OnVoipOperatorAddCompleted(message, resultPack.commandArgs[1]);
        }

        /// <summary>
        /// 广播增加座席
        /// </summary>
        public void OnBroadCastVoipOperatorAdd(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;
            // The three positional arguments are passed through in order with no result check.
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastVoipOperatorAdd(resultPack.commandArgs[0], resultPack.commandArgs[1], resultPack.commandArgs[2]);
        }

        #endregion

    }
}

/*
 * Handles the server's replies about automatic messages, separating invite words (message type
 * "B") from other auto messages, and reports each result through the shared HJBusinessControl
 * instance. Download builds two fresh datasets from semicolon-separated records. The add, modify,
 * delete and batch-add replies check a "0" status in commandArgs[0] and then choose the
 * invite-word or auto-message callback by a type argument whose position differs per reply and per
 * branch. Single rows take their schema from the local tables in DataAccessHelper's AccessCenter
 * but are never added to them, so callbacks receive detached rows. The broadcast reply has no
 * status argument and always produces an auto message row.
 */
using System;
using System.Text;
using HJCommon.Helper;
using static HJBusiness.HJBusinessControl;
using static HJBusiness.HJBusinessMsgProcess;
using HJCommon.Communication;
using HJCommon.DataAccess;

namespace HJBusiness.HJBusinessFunLab
{
    public class HelloMessage
    {
        /// <summary>
        /// 接收对应的语言的自动消息,自动消息已经划分为两个,一个是静态的祝福语,和广播式的分时问候语
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnDownloadLanguageHelloMessage(BMsgPack receivePack)
        {
            MsgPack responPack = receivePack.msgPack;
            // datas may be null; in that case both datasets are returned empty.
            RecordItem[] records = responPack.datas;

            // On failure both dataset arguments of the callback are null.
            if (responPack.commandArgs[0] != "0")
            {
                string error = ResourceHelper.Instance.GetString("SBusinessDownloadLanguageHelloError");
                HJBusinessControl.HjBusinessControlInstance.OnDownloadLanguageHelloMessage(error, null, null);
            }
            else
            {
                DataSetHelloMessage dsHello = new DataSetHelloMessage();
                DataSetInviteWord dsInviteWord = new DataSetInviteWord();
                if (records != null)
                {
                    for (int i = 0; i < records.Length; i++)
                    {
                        for (int j = 0; j < records[i].length; j++)
                        {
                            string record = records[i][j];
                            // Record layout: id, language id, operator id, URL-encoded content,
                            // show order, message type. The field count is not checked, so a
                            // record with fewer than six fields throws IndexOutOfRangeException at
                            // msgs[5].
                            string[] msgs = record.Split(';');
                            // Only the exact, case-sensitive type "B" goes to invite words; every
                            // other type, including an empty one, becomes an AutoMessage row.
                            if (msgs[5] == "B")
                            {
                                DataSetInviteWord.InviteWordRow InviteWordRow = dsInviteWord.InviteWord.NewInviteWordRow();
                                InviteWordRow.ID = msgs[0];
                                InviteWordRow.LanguageID = msgs[1];
                                InviteWordRow.OperID = msgs[2];
                                InviteWordRow.MessageContent = System.Web.HttpUtility.UrlDecode(msgs[3]);
                                // An empty show order becomes 0. A non-numeric value makes
                                // int.Parse throw FormatException, which aborts the whole download
                                // before any callback.
                                if (msgs[4] != "")
                                    InviteWordRow.ShowOrder = int.Parse(msgs[4]);
                                else
                                    InviteWordRow.ShowOrder = 0;
                                InviteWordRow.MsgType = msgs[5];
                                dsInviteWord.InviteWord.AddInviteWordRow(InviteWordRow);
                            }
                            else
                            {
                                DataSetHelloMessage.AutoMessageRow drow = dsHello.AutoMessage.NewAutoMessageRow();
                                drow.ID = msgs[0];
                                drow.LanguageID = msgs[1];
                                drow.OperID = msgs[2];
                                drow.MessageContent = System.Web.HttpUtility.UrlDecode(msgs[3]);
                                if (msgs[4] != "")
                                    drow.ShowOrder = int.Parse(msgs[4]);
                                else
                                    drow.ShowOrder = 0;
                                drow.MsgType = msgs[5];
                                dsHello.AutoMessage.AddAutoMessageRow(drow);
                            }
                        }
                    }
                }

                ChangeLanguageHelloMessageVersion(responPack.commandArgs[1]);
                // Both datasets are passed even when one or both are empty.
                HJBusinessControl.HjBusinessControlInstance.OnDownloadLanguageHelloMessage("", dsHello, dsInviteWord);
            }
        }

        /// <summary>
        /// 所有语言自动消息修改反馈..
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnLanguageHelloModifyCompleted(BMsgPack receivePack)
        {
            string error = "";
            MsgPack responPack = receivePack.msgPack;

            // On failure the type is read from commandArgs[2] to choose which callback receives
            // the error, but on success it is read from commandArgs[6]. Either callback gets a
            // null row on failure.
            if (responPack.commandArgs[0] != "0")
            {
                //判断是否是邀请词
                if (responPack.commandArgs[2] == "B")
                {
                    error = ResourceHelper.Instance.GetString("SBusinessCommonError");
                    HJBusinessControl.HjBusinessControlInstance.OnInviteWordModify(error, null);
                }
                else
                {
                    error = ResourceHelper.Instance.GetString("SBusinessLanguageHelloModifyError");
                    HJBusinessControl.HjBusinessControlInstance.OnSysLanguageHelloMessageModify(error, null);
                }
            }
            else
            {
                // Success layout: 1 id, 2 language id, 3 operator id, 4 URL-encoded content, 5
                // show order, 6 type, 7 version. The reply therefore needs at least eight
                // arguments.
                if (responPack.commandArgs[6] == "B")
                {
                    // The row takes its schema from the local InviteWord table but is not added to
                    // it, so the callback receives it detached.
                    DataSetInviteWord.InviteWordRow drow = DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.NewInviteWordRow();
                    drow.ID = responPack.commandArgs[1];
                    drow.LanguageID = responPack.commandArgs[2];
                    drow.OperID = responPack.commandArgs[3];
                    drow.MessageContent = System.Web.HttpUtility.UrlDecode(responPack.commandArgs[4]);
                    // Here an empty show order becomes 1, unlike 0 in the download and broadcast
                    // handlers: "" gives 1 and "3" gives 3.
                    if (responPack.commandArgs[5] != "")
                        drow.ShowOrder = int.Parse(responPack.commandArgs[5]);
                    else
                        drow.ShowOrder = 1;
                    drow.MsgType = responPack.commandArgs[6];
                    HJBusinessControl.HjBusinessControlInstance.OnInviteWordModify("", drow);
                }
                else
                {
                    DataSetHelloMessage.AutoMessageRow drow = DataAccessHelper.Instance.AccessCenter.LocalHelloMessage.AutoMessage.NewAutoMessageRow();
                    drow.ID = responPack.commandArgs[1];
                    drow.LanguageID = responPack.commandArgs[2];
                    drow.OperID = responPack.commandArgs[3];
                    drow.MessageContent = System.Web.HttpUtility.UrlDecode(responPack.commandArgs[4]);
                    if (responPack.commandArgs[5] != "")
                        drow.ShowOrder = int.Parse(responPack.commandArgs[5]);
                    else
                        drow.ShowOrder = 1;
                    drow.MsgType = responPack.commandArgs[6];
                    HJBusinessControl.HjBusinessControlInstance.OnSysLanguageHelloMessageModify("", drow);
                }
                ChangeLanguageHelloMessageVersion(responPack.commandArgs[7]);
            }
        }

        /// <summary>
        /// 广播所有操作员的自动消息
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastLanguageHelloMessageModify(BMsgPack receivePack)
        {
            // Arguments start at index 0 because a broadcast carries no status: 0 id, 1 language
            // id, 2 operator id, 3 content, 4 show order, 5 type, 6 version. The type is copied
            // without being checked, so even a "B" message becomes an AutoMessage row.
            MsgPack responPack = receivePack.msgPack;
            DataSetHelloMessage.AutoMessageRow drow = DataAccessHelper.Instance.AccessCenter.LocalHelloMessage.AutoMessage.NewAutoMessageRow();
            drow.ID = responPack.commandArgs[0];
            drow.LanguageID = responPack.commandArgs[1];
            drow.OperID = responPack.commandArgs[2];
            drow.MessageContent = System.Web.HttpUtility.UrlDecode(responPack.commandArgs[3]);
            if (responPack.commandArgs[4] != "")
                drow.ShowOrder = int.Parse(responPack.commandArgs[4]);
            else
                drow.ShowOrder = 0;
            drow.MsgType = responPack.commandArgs[5];
            ChangeLanguageHelloMessageVersion(responPack.commandArgs[6]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastLanguageHelloMessageModify(drow);
        }

        /// <summary>
        /// 系统增加一个修改语言
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnSysLanguageHelloMessageAdd(BMsgPack receivePack)
        {
            string error = "";

            MsgPack responPack = receivePack.msgPack;

            // On failure the type is read from commandArgs[1]. A failed non-invite add is reported
            // through OnSysLanguageHelloMessageModify with a null row.
            if (responPack.commandArgs[0] != "0")
            {
                //判断是否是邀请词
                if (responPack.commandArgs[1] == "B")
                {
                    error = ResourceHelper.Instance.GetString("SBusinessCommonError");
                    HJBusinessControl.HjBusinessControlInstance.OnInviteWordAdd(error, null);
                }
                else
                {
                    error = ResourceHelper.Instance.GetString("SBusinessCommonError");
                    HJBusinessControl.HjBusinessControlInstance.OnSysLanguageHelloMessageModify(error, null);
                }
            }
            else
            {
                // The success layout is the same as the modify reply, with the type at argument 6
                // and an empty show order falling back to 1.
                if (responPack.commandArgs[6] == "B")
                {
                    DataSetInviteWord.InviteWordRow drow = DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.NewInviteWordRow();
                    drow.ID = responPack.commandArgs[1];
                    drow.LanguageID = responPack.commandArgs[2];
                    drow.OperID = responPack.commandArgs[3];
                    drow.MessageContent = System.Web.HttpUtility.UrlDecode(responPack.commandArgs[4]);
                    if (responPack.commandArgs[5] != "")
                        drow.ShowOrder = int.Parse(responPack.commandArgs[5]);
                    else
                        drow.ShowOrder = 1;
                    drow.MsgType = responPack.commandArgs[6];
                    HJBusinessControl.HjBusinessControlInstance.OnInviteWordAdd("", drow);
                }
                else
                {
                    DataSetHelloMessage.AutoMessageRow drow = DataAccessHelper.Instance.AccessCenter.LocalHelloMessage.AutoMessage.NewAutoMessageRow();
                    drow.ID = responPack.commandArgs[1];
                    drow.LanguageID = responPack.commandArgs[2];
                    drow.OperID = responPack.commandArgs[3];
                    drow.MessageContent = System.Web.HttpUtility.UrlDecode(responPack.commandArgs[4]);
                    if (responPack.commandArgs[5] != "")
                        drow.ShowOrder = int.Parse(responPack.commandArgs[5]);
                    else
                        drow.ShowOrder = 1;
                    drow.MsgType = responPack.commandArgs[6];
                    // A successful auto message add goes to OnSysLanguageHelloMessageAdd, while an
                    // invite word goes to OnInviteWordAdd.
                    HJBusinessControl.HjBusinessControlInstance.OnSysLanguageHelloMessageAdd("", drow);
                }
                ChangeLanguageHelloMessageVersion(responPack.commandArgs[7]);
            }
        }

        public void SysLanguageHelloMessageDelete(BMsgPack receivePack)
        {
            string error = "";

            MsgPack responPack = receivePack.msgPack;

            // commandArgs[1] is the deleted id and commandArgs[2] is the type. On failure the
            // chosen callback receives an empty id.
            if (responPack.commandArgs[0] != "0")
            {
                //判断是否是邀请词
                if (responPack.commandArgs[2] == "B")
                {
                    error = ResourceHelper.Instance.GetString("SBusinessCommonError");
                    HJBusinessControl.HjBusinessControlInstance.OnInviteWordDelete(error, "");
                }
                else
                {
                    error = ResourceHelper.Instance.GetString("SBusinessCommonError");
                    HJBusinessControl.HjBusinessControlInstance.OnSysLanguageHelloMessageDelete(error, "");
                }
            }
            else
            {
                ChangeLanguageHelloMessageVersion(responPack.commandArgs[2]);
                // On success the error is still empty, and the id in commandArgs[1] goes to the
                // invite-word or auto-message delete callback depending on commandArgs[2].
                if (responPack.commandArgs[2] == "B")
                    HjBusinessControlInstance.OnInviteWordDelete(error, responPack.commandArgs[1]);
                else
                    HjBusinessControlInstance.OnSysLanguageHelloMessageDelete(error, responPack.commandArgs[1]);
            }
        }

        private void ChangeLanguageHelloMessageVersion(string newVersion)
        {
        }

        /// <summary>
        /// 系统批量加入邀请词
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnSysLanguageHelloMessageSetAdd(BMsgPack receivePack)
        {
            string error = "";

            MsgPack responPack = receivePack.msgPack;

            // A failure always goes to OnInviteWordSetAdd with null, whatever the type.
            if (responPack.commandArgs[0] != "0")
            {
                error = ResourceHelper.Instance.GetString("SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnInviteWordSetAdd(error, null);

            }
            else
            {
                // When commandArgs[3] is "B", this is a batch of invite words that share the
                // language id, operator id and type in arguments 1 to 3. Any other value is
                // treated as a single auto message laid out like the modify reply.
                if (responPack.commandArgs[3] == "B")
                {
                    //这次修改是批量修改
                    RecordItem[] records = responPack.datas;
                    if (records != null)
                    {
                        DataSetInviteWord dsInviteWord = new DataSetInviteWord();
                        foreach (RecordItem record in records)
                        {
                            for (int i = 0; i < record.length; i++)
                            {
                                string strRecord = record[i];
                                string[] msgs = strRecord.Split(';');
                                // Each batch line must have exactly three fields: id, URL-encoded
                                // content and show order; any other line is skipped. For example,
                                // "12;Hello%20there;" gives ID 12, content "Hello there" and
                                // ShowOrder 1, because an empty order falls back to 1.
                                if (msgs.Length != 3) continue;


                                DataSetInviteWord.InviteWordRow InviteWordRow = dsInviteWord.InviteWord.NewInviteWordRow();
                                InviteWordRow.ID = msgs[0];
                                InviteWordRow.MessageContent = System.Web.HttpUtility.UrlDecode(msgs[1]);
                                InviteWordRow.LanguageID = responPack.commandArgs[1];
                                InviteWordRow.OperID = responPack.commandArgs[2];
                                InviteWordRow.MsgType = responPack.commandArgs[3];
                                if (msgs[2] != "")
                                    InviteWordRow.ShowOrder = int.Parse(msgs[2]);
                                else
                                    InviteWordRow.ShowOrder = 1;
                                dsInviteWord.InviteWord.AddInviteWordRow(InviteWordRow);
                            }
                        }
                        // The dataset is passed even if every line was skipped, leaving its table
                        // empty.
                        HJBusinessControl.HjBusinessControlInstance.OnInviteWordSetAdd("", dsInviteWord);
                    }
                    else
                    {
                        // With no data items the callback receives null rather than an empty
                        // dataset.
                        HJBusinessControl.HjBusinessControlInstance.OnInviteWordSetAdd("", null);
                        ChangeLanguageHelloMessageVersion(responPack.commandArgs[4]);
                    }
                }
                else
                {
                    // The single auto message uses arguments 1 to 6 for its fields and argument 7
                    // for the version, so it needs at least eight arguments.
                    DataSetHelloMessage.AutoMessageRow drow = DataAccessHelper.Instance.AccessCenter.LocalHelloMessage.AutoMessage.NewAutoMessageRow();
                    drow.ID = responPack.commandArgs[1];
                    drow.LanguageID = responPack.commandArgs[2];
                    drow.OperID = responPack.commandArgs[3];
                    drow.MessageContent = System.Web.HttpUtility.UrlDecode(responPack.commandArgs[4]);
                    if (responPack.commandArgs[5] != "")
                        drow.ShowOrder = int.Parse(responPack.commandArgs[5]);
                    else
                        drow.ShowOrder = 1;
                    drow.MsgType = responPack.commandArgs[6];
                    HJBusinessControl.HjBusinessControlInstance.OnSysLanguageHelloMessageAdd("", drow);
                    ChangeLanguageHelloMessageVersion(responPack.commandArgs[7]);
                }
            }
        }
    }
}

/*
 * Turns leave-word server messages into calls on the HJBusinessControl singleton. Broadcast
 * handlers build typed rows from positional commandArgs and pass them on, and the response-added
 * broadcast also stores its row in the shared local response table. Completion handlers read a
 * status from commandArgs[0]: "0" means success, "5107" selects the "NoUpdate" resource, and any
 * other value selects an error resource. They then forward either that message with empty
 * placeholders, or an empty message with the success arguments. The local leave-word table is read
 * only for its row count, when a new entry is numbered.
 */
namespace HJBusiness.HJBusinessFunLab
{
    using HJBusiness;
    using static HJBusiness.HJBusinessMsgProcess;
    using HJCommon;
    using HJCommon.Communication;
    using HJCommon.DataAccess;
    using HJCommon.Helper;
    using System;
    using System.Web;

    /// <summary>
    /// Has no fields; each handler works only on the message it is given and on the shared
    /// data-access, resource and control singletons.
    /// </summary>
    internal class LeaveWord
    {
        /// <summary>
        /// Arguments are positional. Indices 0 to 18 map to fixed columns, so a broadcast with
        /// fewer than 19 arguments throws while indexing. The row comes from NewLeaveWordRow, which
        /// only applies the table's schema, so the control receives it detached rather than added
        /// to the local table.
        /// </summary>
        public void OnBroadCastLeaveWordAdded(BMsgPack receivePack)
        {
            MsgPack msgPack = receivePack.msgPack;
            DataSetLeaveWord.LeaveWordRow row = DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.NewLeaveWordRow();
            row.ID = msgPack.commandArgs[0];
            row.SNID = msgPack.commandArgs[1];
            row.ReceiveOPID = msgPack.commandArgs[2];
            // The receiver name is looked up as a department name from argument 3, the same value
            // that is stored as DeptID on the next line.
            row.ReceiveOPName = FunctionUtility.Instance.GetDeptNameById(msgPack.commandArgs[3]);
            row.DeptID = msgPack.commandArgs[3];
            row.Email = msgPack.commandArgs[4];
            // Content is URL-decoded twice, so text that the sender encoded twice comes out plain:
            // "a%2520b" becomes "a%20b" and then "a b".
            row.Content = HttpUtility.UrlDecode(HttpUtility.UrlDecode(msgPack.commandArgs[5]));
            row.SoundURL = msgPack.commandArgs[6];
            row.MoveOPID = msgPack.commandArgs[7];
            row.LeaveDate = FunctionUtility.Instance.FormatLongDateTime(msgPack.commandArgs[8]);
            row.ResponseDate = FunctionUtility.Instance.FormatLongDateTime(msgPack.commandArgs[9]);
            row.ReaderOPID = msgPack.commandArgs[10];
            row.FileURL = msgPack.commandArgs[11];
            row.ReceiveType = msgPack.commandArgs[12];
            row.LeaveStatus = msgPack.commandArgs[13];
            row.LeaveRemark = msgPack.commandArgs[14];
            // Argument 15 goes through ConvertToString before a single decode; subject and contact
            // phone below are also decoded once, while the other fields are stored as received.
            row.AttachUrl = HttpUtility.UrlDecode(FunctionUtility.Instance.ConvertToString(msgPack.commandArgs[15]));
            row.VisitorName = msgPack.commandArgs[0x10];
            row.Subject = HttpUtility.UrlDecode(msgPack.commandArgs[0x11]);
            row.ContactTel = HttpUtility.UrlDecode(msgPack.commandArgs[0x12]);
            // OrderID is filled last. Because this row is not in the table, the number is one past
            // the table's current count.
            row.OrderID = this.GetMaxOrderID();
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastLeaveWordAdded(row);
        }

        /// <summary>
        /// Derives the next order number from the row count of the local leave-word table, not from
        /// any stored order value: 12 rows give "13", and an empty table gives "1".
        /// </summary>
        private string GetMaxOrderID()
        {
            int count = DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.Count;
            return (count + 1).ToString();
        }

        /// <summary>
        /// Passes the first four arguments to the control unchanged, without decoding and without
        /// touching any local table.
        /// </summary>
        public void OnBroadCastLeaveWordResponsed(BMsgPack receivePack)
        {
            MsgPack msgPack = receivePack.msgPack;
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastLeaveWordResponsed(msgPack.commandArgs[0], msgPack.commandArgs[1], msgPack.commandArgs[2], msgPack.commandArgs[3]);
        }

        /// <summary>
        /// Like the responded broadcast, forwards arguments 0 to 3 as received and changes no local
        /// data here.
        /// </summary>
        public void OnBroadCastLeaveWordMoved(BMsgPack receivePack)
        {
            MsgPack msgPack = receivePack.msgPack;
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastLeaveWordMoved(msgPack.commandArgs[0], msgPack.commandArgs[1], msgPack.commandArgs[2], msgPack.commandArgs[3]);
        }

        /// <summary>
        /// Unlike the leave-word-added broadcast, this handler adds its row to the shared local
        /// response table before notifying the control, so the control gets a row that is already
        /// attached. Arguments are 0 ID, 1 parent leave-word ID, 2 operator name, 3 subject and 4
        /// content.
        /// </summary>
        public void OnBroadCastLeaveWordResponseAdded(BMsgPack receivePack)
        {
            MsgPack msgPack = receivePack.msgPack;
            DatasetLeaveWordResponse.LeaveWordResponseRow row = DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse.LeaveWordResponse.NewLeaveWordResponseRow();
            row.ID = msgPack.commandArgs[0];
            row.LeaveWordID = msgPack.commandArgs[1];
            row.OperatorName = msgPack.commandArgs[2];
            // The broadcast carries no date; the server dates the response when it receives it.
            row.ResponseDate = DateTime.Now.ToString("yyyy-MM-dd");
            row.ResponseSubject = msgPack.commandArgs[3];
            row.ResponseContent = msgPack.commandArgs[4];
            DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse.LeaveWordResponse.AddLeaveWordResponseRow(row);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastLeaveWordResponseAdded(row);
        }

        /// <summary>
        /// On status "0" it builds a fresh DatasetLeaveWordResponse separate from the local table.
        /// On failure the control gets the error message and a null dataset, and this handler uses
        /// a download-specific error resource instead of the common one.
        /// </summary>
        public void OnDownloadLeaveWordResponseCompleted(BMsgPack receivePack)
        {
            MsgPack msgPack = receivePack.msgPack;
            RecordItem[] datas = msgPack.datas;
            string str = msgPack.commandArgs[0];
            if (str != "0")
            {
                string errorMsg = ResourceHelper.Instance.GetString((str == "5107") ? "NoUpdate" : "SBusinessDownloadLeaveWordResponseError");
                HJBusinessControl.HjBusinessControlInstance.OnDownloadLeaveWordResponseCompleted(errorMsg, null);
            }
            else
            {
                DatasetLeaveWordResponse res = new DatasetLeaveWordResponse();
                // With no data records the control still receives an empty dataset together with
                // an empty error string.
                if (datas != null)
                {
                    foreach (RecordItem item2 in datas)
                    {
                        for (int i = 0; i < item2.length; i++)
                        {
                            // Each string holds one response, with ID, operator, date, subject and
                            // content at indices 0 to 4, separated by ';'. Fewer than five fields
                            // throws, and extra fields are ignored.
                            string[] strArray2 = item2[i].Split(new char[] { ';' });
                            DatasetLeaveWordResponse.LeaveWordResponseRow row = res.LeaveWordResponse.NewLeaveWordResponseRow();
                            row.ID = strArray2[0];
                            row.OperatorName = strArray2[1];
                            row.ResponseDate = FunctionUtility.Instance.FormatShortDateTime(strArray2[2]);
                            row.ResponseSubject = strArray2[3];
                            row.ResponseContent = strArray2[4];
                            // Every row gets the same parent leave-word ID from commandArgs[1], so
                            // one reply holds responses for a single leave word.
                            row.LeaveWordID = msgPack.commandArgs[1];
                            res.LeaveWordResponse.AddLeaveWordResponseRow(row);
                        }
                    }
                }
                HJBusinessControl.HjBusinessControlInstance.OnDownloadLeaveWordResponseCompleted("", res);
            }
        }

        /// <summary>
        /// On failure the control gets the message and an empty second argument; on success it gets
        /// an empty message and commandArgs[1].
        /// </summary>
        public void OnLeaveWordAddRemarkCompleted(BMsgPack receivePack)
        {
            string errorMsg = "";
            MsgPack msgPack = receivePack.msgPack;
            string str2 = msgPack.commandArgs[0];
            if (str2 != "0")
            {
                errorMsg = ResourceHelper.Instance.GetString((str2 == "5107") ? "NoUpdate" : "SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordAddRemarkCompleted(errorMsg, "");
            }
            else
            {
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordAddRemarkCompleted(errorMsg, msgPack.commandArgs[1]);
            }
        }

        /// <summary>
        /// Success forwards only commandArgs[1]; failure replaces it with an empty string.
        /// </summary>
        public void OnLeaveWordChangeReaderCompleted(BMsgPack receivePack)
        {
            string errorMsg = "";
            MsgPack msgPack = receivePack.msgPack;
            string str2 = msgPack.commandArgs[0];
            if (str2 != "0")
            {
                errorMsg = ResourceHelper.Instance.GetString((str2 == "5107") ? "NoUpdate" : "SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordChangeReaderCompleted(errorMsg, "");
            }
            else
            {
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordChangeReaderCompleted(errorMsg, msgPack.commandArgs[1]);
            }
        }

        /// <summary>
        /// Success forwards only commandArgs[1]; failure replaces it with an empty string.
        /// </summary>
        public void OnLeaveWordDeletedCompleted(BMsgPack receivePack)
        {
            string errorMsg = "";
            MsgPack msgPack = receivePack.msgPack;
            string str2 = msgPack.commandArgs[0];
            if (str2 != "0")
            {
                errorMsg = ResourceHelper.Instance.GetString((str2 == "5107") ? "NoUpdate" : "SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordDeletedCompleted(errorMsg, "");
            }
            else
            {
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordDeletedCompleted(errorMsg, msgPack.commandArgs[1]);
            }
        }

        /// <summary>
        /// On success argument 2 is URL-decoded once before it is forwarded, while argument 1 is
        /// passed as received; on failure both are replaced with empty strings.
        /// </summary>
        public void OnLeaveWordFileDownloadCompleted(BMsgPack receivePack)
        {
            string errorMsg = "";
            MsgPack msgPack = receivePack.msgPack;
            string str2 = msgPack.commandArgs[0];
            if (str2 != "0")
            {
                errorMsg = ResourceHelper.Instance.GetString((str2 == "5107") ? "NoUpdate" : "SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordFileDownloadCompleted(errorMsg, "", "");
            }
            else
            {
                string attachUrl = HttpUtility.UrlDecode(msgPack.commandArgs[2]);
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordFileDownloadCompleted(errorMsg, msgPack.commandArgs[1], attachUrl);
            }
        }

        /// <summary>
        /// Success forwards arguments 1 and 2; failure sends two empty strings, so the control's
        /// parameters are always filled.
        /// </summary>
        public void OnLeaveWordMoveCompleted(BMsgPack receivePack)
        {
            string errorMsg = "";
            MsgPack msgPack = receivePack.msgPack;
            string str2 = msgPack.commandArgs[0];
            if (str2 != "0")
            {
                errorMsg = ResourceHelper.Instance.GetString((str2 == "5107") ? "NoUpdate" : "SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordMoveCompleted(errorMsg, "", "");
            }
            else
            {
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordMoveCompleted(errorMsg, msgPack.commandArgs[1], msgPack.commandArgs[2]);
            }
        }

        /// <summary>
        /// Success forwards arguments 1 to 5 in order, so the reply needs at least six arguments;
        /// failure fills all five with empty strings.
        /// </summary>
        public void OnLeaveWordNewResponseCompleted(BMsgPack receivePack)
        {
            string errorMsg = "";
            MsgPack msgPack = receivePack.msgPack;
            string str2 = msgPack.commandArgs[0];
            if (str2 != "0")
            {
                errorMsg = ResourceHelper.Instance.GetString((str2 == "5107") ? "NoUpdate" : "SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordNewResponseCompleted(errorMsg, "", "", "", "", "");
            }
            else
            {
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordNewResponseCompleted(errorMsg, msgPack.commandArgs[1], msgPack.commandArgs[2], msgPack.commandArgs[3], msgPack.commandArgs[4], msgPack.commandArgs[5]);
            }
        }

        /// <summary>
        /// Success forwards arguments 1 to 3; failure fills all three with empty strings.
        /// </summary>
        public void OnLeaveWordResponseCompleted(BMsgPack receivePack)
        {
            string errorMsg = "";
            MsgPack msgPack = receivePack.msgPack;
            string str2 = msgPack.commandArgs[0];
            if (str2 != "0")
            {
                errorMsg = ResourceHelper.Instance.GetString((str2 == "5107") ? "NoUpdate" : "SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordResponseCompleted(errorMsg, "", "", "");
            }
            else
            {
                HJBusinessControl.HjBusinessControlInstance.OnLeaveWordResponseCompleted(errorMsg, msgPack.commandArgs[1], msgPack.commandArgs[2], msgPack.commandArgs[3]);
            }
        }
    }
}

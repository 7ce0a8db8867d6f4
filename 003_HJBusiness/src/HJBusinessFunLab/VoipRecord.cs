/*
 * Converts a downloaded call-record reply into a DatasetVoipRecord, then appends a totals row, and
 * turns balance warnings into a popup. Records from every RecordItem in datas are merged into one
 * table. Each record must split on semicolons into exactly 14 fields, and any other record is
 * skipped. Operator call durations are rounded up from seconds to whole minutes and summed for the
 * totals row. A failing result code sends only the message and a null set.
 */
using System;
using HJCommon.DataAccess;
using HJCommon.Communication;
using HJCommon.Helper;
using static HJBusiness.HJBusinessMsgProcess;
using System.Windows.Forms;
using HJCommon;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// 负责VOIP通话记录的处理
    /// </summary>
    public class VoipRecord
    {
        /// <summary>
        /// 响应VoipRecord下载完成
        /// </summary>
        public void OnVoipRecordDownloadCompleted(BMsgPack receivePack)
        {
            MsgPack resultPack = receivePack.msgPack;
            RecordItem[] datas = resultPack.datas;
            if (resultPack.commandArgs[0] != "0")
            {
                string message = "下载通话记录失败";
                HJBusinessControl.HjBusinessControlInstance.OnVoipRecordDownload(message, null);
                return;
            }

            DatasetVoipRecord VoipRecordSet = new DatasetVoipRecord();
            // With null datas the empty set is delivered without a totals row.
            if (datas != null)
            {
                int TotalMinute = 0;
                foreach (RecordItem VoipRecords in datas)
                {
                    for (int i = 0; i < VoipRecords.length; i++)
                    {
                        string VoipRecordData = VoipRecords[i];
                        System.String[] VoipRecord = VoipRecordData.Split(new char[] { ';' });
                        // Fields 0 and 7 are never read. Fields 4 and 11 hold start times, and
                        // fields 6 and 13 hold durations in seconds.
                        if (VoipRecord.Length != 14)
                            continue;

                        // 构建表格
                        DatasetVoipRecord.VoipRecordRow VR = VoipRecordSet.VoipRecord.NewVoipRecordRow();
                        VR.SNID = VoipRecord[1];
                        VR.VisiterName = VoipRecord[2];
                        VR.VisiterTelphone = VoipRecord[3];
                        VR.VisiterStartTime = FunctionUtility.Instance.FormatLongDateTime(VoipRecord[4]);
                        VR.VisiterEndTime = FunctionUtility.Instance.FormatLongDateTime(VoipRecord[5]);
                        VR.VisiterHowLong = int.Parse(VoipRecord[6]);
                        // The visitor start time feeds both the long start time and the short
                        // RecordDate used for grouping by day.
                        VR.RecordDate = FunctionUtility.Instance.FormatShortDateTime(VoipRecord[4]);
                        VR.OperID = VoipRecord[8];
                        VR.OperName = VoipRecord[9];
                        VR.OperTelphone = VoipRecord[10];
                        VR.OperStartTime = FunctionUtility.Instance.FormatLongDateTime(VoipRecord[11]);
                        VR.OperEndTime = FunctionUtility.Instance.FormatLongDateTime(VoipRecord[12]);
                        VR.OperHowLong = int.Parse(VoipRecord[13]);
                        // The billed minutes come from the operator leg's duration, not the
                        // visitor's.
                        VR.TotalHowLong = GetMinuteFromSecond(VR.OperHowLong);
                        TotalMinute += VR.TotalHowLong;
                        VoipRecordSet.VoipRecord.AddVoipRecordRow(VR);
                    }
                }
                DatasetVoipRecord.VoipRecordRow VR1 = VoipRecordSet.VoipRecord.NewVoipRecordRow();
                // The summary row is built after the loops, so the count covers only data rows.
                // For example, three records give 合计(3条) with their minutes summed.
                VR1.RecordDate = "合计(" + VoipRecordSet.VoipRecord.Count.ToString() + "条)";
                VR1.TotalHowLong = TotalMinute;
                VoipRecordSet.VoipRecord.AddVoipRecordRow(VR1);
            }
            HJBusinessControl.HjBusinessControlInstance.OnVoipRecordDownload("", VoipRecordSet);
        }

        /// <summary>
        /// Rounds up to whole minutes: 0 gives 0, 60 gives 1, 61 gives 2 and 121 gives 3.
        /// </summary>
        private int GetMinuteFromSecond(int second)
        {
            if (second == 0)
                return 0;

            int Minute = second / 60;
            if (second % 60 != 0)
                Minute++;

            return Minute;
        }
        /// <summary>
        /// 响应VoipRecord中的余额提示
        /// </summary>
        /// <param name="receivePack"></param>
        public void VoipRecordMoneyPrompt(BMsgPack receivePack)
        {
            // The first argument is inserted as the remaining minutes in a reminder to top up.
            string ContentPopWin = string.Format("电话剩余{0}分钟，请及时充值", receivePack.msgPack.commandArgs[0]);
            HJBusinessControl.HjBusinessControlInstance.OnPopWin(new PopMessage(ContentPopWin, null, false));
        }
    }
}

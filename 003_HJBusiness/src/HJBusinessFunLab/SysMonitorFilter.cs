/*
 * Handles server replies and broadcasts for the monitor filter table. The download reply is parsed
 * into a new DataSetMonitorFilter and keeps only filters whose operator exists in the local
 * operator list. Add, modify and delete replies are reduced to an error message or the value in
 * commandArgs[1]. Broadcasts build detached rows from the command arguments. Every path ends in a
 * call to HJBusinessControl. The version values read along the way go to
 * ChangeMonitorFilterVersion, whose body is empty, so no local version row changes here.
 */
using System;
using System.Text;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;
using static HJBusiness.HJBusinessMsgProcess;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// 监控网址网页过滤设置模块
    /// </summary>
    public class SysMonitorFilter
    {
        /// <summary>
        /// 下载监控网页过滤表处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnDownloadMonitorFilter(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;
            RecordItem[] records = pack.datas;
            // A failure returns early with a null dataset, so the control receives either an error
            // message or data, never both.
            if (pack.commandArgs[0] != "0")
            {
                string strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessDownloadMonitorFilterError");
                HJBusinessControl.HjBusinessControlInstance.OnDownloadMonitorFilterCompleted(strMsgBoxContent, null);
                return;
            }
            DataSetMonitorFilter columns = new DataSetMonitorFilter();
            if (records != null)
            {
                foreach (RecordItem element in records)
                {
                    for (int i = 0; i < element.length; i++)
                    {
                        string record = element[i];
                        string[] oneColumn = record.Split(';');
                        // A filter whose operator ID (field 1) is not in LocalOperatorList is
                        // dropped without notice, so the operator list must be loaded first for
                        // such filters to be kept. Kept records pass fields 0, 1, 4, 3, 2 and an
                        // empty string, so each needs at least five fields. For "1;2;a;b;c" the
                        // call gets "1", "2", "c", "b", "a", "".
                        if (DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(oneColumn[1]) != null)
                            columns.MonitorFilter.AddMonitorFilterRow(oneColumn[0], oneColumn[1], oneColumn[4], oneColumn[3], oneColumn[2], "");
                    }
                }
            }
            // The version is read from commandArgs[1], as in the domain download.
            // ChangeMonitorFilterVersion does nothing, so the value has no effect.
            ChangeMonitorFilterVersion(pack.commandArgs[1]);
            HJBusinessControl.HjBusinessControlInstance.OnDownloadMonitorFilterCompleted("", columns);
        }

        /// <summary>
        /// 增加监控网页网址过滤表处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnMonitorFilterAddCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = string.Empty;

            MsgPack pack = receivePack.msgPack;
            // On success the add reply passes commandArgs[1] back and, unlike modify and delete,
            // reads no version argument.
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessMonitorFilterAddError");
                HJBusinessControl.HjBusinessControlInstance.OnMonitorFilterAddCompleted(strMsgBoxContent, "");
                return;
            }
            HJBusinessControl.HjBusinessControlInstance.OnMonitorFilterAddCompleted("", pack.commandArgs[1]);
        }

        /// <summary>
        /// 修改监控网页网址过滤表处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnMonitorFilterModifyCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = string.Empty;

            MsgPack pack = receivePack.msgPack;
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessMonitorFilterModifyError");
                HJBusinessControl.HjBusinessControlInstance.OnMonitorFilterModifyCompleted(strMsgBoxContent, "");
                return;
            }
            // commandArgs[2] is still indexed before the empty call, so a reply without a third
            // argument throws even though the value is discarded.
            ChangeMonitorFilterVersion(pack.commandArgs[2]);
            HJBusinessControl.HjBusinessControlInstance.OnMonitorFilterModifyCompleted("", pack.commandArgs[1]);
        }

        /// <summary>
        /// 删除监控网页网址过滤表处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnMonitorFilterDeleteCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = string.Empty;

            MsgPack pack = receivePack.msgPack;
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessMonitorFilterDeleteError");
                HJBusinessControl.HjBusinessControlInstance.OnMonitorFilterDeleteCompleted(strMsgBoxContent, "");
                return;
            }
            ChangeMonitorFilterVersion(pack.commandArgs[2]);
            HJBusinessControl.HjBusinessControlInstance.OnMonitorFilterDeleteCompleted("", pack.commandArgs[1]);
        }

        /// <summary>
        /// 增加监控网页网址过滤表广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastMonitorFilterAdded(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;

            // The row comes from the shared LocalMonitorFilter table only for its schema and is
            // not added to it. Arguments 0 to 4 fill it and argument 5 is the version.
            DataSetMonitorFilter.MonitorFilterRow filter = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.NewMonitorFilterRow();
            filter.ID = pack.commandArgs[0];
            filter.OpID = pack.commandArgs[1];
            filter.FilterType = pack.commandArgs[2];
            filter.FilterName = pack.commandArgs[3];
            filter.FilterCode = pack.commandArgs[4];
            ChangeMonitorFilterVersion(pack.commandArgs[5]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastMonitorFilterAdded(filter);
        }

        /// <summary>
        /// 修改监控网页网址过滤表广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastMonitorFilterModified(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;

            // Same layout as the add broadcast: five row fields followed by the version.
            DataSetMonitorFilter.MonitorFilterRow filter = DataAccessHelper.Instance.AccessCenter.LocalMonitorFilter.MonitorFilter.NewMonitorFilterRow();
            filter.ID = pack.commandArgs[0];
            filter.OpID = pack.commandArgs[1];
            filter.FilterType = pack.commandArgs[2];
            filter.FilterName = pack.commandArgs[3];
            filter.FilterCode = pack.commandArgs[4];
            ChangeMonitorFilterVersion(pack.commandArgs[5]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastMonitorFilterModified(filter);
        }

        /// <summary>
        /// 删除监控网页网址过滤表广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastMonitorFilterDeleted(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;
            // Delete broadcasts carry the filter ID in commandArgs[0] and the version in
            // commandArgs[1].
            ChangeMonitorFilterVersion(pack.commandArgs[1]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastMonitorFilterDeleted(pack.commandArgs[0]);
        }

        /// <summary>
        /// 监控网页网址过滤数据版本，本地不作修改
        /// </summary>
        /// <param name="newVersion"></param>
        private void ChangeMonitorFilterVersion(string newVersion)
        {
        }
    }
}

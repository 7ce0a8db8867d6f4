/*
 * Handles server replies and broadcasts for the domain binding table and keeps the local record of
 * that table's version in step with the server. A download reply is parsed into a new
 * DataSetDomainBinding. Add and modify broadcasts each build one detached row from the command
 * arguments. Each successful path stores the server-sent version through
 * ChangeDomainBindingVersion before notifying HJBusinessControl. A failed download reports a
 * resource error message with a null dataset instead.
 */
using System;
using System.Text;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;
using static HJBusiness.HJBusinessMsgProcess;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// 域名限制设置模块
    /// </summary>
    public class SysDomainBinding
    {
        /// <summary>
        /// 下载域名限制表处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnDownloadDomainBinding(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;
            RecordItem[] records = pack.datas;
            // Any status other than "0" is a failure, and the stored version is left untouched.
            if (pack.commandArgs[0] != "0")
            {
                string strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessDownloadDomainBindingError");
                HJBusinessControl.HjBusinessControlInstance.OnDownloadDomainBindingCompleted(strMsgBoxContent, null);
                return;
            }
            // A fresh dataset is filled rather than the shared LocalDomainBinding, so the local
            // table is not changed here.
            DataSetDomainBinding columns = new DataSetDomainBinding();
            if (records != null)
            {
                foreach (RecordItem element in records)
                {
                    // Each RecordItem holds several records: element.length is their count and
                    // element[i] is one ';'-separated record.
                    for (int i = 0; i < element.length; i++)
                    {
                        string record = element[i];
                        // Each record needs at least three fields, and fewer makes oneColumn[2]
                        // throw. For example "7;A;B" gives "7", "A" and "B" in that order, with
                        // the session's company ID as the fourth value. Extra fields are ignored.
                        string[] oneColumn = record.Split(';');
                        columns.DomainBinding.AddDomainBindingRow(oneColumn[0], oneColumn[1], oneColumn[2], HJSession.Instance.Credential.CompanyId);
                    }
                }
            }
            // On success commandArgs[0] is "0" and commandArgs[1] carries the version.
            ChangeDomainBindingVersion(pack.commandArgs[1]);
            HJBusinessControl.HjBusinessControlInstance.OnDownloadDomainBindingCompleted("", columns);
        }

        /// <summary>
        /// 添加域名广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastDomainBindingAdded(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;

            // NewDomainBindingRow creates a row with the table's schema but does not add it to
            // LocalDomainBinding, and the control receives it detached.
            DataSetDomainBinding.DomainBindingRow domain = DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.DomainBinding.NewDomainBindingRow();
            domain.ID = pack.commandArgs[0];
            domain.WebName = pack.commandArgs[1];
            domain.WebUrl = pack.commandArgs[2];
            // The broadcast carries the three row fields first and the new version in
            // commandArgs[3].
            ChangeDomainBindingVersion(pack.commandArgs[3]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastDomainBindingAdded(domain);
        }

        /// <summary>
        /// 修改域名广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastDomainBindingModified(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;

            DataSetDomainBinding.DomainBindingRow domain = DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.DomainBinding.NewDomainBindingRow();
            domain.ID = pack.commandArgs[0];
            domain.WebName = pack.commandArgs[1];
            domain.WebUrl = pack.commandArgs[2];
            ChangeDomainBindingVersion(pack.commandArgs[3]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastDomainBindingModified(domain);
        }
        /// <summary>
        /// 广播域名删除处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastDomainBindingDeleted(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;
            // Delete broadcasts carry only the ID in commandArgs[0] and the version in
            // commandArgs[1].
            ChangeDomainBindingVersion(pack.commandArgs[1]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastDomainBindingDeleted(pack.commandArgs[0]);
        }

        /// <summary>
        /// 修改域名数据版本，处于线程等待中
        /// </summary>
        /// <param name="newVersion"></param>
        private void ChangeDomainBindingVersion(string newVersion)
        {
            // Locking AsyncDataVersion serializes this write with any other code that locks the
            // same object. The row with ID "9010" must already exist.
            lock (DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
            {
                DataSetDataVersion version = DataAccessHelper.Instance.AccessCenter.LocalDataVersion;
                // The chained assignment sets ServerVersion and then LocalVersion to the same
                // value.
                version.DataVersion.FindByID("9010").LocalVersion = version.DataVersion.FindByID("9010").ServerVersion = newVersion;
            }
        }
    }
}

/*
 * Handles server replies and broadcasts about operators: login time downloads, greeting text
 * changes, personal setting changes, and adding, modifying and deleting operators together with
 * their department links. Each reply checks the status in commandArgs[0]. On failure it reports a
 * resource or ErrorIDEnum message with empty or null results. The add, modify and delete replies
 * and the three broadcasts store two versions, one for operator data and one for
 * operator-department data, through ChangeOperatorAndDepartmentVersion before notifying
 * HJBusinessControl. Department links are read from pack.datas, one RecordItem per link, into
 * detached OperDeptRow objects.
 */
using System;
using System.Text;
using static HJBusiness.HJBusinessMsgProcess;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.HJEnum;
using HJCommon.Helper;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary> 
    /// 操作员设置模块
    /// </summary> 
    public class SysOperatorSetting
    {
        /// <summary>
        /// 下载操作员登录时间处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnDownloadOperatorLoginTimeCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";

            MsgPack pack = receivePack.msgPack;
            // The failure is first recorded as a message and then tested. A non-empty message,
            // with a null dataset, is the only failure signal passed on.
            if (pack.commandArgs[0] != "0")
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessCommonError");
            if (strMsgBoxContent != "")
            {
                HJBusinessControl.HjBusinessControlInstance.OnDownloadOperatorLoginTimeCompleted(strMsgBoxContent, null);
                return;
            }
            DataSetOperator columns = new DataSetOperator();
            // A null datas means no records and gives an empty dataset rather than null.
            if (pack.datas != null)
            {
                foreach (RecordItem element in pack.datas)
                {
                    for (int i = 0; i < element.length; i++)
                    {
                        string record = element[i];
                        // Each record needs at least four ';'-separated fields, mapped in order.
                        // For "3;a;b;c" the row gets ID "3", Login "a", Logout "b" and Onlinetime
                        // "c".
                        string[] oneColumn = record.Split(';');
                        // Unlike in the broadcast handlers, this row is created from, and added
                        // to, the new dataset's own table.
                        DataSetOperator.OperatorRow row = columns.Operator.NewOperatorRow();
                        row.ID = oneColumn[0];
                        row.Login = oneColumn[1];
                        row.Logout = oneColumn[2];
                        row.Onlinetime = oneColumn[3];
                        columns.Operator.AddOperatorRow(row);
                    }
                }
            }
            HJBusinessControl.HjBusinessControlInstance.OnDownloadOperatorLoginTimeCompleted(strMsgBoxContent, columns);
        }

        /// <summary>
        /// 修改操作员欢迎寄语处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnSysOperatorModifyHelloWordCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";

            MsgPack pack = receivePack.msgPack;
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessCommonError");
                HJBusinessControl.HjBusinessControlInstance.OnSysOperatorModifyHelloWord(strMsgBoxContent, "", "", "");
                return;
            }
            // Arguments 1 to 3 pass through unchanged. On failure the three values are empty
            // strings, and no version is touched in either case.
            HJBusinessControl.HjBusinessControlInstance.OnSysOperatorModifyHelloWord("", pack.commandArgs[1], pack.commandArgs[2], pack.commandArgs[3]);
        }

        #region 系统设置中操作员的增加、修改、删除和广播的处理方法
        /// <summary>
        /// 系统设置中增加操作员处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnSysOperatorAddCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";

            MsgPack pack = receivePack.msgPack;
            // The else belongs to the inner if. Status "1903" gets its own text from ErrorIDEnum,
            // any other non-zero status gets the common error, and "0" leaves the message empty.
            if (pack.commandArgs[0] != "0")
                if (pack.commandArgs[0] == "1903")
                    strMsgBoxContent = ErrorIDEnum.GetErrorString(pack.commandArgs[0]);
                else
                    strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessCommonError");
            if (strMsgBoxContent != "")
            {
                HJBusinessControl.HjBusinessControlInstance.OnSysOperatorAddCompleted(strMsgBoxContent, "",null);
                return;
            }
            // Versions are stored only after success and before the link rows are built:
            // commandArgs[2] for operator data and commandArgs[3] for operator-department data.
            ChangeOperatorAndDepartmentVersion(pack.commandArgs[2],pack.commandArgs[3]);

            DataSetOperDept.OperDeptRow[] list = null;
            if (pack.datas != null)
            {
                // Here each RecordItem is one link whose fields are read by index, not a set of
                // ';'-split records as in the download. An empty datas gives an empty array, and a
                // null one passes null.
                list = new DataSetOperDept.OperDeptRow[pack.datas.Length];
                for (int i = 0; i < pack.datas.Length;i++ )
                {
                    list[i] = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();
                    list[i].DepID = pack.datas[i][0];
                    list[i].Admin = pack.datas[i][1];
                    list[i].ID = pack.datas[i][2];
                    // Every link takes the operator ID from commandArgs[1], the same value passed
                    // to the control.
                    list[i].OperID = pack.commandArgs[1];
                }
            }
            HJBusinessControl.HjBusinessControlInstance.OnSysOperatorAddCompleted("", pack.commandArgs[1], list);
        }

        /// <summary>
        /// 系统设置中修改操作员处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnSysOperatorModifyCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";

            MsgPack pack = receivePack.msgPack;
            // Any non-zero status maps to the common error; no status gets special text here.
            if (pack.commandArgs[0] != "0")
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessCommonError");
            if (strMsgBoxContent != "")
            {
                HJBusinessControl.HjBusinessControlInstance.OnSysOperatorModifyCompleted(strMsgBoxContent,null);
                return;
            }
            ChangeOperatorAndDepartmentVersion(pack.commandArgs[2], pack.commandArgs[3]);

            DataSetOperDept.OperDeptRow[] list = null;
            if (pack.datas != null)
            {
                list = new DataSetOperDept.OperDeptRow[pack.datas.Length];
                for (int i = 0; i < pack.datas.Length; i++)
                {
                    list[i] = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();
                    list[i].DepID = pack.datas[i][0];
                    list[i].Admin = pack.datas[i][1];
                    list[i].ID = pack.datas[i][2];
                    // The modify reply also reads BusinessFlag as a fourth field, which the add
                    // reply does not, so each RecordItem here needs four fields.
                    list[i].BusinessFlag = pack.datas[i][3];
                    list[i].OperID = pack.commandArgs[1];
                }
            }

            HJBusinessControl.HjBusinessControlInstance.OnSysOperatorModifyCompleted("", list);
        }

        /// <summary>
        /// 个人设置中修改操作员处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnPersonalSettingModifyOperator(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";
            MsgPack pack = receivePack.msgPack;
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessCommonError");
                // Failure passes eight empty strings in place of commandArgs[1] to commandArgs[8],
                // and success needs all eight present. Neither path changes a version.
                HJBusinessControl.HjBusinessControlInstance.OnPersonalSettingModifyOperator(strMsgBoxContent,"","","","","","","","");
                return;
            }
            HJBusinessControl.HjBusinessControlInstance.OnPersonalSettingModifyOperator("", pack.commandArgs[1], pack.commandArgs[2], pack.commandArgs[3], pack.commandArgs[4], pack.commandArgs[5], pack.commandArgs[6], pack.commandArgs[7], pack.commandArgs[8]);
        }

        /// <summary>
        /// 系统设置中删除操作员处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnSysOperatorDeletedCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";
            MsgPack pack = receivePack.msgPack;

            // Same nesting as in the add reply, with "1944" as the status that gets its own text.
            if (pack.commandArgs[0] != "0")
                if (pack.commandArgs[0] == "1944")
                    strMsgBoxContent = ErrorIDEnum.GetErrorString(pack.commandArgs[0]);
                else
                    strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessCommonError");
            if (strMsgBoxContent != "")
            {
                HJBusinessControl.HjBusinessControlInstance.OnSysOperatorDeletedCompleted(strMsgBoxContent, null);
                return;
            }
            ChangeOperatorAndDepartmentVersion(pack.commandArgs[2],pack.commandArgs[3]);
            // strMsgBoxContent is empty here, so this is the success call, and commandArgs[1] is
            // passed on.
            HJBusinessControl.HjBusinessControlInstance.OnSysOperatorDeletedCompleted(strMsgBoxContent,pack.commandArgs[1]);
        }

        /// <summary>
        /// 增加操作员广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastOperatorAdded(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;

            // The operator row is detached from LocalOperatorList. Arguments 0 to 5 fill it, and
            // arguments 6 and 7 are the versions.
            DataSetOperator.OperatorRow operatorRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.NewOperatorRow();
            operatorRow.ID = pack.commandArgs[0];
            operatorRow.Username = pack.commandArgs[1];
            operatorRow.Name = pack.commandArgs[2];
            operatorRow.Email = pack.commandArgs[3];
            operatorRow.Password = pack.commandArgs[4];
            operatorRow.Type = pack.commandArgs[5];

            DataSetOperDept.OperDeptRow[] list = null; 
            if (pack.datas != null)
            {
                list = new DataSetOperDept.OperDeptRow[pack.datas.Length];
                for (int i = 0; i < pack.datas.Length; i++)
                {
                    list[i] = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();
                    list[i].DepID = pack.datas[i][0];
                    list[i].Admin = pack.datas[i][1];
                    list[i].ID = pack.datas[i][2];
                    // In broadcasts the operator ID is commandArgs[0], not commandArgs[1] as in
                    // the replies.
                    list[i].OperID = pack.commandArgs[0];
                }
            }

            // Here the versions are stored after the rows are built, but still before the control
            // is notified.
            ChangeOperatorAndDepartmentVersion(pack.commandArgs[6], pack.commandArgs[7]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastOperatorAdded(operatorRow, list);
        }

        /// <summary>
        /// 修改操作员广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastOperatorModify(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;

            DataSetOperator.OperatorRow operatorRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.NewOperatorRow();
            operatorRow.ID = pack.commandArgs[0];
            operatorRow.Username = pack.commandArgs[1];
            operatorRow.Name = pack.commandArgs[2];
            operatorRow.Email = pack.commandArgs[3];
            operatorRow.Password = pack.commandArgs[4];
            operatorRow.Type = pack.commandArgs[5];
            // The modify broadcast adds Active at index 6, which moves the versions to indexes 7
            // and 8.
            operatorRow.Active = pack.commandArgs[6];

            DataSetOperDept.OperDeptRow[] list = null;
            if (pack.datas != null)
            {
                list = new DataSetOperDept.OperDeptRow[pack.datas.Length];
                for (int i = 0; i < pack.datas.Length; i++)
                {
                    list[i] = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();
                    list[i].DepID = pack.datas[i][0];
                    list[i].Admin = pack.datas[i][1];
                    list[i].ID = pack.datas[i][2];
                    list[i].BusinessFlag = pack.datas[i][3];
                    list[i].OperID = pack.commandArgs[0];
                }
            }

            ChangeOperatorAndDepartmentVersion(pack.commandArgs[7], pack.commandArgs[8]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastOperatorModify(operatorRow, list);
        }

        /// <summary>
        /// 删除操作员广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBoradCastOperatorDelete(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;
            // The delete broadcast passes three values to the control and carries the versions at
            // indexes 3 and 4.
            ChangeOperatorAndDepartmentVersion(pack.commandArgs[3] ,pack.commandArgs[4]);
            HJBusinessControl.HjBusinessControlInstance.OnBoradCastOperatorDelete(pack.commandArgs[0], pack.commandArgs[1], pack.commandArgs[2]);
        }

        /// <summary>
        /// 修改操作员数据版本，处于线程等待中
        /// </summary>
        /// <param name="operVersion"></param>
        /// <param name="operDeptVersion"></param>
        private void ChangeOperatorAndDepartmentVersion(string operVersion ,string operDeptVersion)
        {
            // Both versions are written under one lock on AsyncDataVersion, so code taking the
            // same lock never sees one updated without the other.
            lock (DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
            {
                DataSetDataVersion version = DataAccessHelper.Instance.AccessCenter.LocalDataVersion;
                // Each chained assignment sets ServerVersion and then LocalVersion to the same
                // value. The rows with IDs "9002" and "9006" must already exist.
                version.DataVersion.FindByID("9002").LocalVersion = version.DataVersion.FindByID("9002").ServerVersion = operVersion;
                version.DataVersion.FindByID("9006").LocalVersion = version.DataVersion.FindByID("9006").ServerVersion = operDeptVersion;
            }
        }
        #endregion

    }
}

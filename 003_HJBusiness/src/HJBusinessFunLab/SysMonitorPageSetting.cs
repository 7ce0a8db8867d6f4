/*
 * Handles server replies and broadcasts for key monitor pages and for the page name type setting.
 * Add, modify and delete replies check the status in commandArgs[0]. On success they store the
 * server's version through ChangeMonitorPageVersion and pass commandArgs[1] to HJBusinessControl.
 * Broadcasts rebuild a detached MonitorPageRow with a URL-decoded address, store the version, and
 * then notify the control. The name type reply writes the new value into HJSession before
 * reporting success.
 */
using System.Text;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;
using static HJBusiness.HJBusinessMsgProcess;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// 关键网页设置模块
    /// </summary>
    public class SysMonitorPageSetting
    {
        /// <summary>
        /// 修改网页名称类型处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnMonitorPageNameGetTypeModifyCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = string.Empty;

            MsgPack pack = receivePack.msgPack;
            // On failure HJSession.PageNameType keeps its old value, and only the message is
            // reported.
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessMonitorPageNameGetTypeError");
                HJBusinessControl.HjBusinessControlInstance.OnMonitorPagNameTypeModify(strMsgBoxContent);
                return;
            }
            // The session is updated before OnMonitorPagNameTypeModify runs, so that call already
            // sees the new value.
            HJSession.Instance.PageNameType = pack.commandArgs[1];
            HJBusinessControl.HjBusinessControlInstance.OnMonitorPagNameTypeModify("");
        }

        #region 关键网页的增加、修改、删除、广播处理方法
        /// <summary>
        /// 增加关键网页处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnMonitorPageAddCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";

            MsgPack pack = receivePack.msgPack;
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessMonitorPageAddError");
                HJBusinessControl.HjBusinessControlInstance.OnMonitorPageAddCompleted(strMsgBoxContent, "");
                return;
            }
            // The version is stored only on success and before the control is notified.
            // commandArgs[2] is the new version and commandArgs[1] goes to the control.
            ChangeMonitorPageVersion(pack.commandArgs[2]);
            HJBusinessControl.HjBusinessControlInstance.OnMonitorPageAddCompleted("", pack.commandArgs[1]);
        }

        /// <summary>
        /// 修改关键网页处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnMonitorPageModifyCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";

            MsgPack pack = receivePack.msgPack;
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessMonitorPageModifyError");
                HJBusinessControl.HjBusinessControlInstance.OnMonitorPageModifyCompleted(strMsgBoxContent, "");
                return;
            }
            ChangeMonitorPageVersion(pack.commandArgs[2]);
            HJBusinessControl.HjBusinessControlInstance.OnMonitorPageModifyCompleted("", pack.commandArgs[1]);
        }

        /// <summary>
        /// 删除关键网页处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnMonitorPageDeleteCompleted(BMsgPack receivePack)
        {
            string strMsgBoxContent = "";

            MsgPack pack = receivePack.msgPack;
            if (pack.commandArgs[0] != "0")
            {
                strMsgBoxContent = ResourceHelper.Instance.GetString("SBusinessMonitorPageDeleteError");
                HJBusinessControl.HjBusinessControlInstance.OnMonitorPageDeleteCompleted(strMsgBoxContent, "");
                return;
            }
            ChangeMonitorPageVersion(pack.commandArgs[2]);
            HJBusinessControl.HjBusinessControlInstance.OnMonitorPageDeleteCompleted("", pack.commandArgs[1]);
        }

        /// <summary>
        /// 增加关键网页广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastMonitorPageAdded(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;

            // The row comes from the shared LocalMonitorPage table only for its schema and is not
            // added to that table here.
            DataSetMonitorPage.MonitorPageRow page = DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.NewMonitorPageRow();
            page.PageId = pack.commandArgs[0];
            // Only the URL is decoded; the name in commandArgs[2] is used as received.
            // HttpUtility.UrlDecode turns "a%20b" and "a+b" both into "a b".
            page.PageUrl = System.Web.HttpUtility.UrlDecode(pack.commandArgs[1]);
            page.PageName = pack.commandArgs[2];
            ChangeMonitorPageVersion(pack.commandArgs[3]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastMonitorPageAdded(page);
        }

        /// <summary>
        /// 修改关键网页广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastMonitorPageModified(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;

            DataSetMonitorPage.MonitorPageRow page = DataAccessHelper.Instance.AccessCenter.LocalMonitorPage.MonitorPage.NewMonitorPageRow();
            page.PageId = pack.commandArgs[0];
            page.PageUrl = System.Web.HttpUtility.UrlDecode(pack.commandArgs[1]);
            page.PageName = pack.commandArgs[2];
            ChangeMonitorPageVersion(pack.commandArgs[3]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastMonitorPageModified(page);
        }

        /// <summary>
        /// 删除关键网页广播处理方法
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnBroadCastMonitorPageDeleted(BMsgPack receivePack)
        {
            MsgPack pack = receivePack.msgPack;
            // Delete broadcasts carry the page ID in commandArgs[0] and the version in
            // commandArgs[1].
            ChangeMonitorPageVersion(pack.commandArgs[1]);
            HJBusinessControl.HjBusinessControlInstance.OnBroadCastMonitorPageDeleted(pack.commandArgs[0]);
        }

        /// <summary>
        /// 修改关键网页数据版本，处于线程等待中
        /// </summary>
        /// <param name="newVersion"></param>
        private void ChangeMonitorPageVersion(string newVersion)
        {
            // Takes the same AsyncDataVersion lock as the other version writers, so concurrent
            // handlers do not interleave their writes. The row "9004" must already exist.
            lock (DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
            {
                DataSetDataVersion version = DataAccessHelper.Instance.AccessCenter.LocalDataVersion;
                // ServerVersion and then LocalVersion both receive newVersion, which marks the
                // local copy as matching the server.
                version.DataVersion.FindByID("9004").LocalVersion = version.DataVersion.FindByID("9004").ServerVersion = newVersion;
            }
        }
        #endregion
    }
}

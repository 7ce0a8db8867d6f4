/*
 * Names the kinds of object kept in the client cache, one member for each.
 */
namespace HJCommon.HJEnum
{
    public enum CacheObjectType
    {
        /// <summary>
        /// Members take implicit values counting up from 0 in declaration order, so inserting one
        /// changes the value of every member after it.
        /// </summary>
        OpratorListSetting,
        LoginSettings,

        DataSetDataVersion,
        DataSetOnlineStatus,
        DataSetOperator,
        DataSetDepartment,
        DataSetOperDept,
        DataSetMonitorPage,
        DataSetMonitorFilter,
        DataSetProvisionMessage,
        Report,
        DomainBinding,
        DataSetHelloMessage,
        DataSetBlankIP,
        DataSetPersonalSettings,
        ListPersonalPageFilter,
        DataSetInviteWord,
        DataSetCallerStick,
        DataSetCompany,
        DataSetShortcut,
        DataSetClientInfor,
        DataSetGridSetting,
        // 003 登录下载时清除的缓存
        ClassOperator,
        ClassDepartment,
        MonitorPage,
        ClassOnlineStatus,
        OperDept
    }
}

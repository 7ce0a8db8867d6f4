/*
 * Report web section: one lazily created instance whose private constructor passes icon, caption,
 * key and mid "report" to OutlookUrlSection, which does the work.
 */
namespace HJMainUI
{
    /// <summary>
    /// 报表：在网页上查看统计报表(网页栏目，见 OutlookUrlSection)
    /// </summary>
    public class OutlookReport : OutlookUrlSection
    {
        #region 单键模式
        private static OutlookReport instance;

        public static OutlookReport Instance
        {
            get
            {
                if (instance == null)
                    instance = new OutlookReport();
                return instance;
            }
        }

        private OutlookReport(): base("icon_dhjl.gif", "统计报表", "OutlookReport", "report")
        {
        }

        #endregion
    }
}

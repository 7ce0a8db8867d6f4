/*
 * VoIP web section: one lazily created instance whose private constructor passes icon, caption,
 * key and mid "voip" to OutlookUrlSection for opening the page.
 */
namespace HJMainUI
{
    /// <summary>
    /// 未开通电话的公司：在网页上查看和开通网络电话(网页栏目，见 OutlookUrlSection)
    /// </summary>
    public class OutlookUrlVoip : OutlookUrlSection
    {
        #region 单键模式
        private static OutlookUrlVoip instance;

        public static OutlookUrlVoip Instance
        {
            get
            {
                if (instance == null)
                    instance = new OutlookUrlVoip();
                return instance;
            }
        }

        private OutlookUrlVoip(): base("icon_dhsz.gif", "电话设置", "OutlookUrlVoip", "voip")
        {
        }

        #endregion
    }
}

using System;
using System.Net;
using System.Web.Security;
using HJMainUI.HJOutLook;
using HJSystemParams;
using HJCommon.Helper;

namespace HJMainUI
{
    /// <summary>
    /// 未开通电话的公司：在网页上查看和开通网络电话(网页栏目，点击时取验证码，带规则化密码打开 CommonCheckUrl)
    /// </summary>
    public class OutlookUrlVoip : OutLookSection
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

        private OutlookUrlVoip(): base()
        {
            IsUrlSection = true;
            SectionImage = ResourceHelper.Instance.GetPicture("icon_dhsz.gif");
            SectionCaption = "电话设置";
            SectionKey = "OutlookUrlVoip";
        }

        #endregion

        public override HJOutLook.OutLookViewbase ActiveView
        {
            get { return null; }
        }

        public override void OpenUrl()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    string str = client.DownloadString(SystemParams.Instance.MakePwdUrl);
                    string key = str.Substring(str.IndexOf('|') + 1, 6);
                    SystemParams.Instance.Pwd = MakePassword(key, HJCommon.HJSession.Instance.Credential.CompanyId);
                    SystemParams.Instance.Mid = "voip";
                    FunctionUtility.Instance.StartExplore(SystemParams.Instance.CommonCheckUrl);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private string MakePassword(string key, string companyId)
        {
            return FormsAuthentication.HashPasswordForStoringInConfigFile(companyId + "SALT_PREFIX_PLACEHOLDER" + key + "SALT_SUFFIX_PLACEHOLDER", "MD5").ToUpper();
        }
    }
}

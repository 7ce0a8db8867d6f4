using System;
using System.Net;
using System.Web.Security;
using HJMainUI.HJOutLook;
using HJSystemParams;
using HJCommon.Helper;

namespace HJMainUI
{
    /// <summary>
    /// 报表：在网页上查看统计报表(网页栏目，点击时取验证码，带规则化密码打开 CommonCheckUrl)
    /// </summary>
    public class OutlookReport : OutLookSection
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

        private OutlookReport(): base()
        {
            IsUrlSection = true;
            SectionImage = ResourceHelper.Instance.GetPicture("icon_dhjl.gif");
            SectionCaption = "统计报表";
            SectionKey = "OutlookReport";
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
                    SystemParams.Instance.Mid = "report";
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

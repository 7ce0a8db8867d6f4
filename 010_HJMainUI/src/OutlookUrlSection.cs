using System;
using System.Net;
using System.Web.Security;
using HJMainUI.HJOutLook;
using HJSystemParams;
using HJCommon.Helper;

namespace HJMainUI
{
    /// <summary>
    /// 网页栏目：点击时取验证码，带规则化密码和栏目标识(Mid)打开 CommonCheckUrl
    /// </summary>
    public abstract class OutlookUrlSection : OutLookSection
    {
        private readonly string mid;

        protected OutlookUrlSection(string image, string caption, string key, string mid): base()
        {
            IsUrlSection = true;
            SectionImage = ResourceHelper.Instance.GetPicture(image);
            SectionCaption = caption;
            SectionKey = key;
            this.mid = mid;
        }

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
                    SystemParams.Instance.Mid = mid;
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

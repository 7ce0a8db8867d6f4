using System;
using System.Text;
using HJMainUI.HJOutLook;
using System.Web;
using System.Net;
using System.IO;
using HJSystemParams;
using System.Security.Cryptography;
using System.Web.Security;
using HJCommon.Helper;

namespace HJMainUI
{
    public class OutlookGenerateCode : OutLookSection
    {
        #region 单键模式
        private static OutlookGenerateCode instance;

        public static OutlookGenerateCode Instance
        {
            get
            {
                if (instance == null)
                    instance = new OutlookGenerateCode();
                return instance;
            }
        }

        private OutlookGenerateCode(): base()
        {
            IsUrlSection = true;
            SectionImage = ResourceHelper.Instance.GetPicture("icon_scdm.gif");
            SectionCaption = ResourceHelper.Instance.GetString("SMainUIGenerateCodeSection");
            SectionKey = "OutlookGenerateCode";
        }

        #endregion

        public override HJOutLook.OutLookViewbase ActiveView
        {
            get { return null; }
        }

        public override void  OpenUrl()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    Stream s = client.OpenRead(SystemParams.Instance.MakePwdUrl);
                    StreamReader sr = new StreamReader(s);
                    string str = sr.ReadToEnd();
                    sr.Close();
                    s.Close();
                    int index = str.IndexOf('|');
                    string key = str.Substring(index + 1, 6);
                    string password = MakePassword(key, HJCommon.HJSession.Instance.Credential.CompanyId);
                    SystemParams.Instance.Pwd = password;
                    SystemParams.Instance.Mid = "code5";
                    string url = SystemParams.Instance.CommonCheckUrl;
                    FunctionUtility.Instance.StartExplore(url);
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

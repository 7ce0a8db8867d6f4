/*
 * Base for sections that open a web page instead of a view. OpenUrl downloads a key from
 * MakePwdUrl and hashes it with the company id into a password. It then stores that password and
 * this section's mid on the shared SystemParams and opens CommonCheckUrl in the browser.
 */
using System;
using System.IO;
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
            // Null means the section supplies no view panel of its own.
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
                    // The reply needs a '|' followed by at least six characters: for "x|123456..."
                    // index is 1 and key is "123456". Without '|' index is -1 and the first six
                    // characters are used; a shorter reply throws.
                    int index = str.IndexOf('|');
                    string key = str.Substring(index + 1, 6);
                    string password = MakePassword(key, HJCommon.HJSession.Instance.Credential.CompanyId);
                    // Pwd and Mid are written to the shared SystemParams before CommonCheckUrl is
                    // read, and remain there after the call.
                    SystemParams.Instance.Pwd = password;
                    SystemParams.Instance.Mid = mid;
                    string url = SystemParams.Instance.CommonCheckUrl;
                    FunctionUtility.Instance.StartExplore(url);
                }
            }
            catch (Exception ex)
            {
                // Network or parsing failures are only written to the console; no page is opened.
                Console.WriteLine(ex.Message);
            }
        }

        private string MakePassword(string key, string companyId)
        {
            // Uppercased MD5 hex digest, via FormsAuthentication, of company id, key and two fixed
            // strings.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(companyId + "SALT_PREFIX_PLACEHOLDER" + key + "SALT_SUFFIX_PLACEHOLDER", "MD5").ToUpper();
        }
    }
}

/*
 * Embeds a browser that opens the dialog-window button settings page through the same two-step
 * login as the visitor greeting form. Activation loads MakePwdUrl. The first completed page's text
 * is hashed with the company id, and the result is stored as SystemParams.Pwd with Mid
 * "chatWindow". The browser then navigates to CommonCheckUrl, and that page's completion only
 * closes the progress bar.
 */
using HJMainUI.HJControls;
using HJMainUI.HJOutLook;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Web.Security;
using System.Windows.Forms;
using HJCommon.Helper;
using HJSystemParams;
using mshtml;
namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 对话窗口按钮设置
    /// </summary>
    public class FrmWebChatSetting : OutLookViewbase
    {
        /// <summary>
        /// Built at runtime in the Load handler, so it is null before Load.
        /// </summary>
        private HJWebbrowser webBrowser;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts true, but OnViewActivedChanged sets it again anyway before each navigation.
        /// </summary>
        private bool isFirst = true;
        public FrmWebChatSetting()
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Caption = "对话窗口按钮设置";

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmWebChatSetting));
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.ClientSize = new System.Drawing.Size(664, 486);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSatisfacation";
            this.Text = "FrmSatisfacation";
            this.Load += new System.EventHandler(this.FrmSatisfacation_Load);
        }
        #endregion
        #region 方法
        /// <summary>
        /// Creates the browser, fills the form with it and subscribes DownloadComplete before the
        /// first navigation.
        /// </summary>
        private void FrmSatisfacation_Load(object sender, System.EventArgs e)
        {
            this.webBrowser = new HJWebbrowser();
            this.Controls.Add(webBrowser);
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.DownloadComplete += new EventHandler(webBrowser_DownloadComplete);
        }

        /// <summary>
        /// Needs webBrowser from the Load handler. Setting isFirst makes the next finished page
        /// count as the password source.
        /// </summary>
        public override void OnViewActivedChanged()
        {
            this.webBrowser.Navigate(SystemParams.Instance.MakePwdUrl);
            this.isFirst = true;
            OpenDownLoadPrograssBar(120, false);
            base.OnViewActivedChanged();
        }
        //私有方法1：获得规则化密码方法
        private string MakePassword(string key, string companyId)
        {
            // Concatenates companyId, fixed text, key and fixed text, then returns the MD5 hex
            // digest in upper case.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(companyId + "SALT_PREFIX_PLACEHOLDER" + key + "SALT_SUFFIX_PLACEHOLDER", "MD5").ToUpper();
        }
        //私有方法2：开启进度条。。。暂时注销
        private void OpenPrograss()
        {
            StartWorking(ResourceHelper.Instance.GetString("SMainUILoadPage"), 10);
        }
        #endregion
        #region 事件处理程序
        //文档加载事件：获得文档中的文本,并给予规则化密码。
        private void webBrowser_DownloadComplete(object sender, System.EventArgs e)
        {
            if (isFirst)
            {
                HTMLDocument doc = this.webBrowser.HTMLDocument;
                // Pipes are stripped from the whole document text, so "x|y" contributes "xy" to
                // the hash.
                string innerText = doc.documentElement.innerText.Replace("|", "");
                string pwd = MakePassword(innerText, HJCommon.HJSession.Instance.Credential.CompanyId);
                ClosePrograssBar();
                // This value in the shared singleton is what distinguishes this view's check
                // request from the greeting form's "tip".
                SystemParams.Instance.Mid = "chatWindow";
                SystemParams.Instance.Pwd = pwd;
                this.webBrowser.Navigate(SystemParams.Instance.CommonCheckUrl);
                isFirst = false;
            }
            else
            {
                // Any later page completion, such as CommonCheckUrl, only hides the progress bar.
                ClosePrograssBar();
            }


        }
        #endregion
    }
}

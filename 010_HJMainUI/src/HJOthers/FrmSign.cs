/*
 * Shows the personal signature web page in a browser that fills the form. The browser is created
 * and navigated in the Load handler. The request URL joins the configured signature base URL, the
 * session's company id, "&opid=" and the user id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HJCommon;
using HJMainUI;
using HJMainUI.HJControls;

namespace HJMainUI.HJOthers {
    /// <summary>
    /// FrmSign 的摘要说明。
    /// </summary>
    public class FrmSign : HJCommon.HJFormbase{
        private HJMainUI.HJControls.HJWebbrowser webBrowser;

	    /// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmSign()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(584, 390);
            this.Name = "FrmSign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "个人签名档";
            this.Load += new System.EventHandler(this.FrmSign_Load);
        }
		#endregion

        private void FrmSign_Load(object sender, System.EventArgs e)
        {
            // Because the browser is built here and not in InitializeComponent, webBrowser stays
            // null until the form has loaded.
            webBrowser = new HJWebbrowser();
            Controls.Add(webBrowser);
            webBrowser.Dock = DockStyle.Fill;
            // The company id is appended with no separator, so SPSign must end where that value
            // belongs in the query string.
            string sURL = HJSystemParams.SystemParams.Instance.SPSign + HJSession.Instance.Credential.CompanyId + "&opid=" + HJSession.Instance.Credential.UserId;
            this.webBrowser.Navigate(sURL);
        }
    }
}

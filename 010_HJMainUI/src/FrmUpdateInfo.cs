/*
 * Shows an HTML update note as plain text in a read-only text box, and deletes the file path given
 * to the constructor when the form closes. The note is read from the path passed to
 * ShowUpdateInfo, which may differ from the file that gets deleted. Construct the form, call
 * ShowUpdateInfo, then show it.
 */
namespace HJMainUI
{
    using System;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// 更新说明窗口：程序目录下有 UpdateInfo.html（更新后留下的说明）时，HJMainForm 加载时显示。
    /// 显示的是 tempfolder 中的副本；关闭时删除程序目录下的原文件，下次启动不再显示。
    /// </summary>
    public class FrmUpdateInfo : HJCommon.HJFormbase
    {
        private System.Windows.Forms.TextBox textBoxInfo;
        private HJMainUI.HJControls.HJBaseButton buttonClose;
        private string updateFilePath;

        /// <param name="updateFile">程序目录下的更新说明文件</param>
        public FrmUpdateInfo(string updateFile)
        {
            updateFilePath = updateFile;
            InitializeComponent();
        }

        /// <summary>
        /// 显示更新说明（html 去掉标记后的文字）
        /// </summary>
        public void ShowUpdateInfo(string infoFile)
        {
            // Encoding.Default is the system's ANSI code page.
            string html = File.ReadAllText(infoFile, Encoding.Default);
            // Script and style blocks go first because stripping only their tags would leave their
            // code as text. The backreference makes the closing tag match the opening one.
            html = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            html = Regex.Replace(html, @"<br\s*/?>|</p>|</div>|</li>|</tr>|</h\d>", "\r\n", RegexOptions.IgnoreCase);
            // Entities are decoded only after tags are removed, so an encoded "&lt;" becomes a
            // visible "<" instead of being taken for a tag.
            string text = System.Web.HttpUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
            // Runs of blank lines collapse to one break, so "a\r\n \r\n\r\nb" becomes "a\r\nb".
            this.textBoxInfo.Text = Regex.Replace(text, @"(\s*\r?\n){2,}", "\r\n").Trim();
            this.textBoxInfo.Select(0, 0);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmUpdateInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A missing file is skipped, and a failed delete is ignored so closing never throws.
            try
            {
                if (File.Exists(updateFilePath))
                    File.Delete(updateFilePath);
            }
            catch
            {
            }
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.buttonClose = new HJMainUI.HJControls.HJBaseButton();
            this.SuspendLayout();
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInfo.Location = new System.Drawing.Point(8, 8);
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxInfo.Size = new System.Drawing.Size(384, 250);
            this.textBoxInfo.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(317, 266);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 24);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "关闭";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FrmUpdateInfo
            // 
            this.ClientSize = new System.Drawing.Size(400, 298);
            this.Controls.Add(this.textBoxInfo);
            this.Controls.Add(this.buttonClose);
            this.Name = "FrmUpdateInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新说明";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmUpdateInfo_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

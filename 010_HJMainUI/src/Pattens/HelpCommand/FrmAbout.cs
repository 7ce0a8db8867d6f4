/*
 * About dialog whose labels are filled once in the constructor from the SystemParams singleton,
 * after InitializeComponent has created them; the site link opens the company site in the browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HJSystemParams;

namespace HJMainUI.Pattens.HelpCommand
{
	/// <summary>
	/// 关于窗口：产品名称、版本号、更新日期及公司信息
	/// </summary>
	public class FrmAbout : HJCommon.HJFormbase
	{
		private Label labelProduct;
		private Label labelVersion;
		private Label labelUpdateDate;
		private Label labelCompany;
		private Label labelAddress;
		private Label labelTel;
		private LinkLabel linkLabelSite;
		private Button buttonOK;
		private System.ComponentModel.Container components = null;

		public FrmAbout()
		{
			InitializeComponent();
			SystemParams param = SystemParams.Instance;
			this.Text = "关于 " + param.ProductName;
			this.labelProduct.Text = param.ProductName;
			this.labelVersion.Text = "版本：" + param.ProductVersionNo;
			this.labelUpdateDate.Text = "更新日期：" + param.LastUpdateDate;
			this.labelCompany.Text = param.CompanyName;
			this.labelAddress.Text = "地址：" + param.CompanyAddress;
			this.labelTel.Text = "电话：" + param.Tel;
			// The link shows CompanyUrl, and the click handler opens SystemParams.CompanyUrl again
			// rather than reading the label.
			this.linkLabelSite.Text = param.CompanyUrl;
		}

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
		/// buttonOK is both AcceptButton and CancelButton and carries DialogResult.OK, so Enter,
		/// Esc and the button all close with OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelProduct = new Label();
			this.labelVersion = new Label();
			this.labelUpdateDate = new Label();
			this.labelCompany = new Label();
			this.labelAddress = new Label();
			this.labelTel = new Label();
			this.linkLabelSite = new LinkLabel();
			this.buttonOK = new Button();
			this.SuspendLayout();
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new Font("宋体", 12F, FontStyle.Bold);
			this.labelProduct.Location = new Point(16, 16);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new Size(320, 24);
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new Point(16, 48);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new Size(320, 18);
			// 
			// labelUpdateDate
			// 
			this.labelUpdateDate.Location = new Point(16, 70);
			this.labelUpdateDate.Name = "labelUpdateDate";
			this.labelUpdateDate.Size = new Size(320, 18);
			// 
			// labelCompany
			// 
			this.labelCompany.Location = new Point(16, 100);
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.Size = new Size(320, 18);
			// 
			// labelAddress
			// 
			this.labelAddress.Location = new Point(16, 122);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new Size(320, 18);
			// 
			// labelTel
			// 
			this.labelTel.Location = new Point(16, 144);
			this.labelTel.Name = "labelTel";
			this.labelTel.Size = new Size(320, 18);
			// 
			// linkLabelSite
			// 
			this.linkLabelSite.Location = new Point(16, 166);
			this.linkLabelSite.Name = "linkLabelSite";
			this.linkLabelSite.Size = new Size(320, 18);
			this.linkLabelSite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSite_LinkClicked);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(264, 196);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(72, 24);
			this.buttonOK.Text = "确 定";
			// 
			// FrmAbout
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.AutoScaleBaseSize = new Size(6, 14);
			this.ClientSize = new Size(352, 232);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelUpdateDate);
			this.Controls.Add(this.labelCompany);
			this.Controls.Add(this.labelAddress);
			this.Controls.Add(this.labelTel);
			this.Controls.Add(this.linkLabelSite);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		private void linkLabelSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// 与“公司网站”菜单相同，用浏览器打开公司网站
			FunctionUtility.Instance.StartExplore(SystemParams.Instance.CompanyUrl);
		}
	}
}

/*
 * A top-most tool window for choosing or typing a web address. Saved entries from the local
 * provision-message table fill a two-column list, and selecting a row copies its address into
 * LinkText. InsertB, PageSend and PageView each pass the text to setLink, which rejects it or
 * stores it in one of three fields; for PageView it also opens the address in iexplore.exe.
 * InsertB and PageSend close the window on success, so the caller reads InsertUrl or SendUrl
 * afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;

using HJCommon;
using HJCommon.Helper;

using HJMainUI.HJControls;
using HJMainUI.CommonClass;

namespace HJMainUI.HJChatWin
{
	public class LinkWin : HJCommon.HJFormbase
    {
        private System.ComponentModel.IContainer components;
        private HJMainUI.HJControls.HJBaseButton PageView;
        public HJMainUI.HJControls.HJTextBox LinkText;
        private HJMainUI.HJControls.HJBaseButton PageSend;
        private HJMainUI.HJControls.HJBaseButton InsertB;
        private System.Windows.Forms.ListView LinkList;
        private System.Windows.Forms.ColumnHeader CH_pageTT;
        private System.Windows.Forms.ColumnHeader CH_pageLink;
        private System.Windows.Forms.ToolTip toolTip1;
        protected override void Dispose (bool disposing){
            if (disposing){
                if (components != null){
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            this.LinkText = new HJMainUI.HJControls.HJTextBox();
            this.PageView = new HJMainUI.HJControls.HJBaseButton();
            this.PageSend = new HJMainUI.HJControls.HJBaseButton();
            this.InsertB = new HJMainUI.HJControls.HJBaseButton();
            this.LinkList = new System.Windows.Forms.ListView();
            this.CH_pageTT = new System.Windows.Forms.ColumnHeader();
            this.CH_pageLink = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.LinkText)).BeginInit();
            this.SuspendLayout();
            // 
            // LinkText
            // 
            this.LinkText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            appearance28.BorderColor = System.Drawing.SystemColors.Control;
            appearance28.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.LinkText.Appearance = appearance28;
            this.LinkText.CheckSpecialChar = false;
            this.LinkText.ColumnName = null;
            this.LinkText.ControlText = "http://";
            this.LinkText.DataType = HJMainUI.HJControls.HJDataType.String;
            this.LinkText.DefaultProperty = true;
            this.LinkText.EmptyErrMessage = "该项不允许为空！";
            this.LinkText.ImeMode = System.Windows.Forms.ImeMode.On;
            this.LinkText.IsCheckingEmpty = false;
            this.LinkText.Location = new System.Drawing.Point(8, 108);
            this.LinkText.Multiline = true;
            this.LinkText.Name = "LinkText";
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.LinkText.NullTextAppearance = appearance4;
            this.LinkText.Size = new System.Drawing.Size(266, 21);
            this.LinkText.TabIndex = 0;
            this.LinkText.Text = "http://";
            // 
            // PageView
            // 
            this.PageView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance29.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance29.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance29.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance29.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance29.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance29.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.PageView.Appearance = appearance29;
            this.PageView.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(233)), ((System.Byte)(255)));
            this.PageView.ControlContainer = ((System.Windows.Forms.Control)(null));
            this.PageView.DefaultProperty = true;
            this.PageView.FlatMode = true;
            appearance6.BackColor = System.Drawing.Color.White;
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.PageView.HotTrackAppearance = appearance6;
            this.PageView.ImeMode = System.Windows.Forms.ImeMode.On;
            this.PageView.Location = new System.Drawing.Point(388, 108);
            this.PageView.Name = "PageView";
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.PageView.PressedAppearance = appearance7;
            this.PageView.ShowFocusRect = false;
            this.PageView.Size = new System.Drawing.Size(50, 24);
            this.PageView.SupportThemes = false;
            this.PageView.TabIndex = 1;
            this.PageView.Text = "查看";
            this.toolTip1.SetToolTip(this.PageView, "预览链接页面");
            this.PageView.Click += new System.EventHandler(this.PageView_Click);
            // 
            // PageSend
            // 
            this.PageSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance8.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.PageSend.Appearance = appearance8;
            this.PageSend.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(233)), ((System.Byte)(255)));
            this.PageSend.ControlContainer = ((System.Windows.Forms.Control)(null));
            this.PageSend.DefaultProperty = true;
            this.PageSend.FlatMode = true;
            appearance9.BackColor = System.Drawing.Color.White;
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.PageSend.HotTrackAppearance = appearance9;
            this.PageSend.ImeMode = System.Windows.Forms.ImeMode.On;
            this.PageSend.Location = new System.Drawing.Point(335, 108);
            this.PageSend.Name = "PageSend";
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.PageSend.PressedAppearance = appearance10;
            this.PageSend.ShowFocusRect = false;
            this.PageSend.Size = new System.Drawing.Size(50, 24);
            this.PageSend.SupportThemes = false;
            this.PageSend.TabIndex = 1;
            this.PageSend.Text = "推送";
            this.toolTip1.SetToolTip(this.PageSend, "在访客端直接打开页面");
            this.PageSend.Click += new System.EventHandler(this.PageSend_Click);
            // 
            // InsertB
            // 
            this.InsertB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance11.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance11.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.InsertB.Appearance = appearance11;
            this.InsertB.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(233)), ((System.Byte)(255)));
            this.InsertB.ControlContainer = ((System.Windows.Forms.Control)(null));
            this.InsertB.DefaultProperty = true;
            this.InsertB.FlatMode = true;
            appearance12.BackColor = System.Drawing.Color.White;
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.InsertB.HotTrackAppearance = appearance12;
            this.InsertB.ImeMode = System.Windows.Forms.ImeMode.On;
            this.InsertB.Location = new System.Drawing.Point(282, 108);
            this.InsertB.Name = "InsertB";
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.InsertB.PressedAppearance = appearance13;
            this.InsertB.ShowFocusRect = false;
            this.InsertB.Size = new System.Drawing.Size(50, 24);
            this.InsertB.SupportThemes = false;
            this.InsertB.TabIndex = 1;
            this.InsertB.Text = "插入";
            this.toolTip1.SetToolTip(this.InsertB, "插入地址到信息输入框");
            this.InsertB.Click += new System.EventHandler(this.button1_Click);
            // 
            // LinkList
            // 
            this.LinkList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.LinkList.BackColor = System.Drawing.Color.White;
            this.LinkList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LinkList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.CH_pageTT,
                                                                                        this.CH_pageLink});
            this.LinkList.ForeColor = System.Drawing.Color.Black;
            this.LinkList.FullRowSelect = true;
            this.LinkList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LinkList.HideSelection = false;
            this.LinkList.Location = new System.Drawing.Point(-1, -1);
            this.LinkList.MultiSelect = false;
            this.LinkList.Name = "LinkList";
            this.LinkList.Size = new System.Drawing.Size(464, 103);
            this.LinkList.TabIndex = 2;
            this.LinkList.View = System.Windows.Forms.View.Details;
            this.LinkList.SelectedIndexChanged += new System.EventHandler(this.LinkList_SelectedIndexChanged);
            // 
            // CH_pageTT
            // 
            this.CH_pageTT.Text = "网页标题";
            this.CH_pageTT.Width = 76;
            // 
            // CH_pageLink
            // 
            this.CH_pageLink.Text = "连接地址";
            this.CH_pageLink.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CH_pageLink.Width = 371;
            // 
            // LinkWin
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.ClientSize = new System.Drawing.Size(463, 133);
            this.Controls.Add(this.LinkList);
            this.Controls.Add(this.InsertB);
            this.Controls.Add(this.PageSend);
            this.Controls.Add(this.PageView);
            this.Controls.Add(this.LinkText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(465, 100);
            this.Name = "LinkWin";
            this.Text = "插入链接";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LinkWin_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.LinkText)).EndInit();
            this.ResumeLayout(false);

        }
		/// <summary>
		/// setLink fills url1 for InsertB, url2 for PageSend and url3 for PageView. Each keeps its
		/// value until the next successful setLink with the same id.
		/// </summary>
		private string url1="";
		private string url2="";
        private string url3 = "";
		public LinkWin()
		{
			InitializeComponent();
			// The list is loaded after InitializeComponent because LinkList must already exist.
			InitproLinkMsg();
		}

		private void InitproLinkMsg()
		{
			this.LinkList.SelectedIndexChanged+=new EventHandler(LinkList_SelectedIndexChanged);
            this.LinkList.Items.Clear();
            // Column names are read from the typed table rather than hard-coded, so the filter
            // below follows its schema.
            string pt=DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.MsgTypeColumn.ColumnName;
            string pm = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.StatusColumn.ColumnName.Trim();
			string varible="1";
            HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageDataTable pmdt = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
            // Keeps rows whose message-type column equals '1' and whose status column is not 'B'.
            DataRow[] dr = pmdt.Select(pt + " = '" + varible + "' and "+pm+"<>'B'");
			foreach(DataRow row in dr)
			{
				HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow datarow=(HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow)row;
				// Subject becomes the first column and MsgContent the second;
				// LinkList_SelectedIndexChanged reads the second as the address.
				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(datarow.Subject);
				item.SubItems.Add(datarow.MsgContent);
				this.LinkList.Items.Add(item);
			}
		}

		private void LinkList_SelectedIndexChanged(object sender,EventArgs e)
		{
            // SelectedIndexChanged also fires when the selection is cleared, which leaves
            // SelectedItems empty, so indexing [0] without this check would throw.
            if(this.LinkList.SelectedItems.Count>0)
			    this.LinkText.Text=this.LinkList.SelectedItems[0].SubItems[1].Text;
		}
		public string InsertUrl
		{
			get
			{
				return this.url1;
			}
		}

		public string SendUrl
		{
			get
			{
				return this.url2;
			}
		}
        //插入文字
        private void button1_Click(object sender, System.EventArgs e) {
            if (setLink("1"))
                this.Close();
        }
        private void PageSend_Click(object sender, System.EventArgs e) {
            if (setLink("2"))
                this.Close();
        }
        private void PageView_Click(object sender, System.EventArgs e) {
            // The window stays open after a preview, so the user can still insert or push the same
            // address.
            this.setLink("3");
        }

        private bool setLink(string classid){
            if (this.LinkText.Text != "http://" && this.LinkText.Text.Trim() != "") {
                switch (classid) {
                    case "1":
                        this.url1 = this.LinkText.Text;
                        break;
                    case "2":
                        this.url2 = this.LinkText.Text;
                        break;
                    case "3":
                        this.url3 = this.LinkText.Text;
                        // Embedded double quotes are removed and the whole address is wrapped in
                        // quotes, so it reaches iexplore.exe as one argument.
                        System.Diagnostics.Process.Start("iexplore.exe", "\"" + url3.Replace("\"", "") + "\"");
                        break;
                    default:
                        break;
                }
                return true;
            } else {
                MessageBox.Show("您输入的网址不正确.", "错误");
                return false;
            }
        }
        private void LinkWin_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Only the text box is cleared; url1 and url2 survive closing, so InsertUrl and
            // SendUrl can still be read.
            this.LinkText.Text = "";
        }
    }
}

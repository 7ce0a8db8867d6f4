/*
 * A small topmost window for writing and sending an invitation message to one visitor on one page.
 * The visitor and page are fixed when the form is built, and stored invitation phrases fill a list
 * the operator can pick from. Sending posts command "9101" to the server, raises the static
 * SendInviteMsg event and closes the form. While the form is open it listens for page-leave
 * notifications and shows a notice if the targeted page is left.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using HJCommon.HJBusiness;
using HJCommon.Helper;
using HJCommon.Communication;

namespace HJMainUI.HJChatWin
{
	public class InviteFrom : HJCommon.HJFormbase
	{
		private HJMainUI.HJControls.HJBaseButton SendMAsk;
		private System.Windows.Forms.ListBox ProAskMessageList;
		private HJMainUI.HJControls.HJTextBox ProMessageContext;
		private HJMainUI.HJControls.HJCheckBox AutoOpenTalkWin;
		private HJMainUI.HJControls.HJBaseButton AddToProMessageList;
		private HJMainUI.HJControls.HJLabel markLabel;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Visitor and page this invitation targets; compared with each page-leave row and sent as
		/// command arguments.
		/// </summary>
		private string SNID = "";
		private string PageId = "";

		/// <summary>
		/// The fields are set before InitEvents so the page-leave handler never compares against
		/// empty IDs. InitSelf must follow InitializeComponent because it uses the controls.
		/// </summary>
		public InviteFrom(string SNID, string PageId, string nikename)
		{
			this.SNID = SNID;
			this.PageId = PageId;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			InitSelf();
			
			InitEvents();
			// An empty nickname falls back to the value getSNIDNUM returns for the visitor's SNID,
			// e.g. "主动邀请语[Tom]".
			this.Text = this.Text + "[" + ((nikename == "")?BusinessHelper.BusinessHelperInstance.IhjBusinessControl.getSNIDNUM(SNID):nikename) + "]";
			this.Icon = System.Drawing.Icon.FromHandle(Resource.CalmeVan.HJResourceManager.Instance.GetBitmap("InviteFormIcon.ico").GetHicon());
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The business control holds this handler, so it must be removed here. Otherwise
				// the disposed form stays referenced and later page-leave events would update a
				// disposed label.
				BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisitPageMonitorLeft -= new VisitPageMonitorLeftHandler(IhjBusinessControl_VisitPageMonitorLeft);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			this.ProAskMessageList = new System.Windows.Forms.ListBox();
			this.SendMAsk = new HJMainUI.HJControls.HJBaseButton();
			this.ProMessageContext = new HJMainUI.HJControls.HJTextBox();
			this.AutoOpenTalkWin = new HJMainUI.HJControls.HJCheckBox();
			this.AddToProMessageList = new HJMainUI.HJControls.HJBaseButton();
			this.markLabel = new HJMainUI.HJControls.HJLabel();
			((System.ComponentModel.ISupportInitialize)(this.ProMessageContext)).BeginInit();
			this.SuspendLayout();
			// 
			// ProAskMessageList
			// 
			this.ProAskMessageList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ProAskMessageList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ProAskMessageList.ItemHeight = 12;
			this.ProAskMessageList.Location = new System.Drawing.Point(3, 2);
			this.ProAskMessageList.Name = "ProAskMessageList";
			this.ProAskMessageList.Size = new System.Drawing.Size(435, 110);
			this.ProAskMessageList.TabIndex = 0;
			this.ProAskMessageList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProAskMessageList_MouseDown);
			//
			// ProMessageContext
			// 
			this.ProMessageContext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance5.BorderColor = System.Drawing.SystemColors.Control;
			appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.ProMessageContext.Appearance = appearance5;
			this.ProMessageContext.CheckSpecialChar = false;
			this.ProMessageContext.ColumnName = null;
			this.ProMessageContext.ControlText = "";
			this.ProMessageContext.DataType = HJMainUI.HJControls.HJDataType.String;
			this.ProMessageContext.DefaultProperty = true;
			this.ProMessageContext.EmptyErrMessage = "该项不允许为空！";
			this.ProMessageContext.IsCheckingEmpty = false;
			this.ProMessageContext.Location = new System.Drawing.Point(3, 121);
			this.ProMessageContext.Multiline = true;
			this.ProMessageContext.Name = "ProMessageContext";
			appearance6.BorderColor = System.Drawing.SystemColors.Control;
			appearance6.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.ProMessageContext.NullTextAppearance = appearance6;
			this.ProMessageContext.Size = new System.Drawing.Size(435, 52);
			this.ProMessageContext.TabIndex = 1;
			this.ProMessageContext.TextChanged += new System.EventHandler(this.ProMessageContext_TextChanged_1);
			// 
			// AutoOpenTalkWin
			// 
			this.AutoOpenTalkWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.AutoOpenTalkWin.BackColor = System.Drawing.Color.Transparent;
			this.AutoOpenTalkWin.CheckedValue = "true";
			this.AutoOpenTalkWin.ColumnName = null;
			this.AutoOpenTalkWin.ControlText = "false";
			this.AutoOpenTalkWin.DataType = HJMainUI.HJControls.HJDataType.String;
			this.AutoOpenTalkWin.DefaultProperty = true;
			this.AutoOpenTalkWin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.AutoOpenTalkWin.Location = new System.Drawing.Point(10, 183);
			this.AutoOpenTalkWin.Name = "AutoOpenTalkWin";
			this.AutoOpenTalkWin.Size = new System.Drawing.Size(173, 21);
			this.AutoOpenTalkWin.TabIndex = 2;
			this.AutoOpenTalkWin.Text = "直接打开交谈窗口(&A)";
			this.AutoOpenTalkWin.Visible = false;
			// 
			// SendMAsk
			// 
			this.SendMAsk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.SendMAsk.Appearance = appearance1;
			this.SendMAsk.ControlContainer = null;
			this.SendMAsk.DefaultProperty = true;
			this.SendMAsk.Enabled = false;
			this.SendMAsk.FlatMode = true;
			appearance2.BackColor = System.Drawing.Color.White;
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.SendMAsk.HotTrackAppearance = appearance2;
			this.SendMAsk.ImeMode = System.Windows.Forms.ImeMode.On;
			this.SendMAsk.Location = new System.Drawing.Point(343, 177);
			this.SendMAsk.Name = "SendMAsk";
			appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.SendMAsk.PressedAppearance = appearance3;
			this.SendMAsk.ShowFocusRect = false;
			this.SendMAsk.Size = new System.Drawing.Size(94, 24);
			this.SendMAsk.SupportThemes = false;
			this.SendMAsk.TabIndex = 3;
			this.SendMAsk.Text = "发送邀请";
			this.SendMAsk.Click += new System.EventHandler(this.SendMAsk_Click);
			// 
			// AddToProMessageList
			// 
			this.AddToProMessageList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.AddToProMessageList.Appearance = appearance7;
			this.AddToProMessageList.ControlContainer = null;
			this.AddToProMessageList.DefaultProperty = true;
			this.AddToProMessageList.Enabled = false;
			this.AddToProMessageList.FlatMode = true;
			appearance8.BackColor = System.Drawing.Color.White;
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.AddToProMessageList.HotTrackAppearance = appearance8;
			this.AddToProMessageList.ImeMode = System.Windows.Forms.ImeMode.On;
			this.AddToProMessageList.Location = new System.Drawing.Point(193, 177);
			this.AddToProMessageList.Name = "AddToProMessageList";
			appearance4.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.AddToProMessageList.PressedAppearance = appearance4;
			this.AddToProMessageList.ShowFocusRect = false;
			this.AddToProMessageList.Size = new System.Drawing.Size(139, 24);
			this.AddToProMessageList.SupportThemes = false;
			this.AddToProMessageList.TabIndex = 3;
			this.AddToProMessageList.Text = "添加为主动邀请语";
			this.AddToProMessageList.Visible = false;
			// 
			// markLabel
			// 
			this.markLabel.BackColor = System.Drawing.Color.Transparent;
			this.markLabel.ColumnName = null;
			this.markLabel.ControlText = "状态问题";
			this.markLabel.DataType = HJMainUI.HJControls.HJDataType.String;
			this.markLabel.DefaultProperty = true;
			this.markLabel.Location = new System.Drawing.Point(1, 205);
			this.markLabel.Name = "markLabel";
			this.markLabel.Size = new System.Drawing.Size(82, 11);
			this.markLabel.TabIndex = 4;
			this.markLabel.Text = "状态问题";
			// 
			// InviteFrom
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.ClientSize = new System.Drawing.Size(440, 205);
			this.Controls.Add(this.markLabel);
			this.Controls.Add(this.AddToProMessageList);
			this.Controls.Add(this.SendMAsk);
			this.Controls.Add(this.AutoOpenTalkWin);
			this.Controls.Add(this.ProMessageContext);
			this.Controls.Add(this.ProAskMessageList);
			this.MinimumSize = new System.Drawing.Size(386, 160);
			this.Name = "InviteFrom";
			this.Text = "主动邀请语";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.ProMessageContext)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
        
		private void checkCanInvite()
		{
			// Single quotes are doubled so the ID stays inside the quoted DataTable.Select filter
			// literal; a null ID is matched as "".
			string safePageId = (this.PageId == null) ? "" : this.PageId.Replace("'", "''");
			System.Data.DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.PageIdColumn.ColumnName+" = '"+safePageId+"'");
			if(rows.Length>0)
			{
				HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow visitpageRow=(HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow)rows[0];
				// Reads only the character at index 4 of the version string as one digit. A
				// shorter string or a non-digit there throws.
				int playerVersion = Int32.Parse(visitpageRow.PlayerVersion[4].ToString());
				if(playerVersion < 8)
				{
					markLabel.Text = Resource.CalmeVan.HJResourceManager.Instance.GetString("SWarningForLowPlayerVersion");
					markLabel.Visible = true;
				}
			}
		}

		#region 主动邀请语列表 SendInviteMsg
		public delegate void SendInviteMsgHandler(string SNID, string pageId);
		/// <summary>
		/// Static, so every subscriber hears sends from every open invite form.
		/// </summary>
		public static event SendInviteMsgHandler SendInviteMsg; 
		#endregion

		#region  初始化方法
		private void InitSelf()
		{
			// Once shown, the label fills the client area and covers the other controls.
			this.markLabel.Dock = DockStyle.Fill;
			this.markLabel.Visible = false;
			ProAskMessageList.SelectedIndexChanged += new EventHandler(ProAskMessageList_SelectedIndexChanged);
			initInvitMsgs();
		}

		/// <summary>
		/// Picking a stored phrase copies it into the editable message box, which the send reads.
		/// </summary>
		private void ProAskMessageList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(ProAskMessageList.SelectedItem!=null)
				this.ProMessageContext.Text = ProAskMessageList.SelectedItem.ToString();
		}

		private void initInvitMsgs()
		{
			foreach (HJCommon.DataAccess.DataSetInviteWord.InviteWordRow ir in DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord)
			{
				ProAskMessageList.Items.Add(ir.MessageContent);
			}
		}

		private void InitEvents()
		{
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VisitPageMonitorLeft += new VisitPageMonitorLeftHandler(IhjBusinessControl_VisitPageMonitorLeft);
		}

		private void IhjBusinessControl_VisitPageMonitorLeft(HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow VPMR)
		{
			string SNID = VPMR.SNID;
			string PageId = VPMR.PageId;
			// Only a row matching both this form's SNID and PageId shows the notice.
			if(this.SNID == SNID && this.PageId == PageId)
			{
				this.markLabel.Text = "您希望邀请的访客所在页面刚刚离开。";
				this.markLabel.Visible = true;
			}
		}
		#endregion

		private void AddToProMessageList_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Enables both buttons for non-empty text and disables them when the box is cleared.
		/// </summary>
		private void ProMessageContext_TextChanged(object sender, EventArgs e)
		{
			TextBox obj = (TextBox)sender;
			if( obj.Text != "")
			{
				this.SendMAsk.Enabled = true;
				this.AddToProMessageList.Enabled = true;
			}
			else
			{
				this.SendMAsk.Enabled = false;
				this.AddToProMessageList.Enabled = false;
			}
		}

		#region 发送主动邀请语  SendMAsk_Click

		private void SendMAsk_Click(object sender, EventArgs e)
		{
			MsgPack mp = new MsgPack();
			mp.commandCode = "9101";
			string CompId = HJCommon.HJSession.Instance.Credential.CompanyId;
			string UserId = HJCommon.HJSession.Instance.Credential.UserId;
			string SNID = this.SNID;
			string pageId = this.PageId;
			string message = ProMessageContext.Text;
			// The server receives "1" or "0" rather than a boolean.
			string isAutoOpenTalkWin = AutoOpenTalkWin.Checked?"1":"0";
			// Argument order: company, user, visitor, page, URL-encoded message, auto-open flag.
			// Only the message is encoded.
			mp.commandArgs = new string[] {CompId, UserId, SNID, pageId, System.Web.HttpUtility.UrlEncode(message), isAutoOpenTalkWin};

			HJCommon.Helper.CommunicationHelper.CommServerHelper.Instance.SendMsg(HJCommon.HJSession.Instance.ServerKey.ToString(), mp.toStringPack(CommunicationHelper.IXmlParse));

			if(SendInviteMsg!=null)
				SendInviteMsg(SNID, pageId);

			this.Close();
		}
		#endregion
		private void SendMAsk_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyValue 13 is Enter, so this fires on Ctrl+Enter.
			if(e.Control == true)
			{
				if(e.KeyValue==13)
					SendMAsk_Click(SendMAsk,new EventArgs());
			}
		}

		private void ProMessageContext_TextChanged_1(object sender, EventArgs e)
		{
			// Enables sending on any change, including a change to an empty box.
			this.SendMAsk.Enabled = true;
		}

		private void ProAskMessageList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The double-click sends only if it lands inside the selected item's rectangle. The
			// earlier click has already selected the item and copied its text into the message
			// box.
			if(e.Clicks==2&&e.Button == MouseButtons.Left)
				if(ProAskMessageList.SelectedIndex >= 0 )
					if(ProAskMessageList.GetItemRectangle(ProAskMessageList.SelectedIndex).Contains(e.X, e.Y))
						this.SendMAsk_Click(this.SendMAsk,null);
		}
	}
}

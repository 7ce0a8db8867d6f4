/*
 * Shows a dialog that lists operators whose status has code 'C', leaving out the current user and
 * anyone already in the given chat group, and returns the chosen operator IDs in SelectedUser. The
 * constructor flag picks the window title and whether several users can be picked. OK or a
 * double-click copies the selected items' IDs into SelectedUser, and Cancel sets it to an empty
 * array. The caller reads SelectedUser once the dialog has closed.
 */
using System;
using System.Windows.Forms;
using Resource;
using HJCommon;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJMainUI.HJControls;
using System.Drawing;

namespace HJMainUI.HJChatWin
{
	public class InviteClient : HJFormbase
	{
		private System.Windows.Forms.ListView users;
		private System.ComponentModel.Container components = null;
		private HJControls.HJBaseButton button1;
		private HJControls.HJBaseButton button2;
		private string[] selectedUser;
		/// <summary>
		/// InitVars sets this to an empty array, so it is never null unless a caller assigns null.
		/// </summary>
		public string[] SelectedUser
		{
			get
			{
				return selectedUser;
			}
			set
			{
				selectedUser = value;
			}
		}
		private ImageList userUi;
		private ChatGroup CG=null;
		/// <summary>
		/// CG must be set before InitSelf, which reads CG.Users, and InitializeComponent must run
		/// before InitVars, which gives the list view its image list.
		/// </summary>
		public InviteClient(bool InviteORConvey, ChatGroup cg)
		{
			CG = cg;
			InitializeComponent();
			InitVars();
			InitSelf(InviteORConvey);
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
	
		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			this.users = new System.Windows.Forms.ListView();
			this.button1 = new HJMainUI.HJControls.HJBaseButton();
			this.button2 = new HJMainUI.HJControls.HJBaseButton();
			this.SuspendLayout();
			// 
			// users
			// 
			this.users.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.users.Location = new System.Drawing.Point(12, 11);
			this.users.Name = "users";
			this.users.Size = new System.Drawing.Size(291, 153);
			this.users.TabIndex = 0;
			this.users.View = System.Windows.Forms.View.SmallIcon;
			this.users.DoubleClick += new System.EventHandler(this.users_MouseDoubleClick);
			// 
			// button1
			// 
			appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			appearance.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(249)));
			appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.button1.Appearance = appearance;
			this.button1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.button1.ControlContainer = null;
			this.button1.DefaultProperty = true;
			appearance2.BackColor = System.Drawing.Color.White;
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.button1.HotTrackAppearance = appearance2;
			this.button1.Location = new System.Drawing.Point(146, 170);
			this.button1.Name = "button1";
			appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.button1.PressedAppearance = appearance3;
			this.button1.ShowFocusRect = false;
			this.button1.Size = new System.Drawing.Size(75, 24);
			this.button1.SupportThemes = false;
			this.button1.TabIndex = 1;
			this.button1.Text = "确 定";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(249)));
			appearance4.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.button2.Appearance = appearance4;
			this.button2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.button2.ControlContainer = null;
			this.button2.DefaultProperty = true;
			appearance5.BackColor = System.Drawing.Color.White;
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.button2.HotTrackAppearance = appearance5;
			this.button2.Location = new System.Drawing.Point(228, 170);
			this.button2.Name = "button2";
			appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.button2.PressedAppearance = appearance6;
			this.button2.ShowFocusRect = false;
			this.button2.Size = new System.Drawing.Size(75, 24);
			this.button2.SupportThemes = false;
			this.button2.TabIndex = 1;
			this.button2.Text = "取 消";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// InviteClient
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.ClientSize = new System.Drawing.Size(314, 197);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.users);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "InviteClient";
			this.Text = "InviteClient";
			this.ResumeLayout(false);

		}
		#endregion
		private void InitVars()
		{
			SelectedUser = new string[] {};
			userUi = new ImageList();
			userUi.ColorDepth = ColorDepth.Depth32Bit;
			userUi.ImageSize = new Size(16,16);
			// Every list item uses image index 0, which is this one icon.
			userUi.Images.Add(Resource.CalmeVan.HJResourceManager.Instance.GetImage("chatwin_v4_ppl_online.ico"));
			users.SmallImageList = userUi;
		}
		private void InitSelf(bool f)
		{
			if(f) 
			{
				this.Text = Resource.CalmeVan.HJResourceManager.Instance.GetString("STTofInviteClientWin1");
				users.MultiSelect = true;
			}
			else 
			{
				this.Text = Resource.CalmeVan.HJResourceManager.Instance.GetString("STTofInviteClientWin2");
				users.MultiSelect = false;
			}
			System.Data.DataRow[] drLO = 
				DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.Select(DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.CodeColumn.ColumnName
				+ " in ('C')");
			if (drLO.Length > 0) 
			{
				string sqlFilter = "";
				foreach (System.Data.DataRow dr in drLO)
				{
					DataSetOnlineStatus.OnlineStatusRow osr = (DataSetOnlineStatus.OnlineStatusRow)(dr);
					// For IDs 1 and 2 this builds ",'1','2'".
					sqlFilter += @",'" + osr.ID + "'";
				}
				// Removes the leading comma, giving "'1','2'". This runs only when drLO has rows,
				// so the string is never empty here.
				sqlFilter = sqlFilter.Remove(0,1);
				System.Data.DataRow[] drs =
					DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(
					DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.StatusColumn.ColumnName + " in (" + sqlFilter + ")");
				if (drs.Length > 0)
				{
					foreach (System.Data.DataRow dr in drs)
					{
						DataSetOperator.OperatorRow osr = (DataSetOperator.OperatorRow)(dr);
						// Skips the current user and members already in the group.
						if (osr.ID != HJCommon.HJSession.Instance.Credential.UserId && !CG.Users.ContainsKey(osr.ID))
						{
							ListViewItem i = new ListViewItem(osr.Name);
							i.Tag = osr.ID;
							i.ImageIndex = 0;
							users.Items.Add(i);
						}
					}
				}
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			this.SelectedUser = new string[]{};
			this.Close();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			for(int i=0; i<this.users.SelectedItems.Count; i++)
			{
				// Tag holds the operator ID set in InitSelf.
				al.Add(this.users.SelectedItems[i].Tag.ToString());
			}
			this.SelectedUser = (string[])al.ToArray(typeof(string));
			this.Close();
		}

		private void users_MouseDoubleClick(object sender, EventArgs e)
		{
			this.button1_Click(this.button1, new EventArgs());
		}
	}
}

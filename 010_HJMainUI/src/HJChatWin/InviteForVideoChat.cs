/*
 * Shows the chat group's members, minus the logged-in user, in a list and lets the user pick some
 * or all of them, with the result read from SelectedUser after the form closes. The constructor
 * builds the controls and then fills the list. Each button click records a choice and closes the
 * form. The Closing handler empties the selection unless a pick was recorded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJChatWin
{
	public class InviteForVideoChat : HJCommon.HJFormbase
	{
		private System.Windows.Forms.ListView canInviteList;
		private HJMainUI.HJControls.HJBaseButton InviteAll;
		private HJMainUI.HJControls.HJBaseButton Invite;
		private HJMainUI.HJControls.HJBaseButton Cancel;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Empty array after initComp or a cancel, so readers get a zero-length array rather than
        /// null once construction has finished.
        /// </summary>
        private HJMainUI.HJChatWin.ChatUserInfo[] selectedUser = null;

		private ChatGroup CG = null;
		/// <summary>
		/// Set only by setSelectedItem and cleared by Cancel_Click; the Closing handler reads it to
		/// decide whether to discard the selection.
		/// </summary>
		private bool invited = false;
		private int tatolUser = 0;
        private System.Windows.Forms.ImageList userUi;

        public int TatolUser
        {
            get { return tatolUser; }
            set { tatolUser = value; }
        }
		public ChatUserInfo[] SelectedUser
		{
			get { return selectedUser; }
		}
		public InviteForVideoChat(ChatGroup cg)
		{
			this.InitializeComponent();
            this.CG = cg;
            this.invited = false;
            // Must follow InitializeComponent, because it uses canInviteList, which that method
            // creates.
            initComp();
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
        }
		#endregion

        private void initComp()
        {
            userUi = new System.Windows.Forms.ImageList();
            userUi.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            userUi.ImageSize = new System.Drawing.Size(16, 16);
            userUi.Images.Add(Resource.CalmeVan.HJResourceManager.Instance.GetImage("chatwin_v4_ppl_online.gif"));
            this.canInviteList.SmallImageList = this.userUi;

            canInviteList.Items.Clear();
            foreach (HJMainUI.HJChatWin.ChatUserInfo cui in CG.Users.Values)
            {
                // Skips the logged-in user, so a group of 4 that includes them lists 3.
                if (cui.userId != HJCommon.HJSession.Instance.Credential.UserId)
                {
                    ListViewItem item = new System.Windows.Forms.ListViewItem(cui.ToString());
                    item.Tag = cui;
                    // Index 0 is the single icon added to userUi above.
                    item.ImageIndex = 0;
                    this.canInviteList.Items.Add(item);
                }
            }
            tatolUser = canInviteList.Items.Count;
            selectedUser = new ChatUserInfo[0];
        }

        private void setSelectedItem(bool all)
        {
            if (all)
            {
                selectedUser = new HJMainUI.HJChatWin.ChatUserInfo[canInviteList.Items.Count];
                for (int x = 0; x < selectedUser.Length; x++)
                    selectedUser[x] = (ChatUserInfo)canInviteList.Items[x].Tag;
            }
            else
            {
                selectedUser = new HJMainUI.HJChatWin.ChatUserInfo[canInviteList.SelectedItems.Count];
                for (int x = 0; x < selectedUser.Length; x++)
                    selectedUser[x] = (ChatUserInfo)this.canInviteList.SelectedItems[x].Tag;
            }
            invited = true;
        }
        private void cancelF()
        {
            this.selectedUser = new ChatUserInfo[0];
        }
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InviteForVideoChat));
			this.canInviteList = new System.Windows.Forms.ListView();
			this.InviteAll = new HJMainUI.HJControls.HJBaseButton();
			this.Invite = new HJMainUI.HJControls.HJBaseButton();
			this.Cancel = new HJMainUI.HJControls.HJBaseButton();
			this.SuspendLayout();
			// 
			// canInviteList
			// 
			this.canInviteList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.canInviteList.Location = new System.Drawing.Point(5, 6);
			this.canInviteList.Name = "canInviteList";
			this.canInviteList.Size = new System.Drawing.Size(241, 74);
			this.canInviteList.TabIndex = 0;
			this.canInviteList.View = System.Windows.Forms.View.Details;
			// 
			// InviteAll
			// 
			this.InviteAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.InviteAll.Appearance = appearance1;
			this.InviteAll.ControlContainer = null;
			this.InviteAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.InviteAll.DefaultProperty = true;
			this.InviteAll.FlatMode = true;
			appearance14.BackColor = System.Drawing.Color.White;
			appearance14.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance14.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.InviteAll.HotTrackAppearance = appearance14;
			this.InviteAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.InviteAll.Location = new System.Drawing.Point(29, 85);
			this.InviteAll.Name = "InviteAll";
			appearance15.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.InviteAll.PressedAppearance = appearance15;
			this.InviteAll.ShowFocusRect = false;
			this.InviteAll.Size = new System.Drawing.Size(68, 21);
			this.InviteAll.SupportThemes = false;
			this.InviteAll.TabIndex = 5;
			this.InviteAll.Text = "邀请全体";
			this.InviteAll.Visible = false;
			this.InviteAll.Click += new System.EventHandler(this.InviteAll_Click);
			// 
			// Invite
			// 
			this.Invite.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			appearance16.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance16.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance16.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance16.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance16.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.Invite.Appearance = appearance16;
			this.Invite.ControlContainer = null;
			this.Invite.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Invite.DefaultProperty = true;
			this.Invite.FlatMode = true;
			appearance17.BackColor = System.Drawing.Color.White;
			appearance17.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance17.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.Invite.HotTrackAppearance = appearance17;
			this.Invite.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Invite.Location = new System.Drawing.Point(103, 85);
			this.Invite.Name = "Invite";
			appearance18.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance18.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.Invite.PressedAppearance = appearance18;
			this.Invite.ShowFocusRect = false;
			this.Invite.Size = new System.Drawing.Size(68, 21);
			this.Invite.SupportThemes = false;
			this.Invite.TabIndex = 5;
			this.Invite.Text = "邀请";
			this.Invite.Click += new System.EventHandler(this.Invite_Click);
			// 
			// Cancel
			// 
			this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			appearance19.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance19.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance19.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance19.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance19.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance19.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.Cancel.Appearance = appearance19;
			this.Cancel.ControlContainer = null;
			this.Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Cancel.DefaultProperty = true;
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.FlatMode = true;
			appearance20.BackColor = System.Drawing.Color.White;
			appearance20.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance20.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance20.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.Cancel.HotTrackAppearance = appearance20;
			this.Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Cancel.Location = new System.Drawing.Point(177, 85);
			this.Cancel.Name = "Cancel";
			appearance21.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance21.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.Cancel.PressedAppearance = appearance21;
			this.Cancel.ShowFocusRect = false;
			this.Cancel.Size = new System.Drawing.Size(68, 21);
			this.Cancel.SupportThemes = false;
			this.Cancel.TabIndex = 5;
			this.Cancel.Text = "取消";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// InviteForVideoChat
			// 
			this.AcceptButton = this.InviteAll;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(250, 110);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Invite);
			this.Controls.Add(this.InviteAll);
			this.Controls.Add(this.canInviteList);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(255, 120);
			this.Name = "InviteForVideoChat";
			this.Text = " 邀请进行视频交谈";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.InviteForAudioChat_FormClosing);
			this.ResumeLayout(false);
		}
		#endregion

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			invited = false;
			this.Close();
		}

		private void InviteForAudioChat_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing by any route that did not record a pick, such as the window's close box,
			// resets the result to empty.
			if (!invited )
				cancelF();
		}
      		private void InviteAll_Click(object sender, System.EventArgs e)
		{
			setSelectedItem(true);
			this.Close();
		}

		private void Invite_Click(object sender, System.EventArgs e)
		{
			setSelectedItem(false);
			this.Close();
		}

	}
}

/*
 * Lets the user pick group members to invite to a voice chat. Members already in CG.SoundUsers and
 * the signed-in user are not listed. The caller reads SelectedUser after the form closes. It is
 * empty unless Invite or InviteAll was pressed, because the Closing handler clears it whenever
 * invited is false. TatolUser holds how many members could be invited. Enter acts as InviteAll and
 * Escape as Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HJCommon;
using HJMainUI.HJControls;

namespace HJMainUI.HJChatWin
{
    /// <summary>
    /// InviteForAudioChat 的摘要说明。
    /// </summary>
    public class InviteForAudioChat : HJFormbase
    {
        private ListView canInviteList;
        private HJBaseButton InviteAll;
        private HJBaseButton Invite;
        private HJBaseButton Cancel;

        private ChatUserInfo[] selectedUser;
        private ChatGroup CG;
        private bool invited;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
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

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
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
            
            this.canInviteList.View = System.Windows.Forms.View.SmallIcon;
            // 
            // InviteAll
            // 
            this.InviteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.InviteAll.Appearance = appearance;
            this.InviteAll.ControlContainer = null;
            this.InviteAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.InviteAll.DefaultProperty = true;
            this.InviteAll.FlatMode = true;            
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            this.InviteAll.HotTrackAppearance = appearance4;
            this.InviteAll.ImeMode = System.Windows.Forms.ImeMode.On;
            this.InviteAll.Location = new System.Drawing.Point(29, 85);
            this.InviteAll.Name = "InviteAll";
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            this.InviteAll.PressedAppearance = appearance2;
            this.InviteAll.ShowFocusRect = false;
            this.InviteAll.Size = new System.Drawing.Size(68, 21);
            this.InviteAll.SupportThemes = false;
            this.InviteAll.TabIndex = 5;
            this.InviteAll.Text = "邀请全体";
            this.InviteAll.Click += new System.EventHandler(this.InviteAll_Click);
            // 
            // Invite
            // 
            this.Invite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance6.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.Invite.Appearance = appearance6;
            this.Invite.ControlContainer = null;
            this.Invite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Invite.DefaultProperty = true;
            this.Invite.FlatMode = true;            
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            this.Invite.HotTrackAppearance = appearance5;
            this.Invite.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Invite.Location = new System.Drawing.Point(103, 85);
            this.Invite.Name = "Invite";
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            this.Invite.PressedAppearance = appearance7;
            this.Invite.ShowFocusRect = false;
            this.Invite.Size = new System.Drawing.Size(68, 21);
            this.Invite.SupportThemes = false;
            this.Invite.TabIndex = 5;
            this.Invite.Text = "邀请";
            this.Invite.Click += new System.EventHandler(this.Invite_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance8.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.Cancel.Appearance = appearance8;
            this.Cancel.ControlContainer = null;
            this.Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel.DefaultProperty = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.FlatMode = true;            
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            this.Cancel.HotTrackAppearance = appearance11;
            this.Cancel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Cancel.Location = new System.Drawing.Point(177, 85);
            this.Cancel.Name = "Cancel";
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
            this.Cancel.PressedAppearance = appearance12;
            this.Cancel.ShowFocusRect = false;
            this.Cancel.Size = new System.Drawing.Size(68, 21);
            this.Cancel.SupportThemes = false;
            this.Cancel.TabIndex = 5;
            this.Cancel.Text = "取消";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // InviteForAudioChat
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
            this.MinimumSize = new System.Drawing.Size(255, 120);
            this.Name = "InviteForAudioChat";
            this.Text = " 邀请进行语音交谈";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.InviteForAudioChat_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion
        private int tatolUser;
        public int TatolUser
        {
            get { return tatolUser; }
            set { tatolUser = value; }
        }
        public ChatUserInfo[] SelectedUser
        {
            get { return selectedUser; }
        }

        public InviteForAudioChat(ChatGroup cg) : base()
        {
            InitializeComponent();
            CG=cg;
            invited=false;
            initComp();
        }

        private System.Windows.Forms.ImageList userUi;

        private void initComp()
        {
            userUi = new System.Windows.Forms.ImageList();
            userUi.ColorDepth = ColorDepth.Depth32Bit;
            userUi.ImageSize = new System.Drawing.Size(16,16);
            userUi.Images.Add(Resource.CalmeVan.HJResourceManager.Instance.GetImage("chatwin_v4_ppl_online.gif"));
            canInviteList.SmallImageList = this.userUi;
            canInviteList.Items.Clear();
            ListViewItem tlvi;
            // Each list item keeps its ChatUserInfo in Tag, and setSelectedItem reads it back from
            // there.
            foreach (ChatUserInfo tx in CG.Users.Values)
            {
                if (!CG.SoundUsers.ContainsKey(tx.userId) && tx.userId!=HJSession.Instance.Credential.UserId)
                {
                    tlvi=new ListViewItem(tx.ToString());
                    tlvi.Tag=tx;
                    // Index 0 is the only image, the one added to userUi above.
                    tlvi.ImageIndex=0;
                    canInviteList.Items.Add(tlvi);
                }
            }
            // Zero here means no one in the group can be invited.
            this.tatolUser=canInviteList.Items.Count;
            // Starts as an empty array, so SelectedUser is never null even if the form closes
            // without a choice.
            this.selectedUser=new ChatUserInfo[0];
        }

        private void setSelectedItem(bool all)
        {
            if (all)
            {
                // Takes every listed member, whether or not it is highlighted, in list order.
                this.selectedUser=new ChatUserInfo[canInviteList.Items.Count];
                for (int i=0;i<this.selectedUser.Length;i++)
                {
                    this.selectedUser[i]=(ChatUserInfo)canInviteList.Items[i].Tag;
                }
            }
            else
            {
                // If nothing is highlighted, this gives an empty array, yet invited is still set
                // to true.
                this.selectedUser=new ChatUserInfo[canInviteList.SelectedItems.Count];
                for (int i=0;i<this.selectedUser.Length;i++)
                {
                    this.selectedUser[i]=(ChatUserInfo)canInviteList.SelectedItems[i].Tag;
                }
            }
            // Marks the choice as final, so the Closing handler leaves the selection alone.
            invited=true;
        }

        private void cancelF()
        {
            this.selectedUser=new ChatUserInfo[0];
        }


        private void Cancel_Click(object sender, System.EventArgs e)
        {
            // Clearing invited makes the Closing handler reset the selection to empty.
            invited=false;
            this.Close();
        }

        private void InviteForAudioChat_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A close from the title bar also ends up here and discards any selection.
            if (!invited)
                this.cancelF();
        }

        private void InviteAll_Click(object sender, System.EventArgs e)
        {
            this.setSelectedItem(true);
            this.Close();
        }

        private void Invite_Click(object sender, System.EventArgs e)
        {
            this.setSelectedItem(false);
            this.Close();
        }

    }
}

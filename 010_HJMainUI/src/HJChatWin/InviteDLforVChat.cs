/*
 * Shows a video-chat invitation naming the inviter and waits for an accept or reject choice, which
 * the caller reads from Resout after the form closes. A one-second MyTimer counts down from
 * InviteTimerOut and shows the remaining seconds in the title bar. Both buttons and the timer
 * expiry go through resoultF, which sets decided before closing. The Closing handler cancels every
 * close until decided is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using HJCommon;
using MyTimer;
using System.Windows.Forms;
using HJMainUI.HJControls;

namespace HJMainUI.HJChatWin
{
	/// <summary>
	/// InviteDLforVChat 的摘要说明。
	/// </summary>
	public class InviteDLforVChat : HJFormbase
	{
		private MyTimer.Timer TimerOutForInvite;
		private int InviteTimerOut=30;
		private int InviteTimerOutNow=0;
		private HJBaseButton hjBaseButton1;
		private HJBaseButton hjBaseButton2;
		private bool resout;
		private HJLabel msglabel;
		private ChatGroup CG;
		private string formid;
		private bool decided=false;
		private System.ComponentModel.Container components = null;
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
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.msglabel = new HJMainUI.HJControls.HJLabel();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.hjBaseButton2 = new HJMainUI.HJControls.HJBaseButton();
            this.SuspendLayout();
            // 
            // msglabel
            // 
            this.msglabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.msglabel.Appearance = appearance;
            this.msglabel.BackColor = System.Drawing.Color.Transparent;
            this.msglabel.ColumnName = null;
            this.msglabel.ControlText = "hjLabel1";
            this.msglabel.DataType = HJMainUI.HJControls.HJDataType.String;
            this.msglabel.DefaultProperty = true;
            this.msglabel.Location = new System.Drawing.Point(0, 0);
            this.msglabel.Name = "msglabel";
            this.msglabel.Size = new System.Drawing.Size(352, 50);
            this.msglabel.TabIndex = 0;
            this.msglabel.Text = "hjLabel1";
            // 
            // hjBaseButton1
            // 
            this.hjBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance3.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton1.Appearance = appearance3;
            this.hjBaseButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.DefaultProperty = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton1.HotTrackAppearance = appearance2;
            this.hjBaseButton1.Location = new System.Drawing.Point(168, 47);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton1.PressedAppearance = appearance5;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new System.Drawing.Size(90, 24);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 1;
            this.hjBaseButton1.Text = "接受";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
            // 
            // hjBaseButton2
            // 
            this.hjBaseButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance6.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton2.Appearance = appearance6;
            this.hjBaseButton2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.hjBaseButton2.ControlContainer = null;
            this.hjBaseButton2.DefaultProperty = true;
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton2.HotTrackAppearance = appearance7;
            this.hjBaseButton2.Location = new System.Drawing.Point(264, 47);
            this.hjBaseButton2.Name = "hjBaseButton2";
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton2.PressedAppearance = appearance8;
            this.hjBaseButton2.ShowFocusRect = false;
            this.hjBaseButton2.Size = new System.Drawing.Size(90, 24);
            this.hjBaseButton2.SupportThemes = false;
            this.hjBaseButton2.TabIndex = 1;
            this.hjBaseButton2.Text = "拒绝";
            this.hjBaseButton2.Click += new System.EventHandler(this.hjBaseButton2_Click);
            // 
            // InviteDLforVChat
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(352, 71);
            this.Controls.Add(this.hjBaseButton1);
            this.Controls.Add(this.msglabel);
            this.Controls.Add(this.hjBaseButton2);
            this.Name = "InviteDLforVChat";
            this.Text = "视频邀请";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.InviteDLforVChat_Closing);
            this.ResumeLayout(false);

        }
		#endregion

		public bool Resout
		{
			get{return resout;}
		}

		/// <summary>
		/// InitializeComponent must run before InitSelf because InitSelf writes into msglabel. The
		/// timer is started in InitVars before InitEvent attaches the Tick handler.
		/// </summary>
		public InviteDLforVChat(ChatGroup cg,string formId):base()
		{
			CG=cg;
			formid=formId;
			InitializeComponent();
			InitVars();
			InitEvent();
			InitSelf();
		}
		private void InitSelf()
		{
			string userName="";
			// If formid is not in CG.Users, the message starts with an empty name. A non-empty
			// userName2 is shown in place of userName.
			ChatUserInfo tcu=(ChatUserInfo)CG.Users[formid];
			if (tcu!=null)
			{
				userName=tcu.userName;
				if (tcu.userName2!=null && tcu.userName2!="")
					userName=tcu.userName2;
			}
			this.msglabel.Text=userName+" 邀请您进行视频对话，请您在"+
				InviteTimerOut.ToString()+"秒内决定是否接受这次邀请。";
		}
		private void InitVars()
		{
			TimerOutForInvite=new MyTimer.Timer(false,1000);
			InviteTimerOutNow=InviteTimerOut;
			resout=false;
			TimerOutForInvite.Start();
		}
		private void InitEvent()
		{
			TimerOutForInvite.Tick+=new MyTimer.Timer.TickHandler(TimerOutForInvite_Tick);
		}
		private void TimerOutForInvite_Tick(MyTimer.Timer timer)
		{
			// With a limit of 30, the title shows [29] down to [0] and then [-1]. The dialog
			// closes on that last tick, so it times out after about 31 seconds.
			InviteTimerOutNow--;
			SetTT();
			if (InviteTimerOutNow<0)
			{
				// A timeout counts as a rejection.
				resoultF(false);
			}
		}
		private void SetTT()
		{
			this.Text="视频邀请["+InviteTimerOutNow.ToString()+"]";
		}
		private void resoultF(bool r)
		{
			if (r)
				this.resout=r;
			else
				this.resout=r;
			// decided must be set before Close, or the Closing handler would cancel the close.
			decided=true;
			this.TimerOutForInvite.Stop();
			this.Close();
		}

		private void InviteDLforVChat_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Blocks the title-bar close and any other close until a button is pressed or the
			// countdown ends.
			e.Cancel=!decided;
		}

		private void hjBaseButton2_Click(object sender, System.EventArgs e)
		{
		
			this.resoultF(false);
		}

		private void hjBaseButton1_Click(object sender, System.EventArgs e)
		{
			this.resoultF(true);
		}

	}
}

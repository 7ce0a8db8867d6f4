/*
 * Dialog that locks one visitor, identified by its SNID, until a chosen date with a typed reason.
 * The constructor stores the identifiers, sets up the date picker and title, and subscribes to the
 * business layer's BlankVisiter event. Lock_Click checks the reason, disables the form, sends
 * command 9230 with the lock length in days, and caches the request in the session. The form
 * closes itself when a BlankVisiter notification arrives, and OnClosing removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HJMainUI.HJControls;
using HJCommon.Helper;
using HJCommon;
using HJCommon.Communication;
using System.Drawing;
using HJMainUI.SectionVisitorMonitor;

namespace HJMainUI.SectionVisitorMonitor
{
	public class LockVisiter : HJCommon.HJFormbase
	{
		string _ipAddress;
		string _visitorName;
		string _address;
		/// <summary>
		/// Kept in a field so OnClosing can remove the same delegate instance it added.
		/// </summary>
		private HJCommon.HJBusiness.BlankVisiterHandler bh;

		private HJMainUI.HJControls.HJDateTimePicker toDate;
		private HJMainUI.HJControls.HJTextBox reason;
		private HJMainUI.HJControls.HJLabel label1;
		private HJMainUI.HJControls.HJLabel label2;
		private HJControls.HJBaseButton Cancel;
		private HJControls.HJBaseButton Lock;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LockVisiter()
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
				if (components != null) 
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
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			this.toDate = new HJMainUI.HJControls.HJDateTimePicker();
			this.reason = new HJMainUI.HJControls.HJTextBox();
			this.label1 = new HJMainUI.HJControls.HJLabel();
			this.label2 = new HJMainUI.HJControls.HJLabel();
			this.Cancel = new HJMainUI.HJControls.HJBaseButton();
			this.Lock = new HJMainUI.HJControls.HJBaseButton();
			((System.ComponentModel.ISupportInitialize)(this.toDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reason)).BeginInit();
			this.SuspendLayout();
			// 
			// toDate
			// 
			this.toDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance1.BorderColor = System.Drawing.SystemColors.Control;
			appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.toDate.Appearance = appearance1;
			this.toDate.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance2.BackColor = System.Drawing.SystemColors.Control;
			appearance2.BackColor2 = System.Drawing.SystemColors.Control;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.toDate.ButtonAppearance = appearance2;
			this.toDate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
			this.toDate.ColumnName = null;
			this.toDate.ControlText = "2006-9-13 0:00:00";
			this.toDate.DataType = HJMainUI.HJControls.HJDataType.String;
			this.toDate.DateTime = new System.DateTime(2006, 9, 13, 0, 0, 0, 0);
			this.toDate.DefaultProperty = true;
			this.toDate.Location = new System.Drawing.Point(109, 117);
			this.toDate.Name = "toDate";
			this.toDate.PromptChar = ' ';
			this.toDate.Size = new System.Drawing.Size(213, 19);
			this.toDate.SupportThemes = false;
			this.toDate.TabIndex = 0;
			this.toDate.Value = new System.DateTime(2006, 9, 13, 0, 0, 0, 0);
			// 
			// reason
			// 
			this.reason.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance3.BorderColor = System.Drawing.SystemColors.Control;
			appearance3.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.reason.Appearance = appearance3;
			this.reason.CheckSpecialChar = false;
			this.reason.ColumnName = null;
			this.reason.ControlText = "";
			this.reason.DataType = HJMainUI.HJControls.HJDataType.String;
			this.reason.DefaultProperty = true;
			this.reason.EmptyErrMessage = "该项不允许为空！";
			this.reason.IsCheckingEmpty = false;
			this.reason.Location = new System.Drawing.Point(12, 23);
			this.reason.Multiline = true;
			this.reason.Name = "reason";
			appearance4.BorderColor = System.Drawing.SystemColors.Control;
			appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.reason.NullTextAppearance = appearance4;
			this.reason.Size = new System.Drawing.Size(310, 88);
			this.reason.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ColumnName = null;
			this.label1.ControlText = "封锁理由";
			this.label1.DataType = HJMainUI.HJControls.HJDataType.String;
			this.label1.DefaultProperty = true;
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "封锁理由";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ColumnName = null;
			this.label2.ControlText = "封锁期限";
			this.label2.DataType = HJMainUI.HJControls.HJDataType.String;
			this.label2.DefaultProperty = true;
			this.label2.Location = new System.Drawing.Point(50, 121);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "封锁期限";
			// 
			// Cancel
			// 
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance5.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance5.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.Cancel.Appearance = appearance5;
			this.Cancel.ControlContainer = null;
			this.Cancel.DefaultProperty = true;
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.FlatMode = true;
			appearance6.BackColor = System.Drawing.Color.White;
			appearance6.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.Cancel.HotTrackAppearance = appearance6;
			this.Cancel.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Cancel.Location = new System.Drawing.Point(247, 144);
			this.Cancel.Name = "Cancel";
			appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.Cancel.PressedAppearance = appearance7;
			this.Cancel.ShowFocusRect = false;
			this.Cancel.Size = new System.Drawing.Size(75, 24);
			this.Cancel.SupportThemes = false;
			this.Cancel.TabIndex = 3;
			this.Cancel.Text = "取  消";
			// 
			// Lock
			// 
			this.Lock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
			appearance8.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.Lock.Appearance = appearance8;
			this.Lock.ControlContainer = null;
			this.Lock.DefaultProperty = true;
			this.Lock.FlatMode = true;
			appearance9.BackColor = System.Drawing.Color.White;
			appearance9.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance9.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.Lock.HotTrackAppearance = appearance9;
			this.Lock.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Lock.Location = new System.Drawing.Point(166, 144);
			this.Lock.Name = "Lock";
			appearance10.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			this.Lock.PressedAppearance = appearance10;
			this.Lock.ShowFocusRect = false;
			this.Lock.Size = new System.Drawing.Size(75, 24);
			this.Lock.SupportThemes = false;
			this.Lock.TabIndex = 3;
			this.Lock.Text = "封  锁";
			this.Lock.Click += new System.EventHandler(this.Lock_Click);
			// 
			// LockVisiter
			// 
			this.AcceptButton = this.Lock;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(233)), ((System.Byte)(254)));
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(334, 176);
			this.Controls.Add(this.reason);
			this.Controls.Add(this.Lock);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.toDate);
			this.MinimumSize = new System.Drawing.Size(299, 142);
			this.Name = "LockVisiter";
			this.Text = "LockVisiter";
			((System.ComponentModel.ISupportInitialize)(this.toDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reason)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Set by the argument constructor before InitSelf reads it, because the title lookup
		/// depends on it.
		/// </summary>
		string snid="";

		public LockVisiter(string SNID, string ipAddress, string visitorName, string address)
		{
			InitializeComponent();
			snid=SNID;
			_ipAddress=ipAddress;
			_visitorName=visitorName;
			_address=address;
			// Must run after InitializeComponent, since it writes to toDate.
			InitSelf();
			bh = new HJCommon.HJBusiness.BlankVisiterHandler(this.IhjBusinessControl_BlankVisiter);
			HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BlankVisiter += bh;
		}

		public delegate void CloseSelf();

		/// <summary>
		/// Any BlankVisiter notification re-enables the form and closes it; the event arguments are
		/// not read.
		/// </summary>
		private void IhjBusinessControl_BlankVisiter(string errMsg, string SNID, string ID, string Version, string BBTime, string BETime, string BReason,string ipAddress, string visitorName, string address)
		{
			try
			{
				this.Enabled =true;
				// Invoke runs CloseSelfWindow on the form's UI thread; if it throws, for example
				// on a disposed form, the error is only logged.
				this.Invoke(new CloseSelf(CloseSelfWindow));
			}
			catch(Exception exp)
			{
				LogHelp.Loghelp.trace(exp);
			}
		}
		private void CloseSelfWindow()
		{
			this.Close();
		}
		private void InitSelf()
		{
			// The picker defaults to two days ahead, and one day from now is the earliest date it
			// allows.
			this.toDate.Value = DateTime.Now.AddDays(2);
			this.toDate.MinDate =DateTime.Now.AddDays(1);
			string m_visitorName=BusinessHelper.BusinessHelperInstance.IhjBusinessControl.getSNIDNUM(snid);
            // A non-empty visitor name passed to the constructor overrides the name looked up by
            // SNID.
            if (this._visitorName != "")
                m_visitorName = this._visitorName;

			this.Text="封锁访客["+m_visitorName+"]";
			this.Icon = Icon.FromHandle (Resource.CalmeVan.HJResourceManager.Instance.GetBitmap ("LockVisiter.ico").GetHicon()); 
			this.toDate.BeforeDropDown +=new CancelEventHandler(toDate_BeforeDropDown);
		}
		private void Lock_Click(object sender, System.EventArgs e)
		{
            // An empty reason skips the character check and is sent as is.
            if (this.reason.Text != "" && !this.checkVisit())
            {
                MessageBox.Show("昵称或备注信息中不能含有以下非法字符\r\n$;<>~＜＞\\^&", "输入不正确");
                return;
            }
			// Stays disabled until the BlankVisiter handler re-enables and closes the form.
			this.Enabled=false;
			string bReason=this.reason.Text;
			// Whole days from now, rounded down, plus one; the default of now plus two days gives
			// slightly under 48 hours, so 1.99 floors to 1 and bDate is "2".
			string bDate=(System.Math.Floor((((DateTime) toDate.Value) - DateTime.Now).TotalHours / 24) +1).ToString();
			MsgPack m=new MsgPack ();
			m.commandCode = "9230";
			m.commandArgs=new string [] {HJSession.Instance.Credential.CompanyId,HJSession.Instance.Credential.UserId,this.snid,
											   bDate,bReason,_ipAddress,_visitorName,_address};
			CommunicationHelper.IXmlParse.SendMsg (HJSession.Instance.ServerKey.ToString (),m.toStringPack (CommunicationHelper.IXmlParse));
			string[] args=new string[]{bDate,bReason};
			// Stores the days and reason under "FSFK_" plus the SNID.
			HJSession.Instance.WriteSession("FSFK_"+this.snid,args);
			this.DialogResult=DialogResult.OK;
		}
        /// <summary>
        /// Returns false as soon as the reason contains any one of the listed characters, including
        /// the full-width angle brackets.
        /// </summary>
        private bool checkVisit()
        {
            string s = "$;<>＜＞\\~^&";
            bool isLegal = true;
            for (int i = 0; i < s.Length; i++)
            {
                if (this.reason.Text.IndexOf(s.ToCharArray()[i]) != -1)
                {
                    isLegal = false;
                    break;
                }
            }
            return isLegal;
        }
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{

			HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BlankVisiter -= bh;
			base.OnClosing (e);
		}

		private void toDate_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.toDate.Value = DateTime.Now.AddDays(2);
		}

	}
}

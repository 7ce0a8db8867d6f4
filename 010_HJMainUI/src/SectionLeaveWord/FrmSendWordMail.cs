/*
 * Lets the user reply by email to a leave-word message and records the reply. The caller fills the
 * recipient, subject and message id through the constructor or SetNewLeaveWord. The send button
 * validates the three boxes, sends through System.Web.Mail using SMTP settings read from
 * configuration, then records the reply through the business control and closes. A hideable left
 * panel holds a tree of stored preset messages that is rebuilt when the form becomes visible or a
 * type "0" change is reported. Double-clicking a preset inserts its decoded, tag-stripped text at
 * the caret offset p, which is captured when the content box gains focus.
 */
using System;
using System.Web;
using System.Windows.Forms;

using HJMainUI.HJControls;
using HJCommon.Helper;

namespace HJMainUI.SectionLeaveWord
{
	/// <summary>
	/// FrmSendWordMail 的摘要说明。
	/// </summary>
	public class FrmSendWordMail : HJMainUI.HJControls.FrmUIBase
	{
			private System.Windows.Forms.Label label1;
			private HJMainUI.HJControls.HJTextBox textBoxMail;
			private System.Windows.Forms.Label label2;
			private HJMainUI.HJControls.HJTextBox textBoxSubject;
			private System.Windows.Forms.Label label3;
			private HJMainUI.HJControls.HJTextBox textBoxContent;
			private HJMainUI.HJControls.HJBaseButton hjButton1;
			private HJMainUI.HJControls.HJBaseButton hjButton2;
			private System.Windows.Forms.Panel panel1;
			private System.Windows.Forms.Panel panel2;

			private System.ComponentModel.Container components = null;

			private bool isShowProMsg = false;

			//留言ID
			private string _leaveWordId = "";

			/// <summary>
			/// Captured once from the designer sizes and used by ChangeLayout to grow or shrink the
			/// form by the preset panel's width and to clamp the result.
			/// </summary>
			private int ProWidth;
			private int MinWitdth;
			private int MinTotalWidth;
			private int MinHeight;
			private HJMainUI.HJControls.HJTreeView proSaveMsgList;
			private HJMainUI.HJControls.HJBaseButton hjbtnProMessage;
			/// <summary>
			/// Caret offset in textBoxContent where the next preset is inserted. It is set on Enter
			/// and reset by SetNewLeaveWord, and each insert advances it so that successive presets
			/// go in one after another.
			/// </summary>
			private int p = 0;

			/// <summary>
			/// Chains to the parameterless constructor first so the controls exist before their
			/// text is set. The subject gets a prefix, so "Hello" becomes "Re:Hello".
			/// </summary>
			public FrmSendWordMail(string mailTo,string subject,string leaveWordId):this()
			{
				_leaveWordId = leaveWordId ;
				textBoxMail.ControlText = mailTo;
				textBoxSubject .ControlText = "Re:" + subject ;
			}
				
			public FrmSendWordMail()
			{
			
				//
				// Windows 窗体设计器支持所必需的
				//
				InitializeComponent();

				// Must be read after InitializeComponent and before ChangeLayout, because
				// ChangeLayout narrows the form; reading these afterwards would capture the
				// reduced width as the baseline.
				ProWidth = this.panel1.Width ;
				MinWitdth = this.panel2.Width ;
				MinTotalWidth = this.Width ;
				MinHeight = this.Height ;

				proSaveMsgList = new HJTreeView();
				proSaveMsgList.Dock = DockStyle.Fill;

				this.panel1.Controls.Add(proSaveMsgList);

				this.VisibleChanged +=new EventHandler(FrmSendWordMail_VisibleChanged);

				// isShowProMsg starts false, so this hides panel1, narrows the form by ProWidth
				// and moves panel2 to the left edge.
				ChangeLayout();

				this.textBoxContent.Enter += new EventHandler(textBoxContent_Enter);
				this.proSaveMsgList.DoubleClick += new EventHandler(proSaveMsgList_DoubleClick);


				// The handler ties this form to a shared instance's event; Dispose removes it so
				// the form is not kept reachable through that event after it is closed.
				BusinessHelper.BusinessHelperInstance.IhjBusinessControl .ProvisionMessageChanged +=new HJCommon.HJBusiness.ProvisionMessageChangedEventHandler(IhjBusinessControl_ProvisionMessageChanged);
			}
			/// <summary>
			/// Reuses an open form for another message. Unlike the constructor, the subject is used
			/// as given, with no "Re:" prefix. p returns to 0 so presets start at the beginning of
			/// the box.
			/// </summary>
			public void SetNewLeaveWord(string id, string mailTo , string subject , string  LWContent)
			{
				p = 0;
				_leaveWordId = id;
				textBoxMail.ControlText = mailTo;
				textBoxSubject.ControlText = subject;
				// Only string.Empty clears the box. Any other value, including null (which
				// concatenation treats as empty), gets three blank lines above the quoted
				// original, so the reply is typed above it.
				if(LWContent == string.Empty)
					this.textBoxContent.Text = string.Empty;
				else
				{
					this.textBoxContent.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine
						+ "您的留言内容:" + Environment.NewLine + LWContent;
				}
				this.textBoxContent.Focus();
					
			}

			/// <summary>
			/// 去掉HTML格式
			/// </summary>
			/// <param name="strHtml">HTML信息</param>
			/// <returns>删除HTML格式结果</returns>
			private string stripHtml(string strHtml)
			{
				// The lazy match with (.|\n) removes each tag separately, even one that spans
				// lines. Only three entities are turned back. For example,
				// "<b>Hi</b>&nbsp;&lt;x&gt;" becomes "Hi <x>".
				System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<(.|\n)+?>");
   
				//替换掉指定内容
				string s = regex.Replace(strHtml, "");
				s = s.Replace("&lt;", "<");
				s = s.Replace("&gt;", ">");
				s = s.Replace("&nbsp;", " ");
				return s;
			
			}

			private void textBoxContent_Enter(object sender, EventArgs e)
			{
				try
				{
					// Any exception is swallowed, leaving p at its previous value.
					p = textBoxContent.SelectionStart ;
					Console.WriteLine(p);
				}catch{}			
			}





			public string ID
			{
				get
				{
					return this._leaveWordId ;
				}
			}

			/// <summary>
			/// Hiding subtracts ProWidth and clamps the width to at least MinWitdth. Showing adds
			/// ProWidth, clamps to at least MinTotalWidth and places panel2 five pixels right of
			/// panel1. Either way, the height is kept at no less than MinHeight.
			/// </summary>
			private void ChangeLayout()
			{
				this.SuspendLayout();
				if(!isShowProMsg)
				{
					this.panel1.Visible = false;
					this.Width -= ProWidth;
					if(this.Width < MinWitdth)
						this.Width = MinWitdth;
					this.panel2.Left = 0;
				}
				else
				{
					this.panel1.Visible = true;
					this.Width += ProWidth;
					if(this.Width < MinTotalWidth)
						this.Width = MinTotalWidth;
					this.panel1.Left = 0;
					this.panel2.Left = this.panel1.Width + 5;
				}
				if(this.Height < MinHeight)
					this.Height = MinHeight;
				
				this.ResumeLayout(false);
			}
			/// <summary>
			/// Splits a string shaped like "&lt; Name=Ann;Subject=Hi&gt; body". Name starts at
			/// offset 7 and runs to the first ';' ("Ann"). Subject runs from after "Subject=" to
			/// the first '&gt;' ("Hi"), and the body follows "&gt; " ("body"). A null or empty
			/// input returns three nulls. A missing marker makes Substring throw
			/// ArgumentOutOfRangeException.
			/// </summary>
			private string[] ParseContent(string content)
			{
				string[] lwContent = new string[3];
				int iBegin = 0;
				if(FunctionUtility.Instance.IsNullOrEmpty(content))
					return lwContent;
				else
				{
					iBegin = "< Name=".Length;
					lwContent[0] = content.Substring(iBegin,content.IndexOf(";") - iBegin);

					iBegin = content.IndexOf("Subject=") + "Subject=".Length;
					lwContent[1] = content.Substring(iBegin, content.IndexOf(">") - iBegin);

					iBegin = content.IndexOf("> ") + "> ".Length ;
					lwContent[2] = content.Substring(iBegin , content.Length - iBegin);
					return lwContent;
		
				}
			}
		

			/// <summary>
			/// 清理所有正在使用的资源。
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					// Unsubscribes before the components are disposed, mirroring the subscription
					// in the constructor.
					BusinessHelper.BusinessHelperInstance.IhjBusinessControl .ProvisionMessageChanged -=new HJCommon.HJBusiness.ProvisionMessageChangedEventHandler(IhjBusinessControl_ProvisionMessageChanged);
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
				Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
				this.label1 = new System.Windows.Forms.Label();
				this.textBoxMail = new HJMainUI.HJControls.HJTextBox();
				this.label2 = new System.Windows.Forms.Label();
				this.textBoxSubject = new HJMainUI.HJControls.HJTextBox();
				this.label3 = new System.Windows.Forms.Label();
				this.textBoxContent = new HJMainUI.HJControls.HJTextBox();
				this.hjButton1 = new HJMainUI.HJControls.HJBaseButton();
				this.hjButton2 = new HJMainUI.HJControls.HJBaseButton();
				this.panel1 = new System.Windows.Forms.Panel();
				this.panel2 = new System.Windows.Forms.Panel();
				this.hjbtnProMessage = new HJMainUI.HJControls.HJBaseButton();
				((System.ComponentModel.ISupportInitialize)(this.textBoxMail)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.textBoxSubject)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.textBoxContent)).BeginInit();
				this.panel2.SuspendLayout();
				this.SuspendLayout();
				// 
				// label1
				// 
				this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
				this.label1.BackColor = System.Drawing.Color.Transparent;
				this.label1.Location = new System.Drawing.Point(16, 24);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(65, 12);
				this.label1.TabIndex = 0;
				this.label1.Text = "收 件 人：";
				// 
				// textBoxMail
				// 
				this.textBoxMail.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
				appearance1.BorderColor = System.Drawing.SystemColors.Control;
				appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
				this.textBoxMail.Appearance = appearance1;
				this.textBoxMail.CheckSpecialChar = false;
				this.textBoxMail.ColumnName = null;
				this.textBoxMail.ControlText = "";
				this.textBoxMail.DataType = HJMainUI.HJControls.HJDataType.String;
				this.textBoxMail.DefaultProperty = true;
				this.textBoxMail.EmptyErrMessage = "该项不允许为空！";
				this.textBoxMail.IsCheckingEmpty = false;
				this.textBoxMail.Location = new System.Drawing.Point(72, 16);
				this.textBoxMail.Name = "textBoxMail";
				appearance2.BorderColor = System.Drawing.SystemColors.Control;
				appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
				this.textBoxMail.NullTextAppearance = appearance2;
				this.textBoxMail.Size = new System.Drawing.Size(339, 21);
				this.textBoxMail.TabIndex = 1;
				// 
				// label2
				// 
				this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
				this.label2.BackColor = System.Drawing.Color.Transparent;
				this.label2.Location = new System.Drawing.Point(8, 48);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(56, 12);
				this.label2.TabIndex = 2;
				this.label2.Text = "回复主题：";
				// 
				// textBoxSubject
				// 
				this.textBoxSubject.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
				appearance3.BorderColor = System.Drawing.SystemColors.Control;
				appearance3.BorderColor3DBase = System.Drawing.SystemColors.Control;
				this.textBoxSubject.Appearance = appearance3;
				this.textBoxSubject.CheckSpecialChar = false;
				this.textBoxSubject.ColumnName = null;
				this.textBoxSubject.ControlText = "";
				this.textBoxSubject.DataType = HJMainUI.HJControls.HJDataType.String;
				this.textBoxSubject.DefaultProperty = true;
				this.textBoxSubject.EmptyErrMessage = "该项不允许为空！";
				this.textBoxSubject.IsCheckingEmpty = false;
				this.textBoxSubject.Location = new System.Drawing.Point(72, 48);
				this.textBoxSubject.Name = "textBoxSubject";
				appearance4.BorderColor = System.Drawing.SystemColors.Control;
				appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
				this.textBoxSubject.NullTextAppearance = appearance4;
				this.textBoxSubject.Size = new System.Drawing.Size(339, 21);
				this.textBoxSubject.TabIndex = 3;
				// 
				// label3
				// 
				this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
				this.label3.BackColor = System.Drawing.Color.Transparent;
				this.label3.Location = new System.Drawing.Point(16, 80);
				this.label3.Name = "label3";
				this.label3.Size = new System.Drawing.Size(65, 12);
				this.label3.TabIndex = 4;
				this.label3.Text = "回复内容：";
				// 
				// textBoxContent
				// 
				this.textBoxContent.AcceptsReturn = true;
				this.textBoxContent.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
				appearance17.BorderColor = System.Drawing.SystemColors.Control;
				appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
				this.textBoxContent.Appearance = appearance17;
				this.textBoxContent.CheckSpecialChar = false;
				this.textBoxContent.ColumnName = null;
				this.textBoxContent.ControlText = "";
				this.textBoxContent.DataType = HJMainUI.HJControls.HJDataType.String;
				this.textBoxContent.DefaultProperty = true;
				this.textBoxContent.EmptyErrMessage = "该项不允许为空！";
				this.textBoxContent.IsCheckingEmpty = false;
				this.textBoxContent.Location = new System.Drawing.Point(8, 96);
				this.textBoxContent.Multiline = true;
				this.textBoxContent.Name = "textBoxContent";
				appearance18.BorderColor = System.Drawing.SystemColors.Control;
				appearance18.BorderColor3DBase = System.Drawing.SystemColors.Control;
				this.textBoxContent.NullTextAppearance = appearance18;
				this.textBoxContent.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
				this.textBoxContent.Size = new System.Drawing.Size(403, 184);
				this.textBoxContent.TabIndex = 5;

				// 
				// hjButton1
				// 
				this.hjButton1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
				appearance19.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
				appearance19.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
				appearance19.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
				appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
				appearance19.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance19.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance19.TextVAlign = Infragistics.Win.VAlign.Middle;
				this.hjButton1.Appearance = appearance19;
				this.hjButton1.ControlContainer = null;
				this.hjButton1.Cursor = System.Windows.Forms.Cursors.Hand;
				this.hjButton1.DefaultProperty = true;
				this.hjButton1.FlatMode = true;
				appearance20.BackColor = System.Drawing.Color.White;
				appearance20.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance20.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				appearance20.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				this.hjButton1.HotTrackAppearance = appearance20;
				this.hjButton1.ImeMode = System.Windows.Forms.ImeMode.Disable;
				this.hjButton1.Location = new System.Drawing.Point(240, 296);
				this.hjButton1.Name = "hjButton1";
				appearance21.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				appearance21.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				this.hjButton1.PressedAppearance = appearance21;
				this.hjButton1.ShowFocusRect = false;
				this.hjButton1.Size = new System.Drawing.Size(65, 23);
				this.hjButton1.SupportThemes = false;
				this.hjButton1.TabIndex = 6;
				this.hjButton1.Text = "发 送";
				this.hjButton1.Click += new System.EventHandler(this.hjButton1_Click);
				// 
				// hjButton2
				// 
				this.hjButton2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
				appearance22.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
				appearance22.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
				appearance22.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
				appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
				appearance22.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance22.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance22.TextVAlign = Infragistics.Win.VAlign.Middle;
				this.hjButton2.Appearance = appearance22;
				this.hjButton2.ControlContainer = null;
				this.hjButton2.Cursor = System.Windows.Forms.Cursors.Hand;
				this.hjButton2.DefaultProperty = true;
				this.hjButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.hjButton2.FlatMode = true;
				appearance23.BackColor = System.Drawing.Color.White;
				appearance23.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance23.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				appearance23.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				this.hjButton2.HotTrackAppearance = appearance23;
				this.hjButton2.ImeMode = System.Windows.Forms.ImeMode.Disable;
				this.hjButton2.Location = new System.Drawing.Point(312, 296);
				this.hjButton2.Name = "hjButton2";
				appearance24.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				appearance24.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				this.hjButton2.PressedAppearance = appearance24;
				this.hjButton2.ShowFocusRect = false;
				this.hjButton2.Size = new System.Drawing.Size(65, 23);
				this.hjButton2.SupportThemes = false;
				this.hjButton2.TabIndex = 7;
				this.hjButton2.Text = "取 消";
				this.hjButton2.Click += new System.EventHandler(this.hjButton2_Click);
				// 
				// panel1
				// 
				this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left);
				this.panel1.Location = new System.Drawing.Point(2, 0);
				this.panel1.Name = "panel1";
				this.panel1.Size = new System.Drawing.Size(200, 398);
				this.panel1.TabIndex = 8;
				// 
				// panel2
				// 
				this.panel2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
				this.panel2.Controls.Add(this.hjbtnProMessage);
				this.panel2.Controls.Add(this.textBoxMail);
				this.panel2.Controls.Add(this.label2);
				this.panel2.Controls.Add(this.textBoxSubject);
				this.panel2.Controls.Add(this.label3);
				this.panel2.Controls.Add(this.textBoxContent);
				this.panel2.Controls.Add(this.hjButton1);
				this.panel2.Controls.Add(this.hjButton2);
				this.panel2.Controls.Add(this.label1);
				this.panel2.Location = new System.Drawing.Point(204, 4);
				this.panel2.Name = "panel2";
				this.panel2.Size = new System.Drawing.Size(426, 398);
				this.panel2.TabIndex = 9;
				// 
				// hjbtnProMessage
				// 
				this.hjbtnProMessage.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
				appearance25.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
				appearance25.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
				appearance25.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
				appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
				appearance25.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance25.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance25.TextVAlign = Infragistics.Win.VAlign.Middle;
				this.hjbtnProMessage.Appearance = appearance25;
				this.hjbtnProMessage.ControlContainer = null;
				this.hjbtnProMessage.Cursor = System.Windows.Forms.Cursors.Hand;
				this.hjbtnProMessage.DefaultProperty = true;
				this.hjbtnProMessage.FlatMode = true;
				appearance26.BackColor = System.Drawing.Color.White;
				appearance26.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
				appearance26.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				appearance26.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				this.hjbtnProMessage.HotTrackAppearance = appearance26;
				this.hjbtnProMessage.ImeMode = System.Windows.Forms.ImeMode.Disable;
				this.hjbtnProMessage.Location = new System.Drawing.Point(168, 296);
				this.hjbtnProMessage.Name = "hjbtnProMessage";
				appearance27.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				appearance27.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
				this.hjbtnProMessage.PressedAppearance = appearance27;
				this.hjbtnProMessage.ShowFocusRect = false;
				this.hjbtnProMessage.Size = new System.Drawing.Size(65, 23);
				this.hjbtnProMessage.SupportThemes = false;
				this.hjbtnProMessage.TabIndex = 8;
				this.hjbtnProMessage.Text = "常用预存";
				this.hjbtnProMessage.Click += new System.EventHandler(this.hjbtnProMessage_Click);
				// 
				// FrmSendWordMail
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
				this.ClientSize = new System.Drawing.Size(632, 374);
				this.Controls.Add(this.panel2);
				this.Controls.Add(this.panel1);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				this.MaximizeBox = false;
				this.Name = "FrmSendWordMail";
				this.Text = "留言回复";
				((System.ComponentModel.ISupportInitialize)(this.textBoxMail)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.textBoxSubject)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.textBoxContent)).EndInit();
				this.panel2.ResumeLayout(false);
				this.ResumeLayout(false);

			}
			#endregion

			/// <summary>
			/// On any exception during the send, the form closes the progress bar, shows the
			/// message and closes without recording a response. The response is recorded only after
			/// Send returns normally.
			/// </summary>
			private void hjButton1_Click(object sender, System.EventArgs e)
			{
				if(!this.CheckInput())
					return;

				//发送邮件
			
				try
				{
					this.OpenPrograssBar(	HJCommon.Helper.ResourceHelper.Instance.GetString("MailSendTitle"),
						HJCommon.Helper.ResourceHelper.Instance.GetString("MailSendSubject"),
						HJCommon.Helper.ResourceHelper.Instance.GetString("MailSendOverTimeInfor"),120,new bool[]{false});
					System.Web.Mail.MailMessage myMessage = new System.Web.Mail.MailMessage();
					myMessage.To = this.textBoxMail.Text.Trim();
					myMessage.BodyFormat = System.Web.Mail.MailFormat.Text;
					myMessage.From = AuthorizationHelper.Instance.CurrentUserRow.Email;
					myMessage.Subject = this.textBoxSubject.Text.Trim();
					myMessage.Priority = System.Web.Mail.MailPriority.Normal;
					myMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate","1");
					myMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername","<smtp-user>");
					myMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword","<smtp-password>");
					myMessage.Body = this.textBoxContent.Text;
				
					// SMTP服务器取自程序配置(appSettings的SmtpHost/SmtpPort，与HJFramework.Mail相同的设置)
					HJMainUI.CommonClass.ConfigManager config = new HJMainUI.CommonClass.ConfigManager();
					// The port field is added only when SmtpPort is configured; otherwise CDO uses
					// its default port.
					if(config.GetKeyString("SmtpPort") != "")
						myMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport",config.GetKeyString("SmtpPort"));
					// SmtpMail.SmtpServer is static, so this setting applies to every later send
					// in the process.
					System.Web.Mail.SmtpMail.SmtpServer = config.GetKeyString("SmtpHost");
				
					System.Web.Mail.SmtpMail.Send(myMessage);
				
				}
				catch(Exception ex)
				{
					this.ClosePrograssBar();
					MsgBoxHelper.ShowInformation(ex.Message);
					this.Close();
					return;
				}
			
				string LWResponse = "---------------------------" + Environment.NewLine;
				LWResponse += HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUILeaveWordResponseRemark",new string[]{HJCommon.HJSession.Instance.Credential.Name,System.DateTime.Now.ToString()}) + Environment.NewLine;
				// Stores the reply against _leaveWordId under the session user's name, with the
				// trimmed subject and the untrimmed content.
				BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordResponse(_leaveWordId,HJCommon.HJSession.Instance.Credential.Name,this.textBoxSubject.Text.Trim(),this.textBoxContent.Text);
				
				//关闭进度条
				this.ClosePrograssBar();

				this.Close();
			}

			private void hjButton2_Click(object sender, System.EventArgs e)
			{
				this.Close();
			}


			/// <summary>
			/// Checks the mail, subject and content boxes in that order and stops at the first
			/// empty one, showing its message and focusing it. Mail and subject are trimmed first,
			/// but content is not, so whitespace-only content passes.
			/// </summary>
			private bool CheckInput()
			{
				string errInfor = "";
				if(FunctionUtility.Instance.IsNullOrEmpty(this.textBoxMail.Text.Trim()))
				{
					errInfor = HJCommon.Helper.ResourceHelper.Instance.GetString("SWordSendMail");
					MsgBoxHelper.ShowInformation(errInfor); 
					this.textBoxMail.Focus(); 
					return false;
				}
				else if(FunctionUtility.Instance.IsNullOrEmpty(this.textBoxSubject.Text.Trim()))
				{
					errInfor = HJCommon.Helper.ResourceHelper.Instance.GetString("SWordSendSubject");
					MsgBoxHelper.ShowInformation(errInfor); 
					this.textBoxSubject.Focus(); 
					return false;
				}

				else if(FunctionUtility.Instance.IsNullOrEmpty(this.textBoxContent.Text))
				{
					errInfor = HJCommon.Helper.ResourceHelper.Instance.GetString("SWordSendContent");
					MsgBoxHelper.ShowInformation(errInfor); 
					this.textBoxContent.Focus(); 
					return false;
				}

				return true;
			}

			private void hjbtnProMessage_Click(object sender, EventArgs e)
			{
				// Only flips the flag; ChangeLayout does the resizing, and the tree is filled
				// separately by showProMessage.
				this.isShowProMsg = !this.isShowProMsg;	
				this.ChangeLayout();
			}

			#region 预存消息

			/// <summary>
			/// Rebuilds the preset tree from active ('A') rows of message type "0". System rows
			/// have both OpID and DeptID '0', department rows have a non-zero DeptID, and personal
			/// rows have a non-zero OpID. A row with both IDs non-zero lands in no group.
			/// </summary>
			private void showProMessage()
			{
			
				string fieldMsgType = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.MsgTypeColumn.ColumnName ;
				string msgType = "0";
				string fieldDept = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.DeptIDColumn.ColumnName ;
				string fieldOp = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.OpIDColumn.ColumnName ;
				string fieldStauts = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.StatusColumn.ColumnName +" = 'A'";


				System.Data.DataRow[] systemRows,deptRows,personRows;

				systemRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.Select(
					fieldMsgType + " = '" + msgType + "' and " + fieldOp +" = '0' and " + fieldDept + " = '0' and " + fieldStauts );

				deptRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.Select(
					fieldMsgType + " = '" + msgType + "' and " + fieldOp +" = '0' and " + fieldDept + " <> '0' and " + fieldStauts );
				personRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.Select(
					fieldMsgType + " = '" + msgType + "' and " + fieldOp +" <> '0' and " + fieldDept + " = '0' and " + fieldStauts );
	

				// Cleared first so that repeated rebuilds from VisibleChanged or change events do
				// not duplicate nodes.
				proSaveMsgList.Nodes.Clear();
				
				System.Windows.Forms.TreeNode systemNode = new System.Windows.Forms.TreeNode("系统预存消息");
				
				System.Windows.Forms.TreeNode deptNode = new System.Windows.Forms.TreeNode("部门预存消息");
				
				System.Windows.Forms.TreeNode personNode = new System.Windows.Forms.TreeNode("个人预存消息");
				
				if(systemRows.Length>0)
				{
					foreach(System.Data.DataRow tempRow in systemRows)
					{
						HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow tempProvisionMessageRow = (HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow )tempRow ;
						System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(tempProvisionMessageRow.Subject);
						// Tag carries the stored content, still URL-encoded, which the
						// double-click handler decodes and strips. Group nodes have no Tag, so
						// double-clicking them does nothing.
						node.Tag = tempProvisionMessageRow.MsgContent ;
						systemNode.Nodes.Add(node);
					}
				}
				
				if(deptRows.Length>0)
				{
					foreach(System.Data.DataRow tempRow in deptRows)
					{
						HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow tempProvisionMessageRow = (HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow )tempRow ;
						System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(tempProvisionMessageRow.Subject);
						node.Tag = tempProvisionMessageRow.MsgContent ;
						deptNode.Nodes.Add(node);
					}
				}
				
				if(personRows.Length>0)
				{
					foreach(System.Data.DataRow tempRow in personRows)
					{
						HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow tempProvisionMessageRow = (HJCommon.DataAccess.DataSetProvisionMessage.ProvisionMessageRow )tempRow ;
						System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(tempProvisionMessageRow.Subject);
						node.Tag = tempProvisionMessageRow.MsgContent ;
						personNode.Nodes.Add(node);
					}
				}

				this.proSaveMsgList.Nodes.AddRange(new System.Windows.Forms.TreeNode[]{personNode,deptNode,systemNode});
				this.proSaveMsgList.ExpandAll();

			}
		
			#endregion

			private void IhjBusinessControl_ProvisionMessageChanged(string provisionType)
			{
				// Ignores other message types, and ignores changes while the panel is hidden,
				// since showing it does not refresh the tree.
				if(provisionType == "0" && this.isShowProMsg)
					this.showProMessage();
			}

			private void proSaveMsgList_DoubleClick(object sender, EventArgs e)
			{
				System.Windows.Forms.TreeNode node = this.proSaveMsgList.SelectedNode ;
				if(node != null && node.Tag != null && node.Tag.ToString() != string.Empty)
				{
					string oldValue = this.textBoxContent.Text ;
					// Clamps p to the current text, which may have been edited or replaced since
					// Enter captured it.
					if(p < 0)
						p = 0;
					if( p > this.textBoxContent.Text.Length)
						p = this.textBoxContent.Text.Length ;
					// For example, with content "abc", p=1 and Tag "%3Cb%3EHi%3C%2Fb%3E": the Tag
					// decodes to "<b>Hi</b>", strips to "Hi", the content becomes "aHibc" and p
					// becomes 3.
					string val = stripHtml(System.Web.HttpUtility.UrlDecode(node.Tag.ToString()));
					this.textBoxContent.Text =  oldValue.Substring(0 , p ) + val +  oldValue.Substring(p , oldValue.Length - p);
					p += val.Length ;
	
				}
			}

			private void FrmSendWordMail_VisibleChanged(object sender, EventArgs e)
			{
				// Refreshes the tree each time the form is shown, whether or not the panel is
				// currently displayed.
				if(this.Visible)
					this.showProMessage();
			}

	}
}

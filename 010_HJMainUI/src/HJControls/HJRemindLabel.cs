/*
 * A status strip holding two labels, one for warnings and one for operation feedback. Only one is
 * visible at a time, docked to fill the control. AwokeFeed chooses which label shows. The
 * write-only Text property sends a message to whichever label is active. In feedback mode, IsError
 * picks the failure or the success image. IsError must be set before Text, because it is read only
 * when Text is assigned.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// Summary description for HJRemindLabel.
	/// </summary>
	public class HJRemindLabel : System.Windows.Forms.UserControl
	{
		private HJMainUI.HJControls.HJAwokeLabel hjAwokeLabel1;
		private HJMainUI.HJControls.HJFeedBackLabel hjFeedBackLabel1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private bool _awokeFeed = true;
		/// <summary>
		/// true,只显示警示信息
		/// false,显示操作反馈信息
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("显示状态")]
		public bool AwokeFeed
		{
			get
			{
				return this._awokeFeed;
			}
			// Switching modes only swaps visibility and docking. Each label keeps its own text,
			// and the stored text is not sent again.
			set
			{
				this._awokeFeed = value;
				if(value)
				{
					this.hjAwokeLabel1.Visible = true;
					this.hjFeedBackLabel1.Visible = false;
					this.hjAwokeLabel1.Dock=DockStyle.Fill;
				}
				else
				{
					this.hjFeedBackLabel1.Visible = true;
					this.hjAwokeLabel1.Visible = false;
					this.hjFeedBackLabel1.Dock = DockStyle.Fill;
				}
			}
		}
		private string _text = "";
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("显示文字")]
		public string Text
		{
			// This property has a setter only and is hidden from the designer, so it is set from
			// code. With AwokeFeed false and IsError true, the message shows with the failure
			// image.
			set
			{
				this._text=value;
				if(this._awokeFeed)
				{
					this.hjAwokeLabel1.SetText(value);
				}
				else
				{
					if(this._isError)
						this.hjFeedBackLabel1.SetTextWithImage(FeedBackState.Failure,value);
					else
						this.hjFeedBackLabel1.SetTextWithImage(FeedBackState.Success,value);
				}
			}
		}

		private bool _isError = false;
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("显示正确或错误消息")]
		public bool IsError
		{
			get
			{
				return _isError;
			}
			set
			{
				this._isError = value;
			}
		}
		/// <summary>
		/// The control starts in warning mode, which matches the default of _awokeFeed. The
		/// designer's placeholder texts are cleared.
		/// </summary>
		public HJRemindLabel()
		{
			InitializeComponent();
			this.hjAwokeLabel1.Text="";
			this.hjFeedBackLabel1.Text="";
			this.hjFeedBackLabel1.Visible = false;
			this.hjAwokeLabel1.Visible = true;
			this.hjAwokeLabel1.Dock=DockStyle.Fill;
		}

		public void Reset()
		{
			// The warning label is cleared directly and the feedback label through its own Reset.
			// The mode and visibility stay as they are.
			this.hjAwokeLabel1.Text="";
			this.hjFeedBackLabel1.Reset();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.hjAwokeLabel1 = new HJMainUI.HJControls.HJAwokeLabel();
			this.hjFeedBackLabel1 = new HJMainUI.HJControls.HJFeedBackLabel();
			this.SuspendLayout();
			// 
			// hjAwokeLabel1
			// 
			this.hjAwokeLabel1.AwokeImage = null;
			this.hjAwokeLabel1.FrontText = "";
			this.hjAwokeLabel1.Location = new System.Drawing.Point(0, 0);
			this.hjAwokeLabel1.Name = "hjAwokeLabel1";
			this.hjAwokeLabel1.Size = new System.Drawing.Size(88, 18);
			this.hjAwokeLabel1.TabIndex = 0;
			this.hjAwokeLabel1.Text = "hjAwokeLabel1";
			// 
			// hjFeedBackLabel1
			// 
			this.hjFeedBackLabel1.AwokeImage = null;
			this.hjFeedBackLabel1.FrontText = "";
			this.hjFeedBackLabel1.Location = new System.Drawing.Point(0, 16);
			this.hjFeedBackLabel1.Name = "hjFeedBackLabel1";
			this.hjFeedBackLabel1.Size = new System.Drawing.Size(107, 18);
			this.hjFeedBackLabel1.TabIndex = 1;
			this.hjFeedBackLabel1.Text = "hjFeedBackLabel1";
			// 
			// HJRemindLabel
			// 
			this.Controls.Add(this.hjFeedBackLabel1);
			this.Controls.Add(this.hjAwokeLabel1);
			this.Name = "HJRemindLabel";
			this.Size = new System.Drawing.Size(256, 16);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

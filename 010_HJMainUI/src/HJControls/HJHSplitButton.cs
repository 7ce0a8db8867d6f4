/*
 * A horizontal splitter docked at the bottom of its parent that can also collapse and restore the
 * control below it. Clicking the small centered picture switches BottomControl between height 0
 * and its last height, and swaps the arrow image to match. isExpanded and bottomHeight hold that
 * state between clicks. BottomControl must be assigned before the first click, because the handler
 * uses it without a null check. Dragging still works as a normal splitter, and TopControl is
 * repainted afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HJCommon.Helper;
using System.Resources;
using System.Drawing.Drawing2D;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJHSplitButton (水平分隔条)，作用隐藏能够拆分的窗体，可应用到主窗体的多个窗口
	/// </summary>
	public class HJHSplitButton : System.Windows.Forms.Splitter
	{
		#region 主控件 TopControl 属性 BottomControl 属性
		/// <summary>
		/// True while the bottom control shows at full height; each click flips it and uses it to
		/// choose between collapse and restore.
		/// </summary>
		private bool isExpanded=true;

		private Control topControl=null;

		/// <summary>
		/// 上边的控件
		///</summary>
		[Browsable(true),Description("上边的控件")]
		public Control TopControl
		{
			get {return topControl;}
			set { topControl=value;}
		}

		private Control bottomControl=null;
		int bottomHeight=0;

		/// <summary>
		/// 下边的控件
		///</summary>
		[Description("下边的控件"),Browsable(true)]
		public Control BottomControl
		{
			get { return bottomControl;}
			set { bottomControl=value;}
		}
		#endregion

		#region 展开/收缩控件
		private void picButton_Click(object sender, System.EventArgs e)
		{
			if(!isExpanded)
			{
				isExpanded = true;
				bottomControl.Height = bottomHeight;
				picButton.Image = (Image)ResourceHelper.Instance.GetPicture("HSpliterDown.gif");
			}
			else
			{
				isExpanded = false;
				// The height is saved before it is overwritten; otherwise restoring would bring
				// back the collapsed height.
				bottomHeight=bottomControl.Height;
				// The constructor sets base.MinSize to 0, so collapsing sets the bottom control's
				// height to 0.
				bottomControl.Height = base.MinSize;
				picButton.Image = (Image)ResourceHelper.Instance.GetPicture("HSpliterUp.gif");
			}
			bottomControl.Refresh();
		}
		#endregion

		#region OnResize 当窗体大小发生变化在此事件设置控件重新排列
		/// <summary>
		/// 窗体大小改变
		/// </summary>
		/// <param name="e">事件参数</param>
		protected override void OnResize(EventArgs e)
		{
			BackColor=SystemColors.InactiveCaptionText;
			// Keeps the picture horizontally centered. With a width of 433 and a 55-pixel picture,
			// it sits at x = (433 - 55) / 2 = 189 and keeps its Y.
			picButton.Location=new Point((this.ClientRectangle.Width-picButton.Width)/2,picButton.Location.Y);
		}

		protected override void OnSplitterMoved(SplitterEventArgs sevent)
		{
			base.OnSplitterMoved (sevent);
			if(topControl!=null)
				topControl.Refresh();
		}
		#endregion
		
		private System.Windows.Forms.PictureBox picButton;
		private System.Windows.Forms.GroupBox gbTop;
		private System.Windows.Forms.GroupBox gbBottom;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components = null;

		#region HJHSplitButton 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public HJHSplitButton()
		{
			InitializeComponent();

			// MinSize is read before the next lines set it to 0, so this holds the base splitter's
			// default.
			bottomHeight=MinSize;

			BackColor = ControlConsts.hvSpliterLineColor;
			gbBottom.BackColor = ControlConsts.hvSpliterLineColor;
			gbTop.BackColor = ControlConsts.hvSpliterLineColor;

			// A zero minimum lets both the click handler and dragging shrink the bottom control to
			// nothing.
			base.MinSize = 0;
		}
		#endregion

		protected override void OnCreateControl()
		{
			// Applies the shared line color again as the handle is created, before the base
			// handler runs.
			gbBottom.BackColor = ControlConsts.hvSpliterLineColor;
			gbTop.BackColor = ControlConsts.hvSpliterLineColor;

			this.BackColor = ControlConsts.hvSpliterLineColor;
			base.OnCreateControl();


		}
 
		#region dispose 析构函数
		/// <summary>
		/// 析构函数
		/// </summary>
		/// <param name="disposing"></param>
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

		#region InitializeComponent
		/// <summary>
		/// 完成初始化工作
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HJHSplitButton));
			this.picButton = new System.Windows.Forms.PictureBox();
			this.gbTop = new System.Windows.Forms.GroupBox();
			this.gbBottom = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// picButton
			// 
			this.picButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picButton.Image = ((System.Drawing.Image)(resources.GetObject("picButton.Image")));
			this.picButton.Location = new System.Drawing.Point(82, 0);
			this.picButton.Name = "picButton";
			this.picButton.Size = new System.Drawing.Size(55, 7);
			this.picButton.TabIndex = 0;
			this.picButton.TabStop = false;
			this.toolTip1.SetToolTip(this.picButton, "点击此处可关闭/打开窗口；拖动边框可调整窗口");
			this.picButton.Click += new System.EventHandler(this.picButton_Click);
			// 
			// gbTop
			// 
			this.gbTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.gbTop.Cursor = System.Windows.Forms.Cursors.Default;
			this.gbTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbTop.Location = new System.Drawing.Point(0, 0);
			this.gbTop.Name = "gbTop";
			this.gbTop.Size = new System.Drawing.Size(433, 2);
			this.gbTop.TabIndex = 1;
			this.gbTop.TabStop = false;
			this.gbTop.Text = "groupBox1";

			// 
			// gbBottom
			// 
			this.gbBottom.Cursor = System.Windows.Forms.Cursors.Default;
			this.gbBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gbBottom.Location = new System.Drawing.Point(0, 8);
			this.gbBottom.Name = "gbBottom";
			this.gbBottom.Size = new System.Drawing.Size(433, 2);
			this.gbBottom.TabIndex = 2;
			this.gbBottom.TabStop = false;
			// 
			// HJHSplitButton
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.gbBottom);
            this.Controls.Add(this.gbTop);
			this.Controls.Add(this.picButton);
			this.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Size = new System.Drawing.Size(433, 10);
			this.toolTip1.SetToolTip(this, "点击此处可关闭/打开窗口；拖动边框可调整窗口");
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * Draws a busy indicator: a timer advances a shared position, and each tick invalidates the panel
 * so OnPaint redraws the border and three small gradient blocks at that position. Start shows the
 * blocks and starts the timer; Stop halts it, hides the blocks and rewinds the position. Each
 * paint builds an off-screen bitmap and copies it to the screen in one call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJScrollPrograssBar 的摘要说明。
	/// </summary>
	public class HJScrollPrograssBar:Panel
	{
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private Int32 position=0;
        
		/// <summary>
		/// Set only between Start and Stop; OnPaint skips the blocks when it is false.
		/// </summary>
		private bool flag=false;

		private Int32 _step=10; 
		/// <summary>
		/// 累加数量
		/// </summary>
		[Description("累加数量"),
		Browsable(true)]
		public Int32 Step
		{
			get 
			{
				return _step;
			}
			set
			{
				_step=value;
				// Rewinds to minus one step so the next tick puts the first block at x = 0; e.g.
				// Step 10 gives -10, then 0 after one tick.
				position=-_step;
			}
		}

  
		private Int32 _speed=100; 
		/// <summary>
		/// 滚动速度
		/// </summary>
		[Browsable(true),
		Description("滚动速度")]
		public Int32 Speed
		{
			get 
			{
				return _speed;
			}
			set
			{
				_speed=value;
				// Timer.Interval rejects values below 1, so zero or negative speeds are stored but
				// leave the timer's interval as it was.
				if(value > 0)
					timer1.Interval=value;
			}
		}
		private Color _beginColor=Color.FromArgb(128,128,255);
		/// <summary>
		/// 开始颜色
		/// </summary>
		[Browsable(true),
		Description("开始颜色")]
		public Color BeginColor
		{
			get 
			{
				return _beginColor;
			}
			set
			{
				_beginColor=value;
			}
		}
		private Color _endColor=Color.FromArgb(128,128,255);
		/// <summary>
		/// 结束颜色
		/// </summary>
		[Description("结束颜色"),
		Browsable(true)]
		public Color EndColor
		{
			get 
			{
				return _endColor;
			}
			set
			{
				_endColor=value;
			}
		}

		private Color _borderColor=Color.Silver;
		/// <summary>
		/// 边框颜色
		/// </summary>
		[Description("边框颜色"),
		Browsable(true)]
		public Color BorderColor
		{
			get 
			{
				return _borderColor;
			}
			set
			{
				_borderColor=value;
				Invalidate(); // 重绘操作。
			}
		}
		public HJScrollPrograssBar()
		{
			InitializeComponent();
			// Needs timer1, which InitializeComponent creates just above.
			timer1.Interval=_speed;
			this.BackColor=Color.White;
			this.Height=23;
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

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Bitmap bit=new Bitmap(this.Width,this.Height);
			Graphics g=Graphics.FromImage(bit);
			using(Pen p=new Pen(_borderColor))
			{
				g.DrawLine(p, 0, 0, this.Width, 0);
				g.DrawLine(p, this.Width-1, 0, this.Width-1, this.Height);
				g.DrawLine(p, this.Width, this.Height-1, 0, this.Height-1);
				g.DrawLine(p, 0, this.Height, 0, 0);
				
			}
			if(flag)
			{
				// Blocks sit at position, position+8 and position+16, each 7 pixels wide with a
				// 1-pixel gap; any part past the right edge is clipped by the bitmap.
				for(Int32 i=0;i<3;i++)
				{
					Rectangle rect=CreateRectangle();
					rect.X=position+8*i;
					using(LinearGradientBrush brush=new LinearGradientBrush(rect, _beginColor, _endColor,LinearGradientMode.ForwardDiagonal))
					{
						g.FillRectangle(brush, rect);
					}
				}
			}
			e.Graphics.DrawImage(bit,0,0);
			g.Dispose();
			g=null;
			bit.Dispose();
			bit=null;
		}
		private System.Drawing.Rectangle CreateRectangle()
		{
			// Inset by one pixel at top and bottom so the blocks stay inside the border lines.
			Rectangle rec=new Rectangle(0,1,7,this.Height-2);
			return rec;
		}
		#region Component Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			position+=_step ;
			// Wraps once the first block reaches the width: Width 100 and Step 10 visit 10, 20 …
			// 90, then 100 becomes 0.
			if(position >= this.Width)
				position=0;
			this.Invalidate();
		}

		/// <summary>
		/// 开始动画
		/// </summary>
		public void Start()
		{
			flag=true;
			timer1.Start();
		}
		/// <summary>
		/// 停止动画
		/// </summary>
		public void Stop()
		{
			timer1.Stop();
			flag=false;
			position=-_step;
			Invalidate();
		}
	}
}

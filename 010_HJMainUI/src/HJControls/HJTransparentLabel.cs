/*
 * Draws a label control itself: a fully transparent fill, the text left-aligned and vertically
 * centred in black, and an optional one-pixel border. Each of the three properties stores its
 * value and calls Invalidate so the next paint picks it up, and resizing also forces a repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
	public class HJTransparentLabel : System.Windows.Forms.Control
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public HJTransparentLabel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// UserPaint with AllPaintingInWmPaint hands all drawing to OnPaint, and
			// SupportsTransparentBackColor lets the control accept a BackColor with alpha below
			// 255.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
			// Field initializers run before this body, so the control starts with this placeholder
			// text rather than the empty initializer value.
			_text = "HJTransparentLabel";
			this.Height = 22;
		}
		private string _text = "";
		private System.Windows.Forms.BorderStyle _borderStyle=System.Windows.Forms.BorderStyle.None;
		private System.Drawing.Color _borderColor=System.Drawing.Color.Black;
	
		/// <summary>
		/// 텍스트 속성.
		/// </summary>
		[DescriptionAttribute("文本文字"),BrowsableAttribute(true)]
		public string LabelText
		{
			get
			{
				return _text;
			}
			set
			{
				_text=value;
				Invalidate();
			}
		}
		/// <summary>
		/// 테두리 속성.
		/// </summary>
		[DescriptionAttribute("边框样式"),BrowsableAttribute(true)]
		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get
			{
				return _borderStyle;
			}
			set
			{
				_borderStyle=value;
				Invalidate();
			}
		}
		/// <summary>
		/// 테두리 색깔 속성.
		/// </summary>
		[ BrowsableAttribute(true),DescriptionAttribute("边框颜色")]
		public System.Drawing.Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor=value;
				Invalidate();
			}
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


		#region
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			// Alpha is 0, so this fill leaves what is underneath unchanged.
			using(SolidBrush b = new SolidBrush(System.Drawing.Color.FromArgb(0,205,205,205)))
			{   
			  g.FillRectangle(b,0,0,Width,Height);
			}

			StringFormat drawFormat = new StringFormat();
			drawFormat.Alignment=StringAlignment.Near;	
			drawFormat.LineAlignment=StringAlignment.Center;
			// The text is always black; ForeColor is not consulted.
			g.DrawString(_text,this.Font,Brushes.Black,this.ClientRectangle,drawFormat);

			// Only FixedSingle draws a border; None and Fixed3D leave the edges bare.
			if(_borderStyle==System.Windows.Forms.BorderStyle.FixedSingle)
			{
				using(Pen p = new Pen(_borderColor))
				{
					g.DrawLine(p,0,0,Width,0);
					// The right and bottom edges sit at Width-1 and Height-1 so they fall inside
					// the client area; for a 100x22 control the right line is at x=99.
					g.DrawLine(p,Width-1,0,Width-1,Height);
					g.DrawLine(p,Width,Height-1,0,Height-1);
					g.DrawLine(p,0,Height,0,0);
				}
			}
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.Invalidate();
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Designer 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion	
	}
}

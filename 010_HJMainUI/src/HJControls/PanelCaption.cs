/*
 * Owner-draws a caption strip: a vertical gradient from HighColor at the top to LowColor at the
 * bottom, the header text vertically centered at HeaderTextXPos, and an optional one-pixel line
 * along the bottom edge. The gradient brush is built for a fixed rectangle, so it is rebuilt
 * whenever either color or the size changes. Each property setter invalidates the control so it
 * repaints.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D; 
#endregion

namespace HJMainUI.HJControls
{
	/// <summary>
	/// 面板上方的头
	/// </summary>
	public class PanelCaption : System.Windows.Forms.Panel
	{
		string m_text;
		Color lowColor;
		Color highColor;
		LinearGradientBrush backBrush;
		Brush textBrush;
		#region Designer Properties
		/// <summary>
		/// 浅色
		/// </summary>
		[Browsable( true )]
		[Description( "浅色" )]
		public Color LowColor
		{
			get { return lowColor; }
			set
			{
				// Color.Empty falls back to a fixed default, so clearing the property in the
				// designer still leaves a drawable gradient.
				if( value == System.Drawing.Color.Empty )
					lowColor = Color.FromArgb( 168, 167, 191 );
				else
					lowColor = value;
				CreateGradientBrushes();
				Invalidate();
			}
		}
		/// <summary>
		/// 深色
		/// </summary>
		[Description( "深色" )]
		[Browsable( true )]
		public Color HighColor
		{
			get { return highColor; }
			set
			{
				if( value == System.Drawing.Color.Empty )
					highColor = Color.FromArgb( 247, 247, 249 );
				else
					highColor = value;
				CreateGradientBrushes();
				Invalidate();
			}
		}

		private bool drawLine=false;
		/// <summary>
		/// 是否画底部的线
		/// </summary>
		[Description( "是否画底部的线" )]
		[Browsable( true )]
		public bool DrawLine
		{
			get
			{
				return drawLine;
			}
			set
			{
				drawLine=value;
				Invalidate();
			}
		}

		/// <summary>
		/// 顶部文本
		/// </summary>
		[Browsable( true )]
		[Description( "顶部文本" )]
		[Category( "Appearance" )]
		public string HeaderText
		{
			get { return m_text; }
			set
			{
				m_text = value;
				Invalidate();
			}
		}
		private int textXpos = 4;

		/// <summary>
		/// 顶部文本位置
		/// </summary>
		[Category( "Appearance" )]
		[Browsable( true )]
		[Description( "顶部文本位置" )]
		public int HeaderTextXPos
		{
			get { return textXpos; }
			set
			{
				// Zero or negative offsets reset to 4, the field's initial value.
				if( value <= 0 )
					value = 4;
				textXpos = value;
				Invalidate();
			}
		}

		private Color textColor;

		/// <summary>
		/// 顶部文本颜色
		/// </summary>
		[DefaultValue( typeof( Color ), "White" )]
		[Description( "顶部文本颜色")]
		[Browsable( true )]
		[Category( "Appearance" )]
		public Color HeaderTextColor
		{
			get { return textColor; }
			set
			{
				if( value == System.Drawing.Color.Empty )
					value = Color.White;
				textColor = value;
				textBrush = new SolidBrush( textColor );
				Invalidate();
			}
		}
		#endregion

		public PanelCaption()
			: base()
		{
			// UserPaint with AllPaintingInWmPaint and DoubleBuffer makes OnPaint do all the
			// drawing into a buffer, and ResizeRedraw repaints the whole strip on every resize so
			// the gradient is redrawn in full.
			SetStyle( ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.UserPaint |
				ControlStyles.DoubleBuffer, true );

			// Height 32 is replaced by the Size of 150 by 30 set below, so a new caption is 30
			// pixels high.
			this.Height = 32;
			textBrush = new SolidBrush( Color.White );
			this.LowColor = ControlConsts.panelCaptionLowColor;
			this.HighColor = ControlConsts.panelCaptionHighColor;
			this.Name = "PaneCaption";
			this.Size = new System.Drawing.Size( 150, 30 );
		}
		protected override void OnPaint( PaintEventArgs e )
		{
			DrawCaption( e.Graphics );
			base.OnPaint( e );
		}
		private void DrawCaption( Graphics g )
		{
			if( this.Width != 0 && this.Height != 0 )
			{
				if( backBrush != null )
					g.FillRectangle( backBrush, this.DisplayRectangle );
				// The text top is (Height - Font.Height) / 2 with integer division; with Height 30
				// and a font 19 pixels high, it lands at 5.
				if( m_text != "" )
					g.DrawString( m_text, Font, textBrush, textXpos,
						( Height - Font.Height ) / 2 );
				if (this.drawLine)
				g.DrawLine( ControlConsts.sectionBottomLinePen, 0, Height - 1, Width - 1, Height - 1 );
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// The font is replaced when the control is created, so a Font assigned earlier, such
			// as in the designer, does not survive.
			this.Font=new Font("宋体",15f,FontStyle.Bold);
		}

		protected override void OnSizeChanged( EventArgs e )
		{
			base.OnSizeChanged( e );
			CreateGradientBrushes();
		}

		// Helper for creating needed brushes
		private void CreateGradientBrushes()
		{
			
			// Skipped while the panel has no area, leaving the previous brush, if any, in place;
			// DrawCaption likewise draws nothing at zero width or height.
			if (this.Width>0&&this.Height>0)
			{
				if( backBrush != null )
					backBrush.Dispose();
				backBrush=new System.Drawing.Drawing2D.LinearGradientBrush(
					this.DisplayRectangle, highColor, lowColor, LinearGradientMode.Vertical );
			}
		}
	}
}

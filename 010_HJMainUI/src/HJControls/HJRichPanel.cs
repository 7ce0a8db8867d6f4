using System;
using System.Drawing;
using System.ComponentModel;//Description属性所需
using System.Windows.Forms;

namespace HJMainUI.HJControls
{

	/// <summary>
	/// 质监平台绘制带边框的Panel控件
	/// </summary>
	public class HJRichPanel : HJPanel
	{
		private Color _borderColor=Color.FromArgb(116, 149, 203);
		[Description("边框颜色"),
			Editor(typeof(System.Windows.Forms.ColorDialog), typeof(System.Drawing.Design.ColorEditor)),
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
				// Repaint at once so a changed border color shows without waiting for another
				// paint.
				Invalidate(); // 重绘操作。
			}
		}

		//背景颜色
		private Color _backColor = Color.FromArgb(247, 248, 253);
		public Color RichBackColor
		{
			get 
			{
				return _backColor;
			}
			set
			{
				_backColor =value;
			}
		}
		private int _borderWidth = 1;
		/// <summary>
		/// 边框宽度
		/// </summary>
		[Description("边框宽度")]
		[Browsable(true)]
		public int BorderWidth
		{
			get
			{
				return _borderWidth;
			}
			set
			{
				_borderWidth=value;
				this.Invalidate();
			}
		}

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public HJRichPanel()
		{
            InitializeComponent();
        }
        /// <summary>
        /// 大小改变时重绘
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnResize(System.EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Panel only repaints the newly exposed strip on resize by default; invalidating the
            // whole client area keeps edge drawing, such as the border, in step with the new size.
            this.Invalidate();
            //窗体大小改变时,使窗体完全重绘
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is disposed on both the disposing and the finalizer path.
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}

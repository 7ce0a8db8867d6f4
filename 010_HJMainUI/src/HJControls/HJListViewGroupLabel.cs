/*
 * A transparent Panel that paints its own text, aligned left, centered or right, plus a one-pixel
 * line near its bottom edge that fades from the Co colour to transparent. Every property setter
 * and every resize forces an immediate repaint through Invalidate followed by Update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 列表视图组的标签栏，绘制标题文字及其下方的渐变色带。
    /// </summary>
    public class HJListViewGroupLabel : Panel
    {
        /// <summary>
        /// Repainting on resize keeps the centered or right-aligned text and the full-width line
        /// matched to the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
            this.Update();
        }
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

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        private System.ComponentModel.Container components = null;
        private string text = "";
        private int fixLeft = 10;
        private int fixTop = -3;
        private int lineTopOffset = 10;
        private TextAlign textalign;
        private Color co;

        /// <summary>
        /// 构造函数
        /// </summary>
        public HJListViewGroupLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置文本对齐方式
        /// </summary>
        [Description("文本对齐方式")]
        [Browsable(true)]
        public TextAlign textAlign
        {
            get => textalign;
            set { this.textalign = value; this.Invalidate(); this.Update(); }
        }

        /// <summary>
        /// 获取或设置标签字符串
        /// </summary>
        [Description("标签内容")]
        [Browsable(true)]
        public override string Text
        {
            get => text;
            set { this.text = value; this.Invalidate(); this.Update(); }
        }

        /// <summary>
        /// 文字下色带
        /// </summary>
        [Description("色带")]
        [Browsable(true)]
        public Color Co
        {
            get => co;
            set { co = value; this.Invalidate(); this.Update(); }
        }

        /// <summary>
        /// 重绘事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BackColor = Color.Transparent;
            // Nothing is drawn, not even the line, while the text is empty.
            if (text != "")
            {
                // Vertical position example: with Height 18 and a measured text height of 12, y is
                // -3 + (18 - 12) / 2 = 0. The right-aligned case ignores fixLeft and puts the text
                // flush with the right edge.
                SizeF sf = e.Graphics.MeasureString(text, Font, new SizeF(Width, Height));
                var b = new SolidBrush(ForeColor);
                if (textalign == TextAlign.Left)
                    e.Graphics.DrawString(text, Font, b, fixLeft, fixTop + (Height - sf.Height) / 2);
                else if (textalign == TextAlign.Center)
                    e.Graphics.DrawString(text, Font, b, fixLeft + (Width - sf.Width) / 2, fixTop + (Height - sf.Height) / 2);
                else
                    e.Graphics.DrawString(text, Font, b, Width - sf.Width, fixTop + (Height - sf.Height) / 2);

                // The gradient runs horizontally (angle 0) across the width, from fully opaque co
                // to fully transparent. Only a 1-pixel band at Height - lineTopOffset is filled,
                // for example y = 8 for a height of 18.
                var lgb = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, 3),
                    Color.FromArgb(255, co.R, co.G, co.B),
                    Color.FromArgb(0, co.R, co.G, co.B), 0, false);

                e.Graphics.FillRectangle(lgb, new Rectangle(0, Height - lineTopOffset, Width, 1));
            }
        }

    }
}

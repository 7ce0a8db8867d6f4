/*
 * Seeds the drawing defaults: font copies the panel's Font at call time, the brush is black and
 * text starts at (0, 0).
 */
using System.Drawing;

namespace HJControlLibrary.MyTabControl
{
	/// <summary>
	/// 自定义面板控件: 默认的标题字体、笔刷与位置
	/// </summary>
	public partial class MyPanel
	{
        private void initVars()
        {
            font = this.Font;
            brushe = Brushes.Black;
            textLocation = new Point(0, 0);
        }
    }
}

/*
 * Holds theme settings for progress bars: colours, gradient, hatch and border alpha for the empty
 * track and for the filled part, plus the text colour.
 */
using System.Drawing;
using Infragistics.Win;
using HJCommon.Helper;
using System.Windows.Forms;

namespace HJMainUI.SystemThemes
{
    public class PrograssBarStyle
    {
        //普通Style
        public static Color NORMALBACKCOLOR = Color.White;
        public static Color NORMALBACKCOLOR2 = Color.White;
        /// <summary>
        /// Three-argument FromArgb yields fully opaque colours, and the border alpha settings below
        /// are Opaque too.
        /// </summary>
        public static Color NORMALBORDERCOLOR = Color.FromArgb(168, 167, 191);
        public static Color NORMALBORDER3DBASECOLOR = Color.FromArgb(168, 167, 191);

        public static GradientStyle NORMALBACKGRADIENTSTYLE = GradientStyle.Vertical;
        public static BackHatchStyle NORMALBACKHATCHSTYLE = BackHatchStyle.Percent20;
        public static Alpha NORMALBORDERALPHA = Alpha.Opaque;

        //填充样式
        public static Color FILLBACKCOLOR = Color.FromArgb(247, 247, 249);
        public static Color FILLBACKCOLOR2 = Color.FromArgb(168, 167, 191);
        public static Color FILLBORDERCOLOR = Color.Red;
        public static Color FILLBORDER3DBASECOLOR = Color.Red;

        public static GradientStyle FILLBACKGRADIENTSTYLE = GradientStyle.Vertical;
        public static BackHatchStyle FILLBACKHATCHSTYLE = BackHatchStyle.Percent20;
        public static Alpha FILLBORDERALPHA = Alpha.Opaque;

        //显示文本样式
        public static Color FORECOLOR = Color.Black;
    }
}

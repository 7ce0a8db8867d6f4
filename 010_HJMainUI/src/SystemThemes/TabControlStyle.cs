/*
 * Holds theme settings for tab controls, covering the active tab, normal tabs, the selected tab,
 * the tab button style and the tab list button, each with colours and, where needed, a vertical
 * gradient.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using System.Windows.Forms;
using System.Drawing;
using HJCommon.Helper;

namespace HJMainUI.SystemThemes
{
    public class TabControlStyle
    {
        //===========================
        //=  选中样式
        //===========================
        public static Color ACTIVEBACKCOLOR = Color.White;
        public static Color ACTIVEBACKCOLOR2 = Color.White;
        public static GradientStyle ACTIVEBACKGRADIENTSTYLE = GradientStyle.Vertical;
        public static Alpha ACTIVEBORDERALPHA = Alpha.UseAlphaLevel;
        public static Color ACTIVEBORDERCOLOR = Color.FromArgb(128, 128, 255);
        public static Color ACTIVEBORDERCOLOR3DBASE = Color.FromArgb(128, 128, 255);

        /// <summary>
        /// Normal tabs and the tab list button use two different back colours, so their vertical
        /// gradients show a visible blend, while active and selected tabs repeat one colour.
        /// </summary>
        public static Color NORMALBACKCOLOR = Color.FromArgb(175, 200, 245);
        public static Color NORMALBACKCOLOR2 = Color.FromArgb(90, 135, 215);
        public static GradientStyle NORMALBACKGRADIENTSTYLE = GradientStyle.Vertical;

        public static Color SELECTEDBACKCOLOR = Color.FromArgb(247, 248, 253);
        public static Color SELECTEDBACKCOLOR2 = Color.FromArgb(247, 248, 253);

        public static UIElementButtonStyle TABBUTTONSTYLE = Infragistics.Win.UIElementButtonStyle.Button3D;

        public static Color TABLISTBUTTONBACKCOLOR = Color.FromArgb(192, 255, 255);
        public static Color TABLISTBUTTONBACKCOLOR2 = Color.FromArgb(255, 128, 128);

        public static GradientStyle TABLISTBUTTONBACKGRADIENTSTYLE = GradientStyle.Vertical;
    }
}

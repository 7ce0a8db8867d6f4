/*
 * Holds theme settings for the status bar: back colours, gradient and border style for the bar,
 * raised borders for its panels and flat borderless buttons.
 */
using Infragistics.Win;
using System.Drawing;
using HJCommon.Helper;
using System.Windows.Forms;

namespace HJMainUI.SystemThemes
{
    public class StatusBarStyle
    {
        //默认样式
        public static Color NORMALBACKCOLOR = SystemColors.ActiveBorder; 
        public static Color NORMALBACKCOLOR2 = SystemColors.ActiveBorder;
        public static Infragistics.Win.GradientStyle NORMALBACKGRADIENTSTYLE = Infragistics.Win.GradientStyle.Vertical;
        public static Infragistics.Win.UIElementBorderStyle BORDERSTYLE = UIElementBorderStyle.Default;

        //Panel样式
        public static Infragistics.Win.UIElementBorderStyle PANELBORDERSTYLEPANEL = UIElementBorderStyle.Raised;
        public static Infragistics.Win.UIElementButtonStyle BUTTONSTYLE = UIElementButtonStyle.FlatBorderless;
    }
}

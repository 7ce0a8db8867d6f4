/*
 * Holds theme colours for combo boxes, split into the edit area, the drop-down button and the list
 * items, plus the gradient styles for items and the button.
 */
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using HJCommon.Helper;

namespace HJMainUI.SystemThemes
{
    public class ComBoxStyle
    {
        //普通Style
        public static Color NORMALBACKCOLOR = Color.White;
        public static Color NORMALBACKCOLOR2 = Color.White;
        public static Color NORMALBORDERCOLOR = SystemColors.Control;
        public static Color NORMALBORDER3DBASECOLOR = SystemColors.Control;

        //button Style
        public static Color BUTTONBACKCOLOR = SystemColors.Control;
        public static Color BUTTONBACKCOLOR2 = SystemColors.Control;
        public static Color BUTTONBORDERCOLOR = Color.White;
        public static Color BUTTONBORDER3DBASECOLOR = Color.White;

        //itemStyle
        public static Color ITEMBACKCOLOR = Color.White;
        public static Color ITEMBACKCOLOR2 = Color.White;
        public static Color ITEMBORDERCOLOR = Color.White;
        public static Color ITEMBORDER3DBASECOLOR = Color.White;


        //背景渐变
        public static GradientStyle ITEMBACKGRADIENTSTYLE = GradientStyle.Default;
        /// <summary>
        /// Only the button uses a vertical gradient, and with both of its back colours equal the
        /// gradient shows a single shade.
        /// </summary>
        public static GradientStyle BUTTONBACKGRADIENTSTYLE = GradientStyle.Vertical;
    }
}

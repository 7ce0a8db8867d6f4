/*
 * Holds theme colours for date time pickers, split into the edit area, the drop-down button and
 * the items, plus their gradient styles.
 */
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

namespace HJMainUI.SystemThemes
{
    public class DateTimePickerStyle
    {
        //普通Style
        public static Color NORMALBACKCOLOR = Color.White;
        public static Color NORMALBACKCOLOR2 = Color.White;
        public static Color NORMALBORDERCOLOR = SystemColors.Control;
        public static Color NORMALBORDER3DBASECOLOR = SystemColors.Control;

        //button Style
        public static Color BUTTONBACKCOLOR = SystemColors.Control;
        public static Color BUTTONBACKCOLOR2 = SystemColors.Control;
        /// <summary>
        /// Button and item borders are red here, unlike the matching combo box values.
        /// </summary>
        public static Color BUTTONBORDERCOLOR = Color.Red;
        public static Color BUTTONBORDER3DBASECOLOR = Color.Red;

        //itemStyle
        public static Color ITEMBACKCOLOR = Color.White;
        public static Color ITEMBACKCOLOR2 = Color.White;
        public static Color ITEMBORDERCOLOR = Color.Red;
        public static Color ITEMBORDER3DBASECOLOR = Color.Red;

        //背景渐变
        public static GradientStyle ITEMBACKGRADIENTSTYLE = GradientStyle.Vertical;
        /// <summary>
        /// Both gradients are vertical, but each pair of back colours is equal, so neither shows
        /// any colour change.
        /// </summary>
        public static GradientStyle BUTTONBACKGRADIENTSTYLE = GradientStyle.Vertical;
    }
}

/*
 * Holds the theme's shared button settings, grouped into default, hot and pressed states, each
 * with a border colour, a 3D base border colour and two back colours, plus text alignment, alpha
 * and button style.
 */
using HJCommon.Helper;
using Infragistics.Win;
using System.Drawing;

namespace HJMainUI.SystemThemes
{
    /// <summary>
    /// The fields are public static and not readonly, so any code can change them at run time and
    /// every later reader gets the new value.
    /// </summary>
    public class ButtonStyle
    {
        //默认
        public static Color NORMALBORDERCOLOR = Color.FromArgb(116, 149, 203);
        /// <summary>
        /// The border and 3D base border colours are set to the same value in all three states.
        /// </summary>
        public static Color NORMALBORDERCOLOR3DBASE = Color.FromArgb(116, 149, 203);
        public static Color NORMALBACKCOLOR = Color.FromArgb(245, 245, 245);
        public static Color NORMALBACKCOLOR2 = Color.FromArgb(180, 175, 190);

        //高亮
        public static Color HOTBORDERCOLOR = Color.FromArgb(116, 149, 203);
        public static Color HOTBORDERCOLOR3DBASE = Color.FromArgb(116, 149, 203);
        public static Color HOTBACKCOLOR = Color.White;
        public static Color HOTBACKCOLOR2 = Color.FromArgb(116, 149, 203);

        //按上
        public static Color PRESSBORDERCOLOR = Color.FromArgb(116, 149, 203);
        public static Color PRESSBORDERCOLOR3DBASE = Color.FromArgb(116, 149, 203);
        public static Color PRESSBACKCOLOR = Color.White;
        public static Color PRESSBACKCOLOR2 = Color.FromArgb(116, 149, 203);
        
        //选取样式
        public static VAlign TEXTVALIGN = VAlign.Middle;
        public static Alpha BACKCOLORALPHA = Alpha.UseAlphaLevel;
        public static UIElementButtonStyle BUTTONSTYLE=UIElementButtonStyle.Default;
    }
}

/*
 * Holds the transparent back colour the theme gives radio buttons.
 */
using System.Drawing;

namespace HJMainUI.SystemThemes
{
    public class RadioButtonStyle
    {
        //底色
        public static Color BACKCOLOR = Color.Transparent;
    }
}

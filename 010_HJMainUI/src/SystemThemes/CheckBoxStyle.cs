/*
 * Holds the transparent back colour the theme gives check boxes.
 */
using System.Drawing;

namespace HJMainUI.SystemThemes
{
    public class CheckBoxStyle
    {
        //底色
        public static Color BACKCOLOR = Color.Transparent;
    }
}

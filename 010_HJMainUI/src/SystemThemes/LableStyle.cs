/*
 * Holds the transparent back colour the theme gives labels.
 */
using System.Drawing;
using HJCommon.Helper;

namespace HJMainUI.SystemThemes
{
    public class LableStyle
    {
        public static Color BACKCOLOR = Color.Transparent;
    }
}

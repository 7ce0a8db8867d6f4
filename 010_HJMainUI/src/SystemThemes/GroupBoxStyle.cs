/*
 * Holds theme colours for group boxes, covering the outer border, the content area and the header,
 * with a vertical back gradient and a 3D border style.
 */
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using HJCommon.Helper;

namespace HJMainUI.SystemThemes
{
    public class GroupBoxStyle
    {

        public static Color BORDERBORDERCOLOR = SystemColors.Control;
        public static Color BORDERBORDERCOLOR3DBASE = SystemColors.Control;
        
        //内容部分
        public static Color CONTENTBACKCOLOR = Color.Transparent;
        public static Color CONTENTBACKCOLOR2 = Color.Transparent;
        public static Color CONTENTBORDERCOLOR = SystemColors.Control;
        public static Color CONTENTBORDERCOLOR3DBASE = SystemColors.Control;

        //表头
        public static Color HEADERBACKCOLOR = Color.Transparent;
        public static Color HEADERBACKCOLOR2 = Color.Transparent;

        public static GradientStyle BACKGRADIENTSTYLE = GradientStyle.Vertical;
        public static Infragistics.Win.Misc.GroupBoxBorderStyle BORDERSTYLE = Infragistics.Win.Misc.GroupBoxBorderStyle.Style3D;
 
    }
}

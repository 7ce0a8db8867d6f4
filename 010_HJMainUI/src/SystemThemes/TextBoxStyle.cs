/*
 * Holds theme border colours for text boxes while editing and while empty showing null text, all
 * set to the system Control colour, with flat mode turned off.
 */
using System.Windows.Forms;
using System.Drawing;

namespace HJMainUI.SystemThemes
{
    public class TextBoxStyle
    {
        //========================================
        //==  输入型TextBox
        //========================================
        public static Color NORMALBORDERCOLOR = SystemColors.Control;
        public static Color NORMALBORDERCOLOR3DBASE = SystemColors.Control;
        public static bool FLATMODE = false;

        //========================================
        //==  无值状态
        //========================================
        public static Color NULLTEXTBORDERCOLOR = SystemColors.Control;
        public static Color NULLTEXTBORDERCOLOR3DBASE = SystemColors.Control;
    }
}

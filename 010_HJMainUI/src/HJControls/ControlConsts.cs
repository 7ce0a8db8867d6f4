/*
 * Shared layout offsets, heights and drawing colours used when custom sections, panel captions and
 * splitters are painted. The two Pen fields are single static instances, so every piece of drawing
 * code that reads them uses the same pen objects.
 */
using System.Drawing;

namespace HJMainUI.HJControls
{
    public class ControlConsts
    {
        public const int sectionDefaultHeight = 32;
        public const int sectionTextXPos = 50;
        public static Pen sectionBottomLinePen = new Pen(Color.FromArgb(17, 68, 157));
        public const int panelCaptionTextXPos = 4;
        public static Pen panelCaptionTextPen = new Pen(Color.White);
        public static Color panelCaptionLowColor = Color.FromArgb(3, 55, 145);
        public static Color panelCaptionHighColor = Color.FromArgb(90, 135, 215);

        public const int outLookSpliterHeight = 6;
        public static Color hvSpliterLineColor = Color.FromArgb(247, 248, 253);
    }
}

/*
 * Extends the Infragistics explorer-bar group so each group can carry an OutLookSection and an
 * IsFirst flag that starts as true. Neither value is read or changed here.
 */
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using HJCommon.Helper;
using System.Windows.Forms;
using HJCommon;
using Infragistics.Win;



namespace HJMainUI.HJOutLook
{
    public class SectionBarGroup:UltraExplorerBarGroup
    {
        bool isFirst = true;

        public bool IsFirst
        {
            get { return isFirst; }
            set { isFirst = value; }
        }

        OutLookSection section;

        public OutLookSection Section
        {
            get { return section; }
            set { section = value; }
        }
    }
}

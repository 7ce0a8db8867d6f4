using System.Windows;
using System.Windows.Forms;
using HJControlLibrary.MyTabControl;
using HJChatInterface;

namespace HJMainUI.HJControls
{
    public class HJTabControl : Infragistics.Win.UltraWinTabControl.UltraTabControl
    {
    }
}

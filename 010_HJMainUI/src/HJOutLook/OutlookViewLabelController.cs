/*
 * Holds an enabled flag, starting true, and notifies EnabledChanged subscribers whenever that flag
 * actually changes.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;
using HJInAutoUpdate;
using HJSystemParams;
using Microsoft.Win32;

namespace HJMainUI.HJOutLook
{
    public class OutlookViewLabelController
    {
        private OutLookViewbase outLookView;
        public OutlookViewLabelController()
        {

        }

        public OutLookViewbase OutLookView
        {
            set { outLookView = value; }
        }

        public event EnabledChangedEventHandler EnabledChanged;
        bool enabled = true;
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // Assigning the current value again does nothing, so subscribers hear only real
                // transitions, such as true to false.
                if (enabled != value)
                {
                    enabled = value;
                    // The field is updated first, so handlers that read Enabled see the new value.
                    FunctionUtility.Instance.InvokeEvents(EnabledChanged, value);
                }
            }
        }
    }
}

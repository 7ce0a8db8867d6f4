/*
 * Outlook subject for the visitor monitor section: creates its main form, points the form's
 * Subject back at itself and offers that form as the active view, falling back to it whenever no
 * view is set; Execute takes no action.
 */
using HJMainUI.HJOutLook;
using HJCommon;

namespace HJMainUI.SectionVisitorMonitor
{
    public class VisitorMonitorSubject : IOutLookSubject
    {
        private FrmVisitorMonitorMain monitorMain;

        private OutLookViewbase activeView;
        public OutLookViewbase ActiveView
        {
            get
            {
                if (activeView == null)
                    activeView = monitorMain;

                return activeView;
            }
        }

        public VisitorMonitorSubject()
        {
            monitorMain = new FrmVisitorMonitorMain();
            monitorMain.Subject = this;

            activeView = monitorMain;
        }

        public void Execute(string parm)
        {
        }
    }
}

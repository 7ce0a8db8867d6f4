/*
 * Sets up a navigation section whose icon and caption come from resource lookups. Initialization
 * pairs a new ProvisionSubject with a new ProvisionControl, and ActiveView reads from that
 * subject, so it relies on InitlizeSectionControl having run.
 */
using System.Text;
using System.Windows.Forms;

using HJCommon.Helper;
using HJMainUI.HJOutLook;

namespace HJMainUI.SectionProvisionMessage
{
    public class OutlookProvision:OutLookSection
    {
        public  OutlookProvision()
        {
            SectionImage=ResourceHelper.Instance.GetPicture("icon_ycxx.gif");
            this.SectionCaption = ResourceHelper.Instance.GetString("SMainUIProvisionMsgSection");
            SectionKey = "OutlookProvision";
        }
        /// <summary>
        /// Stays null until InitlizeSectionControl assigns it.
        /// </summary>
        private ProvisionSubject subject;
        public override OutLookViewbase ActiveView
        {
            get { return subject.ActiveView; }
        }

        public override void InitlizeSectionControl()
        {
            base.InitlizeSectionControl();
            // The subject is created before the control so that it can be handed to the control
            // right after.
            subject = new ProvisionSubject();
            this.SectionControl = new ProvisionControl();
            (SectionControl as ProvisionControl).Subject = subject;
        }
    }
}

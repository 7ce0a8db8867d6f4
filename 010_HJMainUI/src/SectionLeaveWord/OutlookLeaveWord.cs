/*
 * Sets the leave-word section's caption, icon and key at construction, then in
 * InitlizeSectionControl builds a LeaveWordSubject and hands it to a new LeaveWordControl.
 */
using System.Text;
using HJMainUI.HJOutLook;
using HJCommon.Helper;

namespace HJMainUI.SectionLeaveWord
{
    public class OutlookLeaveWord : OutLookSection
    {
        private LeaveWordSubject subject;

        public OutlookLeaveWord()
        {
            this.SectionCaption = ResourceHelper.Instance.GetString("SMainUILeaveWordSection");
            this.SectionImage = ResourceHelper.Instance.GetImage("icon_lyxx.gif");
            this.SectionKey = "OutlookLeaveWord";
        }

        /// <summary>
        /// Reads through subject, so InitlizeSectionControl must run before this property is used.
        /// </summary>
        public override OutLookViewbase ActiveView
        {
            get { return this.subject.ActiveView; }
        }

        public override void InitlizeSectionControl()
        {
            this.subject = new LeaveWordSubject();
            this.SectionControl = new LeaveWordControl();
            this.SectionControl.Subject = subject;
        }

    }

}

/*
 * Declares the telephone-settings navigation section: the constructor sets its image, caption and
 * key, and InitlizeSectionControl later creates a TelphoneSubject and a TelphoneControl bound to
 * it.
 */
using HJMainUI.HJOutLook;
using HJCommon.Helper;

/// <summary>
/// 电话设置功能视图

/// </summary>
namespace HJMainUI.SectionTelphone
{
    public class OutlookTelphone : OutLookSection
    {
        private TelphoneSubject subject;
        public override OutLookViewbase ActiveView
        {
            get
            {
                // subject exists only after InitlizeSectionControl has run; reading ActiveView
                // earlier throws a NullReferenceException.
                return this.subject.ActiveView;
            }
        }

        public OutlookTelphone()
        {
            SectionImage = ResourceHelper.Instance.GetPicture("icon_dhsz.gif");
            SectionCaption = "电话设置";
            SectionKey = "OutlookTelphone";
        }

        public override void InitlizeSectionControl()
        {
            subject = new TelphoneSubject();
            this.SectionControl = new TelphoneControl();
            SectionControl.Subject = this.subject;
        }
    }
}

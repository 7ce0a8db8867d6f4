/*
 * Sets up a chat record section, with its image, caption and key taken from resources.
 * InitlizeSectionControl creates a subject and control and links them; ActiveView reads from that
 * subject.
 */
using System.Text;

namespace HJMainUI.SectionChatRecord
{
    public class OutlookChatRecord : HJMainUI.HJOutLook.OutLookSection
    {
        private ChatRecordSubject subject;
        public override HJOutLook.OutLookViewbase ActiveView
        {
            get
            {
                // subject stays null until InitlizeSectionControl has run, so reading ActiveView
                // earlier throws a NullReferenceException.
                return subject.ActiveView;
            }
        }
        public OutlookChatRecord()
            : base()
        {
            SectionImage = HJCommon.Helper.ResourceHelper.Instance.GetPicture("icon_dhjl.gif");
            SectionCaption = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIChatRecordSection");
            SectionKey = "OutlookChatRecord";
        }
        public override void InitlizeSectionControl()
        {
            base.InitlizeSectionControl();
            subject = new ChatRecordSubject();
            SectionControl = new ChatRecordControl();
            // The control is linked to the same subject instance that ActiveView reads.
            SectionControl.Subject = subject;
        }
    }
}

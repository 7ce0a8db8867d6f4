/*
 * Defines the client-management section of the Outlook-style shell. The constructor sets its
 * caption, image and key from resources, and InitlizeSectionControl creates the subject and the
 * ClientManageControl and links them. ActiveView forwards to the subject, so it returns null until
 * InitlizeSectionControl has run.
 */
using System.Text;
using HJMainUI.HJOutLook;
using HJCommon.Helper;

namespace HJMainUI.SectionClientManage
{
    /// <summary>
    /// 客户管理类。
    /// </summary>
    public class OutlookClientSection:OutLookSection
    {
        private OutlookClientSubject subject = null;

        /// <summary>
        /// 初始化会员管理模块
        /// </summary>
        public OutlookClientSection()
        {
            this.SectionCaption = ResourceHelper.Instance.GetString("SMainUIClientManageSection");
            this.SectionImage = ResourceHelper.Instance.GetPicture("icon_khgl.gif");
            this.SectionKey = "OutlookClientSection";
        }
        public override void InitlizeSectionControl()
        {
            base.InitlizeSectionControl();

            subject = new OutlookClientSubject();
            this.SectionControl = new ClientManageControl();
            // The subject must be created before this step, because the control receives this
            // instance and the section's ActiveView reads from the same one.
            SectionControl.Subject = subject;
        }


        public override OutLookViewbase ActiveView
        {
            get
            {
                if (subject != null)
                    return subject.ActiveView;
                return null;
            }
        }
    }
}

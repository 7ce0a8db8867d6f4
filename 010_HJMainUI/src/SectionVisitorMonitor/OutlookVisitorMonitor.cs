/*
 * Defines the visitor monitoring section of the Outlook-style sidebar. It pairs a
 * VisitorMonitorSubject with an OperatorListControl and supplies the section's image, caption and
 * key.
 */
using System.Data;
using System.Text;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using MsHtmHstInterop;
using HJControlLibrary.HJUserListC;
using MyTimer;
using HJMainUI.HJOutLook;
using Resource.CalmeVan;
using HJMainUI.Pattens.PersonalSetting;

namespace HJMainUI.SectionVisitorMonitor
{
	public class OutlookVisitorMonitor : OutLookSection
	{
		VisitorMonitorSubject subject;
		#region 成员变量

		public override OutLookViewbase ActiveView
		{
			// The active view comes from the subject created in the constructor.
			get{return subject.ActiveView;}
		}

		#endregion

		#region 构造函数

		public OutlookVisitorMonitor()
		{
			subject=new VisitorMonitorSubject();
			SectionControl=new SectionVisitorMonitor.OperatorListControl();
			// Assigning the subject lets the control keep its own typed reference to it.
			SectionControl.Subject=subject;
			SectionImage=HJCommon.Helper.ResourceHelper.Instance.GetPicture("icon_fkjk.gif");
			SectionCaption = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIVisitorMonitorSection");
			SectionKey  = "OutlookVisitorMonitor";
		}

		#endregion
	}
}

/*
 * Defines the system-settings navigation section, with its icon, localized caption and key
 * "OutlookSystemSetting". Its subject and section control are created in InitlizeSectionControl,
 * and the active view is read back through that subject.
 */
using HJMainUI.HJOutLook;
using System.Data;
using HJCommon.Helper;

namespace HJMainUI.SectionSystemSetting
{
	/// <summary>
	/// 系统设置
	/// </summary>
	public class OutlookSystemSetting : HJMainUI.HJOutLook.OutLookSection
	{
		#region 成员变量
		private SystemSettingSubject subject;
		#endregion
		#region 构造函数
		public OutlookSystemSetting()
		{
			this.SectionImage = ResourceHelper.Instance.GetPicture("icon_xtgl.gif");
			this.SectionCaption = ResourceHelper.Instance.GetString("SMainUISystemSettingSection");
			this.SectionKey = "OutlookSystemSetting";
		}
		#endregion
		#region 属性方法
		public override OutLookViewbase ActiveView
		{
			get
			{
				// subject is assigned only in InitlizeSectionControl, so reading this property
				// before that call dereferences null.
				return subject.ActiveView;
			}
		}
		public override void InitlizeSectionControl()
		{
			subject = new SystemSettingSubject();

			this.SectionControl = new SystemSettingControl();
			// The control and ActiveView share this one subject instance.
			this.SectionControl.Subject = subject;
		}
		#endregion

	}
}

/*
 * Switches the telephone section between its three views and holds the query details that the call
 * record view displays. The constructor creates each view once and makes itself their subject. A
 * setting change, whether made through CurrSetting or Execute, picks the matching view, records it
 * as active and asks MainUIManageCenter to show it.
 */
using System;
using System.Windows.Forms;
using HJMainUI.HJOutLook;

namespace HJMainUI.SectionTelphone
{
	/// <summary>
	/// TelphoneSubject 的摘要说明。
	/// </summary>
	public class TelphoneSubject : IOutLookSubject
	{
        private TelphoneForm frmTelphone;
        private TelOperatorForm operTelForm;
        private TelphoneRecordForm recordForm;

		public EnumVoipSetting CurrSetting
		{
			set
			{
				// The setter reacts only to a different value; Execute writes the field directly,
				// so it shows the view again even when the setting is unchanged.
				if(this.currSetting != value)
				{
					this.currSetting = value;
					this.OnSettingChanged();
				}
			}
		}
		private EnumVoipSetting currSetting = EnumVoipSetting.电话设置;

        private OutLookViewbase activeView;
		public OutLookViewbase ActiveView
		{
			get
			{
				if(this.activeView == null)
				{
					this.activeView = this.frmTelphone;
				}
				return this.activeView;
			}
		}


        /// <summary>
        /// These public fields are read by the call record form after a successful download to
        /// build its description label.
        /// </summary>
        public string QueryStartDate;
        public string QueryEndDate;
        public string QuerySubject;
		public TelphoneSubject()
		{
			this.frmTelphone = new TelphoneForm();
            this.frmTelphone.Subject = this;
            this.operTelForm = new TelOperatorForm();
            this.operTelForm.Subject = this;
            this.recordForm = new TelphoneRecordForm();      
            this.recordForm.Subject = this;
            this.activeView = frmTelphone;
		}
		private void OnSettingChanged()
		{
			if(this.currSetting == EnumVoipSetting.电话设置)
			{				
				this.ShowOutLookView(this.frmTelphone);
			}
            else if (this.currSetting == EnumVoipSetting.座席设置)
            {
                this.ShowOutLookView(this.operTelForm);
            }
            else if (this.currSetting == EnumVoipSetting.通话查询)
            {
                this.ShowOutLookView(this.recordForm);
            }

		}
		protected void ShowOutLookView(OutLookViewbase view)
		{
            this.activeView = view;
			MainUIManageCenter.Instance.ShowOutLookView(view);
		}

		public void Execute(string parm)
		{
			// Enum.Parse throws ArgumentException if parm names no member of EnumVoipSetting.
			this.currSetting = (EnumVoipSetting)Enum.Parse(typeof(EnumVoipSetting), parm);
			this.OnSettingChanged();
		}
	}
}

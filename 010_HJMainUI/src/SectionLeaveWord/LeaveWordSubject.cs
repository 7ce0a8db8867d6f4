/*
 * Backs the leave-word section of the outlook-style navigation. It lazily creates one FrmLeaveWord
 * wired back to itself and exposes it as the active view until ShowOutLookView swaps in another
 * view and forwards it to MainUIManageCenter. It also carries the target department code.
 */
using HJCommon.Helper;
using HJSystemParams;
using HJMainUI.HJOutLook;
using HJCommon;

namespace HJMainUI.SectionLeaveWord
{
    public class LeaveWordSubject : IOutLookSubject
    {
        private OutLookViewbase activeView;
        private FrmLeaveWord frmLeaveWord;

        private string departmentID;    //留言发送对象，'留言发送对象'字典类型('LeaveObject')对应的项目代码

        public FrmLeaveWord FrmLeaveWord
        {
            get
            {
                // Created on first access and cached, so every caller gets the same form; Subject
                // is set so the form can call back into this object.
                if (frmLeaveWord == null)
                {
                    frmLeaveWord = new FrmLeaveWord();
                    frmLeaveWord.Subject = this;
                }
                return frmLeaveWord;
            }
        }

        #region IOutLookSubject 成员

        public OutLookViewbase ActiveView
        {
            get
            {
                if (activeView == null)
                    activeView = this.FrmLeaveWord;
                return activeView;
            }
        }

        public string DepartmentID
        {
            get { return departmentID; }
            set { departmentID = value; }
        }

        /// <summary>
        /// Clears the filter on the shared LeaveWordData view whatever selectedEnum is, so all rows
        /// show again.
        /// </summary>
        public void OnMenuItemChanged(EnumLeaveWord selectedEnum)
        {
            LeaveWordData.Instance.Dv.RowFilter = "";
        }

        protected void ShowOutLookView(OutLookViewbase view)
        {
            activeView = view;
            MainUIManageCenter.Instance.ShowOutLookView(view);
        }

        public delegate void SelectedEnumChangedEventHandler(EnumLeaveWord selectedEnum);

        #endregion

    }
}

/*
 * Holds the views of the client-management section. The constructor creates one FrmClientList,
 * gives it a back-reference to this subject and makes it the active view. ActiveView falls back to
 * that list whenever the stored view is null, so it never returns null.
 */
using HJMainUI.HJOutLook;
using System.Windows.Forms;
using HJMainUI.HJControls;
using HJCommon.DataAccess;
using HJCommon;

namespace HJMainUI.SectionClientManage
{
    /// <summary>
    /// 客户管理事件类
    /// </summary>
    public class OutlookClientSubject:IOutLookSubject
    {
        private OutLookViewbase activeView;
        FrmClientList clientList = null;

        /// <summary>
        /// 构造器，新建各程序视图。
        /// </summary>
        public OutlookClientSubject()
        { 
            //新建视图
           clientList = new FrmClientList();
           clientList.Subject = this;
            activeView = clientList;        

        }

        public OutLookViewbase ActiveView
        {
            get 
            {
                if (activeView == null)
                {
                    activeView = clientList;
                }

                return activeView;
            }
        }

    }
}

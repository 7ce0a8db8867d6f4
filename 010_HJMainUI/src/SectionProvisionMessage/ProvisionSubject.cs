/*
 * Holds the three provision views (messages, pages, files), each with its own label controller,
 * and keeps the shared sidebar filter. Setting DataFilter raises DataFilterChanged for any
 * listeners. OnMenuChenged maps a menu code to a view, records it as the active view and asks
 * MainUIManageCenter to show it.
 */
using HJMainUI.HJOutLook;

namespace HJMainUI.SectionProvisionMessage
{
    /// <summary>
    /// 过滤条件改变(newFilter为空表示不过滤)
    /// </summary>
    public delegate void DataFilterChangedEventHandler(string newFilter);

    /// <summary>
    /// 预存信息主题：预存消息、预存网页、预存文件三个视图，以及左边栏的过滤条件
    /// </summary>
    public class ProvisionSubject : IOutLookSubject
    {
        private FrmProvisionMessageMain frmMessage;
        private FrmProvisionPageMain frmPage;
        private FrmProvisionFile frmFile;
        private OutLookViewbase activeView;

        //添加到outlook上的标签控制器
        public OutlookViewLabelController ProvisionMessageController;
        public OutlookViewLabelController ProvisionPageController;
        public OutlookViewLabelController ProvisionFileController;

        public event DataFilterChangedEventHandler DataFilterChanged;

        public ProvisionSubject()
        {
            ProvisionMessageController = new OutlookViewLabelController();
            ProvisionPageController = new OutlookViewLabelController();
            ProvisionFileController = new OutlookViewLabelController();

            frmMessage = new FrmProvisionMessageMain();
            frmMessage.Subject = this;
            frmMessage.ViewLabelController = ProvisionMessageController;

            frmPage = new FrmProvisionPageMain();
            frmPage.Subject = this;
            frmPage.ViewLabelController = ProvisionPageController;

            frmFile = new FrmProvisionFile();
            frmFile.Subject = this;
            frmFile.ViewLabelController = ProvisionFileController;

            // The message view is active until a menu choice changes it.
            activeView = frmMessage;
        }

        public OutLookViewbase ActiveView
        {
            get
            {
                // Falls back to the message view if activeView is ever null.
                if (activeView == null)
                    activeView = frmMessage;
                return activeView;
            }
        }

        private string dataFilter = "";
        /// <summary>
        /// 左边栏的过滤条件，改变时通知三个视图
        /// </summary>
        public string DataFilter
        {
            get { return dataFilter; }
            set
            {
                // The event fires on every assignment, even when the value has not changed.
                dataFilter = value;
                if (DataFilterChanged != null)
                    DataFilterChanged(value);
            }
        }

        /// <summary>
        /// 切换视图："0"预存消息，"1"预存网页，"2"预存文件
        /// </summary>
        public void OnMenuChenged(string menuCode)
        {
            // Any code other than "1" or "2", including "0" and null, shows the message view.
            switch (menuCode)
            {
                case "1":
                    ShowOutLookView(frmPage);
                    break;
                case "2":
                    ShowOutLookView(frmFile);
                    break;
                default:
                    ShowOutLookView(frmMessage);
                    break;
            }
        }

        protected void ShowOutLookView(OutLookViewbase view)
        {
            // activeView is updated before the view is shown, so ActiveView already returns the
            // new view while ShowOutLookView runs.
            activeView = view;
            MainUIManageCenter.Instance.ShowOutLookView(view);
        }
    }
}

/*
 * Plugs the chat record view into the outlook-style shell. The constructor builds one
 * FrmChatRecordMain, links it back to this subject and to a new label controller, and makes it the
 * active view. The subject also raises AfterDownloadRecordList through FunctionUtility when
 * handlers are attached.
 */
using HJMainUI.HJOutLook;
using HJControlLibrary;
using System.Windows.Forms;

namespace HJMainUI.SectionChatRecord
{
    /// <summary>
    /// 对话记录主题
    /// </summary>
    public class ChatRecordSubject : IOutLookSubject
    {
        public event AfterDownloadRecordListEventHandler AfterDownloadRecordList;

        OutLookViewbase activeView;

        public OutLookViewbase ActiveView
        {
            get
            {
                // Falls back to the main form when no view is set.
                if (activeView == null)
                    activeView = dialogMain;
                return activeView;
            }
        }

        FrmChatRecordMain dialogMain;
        public OutlookViewLabelController ChatRecordController;

        /// <summary>
        /// 构造 
        /// </summary>
        public ChatRecordSubject()
            : base()
        {
            ChatRecordController = new OutlookViewLabelController();//添加到ouylook上的标签控制器
            dialogMain = new FrmChatRecordMain();//临时会话主界面
            // Both links are set before the form becomes the active view, so it can already reach
            // this subject and the shared controller.
            dialogMain.Subject = this;
            dialogMain.ViewLabelController = this.ChatRecordController;
            activeView = dialogMain;
        }

        /// <summary>
        /// 下载会话记录列表事件
        /// </summary>
        public void OnAfterDownloadRecordList()
        {
            if (AfterDownloadRecordList != null)
                FunctionUtility.Instance.InvokeEvents(AfterDownloadRecordList);
        }
    }
}

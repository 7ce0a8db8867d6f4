/*
 * Links the visitor monitor's five action buttons to the visitor list popup menu and to a
 * right-click menu, and copies visitor grid rows to the clipboard. The form, grid, popup menu and
 * buttons are handed in through properties of one shared instance. Each button setter copies the
 * button's enabled state onto the matching popup item and subscribes to EnabledChanged, so later
 * changes keep both menus in step. Menu commands reach Clicked as caption text and become window
 * messages handed to the form. The right-click menu is rebuilt from an XML template on every read
 * of ContextMenu, leaving out the items whose buttons are disabled.
 */
using System;
using System.Text;
using HJMainUI.HJControls;
using Infragistics.Win.UltraWinGrid;
using HJMainUI.HJOutLook;
using System.Xml;
using Resource.CalmeVan;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;

namespace HJMainUI.SectionVisitorMonitor
{
    public class VisitorMonitorCenter
    {
        /// <summary>
        /// Win32 PostMessage import, which queues a message for a window handle without waiting for
        /// it to be handled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="PostMessage",CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
        private static VisitorMonitorCenter instance;
        
        /// <summary>
        /// Shared instance, created on first read; the property name is Instanc as written.
        /// </summary>
        public static VisitorMonitorCenter Instanc
        {
            get
            {
                if (instance == null)
                {
                    instance = new VisitorMonitorCenter();
                }
                return instance;
            }
        }
        /// <summary>
        /// Form that receives the messages built in Clicked; it has only a setter and must be
        /// assigned before any menu command arrives.
        /// </summary>
        FrmVisitorMonitorMain frm = null;

        private VisitorMonitorCenter()
        {
        }

        public FrmVisitorMonitorMain Frm
        {
            set { frm = value; }
        }

        /// <summary>
        /// The five action buttons; each button's Text is the key that matches it to popup menu
        /// captions and to MenuItem Key attributes in the context menu XML.
        /// </summary>
        HJBaseButton btnInitiative;
        HJBaseButton btnAcceptInvite;
        HJBaseButton btnRefuseRequest;
        HJBaseButton monitorChat;
        HJBaseButton lockVisiter;
        HJWorkStateComBox myState;
        /// <summary>
        /// Popup menu whose ButtonTool items mirror the buttons' enabled state; assign it before
        /// the buttons, because a button setter syncs its item at assignment only when this is
        /// already set.
        /// </summary>
        PopupMenuTool visitorListItem;
        /// <summary>
        /// Grid read by ClipCurrent and ClipAll; while it is null both methods do nothing.
        /// </summary>
        HJRichDataGrid dataGridVisitor;

        public HJRichDataGrid DataGridVisitor
        {
            get { return dataGridVisitor; }
            set { dataGridVisitor = value; }
        }

        public PopupMenuTool VisitorListItem
        {
            get
            {
                return visitorListItem;
            }
            set
            {
                visitorListItem = value;
            }
        }

        public HJWorkStateComBox MyState
        {
            get
            {
                return myState;
            }
            set
            {
                myState = value;
            }
        }

        public HJBaseButton LockVisiter
        {
            get { return lockVisiter; }
            // All five button setters run the same steps in this order: store the button, copy its
            // Enabled onto the popup item whose caption equals its Text, then subscribe to
            // EnabledChanged; each assignment adds its own subscription.
            set
            {
                lockVisiter = value; //封锁访客
                if (value != null)
                {
                    ChangeMenuState(value.Text,value);
                } 
                value.EnabledChanged += new EventHandler(HJBaseButton_EnabledChanged);
            }
        }

        public HJBaseButton MonitorChat
        {
            get { return monitorChat; }
            set
            {
                monitorChat = value;  //监控对话
                if (value != null)
                {
                    ChangeMenuState(value.Text, value);
                } 
                value.EnabledChanged += new EventHandler(HJBaseButton_EnabledChanged);
            }
        }

        public HJBaseButton BtnRefuseRequest
        {
            get { return btnRefuseRequest; }
            set
            {
                btnRefuseRequest = value;
                if (value != null)
                {
                    ChangeMenuState(value.Text, value);
                }
                value.EnabledChanged += new EventHandler(HJBaseButton_EnabledChanged);
            }
        }

        public HJBaseButton BtnInitiative
        {
            get { return btnInitiative; }
            set
            {
                btnInitiative = value; //主动邀请
                if (value != null)
                {
                    
                    ChangeMenuState(value.Text, value);
                }
                value.EnabledChanged += new EventHandler(HJBaseButton_EnabledChanged); 
            }
        }

        public HJBaseButton BtnAcceptInvite
        {
            get { return btnAcceptInvite; }
            set
            {
                btnAcceptInvite = value;  //接受请求
                if (value != null)
                {
                    ChangeMenuState(value.Text, value);
                }
                value.EnabledChanged += new EventHandler(HJBaseButton_EnabledChanged);
            }
        }

        UltraToolbarsManager contextMenu;
        /// <summary>
        /// Every read rebuilds the menu through CreateContextMenu and replaces the stored manager,
        /// so the result matches the buttons' current Enabled state; a value assigned here lasts
        /// only until the next read.
        /// </summary>
        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ContextMenu
        {
            get
            {
                CreateContextMenu();
                return contextMenu;
            }
            set { contextMenu = value; }
        }

        /// <summary>
        /// Used only for the fallback message that Clicked sends when the caption matches none of
        /// the five actions.
        /// </summary>
        private const int BMCLICK = 245; //按钮单击消息
        /// <summary>
        /// 关联菜单按钮事件
        /// </summary>
        /// <param name="parm"></param>
        public void Clicked(string parm)
        {
            // Fallback built before the switch: an unknown caption keeps the click message on the
            // invite button's handle, so btnInitiative must be assigned even when another case is
            // chosen.
            Message m = Message.Create(btnInitiative.Handle, BMCLICK, new IntPtr(0), new IntPtr(0));
            // Each known caption picks its own button handle and a distinct message number, 1200
            // through 1204 in the order of the cases.
            switch (parm)
            {
                case "主动邀请":
                    m = Message.Create(btnInitiative.Handle, 1200, new IntPtr(0), new IntPtr(0));
                    break;
                case "接受请求":
                    m = Message.Create(btnAcceptInvite.Handle, 1201, new IntPtr(0), new IntPtr(0));
                    break;
                case "拒绝请求":
                    m = Message.Create(btnRefuseRequest.Handle, 1202, new IntPtr(0), new IntPtr(0));
                    break;
                case "监控对话":
                    m = Message.Create(monitorChat.Handle, 1203, new IntPtr(0), new IntPtr(0));
                    break;
                case "封锁访客":
                    m = Message.Create(lockVisiter.Handle, 1204, new IntPtr(0), new IntPtr(0));
                    break;
                default:
                    break;
            }
            frm.PostCommand(m);
        }

        /// <summary>
        /// Finds the first ButtonTool whose trimmed caption equals menuText and gives it the
        /// button's Enabled; menuText itself is compared untrimmed, and nothing changes when the
        /// popup menu is unset or no caption matches.
        /// </summary>
        private void ChangeMenuState(string menuText, HJBaseButton HJBaseButton)
        {
            if (visitorListItem != null)
            {
                for (int i = 0; i < visitorListItem.Tools.Count; i++)
                {
                    if (visitorListItem.Tools[i] is ButtonTool)
                    {
                        ButtonTool btn = visitorListItem.Tools[i] as ButtonTool;
                        if (btn.SharedProps.Caption.Trim().Equals(menuText))
                        {
                            btn.SharedProps.Enabled = HJBaseButton.Enabled;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every registered button: resyncs its popup item and, once a right-click menu
        /// has been built, updates that menu as well.
        /// </summary>
        void HJBaseButton_EnabledChanged(object sender, EventArgs e)
        {
            HJBaseButton HJBaseButton = sender as HJBaseButton;
            ChangeMenuState(HJBaseButton.Text, HJBaseButton);

            if (contextMenu != null)
                ChangeContextMenu(HJBaseButton);
        }

        /// <summary>
        /// 创建右键菜单
        /// </summary>
        private void CreateContextMenu()
        {
            // Items in the template are found by a MenuItem Key equal to the button's trimmed
            // text.
            XmlDocument dcVMMenu = HJResourceManager.Instance.GetXmlDocument("VisitorMonitorContextMenu.xml");
            XmlNode node = null;
            // nodeMenu is the root menu node that disabled items are removed from;
            // XmlNode.RemoveChild accepts only a direct child, while the // query matches anywhere
            // in the document.
            XmlNode nodeMenu = node = dcVMMenu.SelectSingleNode(string.Format("//MenuItem[@Key='{0}']","VisitorMonitorContextMenu"));
            // All five button fields are read here, so every button must be assigned before the
            // menu is first built.
            if (!btnInitiative.Enabled)
            {
                node = dcVMMenu.SelectSingleNode(string.Format("//MenuItem[@Key='{0}']", BtnInitiative.Text.Trim()));
                if (node != null)
                    nodeMenu.RemoveChild(node);
            }
            if (!btnAcceptInvite.Enabled)
            {
                node = dcVMMenu.SelectSingleNode(string.Format("//MenuItem[@Key='{0}']", btnAcceptInvite.Text.Trim()));
                if (node != null)
                    nodeMenu.RemoveChild(node);
            }
            if (!btnRefuseRequest.Enabled)
            {
                node = dcVMMenu.SelectSingleNode(string.Format("//MenuItem[@Key='{0}']", btnRefuseRequest.Text.Trim()));
                if (node != null)
                    nodeMenu.RemoveChild(node);
            }
            if (!monitorChat.Enabled)
            {
                node = dcVMMenu.SelectSingleNode(string.Format("//MenuItem[@Key='{0}']", monitorChat.Text.Trim()));
                if (node != null)
                    nodeMenu.RemoveChild(node);
            }
            if (!lockVisiter.Enabled)
            {
                node = dcVMMenu.SelectSingleNode(string.Format("//MenuItem[@Key='{0}']", lockVisiter.Text.Trim()));
                if (node != null)
                    nodeMenu.RemoveChild(node);
            }
            // When the removals leave exactly three children, the entry keyed Spliter is removed
            // as well.
            if (nodeMenu.ChildNodes.Count == 3)
            {
                node = dcVMMenu.SelectSingleNode(string.Format("//MenuItem[@Key='{0}']", "Spliter"));
                if (node != null)
                    nodeMenu.RemoveChild(node);
            }
            // The trimmed XML is turned into tools on a fresh toolbar and a fresh manager; the
            // previous manager in contextMenu is replaced, not updated.
            HJMenuService hjMenuService = new HJMenuService();
            hjMenuService.XmlDc = dcVMMenu;
            Infragistics.Win.UltraWinToolbars.UltraToolbar tl = new Infragistics.Win.UltraWinToolbars.UltraToolbar("VisitorMonitorContextMenu");
            contextMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager();
            contextMenu.Toolbars.Add(tl);
            hjMenuService.CreateMainMenu(tl, contextMenu);
            hjMenuService.SetSpliter(tl);
            // Styles come from the main form's toolbar manager, so
            // MainUIManageCenter.Instance.MainForm must exist before the first build.
            SetToolBarManagerStyle(contextMenu, MainUIManageCenter.Instance.MainForm.UltraToolbarsManager1);
        }

        /// <summary>
        /// 设置菜单样式
        /// </summary>
        /// <param name="newToolBarManager"></param>
        /// <param name="oldToolBarManager"></param>
        private void SetToolBarManagerStyle(UltraToolbarsManager newToolBarManager, UltraToolbarsManager oldToolBarManager)
        {
            // Copies the overall appearance and five menu appearance settings from the old manager
            // onto the new one; the old manager is not changed.
            newToolBarManager.Appearance = oldToolBarManager.Appearance;
            newToolBarManager.MenuSettings.Appearance = oldToolBarManager.MenuSettings.Appearance;
            newToolBarManager.MenuSettings.IconAreaAppearance = oldToolBarManager.MenuSettings.IconAreaAppearance;
            newToolBarManager.MenuSettings.HotTrackAppearance = oldToolBarManager.MenuSettings.HotTrackAppearance;
            newToolBarManager.MenuSettings.ToolAppearance = oldToolBarManager.MenuSettings.ToolAppearance;
            newToolBarManager.MenuSettings.SideStripAppearance = oldToolBarManager.MenuSettings.SideStripAppearance;
        }

        /// <summary>
        /// Updates an already built right-click menu after one button's Enabled changed.
        /// </summary>
        private void ChangeContextMenu(HJBaseButton HJBaseButton)
        {
            bool isExist = false;
            if (contextMenu != null)
            {
                if (contextMenu.Visible)
                {
                    // Scans from the end so RemoveAt does not shift tools not yet visited; the
                    // first ButtonTool whose trimmed caption equals the button's text counts as
                    // present and is removed when the button is now disabled.
                    for (int i = contextMenu.Tools.Count - 1; i >= 0; i--)
                    {
                        if (contextMenu.Tools[i] is ButtonTool)
                        {
                            if (HJBaseButton.Text.Equals(contextMenu.Tools[i].SharedProps.Caption.Trim()))
                            {
                                isExist = true;
                                if (!HJBaseButton.Enabled)
                                    contextMenu.Tools.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }

            // A newly enabled button without an item, or any enabled button while the menu is
            // hidden, rebuilds the whole menu from the template, which then holds every enabled
            // button.
            if (!isExist && HJBaseButton.Enabled)
                CreateContextMenu();

            // If exactly three tools remain afterwards, the last ButtonTool found scanning from
            // the end is removed.
            if (contextMenu.Tools.Count == 3)
            {
                for (int i = contextMenu.Tools.Count - 1; i >= 0; i--)
                {
                    if (contextMenu.Tools[i] is ButtonTool)
                    {
                        contextMenu.Tools.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 复制当前行
        /// </summary>
        public void ClipCurrent()
        {
            // Copies only the active row; no grid or no active row leaves the clipboard untouched.
            if (dataGridVisitor != null && dataGridVisitor.ActiveRow != null)
            {
                string strText = FormatClipText(dataGridVisitor.ActiveRow);
                // The clipboard is first set to an empty string, then to the text; false means the
                // data is not kept on the clipboard after the application exits.
                Clipboard.SetDataObject("", false);
                Clipboard.SetDataObject(strText, false);
            }
        }

        /// <summary>
        /// 复制所有行
        /// </summary>
        public void ClipAll()
        {
            // Rows are joined by a bare carriage return with none after the last row, so rows R0
            // and R1 give R0, carriage return, R1.
            if (dataGridVisitor != null && dataGridVisitor.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dataGridVisitor.Rows.Count; i++)
                {
                    if (i > dataGridVisitor.Rows.Count - 1)
                    {
                        break;
                    }
                    sb.Append(FormatClipText(dataGridVisitor.Rows[i]));
                    if (i < dataGridVisitor.Rows.Count - 1)
                        sb.Append("\r");
                }
                Clipboard.SetDataObject("", false);
                Clipboard.SetDataObject(sb.ToString(), false);
            }
        }

        /// <summary>
        /// Joins visible cell values with tabs in cell order; the tab is left out only after the
        /// row's last cell, so with cells A and B visible and C hidden the text is A, tab, B, tab.
        /// </summary>
        private string FormatClipText(UltraGridRow row)
        {
            StringBuilder sb = new StringBuilder();
            for (int j = 0; j < row.Cells.Count; j++)
            {
                if (!row.Cells[j].Column.Hidden)
                {
                    sb.Append(row.Cells[j].Value.ToString());
                    if (j < row.Cells.Count - 1)
                        sb.Append("\t");
                }
            }
            return sb.ToString();
        }

    }
}

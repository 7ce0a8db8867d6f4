/*
 * Keeps a single shared MainUIManageCenter, created on first access to Instance, through which
 * other code reaches the main form, the two state menu items and a start time. MainForm must be
 * assigned before ShowOutLookView does anything; the method then moves a view into the form's main
 * panel and copies its caption to the top header. OnOperatorChanged lets any code that edits
 * operators raise OperatorChanged for subscribers such as the operator list.
 */
using System;
using HJMainUI.HJControls;
using HJMainUI.HJOutLook;
using HJCommon.DataAccess;

namespace HJMainUI
{
    /// <summary>
    /// 主界面管理中心：保存主窗体和状态菜单，切换主窗体中显示的视图，转发客服变更通知
    /// </summary>
    public class MainUIManageCenter
    {
        private static MainUIManageCenter instance;

        private HJMainForm mainForm;
        private HJTopMenuItem stateMenuItem;
        private HJTopMenuItem bottomStateMenuItem;
        /// <summary>
        /// Set when the single instance is built, at the first Instance access, unless BeginDate is
        /// assigned later.
        /// </summary>
        private DateTime beginDate = DateTime.Now;

        /// <summary>
        /// 客服增加、删除、修改后通知客服列表
        /// </summary>
        public event OperatorChangedEventHandler OperatorChanged;

        public static MainUIManageCenter Instance
        {
            get
            {
                // Created on first use; every caller afterwards gets the same object.
                if (instance == null)
                    instance = new MainUIManageCenter();
                return instance;
            }
        }

        /// <summary>
        /// The private constructor makes Instance the only way to obtain the object.
        /// </summary>
        private MainUIManageCenter()
        {
        }

        /// <summary>
        /// 主窗体
        /// </summary>
        public HJMainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }

        /// <summary>
        /// 主菜单中的“我的状态”菜单
        /// </summary>
        public HJTopMenuItem StateMenuItem
        {
            get { return stateMenuItem; }
            set { stateMenuItem = value; }
        }

        /// <summary>
        /// 底部的状态菜单
        /// </summary>
        public HJTopMenuItem BottomStateMenuItem
        {
            get { return bottomStateMenuItem; }
            set { bottomStateMenuItem = value; }
        }

        /// <summary>
        /// 计时的开始时间
        /// </summary>
        public DateTime BeginDate
        {
            get { return beginDate; }
            set { beginDate = value; }
        }

        /// <summary>
        /// 在主窗体的工作区显示视图
        /// </summary>
        public void ShowOutLookView(OutLookViewbase view)
        {
            // Calls made before MainForm is assigned, or with a null view, are silently ignored.
            if (view == null || mainForm == null)
                return;
            view.SetParent(mainForm.MainPanel);
            // The header is updated only when the form has a TopCaption. The view is still placed
            // either way.
            if (mainForm.TopCaption != null)
                mainForm.TopCaption.HeaderText = view.Caption;
        }

        /// <summary>
        /// 引发客服变更事件
        /// </summary>
        public void OnOperatorChanged(DataSetOperator.OperatorRow operRow, EnumOperatorChangedType changedType)
        {
            // With no subscribers nothing is raised.
            if (OperatorChanged != null)
                FunctionUtility.Instance.InvokeEvents(OperatorChanged, operRow, changedType);
        }
    }

    /// <summary>
    /// 客服变更的类型(新增与添加相同)
    /// </summary>
    public enum EnumOperatorChangedType
    {
        添加,
        删除,
        修改,
        /// <summary>
        /// 新增 shares value 0 with 添加, so the two compare equal and a switch cannot list them as
        /// separate cases.
        /// </summary>
        新增 = 添加
    }

    /// <summary>
    /// 客服变更
    /// </summary>
    public delegate void OperatorChangedEventHandler(DataSetOperator.OperatorRow operRow, EnumOperatorChangedType changedType);
}

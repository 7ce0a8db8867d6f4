/*
 * Central helper, used as a lazily created singleton, that applies feature permissions and acts on
 * all input controls under a container. Permissions come from the comma, semicolon or bar
 * separated list in HJSession.FunctionParm, and ChangeControlState can only switch a control off
 * when its feature is missing, never back on. The container methods all walk the control tree
 * depth-first in Controls order, acting on each IHJBaseControl and recursing into any control with
 * children, so nested panels are included.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using HJCommon;
using HJMainUI.HJControls;

namespace HJMainUI.CommonClass
{
    /// <summary>
    /// 控件的哪一个状态受功能权限控制
    /// </summary>
    public enum ControlStateEnum
    {
        Enabled,
        Visible
    }

    /// <summary>
    /// 控件命令中心：按功能权限设置控件状态，并对容器中的系统输入控件(IHJBaseControl)统一复位、只读、取值和检查
    /// </summary>
    public class ControlCommandCenter
    {
        private static ControlCommandCenter instance;

        public static ControlCommandCenter Instance
        {
            get
            {
                if (instance == null)
                    instance = new ControlCommandCenter();
                return instance;
            }
        }

        private ControlCommandCenter()
        {
        }

        #region 功能权限

        /// <summary>
        /// 当前版本是否有指定编号的功能。
        /// 功能编号列表是服务器(9022)下发的以逗号分隔的编号，保存在HJSession.FunctionParm中
        /// </summary>
        /// <param name="functionId">功能编号</param>
        /// <returns>有该功能返回true</returns>
        public bool SetFunctionPopedom(int functionId)
        {
            // The list is read on every call, so a change to FunctionParm takes effect on the next
            // check.
            string functions = HJSession.Instance.FunctionParm;
            if (functions == null || functions.Trim() == "")
                return false;
            string id = functionId.ToString();
            // Items are trimmed and compared as text, so for "101, 205;7" the id 205 matches while
            // 20 does not.
            foreach (string item in functions.Split(new char[] { ',', ';', '|' }))
            {
                if (item.Trim() == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 没有指定功能的权限时，把控件的相应状态(可用或可见)设为false；有权限时控件状态不变
        /// </summary>
        /// <param name="control">控件(Control、UltraTab、菜单项等带Enabled/Visible属性的对象)</param>
        /// <param name="state">受控制的状态</param>
        /// <param name="functionId">功能编号</param>
        public void ChangeControlState(object control, ControlStateEnum state, int functionId)
        {
            // Nothing happens for a null object or when the feature is present; this method only
            // ever sets a state to false.
            if (control == null || SetFunctionPopedom(functionId))
                return;

            Control ctrl = control as Control;
            if (ctrl != null)
            {
                if (state == ControlStateEnum.Enabled)
                    ctrl.Enabled = false;
                else
                    ctrl.Visible = false;
                return;
            }
            // Other objects are handled by reflection: a writable bool property named Enabled or
            // Visible, per the enum name, is set to false, and objects without one are left
            // unchanged.
            PropertyInfo property = control.GetType().GetProperty(state.ToString(), typeof(bool));
            if (property != null && property.CanWrite)
                property.SetValue(control, false, null);
        }

        #endregion

        #region 容器中输入控件的操作

        /// <summary>
        /// 复位容器中所有系统输入控件的文本
        /// </summary>
        public void ResetText(Control container)
        {
            foreach (Control c in container.Controls)
            {
                // Labels are reset only when bound to a column, so fixed caption labels keep their
                // text.
                if (c is IHJBaseControl && !(c is HJLabel && string.IsNullOrEmpty(((HJLabel)c).ColumnName)))
                    ((IHJBaseControl)c).Reset();
                if (c.HasChildren)
                    ResetText(c);
            }
        }

        /// <summary>
        /// 设置容器中所有系统输入控件的只读状态
        /// </summary>
        public void SetReadOnly(Control container, bool flag)
        {
            foreach (Control c in container.Controls)
            {
                if (c is IHJBaseControl)
                    ((IHJBaseControl)c).SetReadOnly(flag);
                if (c.HasChildren)
                    SetReadOnly(c, flag);
            }
        }

        /// <summary>
        /// 把数据行中的值填入容器中按字段名(ColumnName)绑定的系统输入控件
        /// </summary>
        public void Retrieve(Control container, DataRow row)
        {
            if (row == null)
                return;
            foreach (Control c in container.Controls)
            {
                IHJBaseControl baseControl = c as IHJBaseControl;
                // Only controls bound to a column that exists in the row's table are filled; a
                // DBNull value becomes an empty string.
                if (baseControl != null && baseControl.ColumnName != null && baseControl.ColumnName != ""
                    && row.Table.Columns.Contains(baseControl.ColumnName))
                {
                    baseControl.ControlText = row.IsNull(baseControl.ColumnName) ? "" : row[baseControl.ColumnName].ToString();
                }
                if (c.HasChildren)
                    Retrieve(c, row);
            }
        }

        /// <summary>
        /// 容器中的系统输入控件是否含有特殊字符，有则在该控件上提示并返回true
        /// </summary>
        public bool HasSpecialChar(Control container)
        {
            foreach (Control c in container.Controls)
            {
                IHJBaseControl baseControl = c as IHJBaseControl;
                // Disabled controls and labels are not checked; a false result from CheckSpecilize
                // counts as bad text.
                if (baseControl != null && c.Enabled && !(c is HJLabel)
                    && !FunctionUtility.Instance.CheckSpecilize(baseControl.ControlText))
                {
                    // Text boxes show the message on themselves; other controls fall back to a
                    // message box.
                    HJTextBox textBox = c as HJTextBox;
                    if (textBox != null)
                        textBox.ShowErrorMessage(FunctionUtility.Instance.GetSpecilizeMsgError());
                    else
                        HJCommon.Helper.MsgBoxHelper.ShowErrorMessage(FunctionUtility.Instance.GetSpecilizeMsgError());
                    // The search stops at the first offending control, which gets focus, and true
                    // is passed back up through every recursive level.
                    c.Focus();
                    return true;
                }
                if (c.HasChildren && HasSpecialChar(c))
                    return true;
            }
            return false;
        }

        #endregion
    }
}

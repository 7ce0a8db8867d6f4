/*
 * Tracks edits in a form by walking the container tree: RegisterEvent subscribes one handler to
 * every input control so CheckedValueChanged fires on any change, while CheckedIsChanged compares
 * each control's current text with its stored old value. Both recurse into any child that has
 * children, so nested panels and group boxes are covered.
 */
using System;
using System.Windows.Forms;
using HJMainUI.HJControls;

namespace HJMainUI.CommonClass
{
    /// <summary>
    /// 检查容器中的系统输入控件的值是否被修改(与控件初始值ControlOldValue比较)
    /// </summary>
    public class CheckedControlValue
    {
        /// <summary>
        /// 容器中任一输入控件的值改变时引发
        /// </summary>
        public event ValueChangedEventHandler CheckedValueChanged;

        public CheckedControlValue()
        {
        }

        /// <summary>
        /// 注册容器中所有输入控件的值改变事件
        /// </summary>
        public void RegisterEvent(Control container)
        {
            foreach (Control c in container.Controls)
            {
                if (c is IHJBaseControl)
                {
                    // TextChanged is hooked for every input control, and check boxes and radio
                    // buttons also get CheckedChanged. Each call adds another subscription, so
                    // registering the same container twice raises the event twice per change.
                    c.TextChanged += new EventHandler(Control_ValueChanged);
                    if (c is CheckBox)
                        ((CheckBox)c).CheckedChanged += new EventHandler(Control_ValueChanged);
                    else if (c is RadioButton)
                        ((RadioButton)c).CheckedChanged += new EventHandler(Control_ValueChanged);
                }
                if (c.HasChildren)
                    RegisterEvent(c);
            }
        }

        /// <summary>
        /// 容器中是否有输入控件的值与初始值不同
        /// </summary>
        /// <param name="container">容器</param>
        /// <param name="isChanged">有修改时设为true</param>
        public void CheckedIsChanged(Control container, ref bool isChanged)
        {
            foreach (Control c in container.Controls)
            {
                // The ref flag lets recursive calls stop the outer loops too; if it is already
                // true on entry, nothing is checked.
                if (isChanged)
                    return;
                IHJBaseControl baseControl = c as IHJBaseControl;
                if (baseControl != null && !(c is HJLabel))
                {
                    // Null and empty are treated alike, so a null old value with empty text does
                    // not count as a change.
                    string oldValue = baseControl.ControlOldValue == null ? "" : baseControl.ControlOldValue;
                    string newValue = baseControl.ControlText == null ? "" : baseControl.ControlText;
                    if (oldValue != newValue)
                    {
                        isChanged = true;
                        return;
                    }
                }
                if (c.HasChildren)
                    CheckedIsChanged(c, ref isChanged);
            }
        }

        private void Control_ValueChanged(object sender, EventArgs e)
        {
            if (CheckedValueChanged != null)
                CheckedValueChanged(sender);
        }
    }
}

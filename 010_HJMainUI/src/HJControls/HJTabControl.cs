/*
 * Extends the Infragistics tab control with a designer-visible flag, DefaultProperty, which the
 * shown code only stores and returns.
 */
using System.Windows;
using System.Windows.Forms;
using HJControlLibrary.MyTabControl;

namespace HJMainUI.HJControls
{
    public class HJTabControl : Infragistics.Win.UltraWinTabControl.UltraTabControl
    {
        /// <summary>
        /// Starts true, so a new control reports default properties until the flag is set.
        /// </summary>
        private bool _defaultProperty = true;

        /// <summary>
        /// 是否使用默认属性
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("是否使用默认属性")]
        public bool DefaultProperty
        {
            get { return this._defaultProperty; }
            set { this._defaultProperty = value; }
        }
    }
}

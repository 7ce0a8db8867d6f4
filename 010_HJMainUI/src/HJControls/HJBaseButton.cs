/*
 * A base button over Infragistics UltraButton that applies theme colors from
 * SystemThemes.ButtonStyle to the normal, hot-track and pressed appearances when the control is
 * first created. The DefaultProperty flag lets an instance opt out, as long as it is set to false
 * before creation. ControlContainer only stores a container reference; nothing in the shown code
 * reads it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using ThemeButtonStyle = HJMainUI.SystemThemes.ButtonStyle;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 系统按钮的基类，使用系统主题(SystemThemes.ButtonStyle)的颜色
    /// </summary>
    public class HJBaseButton : Infragistics.Win.Misc.UltraButton
    {
        /// <summary>
        /// The default is true, so every button is themed unless it opts out.
        /// </summary>
        private bool _defaultProperty = true;
        private Control _controlContainer = null;

        public HJBaseButton()
        {
        }

        /// <summary>
        /// 指定按钮文字的构造函数
        /// </summary>
        public HJBaseButton(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// 是否使用默认属性 当为false时 不设置按钮的主题样式
        /// </summary>
        [Browsable(true), Description("是否使用默认属性")]
        public bool DefaultProperty
        {
            get { return this._defaultProperty; }
            // Changing this after the control has been created has no effect, because the theme is
            // applied only in OnCreateControl. Setting it to false afterwards does not restore
            // colors already applied.
            set { this._defaultProperty = value; }
        }

        /// <summary>
        /// 按钮所属的容器控件
        /// </summary>
        [Browsable(true)]
        public Control ControlContainer
        {
            get { return this._controlContainer; }
            set { this._controlContainer = value; }
        }

        protected override void OnCreateControl()
        {
            // OnCreateControl runs once when the control is first created, usually after designer
            // properties are set. A themed button therefore overwrites any border, back-color and
            // style values given to these appearances earlier.
            if (_defaultProperty)
            {
                this.Appearance.BorderColor = ThemeButtonStyle.NORMALBORDERCOLOR;
                this.Appearance.BorderColor3DBase = ThemeButtonStyle.NORMALBORDERCOLOR3DBASE;
                this.Appearance.BackColor = ThemeButtonStyle.NORMALBACKCOLOR;
                this.Appearance.BackColor2 = ThemeButtonStyle.NORMALBACKCOLOR2;
                this.Appearance.BackColorAlpha = ThemeButtonStyle.BACKCOLORALPHA;
                this.Appearance.TextVAlign = ThemeButtonStyle.TEXTVALIGN;
                this.HotTrackAppearance.BorderColor = ThemeButtonStyle.HOTBORDERCOLOR;
                this.HotTrackAppearance.BorderColor3DBase = ThemeButtonStyle.HOTBORDERCOLOR3DBASE;
                this.HotTrackAppearance.BackColor = ThemeButtonStyle.HOTBACKCOLOR;
                this.HotTrackAppearance.BackColor2 = ThemeButtonStyle.HOTBACKCOLOR2;
                this.PressedAppearance.BorderColor = ThemeButtonStyle.PRESSBORDERCOLOR;
                this.PressedAppearance.BorderColor3DBase = ThemeButtonStyle.PRESSBORDERCOLOR3DBASE;
                this.PressedAppearance.BackColor = ThemeButtonStyle.PRESSBACKCOLOR;
                this.PressedAppearance.BackColor2 = ThemeButtonStyle.PRESSBACKCOLOR2;
                this.ButtonStyle = ThemeButtonStyle.BUTTONSTYLE;
            }
            // The base call comes last, so the themed appearance is already in place when base
            // creation and its CreateControl handlers run.
            base.OnCreateControl();
        }
    }
}

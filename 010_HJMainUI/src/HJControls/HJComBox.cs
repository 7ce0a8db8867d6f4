/*
 * An UltraComboEditor that remembers the text last assigned through ControlText and raises its own
 * CurrentValueChanged event after every selection change. If DefaultProperty is true when the
 * control is created, OnCreateControl replaces its appearances and drop-down style with values
 * from SystemThemes.ComBoxStyle. DataType and ColumnName are only stored here, for other code to
 * read.
 */
using System;
using System.ComponentModel;
using HJMainUI.CommonClass;

namespace HJMainUI.HJControls
{
    public class HJComBox : Infragistics.Win.UltraWinEditors.UltraComboEditor, IHJBaseControl
    {
        #region
        private string _columnName;
        #endregion
        #region
        /// <summary>
        /// This flag is read only in OnCreateControl, so changing it after the control has been
        /// created does not change its look.
        /// </summary>
        [Description("是否使用默认属性"), Browsable(true)]
        public bool DefaultProperty {
            get { return _defaultProperty; }
            set { _defaultProperty = value; }
        }
        #endregion
        private System.ComponentModel.Container components = null;
        private bool _defaultProperty = true;
        private HJDataType _dataType = HJDataType.String;
        private string _controlOldValue = "";
        public HJComBox()
        {
            InitializeComponent();
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // OnCreateControl runs after designer properties are assigned, so when the flag is
            // true these theme values override any appearance, drop-down style, FlatMode or
            // SupportThemes set in the designer.
            if (this._defaultProperty) {
                Infragistics.Win.Appearance Apperance_Base = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
                Apperance_Base.BackColor = HJMainUI.SystemThemes.ComBoxStyle.NORMALBACKCOLOR;
                Apperance_Base.BorderColor = HJMainUI.SystemThemes.ComBoxStyle.NORMALBORDERCOLOR;
                Apperance_Base.BorderColor3DBase = HJMainUI.SystemThemes.ComBoxStyle.NORMALBORDER3DBASECOLOR;
                this.Appearance = Apperance_Base;

                appearance11.BackColor = HJMainUI.SystemThemes.ComBoxStyle.BUTTONBACKCOLOR;
                appearance11.BackColor2 = HJMainUI.SystemThemes.ComBoxStyle.BUTTONBACKCOLOR2;
                appearance11.BackGradientStyle = HJMainUI.SystemThemes.ComBoxStyle.BUTTONBACKGRADIENTSTYLE;
                this.ButtonAppearance = appearance11;
                // The DropDown style lets the user type text as well as pick an item.
                this.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;

                this.FlatMode = false;

                appearance12.BackColor = HJMainUI.SystemThemes.ComBoxStyle.ITEMBACKCOLOR;
                appearance12.BackColor2 = HJMainUI.SystemThemes.ComBoxStyle.ITEMBACKCOLOR2;
                appearance12.BackGradientStyle = HJMainUI.SystemThemes.ComBoxStyle.ITEMBACKGRADIENTSTYLE;
                this.ItemAppearance = appearance12;

                this.SupportThemes = true;
            }

        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        [Browsable(true)]
        public HJDataType DataType {
            get { return _dataType; }
            set { _dataType = value; }
        }
        [Browsable(true)]
        public string ColumnName {
            get { return _columnName; }
            set { _columnName = value; }
        }
        public void Reset() {
            // ResetText clears the displayed text only; _controlOldValue keeps the last value set
            // through ControlText.
            this.ResetText();
        }
        public void SetReadOnly(bool flag) {
            this.ReadOnly = flag;
        }
        [Browsable(true)]
        public string ControlText {
            get {
                // A null Text is reported as "", so callers can compare it without a null check.
                return (this.Text == null ? "" : this.Text.ToString());
            }
            set {
                this.Text = value;
                // Only assignments through ControlText update the old value; typing or selecting
                // does not. Comparing ControlOldValue with ControlText therefore shows whether the
                // text changed since the last programmatic set.
                _controlOldValue = value;
            }
        }

        private ValueChangedEventHandler _currentValueChanged;
        public event ValueChangedEventHandler CurrentValueChanged {
            add {
                // Adding and removing subscribers lock on the control, so concurrent subscription
                // changes do not lose handlers.
                lock (this) {
                    _currentValueChanged += value;
                }
            }
            remove {
                lock (this) {
                    _currentValueChanged -= value;
                }
            }
        }
        protected override void OnSelectionChanged(object sender, EventArgs args) {
            base.OnSelectionChanged(sender, (EventArgs)args);
            // The event is raised after the base handler, with the combo itself as the only
            // argument, and is skipped when there are no subscribers.
            if (_currentValueChanged != null)
                _currentValueChanged(this);
        }
        public string ControlOldValue {
            get { return _controlOldValue; }
        }
    }
}

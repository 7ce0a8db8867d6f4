/*
 * Text editor that adds optional validation, theme styling and data-binding metadata. Each text
 * change runs the empty check, which shows or clears an ErrorProvider icon, and the
 * special-character check, which wipes input containing a forbidden character; each runs only when
 * its flag is set. OnCreateControl applies TextBoxStyle theme values unless DefaultProperty is
 * false, and ControlText records the value it loads as ControlOldValue. CurrentValueChanged
 * notifies listeners on value and text changes.
 */
using System;
using System.ComponentModel;//Description属性所需
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using HJMainUI.SystemThemes;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// 质监平台绘制输入框(文本框)控件
	/// </summary>
	public class HJTextBox : Infragistics.Win.UltraWinEditors.UltraTextEditor, IHJBaseControl
	{
		#region 变量声明
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created on first use by CheckIsNullEmpty or ShowErrorMessage, so it stays null until a
        /// check or a message is needed.
        /// </summary>
        private ErrorProvider _errorProvider = null;
		/// <summary>
		/// 是否检查文本输入框是否为空
		/// </summary>
		private Boolean _isCheckingEmpty = false;
		/// <summary>
		/// 是否检查特殊字符
		/// </summary>
		private Boolean _checkSpecialChar = false;
		/// <summary>
		/// 出错信息
		/// </summary>
		private string _emptyErrMessage = HJCommon.Helper.ResourceHelper.Instance.GetString("NotAllowNull");


        /// <summary>
        /// 是否使用默认属性设置
        /// </summary>
        private bool _defaultProperty = true;

        /// <summary>
        /// Characters rejected by CheckIsSpecialChar; holds both the ASCII and the full-width angle
        /// brackets.
        /// </summary>
        private const string UNLAWFUL = "$;<>＜＞\\~^&";

        private string _columnName;

        private HJDataType _dataType = HJDataType.String;

        /// <summary>
        /// Set only by the ControlText setter; Reset and user typing leave it unchanged.
        /// </summary>
        private string _controlOldValue = "";
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public HJTextBox()
		{
			InitializeComponent();
            this.TextChanged += new EventHandler(HJTextBox_TextChanged);
            this.LostFocus += new EventHandler(HJTextBox_LostFocus);
		}

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Read only here, when the control is first created, so DefaultProperty must be set
            // before then; the theme appearances overwrite any design-time Appearance and
            // NullTextAppearance.
            if (_defaultProperty)
            {
                Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();

                appearance1.BorderColor = TextBoxStyle.NORMALBORDERCOLOR;
                appearance1.BorderColor3DBase = TextBoxStyle.NORMALBORDERCOLOR3DBASE;
                this.Appearance = appearance1;
                this.FlatMode = TextBoxStyle.FLATMODE;
                appearance2.BorderColor = TextBoxStyle.NULLTEXTBORDERCOLOR;
                appearance2.BorderColor3DBase = TextBoxStyle.NULLTEXTBORDERCOLOR3DBASE;
                this.NullTextAppearance = appearance2;
                this.BorderStyle = UIElementBorderStyle.Default;
            }
        }

        #endregion

        #region 事件
        /// <summary>
        /// Runs after every text change, including changes made by code such as Reset or
        /// CheckIsSpecialChar emptying the text; with empty checking on, emptying therefore shows
        /// the empty error at once.
        /// </summary>
        private void HJTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (this._isCheckingEmpty)
                this.CheckIsNullEmpty();
            if (_checkSpecialChar)
                CheckIsSpecialChar();
        }

        /// <summary>
        /// 检查控件内容是否为空
        /// </summary>
        /// <returns>true为空,false为不空</returns>
        public Boolean CheckIsNullEmpty()
        {
            return CheckIsNullEmpty(_emptyErrMessage);
        }

        /// <summary>
        /// 该控件内容是否为空
        /// </summary>
        /// <returns>true为空,false为不空</returns>
        public bool IsEmpty
        {
            get
            {
                // Reading this property has a side effect: it sets or clears the error icon
                // exactly as CheckIsNullEmpty does.
                return CheckIsNullEmpty();
            }
        }

        /// <summary>
        /// 检查控件Text值是否为空,为空弹出错误提示信息
        /// </summary>
        /// <param name="errMsg">错误提示信息</param>
        /// <returns>true表示为空,false表示为不空</returns>
        public Boolean CheckIsNullEmpty(String errMsg)
        {
            if (this._errorProvider == null)
                this._errorProvider = new ErrorProvider();
            // Tests base.Text with the FunctionUtility helper; in the other branch, SetError with
            // an empty string removes the icon.
            if (FunctionUtility.Instance.IsNullOrEmpty(base.Text))
            {
                this._errorProvider.SetError(this, errMsg);
                return true;
            }
            else
            {
                this._errorProvider.SetError(this, "");
                return false;
            }
        }

        /// <summary>
        /// 设置显示的错误信息
        /// </summary>
        /// <param name="errMsg">显示的错误提示信息,如果errMsg=""表示清空错误信息</param>
        public void ShowErrorMessage(String errMsg)
        {
            if (this._errorProvider == null)
                this._errorProvider = new ErrorProvider();
            this._errorProvider.SetError(this, errMsg);
        }

        /// <summary>
        /// 是否检测是否为空
        /// </summary>
        [Description("是否允许为空"),
        Browsable(true)]
        public bool IsCheckingEmpty
        {
            get { return _isCheckingEmpty; }
            set
            {
                _isCheckingEmpty = value;
                // Turning the check off also clears any error icon left from an earlier check.
                if (!value)
                    ShowErrorMessage("");
            }
        }

        /// <summary>
        /// 是否检测特殊字符
        /// </summary>
        [Description("是否检查特殊字符"),
        Browsable(true)]
        public Boolean CheckSpecialChar
        {
            get { return _checkSpecialChar; }
            set { _checkSpecialChar = value; }
        }

        /// <summary>
        /// 出错提示信息
        /// </summary>
        [Description("错误提示信息"),
        Browsable(true)]
        public string EmptyErrMessage
        {
            get { return _emptyErrMessage; }
            set { _emptyErrMessage = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion
        #region IHJBaseControl 成员

        public string ControlOldValue
        {
            get { return _controlOldValue; }
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        [Browsable(true)]
        public HJDataType DataType
        {
            get
            {
                return this._dataType;
            }
            set
            {
                this._dataType = value;
            }
        }

        [Browsable(true)]
        public string ColumnName
        {
            get
            {
                return this._columnName;
            }
            set
            {
                this._columnName = value;
            }
        }

        public void Reset()
        {
            // Goes through the Text setter, so TextChanged runs the enabled checks;
            // ControlOldValue is kept.
            this.Text = "";
        }

        public void SetReadOnly(bool flag)
        {
            this.ReadOnly = flag;
        }

        [Browsable(true)]
        public string ControlText
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
                // Recorded after Text is set, so ControlOldValue holds the value last loaded
                // through ControlText.
                this._controlOldValue = value;
            }
        }

        #endregion

        /// <summary>
        /// 是否使用默认属性
        /// </summary>
        [Browsable(true), Description("是否使用默认属性")]
        public bool DefaultProperty
        {
            get { return _defaultProperty; }
            set
            {
                _defaultProperty = value;
            }
        }

        public event HJMainUI.CommonClass.ValueChangedEventHandler CurrentValueChanged;

        protected override void OnValueChanged(object sender, EventArgs args)
        {
            base.OnValueChanged(sender, args);
            // Listeners receive the control itself, not the old or new value.
            if (CurrentValueChanged != null)
                CurrentValueChanged(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The base call raises TextChanged, so HJTextBox_TextChanged validates the text before
            // CurrentValueChanged fires.
            base.OnTextChanged(e);
            if (CurrentValueChanged != null)
                CurrentValueChanged(this);
        }

        /// <summary>
        /// Raises CurrentValueChanged on demand, without any text or value change.
        /// </summary>
        public void OnCurrentValueChanged()
        {
            if (CurrentValueChanged != null)
                CurrentValueChanged(this);
        }

        private void HJTextBox_LostFocus(object sender, System.EventArgs e)
        {
        }

        private void CheckIsSpecialChar()
        {
            // Empty text is skipped, so emptying the text below does not run the scan again on
            // re-entry.
            if (this.Text != string.Empty)
            {
                for (int i = 0; i < UNLAWFUL.Length; i++)
                {
                    // Stops at the first forbidden character found: shows a message, empties the
                    // text and returns focus; e.g. "a&b" becomes "".
                    if (this.Text.IndexOf(UNLAWFUL.ToCharArray()[i]) != -1)
                    {
                        MessageBox.Show("不能含有以下非法字符\r\n$;<>~＜＞\\^&", "输入不正确");
                        this.Text = string.Empty;
                        this.Focus();
                        break;
                    }
                }
            }
        }
    }
}

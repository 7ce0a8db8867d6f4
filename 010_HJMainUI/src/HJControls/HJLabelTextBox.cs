/*
 * Shows a caption beside a text box inside one fixed-height user control, and reports edits and
 * empty-input errors to its host. OnPaint draws the caption at the left. SetControlStyle measures
 * the caption and sizes the inner HJTextBox to fill the rest of the width. It runs when the
 * control is created and whenever Subject changes, and OnResize reapplies the width afterwards.
 * Edits in the inner box are forwarded through CurrentValueChanged. CheckIsNullEmpty and
 * ShowErrorMessage share one ErrorProvider, which is created the first time either of them needs
 * it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon.DataAccess;
using System.Data;
using HJCommon;

namespace HJMainUI.HJControls
{
    public class HJLabelTextBox : System.Windows.Forms.UserControl, IHJBaseControl
    {
        private System.ComponentModel.Container components = null;
        private string _subject = "";
        /// <summary>
        /// Caption size from the last measurement; it stays Empty until SetControlStyle has run
        /// once, and OnResize checks for that.
        /// </summary>
        private System.Drawing.Size size = System.Drawing.Size.Empty;
        private System.Windows.Forms.ErrorProvider _errorProvider = null;
        private bool _nAllowEmpty = false;
        private bool _checkSpecialChar = false;
        /// <summary>
        /// Default message used by the parameterless CheckIsNullEmpty; it is read from resources
        /// when the control is constructed.
        /// </summary>
        private string _errorMsg = ResourceHelper.Instance.GetString("NotAllowNull");
        private HJTextBox textBoxInput;
        private HJDataType _dataType = HJDataType.String;
        private string _columnName;
        private string _controlOldValue = "";
        public HJLabelTextBox()
        {
            // 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();
            this.Height = 19;
            // FixedHeight stops the user from stretching the control's height, so it keeps the 19
            // pixels set on the line above.
            base.SetStyle(System.Windows.Forms.ControlStyles.FixedHeight, true);
            this.UpdateStyles();
            // The handler is attached after InitializeComponent, so setting the designer's initial
            // text does not raise CurrentValueChanged.
            textBoxInput.TextChanged +=new EventHandler(textBoxInput_TextChanged);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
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

        #region 组件设计器生成的代码
        protected override void OnCreateControl()
        {
            base.OnCreateControl ();

            SetControlStyle();
        }

        /// <summary>
        /// Worked example: if the caption measures 60 pixels wide and the control is 150 wide, the
        /// text box is placed at x = 56 and given width 150 - 60 + 2 = 92, overlapping the
        /// caption's measured box by a few pixels.
        /// </summary>
        private void SetControlStyle()
        {
            Graphics g = this.CreateGraphics();
            SizeF textSize = g.MeasureString(_subject, this.Font);
            size = textSize.ToSize();
            Point location = new Point(size.Width - 4, 0);
            textBoxInput.Location = location;
            textBoxInput.Width = this.Width - size.Width + 2;
        }

        [Description("显示文字")]
        [Browsable(true)]
        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
                // Re-measures at once so the text box moves when the caption changes after
                // creation, and Invalidate repaints the new caption.
                SetControlStyle();
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("文本输入值")]
        public string InputText
        {
            get { return textBoxInput.Text; }
            set { textBoxInput.Text = value; }
        }

        public bool CheckIsNullEmpty()
        {
            return this.CheckIsNullEmpty(_errorMsg);
        }

        /// <summary>
        /// Returns true when the trimmed text is empty and shows errMsg beside the control.
        /// Otherwise it clears the error icon, so calling it again after the user types removes a
        /// stale error.
        /// </summary>
        public bool CheckIsNullEmpty(string errMsg)
        {
            if (_errorProvider == null) _errorProvider = new ErrorProvider();

            if (FunctionUtility.Instance.IsNullOrEmpty(textBoxInput.Text.Trim()))
            {
                _errorProvider.SetError(this, errMsg);
                return true;
            }
            else
            {
                _errorProvider.SetError(this, "");
                return false;
            }
        }

        [Description("是否允许为空")]
        [Browsable(true)]
        public bool NAllowEmpty
        {
            get
            {
                return _nAllowEmpty;
            }
            set
            {
                _nAllowEmpty = value;
            }
        }

        [Description("是否检查特殊字符")]
        [Browsable(true)]
        public bool CheckSpecialChar
        {
            get
            {
                return _checkSpecialChar;
            }
            set
            {
                _checkSpecialChar = value;
            }
        }

        [Description("错误提示信息")]
        [Browsable(true)]
        public string ErrorMsg
        {
            get
            {
                return _errorMsg;
            }
            set
            {
                _errorMsg = value;
            }
        }

        /// <summary>
        /// Shows any message, for example from a check done by the caller, on the same
        /// ErrorProvider used by CheckIsNullEmpty.
        /// </summary>
        public void ShowErrorMessage(string errMsg)
        {
            if (_errorProvider == null) _errorProvider = new ErrorProvider();
            _errorProvider.SetError(this, errMsg);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                // Draws at y = 4 so the caption lines up roughly with the text inside the text
                // box.
                g.DrawString(this._subject, Font, brush, 0, 4);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Skipped before the first measurement, because the width formula needs the caption
            // width.
            if (size != Size.Empty)
            {
                textBoxInput.Width = this.Width - size.Width + 2;
                Invalidate();
            }
        }
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            textBoxInput = new HJTextBox();
            ((System.ComponentModel.ISupportInitialize)(textBoxInput)).BeginInit();
            this.SuspendLayout();
            //
            // textBoxInput
            //
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            textBoxInput.Appearance = appearance13;
            textBoxInput.CheckSpecialChar = false;
            textBoxInput.ColumnName = null;
            textBoxInput.ControlText = "hjTextBox1";
            textBoxInput.DataType = HJDataType.String;
            textBoxInput.DefaultProperty = true;
            textBoxInput.Dock = System.Windows.Forms.DockStyle.Right;
            textBoxInput.EmptyErrMessage = "该项不允许为空！";
            textBoxInput.IsCheckingEmpty = false;
            textBoxInput.Location = new System.Drawing.Point(4, 0);
            textBoxInput.Name = "textBoxInput";
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            appearance14.BorderColor3DBase = System.Drawing.SystemColors.Control;
            textBoxInput.NullTextAppearance = appearance14;
            textBoxInput.Size = new System.Drawing.Size(146, 21);
            textBoxInput.TabIndex = 0;
            textBoxInput.Text = "hjTextBox1";
            //
            // HJLabelTextBox
            //
            this.Controls.Add(textBoxInput);
            this.Name = "HJLabelTextBox";
            this.Size = new System.Drawing.Size(150, 22);
            ((System.ComponentModel.ISupportInitialize)(textBoxInput)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region IHJBaseControl 接口
        public event HJMainUI.CommonClass.ValueChangedEventHandler CurrentValueChanged;
        public string ControlOldValue
        {
            get { return _controlOldValue; }
        }

        [Browsable(true)]
        public HJDataType DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value;
            }
        }

        [Browsable(true)]
        public string ColumnName
        {
            get
            {
                return _columnName;
            }
            set
            {
                _columnName = value;
            }
        }

        public void Reset()
        {
            textBoxInput.Text = "";
        }

        public void SetReadOnly(bool flag)
        {
            textBoxInput.ReadOnly = flag;
        }

        [Browsable(true)]
        public string ControlText
        {
            get
            {
                return textBoxInput.Text;
            }
            set
            {
                textBoxInput.ControlText = value;
                _controlOldValue = value;
            }
        }

        #endregion

        private void textBoxInput_TextChanged(object sender, System.EventArgs e)
        {
            // The argument passed is the inner text box, not this control.
            if (CurrentValueChanged != null)
                CurrentValueChanged(textBoxInput);
        }
    }
}

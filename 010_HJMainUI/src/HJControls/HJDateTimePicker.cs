/*
 * Extends the Infragistics date editor so a form can tie it to a column name and data type, read
 * and write its value as a string, and hear about value changes through CurrentValueChanged. The
 * constructor turns off theme support and blanks the prompt character. When the control is first
 * created, OnCreateControl applies the shared date-picker colours unless DefaultProperty was
 * cleared beforehand. Only ControlText's setter updates ControlOldValue.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HJMainUI.CommonClass;
using Microsoft.Win32;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJDateTimePicker 的摘要说明。
	/// </summary>
    public class HJDateTimePicker : Infragistics.Win.UltraWinEditors.UltraDateTimeEditor, IHJBaseControl
	{
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Read only in OnCreateControl, which runs once when the control is first created, so it
        /// must be set false before then to keep the designer's own appearance.
        /// </summary>
        private bool _defaultProperty = true;
	
		public HJDateTimePicker()
		{
			InitializeComponent();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			if (_defaultProperty)
			{
				// Appearance
				Infragistics.Win.Appearance defaultAppearance = new Infragistics.Win.Appearance();
				defaultAppearance.BorderColor = SystemThemes.DateTimePickerStyle.NORMALBORDERCOLOR;
				defaultAppearance.BorderColor3DBase = SystemThemes.DateTimePickerStyle.NORMALBORDER3DBASECOLOR;
				this.Appearance = defaultAppearance;
				// ButtonAppearance
				Infragistics.Win.Appearance buttonAppearance = new Infragistics.Win.Appearance();
				buttonAppearance.BackColor = SystemThemes.DateTimePickerStyle.BUTTONBACKCOLOR;
				buttonAppearance.BackColor2 = SystemThemes.DateTimePickerStyle.BUTTONBACKCOLOR2;
				buttonAppearance.BackGradientStyle = SystemThemes.DateTimePickerStyle.BUTTONBACKGRADIENTSTYLE;
				this.ButtonAppearance = buttonAppearance;
                // FlatMode
                this.FlatMode = false;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.PromptChar = ' ';
			// SupportThemes
			// 不支持系统的控件样式（若设为支持，则无法设置单个控件的样式）
			this.SupportThemes = false;
        }

        private string _columnName;
        private HJDataType _dataType = HJDataType.String;
        /// <summary>
        /// Holds the last string that parsed in ControlText's setter; it starts as "" and is left
        /// unchanged when a parse fails.
        /// </summary>
        private string _controlOldValue = "";
        public string ControlOldValue
        {
            get{return _controlOldValue;}
        }
		[Browsable(true)]
		public HJDataType DataType
		{
			get
			{return _dataType;}
			set
			{_dataType=value;}
		}

		[Browsable(true)]
		public string ColumnName
		{
			get{return _columnName;}
			set{_columnName=value;}
		}
		public void Reset()
		{
			this.ResetText();
		}
		
		public void SetReadOnly(bool flag)
		{
			this.ReadOnly = flag;
		}


        /// <summary>
        /// 获取和设置控件的值。
        /// </summary>
        [Browsable(true)]
        public string ControlText
        {
            get
            {
                // Value is typed as object and is null when the editor holds no value, which
                // gives ""; otherwise the text returned comes from the current culture's date format.
                return this.Value == null ? "" : this.Value.ToString();
            }
            set
            {
                // Any parse failure, including a null value, on which DateTime.Parse throws, falls
                // back to today's date. For example, "abc" throws FormatException, the editor
                // shows today and ControlOldValue keeps its previous string.
                try
                {
                    this.Value = DateTime.Parse(value);
                    _controlOldValue = value;
                }
                catch
                {
                    this.Value = DateTime.Today;
                }
            }
        }

        public event ValueChangedEventHandler CurrentValueChanged;
        /// <summary>
        /// Raises CurrentValueChanged after the base handling, passing this control as the only
        /// argument. With no subscriber nothing more happens.
        /// </summary>
        protected override void OnValueChanged(object sender, EventArgs args)
        {
            base.OnValueChanged(sender, args);
            if (CurrentValueChanged != null)
            {
                CurrentValueChanged(this);
            }
        }

        [Browsable(true), Description("是否使用默认属性")]
        public bool DefaultProperty
        {
            get { return _defaultProperty; }
            set { _defaultProperty = value; }
        }
	}
}

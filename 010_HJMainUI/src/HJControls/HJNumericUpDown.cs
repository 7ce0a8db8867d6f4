/*
 * A NumericUpDown that carries a column name and data type and exposes its value as text through
 * ControlText. Setting ControlText parses the string into Value and keeps that string as
 * ControlOldValue. A single CurrentValueChanged callback is raised from both value and text
 * changes, passing only the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HJMainUI.CommonClass;
namespace HJMainUI.HJControls
{
	public class HJNumericUpDown : NumericUpDown, IHJBaseControl
	{
		private System.ComponentModel.Container components = null;
		private string _columnName;
		/// <summary>
		/// Stays String until set, whatever the numeric content.
		/// </summary>
		private HJDataType _dataType  = HJDataType.String;
        private ValueChangedEventHandler _currentValueChanged;

		public HJNumericUpDown()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
        }
		#endregion
        /// <summary>
        /// Starts empty and is updated only by the ControlText setter, not by spin-button or typed
        /// edits.
        /// </summary>
        private string _controlOldValue="";
        public string ControlOldValue
        {
            get { return _controlOldValue; }
        }
		[Browsable(true)]
		public HJDataType DataType
		{
			get{return _dataType; }
			set{ _dataType = value; }
		}
		[Browsable(true)]
		public string ColumnName
		{
			get { return _columnName; }
			set { _columnName = value; }
		}

		public void Reset()
		{
			this.Text = "";
			// Clearing Text and then setting Value can each raise CurrentValueChanged.
			this.Value = this.Minimum;
		}

		public void SetReadOnly(bool flag)
		{
			this.Enabled = !flag;
		}
		[Browsable(true)]
		public string ControlText
		{
			get{ return this.Value.ToString(); }
			set
			{
				// Non-numeric text throws FormatException, and a value outside Minimum..Maximum
				// throws from Value, so in both cases _controlOldValue keeps its previous string.
				this.Value = decimal.Parse(value);
                _controlOldValue = value;
			}
		}
        /// <summary>
        /// 数值修改事件
        /// </summary>
        public event ValueChangedEventHandler CurrentValueChanged
        {
            // Synchronized locks on the instance while the handler list changes.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { _currentValueChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { _currentValueChanged -= value; }
        }
        protected override void OnValueChanged(System.EventArgs e)
        {
            base.OnValueChanged(e);
            if (_currentValueChanged != null)
            {
                _currentValueChanged(this);
            }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Because both overrides notify, one change can reach handlers twice.
            if (_currentValueChanged != null)
            {
                _currentValueChanged(this);
            }
        }
    }
}

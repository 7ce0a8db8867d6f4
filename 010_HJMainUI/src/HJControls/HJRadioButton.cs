/*
 * A radio button that binds to a data column through IHJBaseControl. ColumnName and DataType are
 * stored settings. ControlText converts between the check state and a string. CurrentValueChanged
 * tells listeners whenever Checked changes. Setting ControlText also records the resulting state
 * as the old value, so later edits can be compared with what was loaded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HJMainUI.SystemThemes;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJRadioButton 的摘要说明。
	/// </summary>
	public class HJRadioButton : System.Windows.Forms.RadioButton,IHJBaseControl
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string _columnName;

		/// <summary>
		/// ControlText must equal this string for the button to be checked. Any other value
		/// unchecks it.
		/// </summary>
		private string checkedValue="true";
		[System.ComponentModel.Description("选中数值")]
		[System.ComponentModel.Browsable(true)]
		public string CheckedValue
		{
			get
			{
				return this.checkedValue;
			}
			set
			{
				this.checkedValue=value;
			}
		}

		public HJRadioButton()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			this.BackColor = RadioButtonStyle.BACKCOLOR;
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
			components = new System.ComponentModel.Container();
		}
		#endregion

		private HJDataType _dataType = HJDataType.String;

		/// <summary>
		/// This holds the state last loaded through ControlText as "true" or "false". User clicks
		/// don't update it.
		/// </summary>
		private string _controlOldValue="";
		public string ControlOldValue
		{
			get
			{
				return _controlOldValue;
			}
		}
		[System.ComponentModel.Browsable(true)]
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

		[System.ComponentModel.Browsable(true)]
		public string ColumnName
		{
			get
			{
				return  _columnName;
			}
			set
			{
				_columnName = value;
			}
		}

		public void Reset()
		{
			this.Checked = false;
		}

		public void SetReadOnly(bool flag)
		{
			// Read-only is shown by disabling the control, which also blocks clicks.
			this.Enabled = !flag;
		}

		

		[System.ComponentModel.Browsable(true)]
		public string ControlText
		{
			get
			{
				// The getter returns "true" or "false", never CheckedValue. With CheckedValue "1",
				// setting "1" and reading back gives "true".
				if(this.Checked)
					return "true";
				else
					return "false";
			}
			set
			{
				// A null value throws on ToString. With CheckedValue "Y", "Y" checks the button
				// and stores "true", while "N" or "" unchecks it and stores "false".
				if(value.ToString().Equals(this.checkedValue.ToString()))
				{
					this.Checked = true;
                    this._controlOldValue = "true";
				}
				else
				{
					this.Checked =  false;
                    this._controlOldValue = "false";
				}
			}
		}

		private CommonClass.ValueChangedEventHandler valueChangedHandler;
		public event CommonClass.ValueChangedEventHandler CurrentValueChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.valueChangedHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.valueChangedHandler -= value;
			}
		}

		/// <summary>
		/// Listeners are called after the base event, both on checking and on unchecking. This
		/// includes changes made through ControlText and Reset. The control itself is passed as the
		/// argument.
		/// </summary>
		protected override void OnCheckedChanged( EventArgs e)
		{
			base.OnCheckedChanged (e);
			if(this.valueChangedHandler != null)
				this.valueChangedHandler( this);
		}
	}
}

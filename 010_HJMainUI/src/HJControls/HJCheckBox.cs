/*
 * A check box for data-bound forms that exchanges its state as text. Writing ControlText compares
 * the text with CheckedValue, sets Checked to match, and records "true" or "false" as the old
 * value. Reading ControlText returns "true" or "false" from the current state. Any change of
 * Checked, whether from code or the user, raises CurrentValueChanged after the base CheckedChanged
 * event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HJMainUI;
using HJMainUI.CommonClass;
namespace HJMainUI.HJControls
{
	/// <summary>
	/// CheckBox 的摘要说明。
	/// </summary>
	public class HJCheckBox : System.Windows.Forms.CheckBox,IHJBaseControl
	{
		private string _columnName ;
		private ValueChangedEventHandler ah ;
        /// <summary>
        /// Text that means checked when assigned through ControlText; the match is an exact,
        /// case-sensitive string compare.
        /// </summary>
        private string checkedValue = "true";

        [System.ComponentModel.DescriptionAttribute("是否使用默认属性")]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool DefaultProperty
        {
            get { return _defaultProperty; }
            set { _defaultProperty = value; }
        }
        bool _defaultProperty = true;

		/// <summary>
		/// The theme back color is applied only at creation, so DefaultProperty must be set before
		/// the control is created to take effect.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
            if (_defaultProperty)
                this.BackColor =  HJMainUI.SystemThemes.CheckBoxStyle.BACKCOLOR;
		}


		private HJDataType _dataType = HJDataType.String;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJCheckBox()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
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

        /// <summary>
        /// Only the ControlText setter writes this, so user clicks and Reset leave it unchanged.
        /// ControlValue and ControlOldValue both return it.
        /// </summary>
        string _controlOldValue = "";

        public string ControlValue
        {
            get { return _controlOldValue; }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public HJDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value;}
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value;}
        }
		#endregion		

		public void Reset()
		{
			this.Checked = false;
		}

		#region IHJBaseControl 成员

		public void SetReadOnly(bool flag)
		{
			this.Enabled = !flag;
		}

		#endregion

        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DescriptionAttribute("选中数值")]
        public string CheckedValue
        {
            get { return checkedValue; }
            set { checkedValue = value; }
        }

		#region IHJBaseControl 成员

        [System.ComponentModel.BrowsableAttribute(true)]
		public string ControlText
		{
			// Reports the state, not CheckedValue: with CheckedValue "1", assigning "1" and then
			// reading gives "true".
			get
			{
				if(this.Checked)
					return "true";
				else
					return "false";
			}
			set
			{
                _controlOldValue = value;
                if (value.ToString().Equals(checkedValue.ToString()))
                {
                    // Setting Checked raises CurrentValueChanged here if the state changes, so
                    // handlers run before _controlOldValue is set on the next line.
                    this.Checked = true;
                    _controlOldValue = "true";
                }
                else
                {
                    this.Checked = false;
                    _controlOldValue = "false";
                }
			}
		}

        public string ControlOldValue
        {
            get { return _controlOldValue; }
        }

		#endregion


		#region IHJBaseControl 成员

		/// <summary>
		/// 数值发生变更时的事件
		/// </summary>
		public event ValueChangedEventHandler CurrentValueChanged
		{
			// Synchronized locks on this instance, so adds and removes from different threads do
			// not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{

				ah += value ; 
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				ah -= value ; 
			}
		}

		#endregion

		/// <summary>
		/// Handlers attached through CurrentValueChanged get only the sender; they read the new
		/// state from the control itself.
		/// </summary>
		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged (e);
			if(ah != null)
				ah(this)  ;
		}
	}
}

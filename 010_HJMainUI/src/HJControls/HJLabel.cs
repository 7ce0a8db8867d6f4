/*
 * A label that implements IHJBaseControl, so forms can treat it like their other bound controls.
 * It carries a bound column name and data type, keeps the last text set through ControlText as its
 * old value, and raises CurrentValueChanged whenever its text changes. Unless DefaultProperty is
 * turned off, it takes the shared label background color when it is created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HJMainUI.CommonClass;
using HJMainUI.SystemThemes;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJLabel 的摘要说明。
	/// </summary>
	public class HJLabel : Infragistics.Win.Misc.UltraLabel ,IHJBaseControl
	{
		#region Protected Member
		private string _columnName;
		#endregion

		#region 私有变量
		private System.ComponentModel.Container components = null;
		private bool _defaultProperty = true;
		private HJDataType _dataType = HJDataType.String;

		#endregion

		public HJLabel()
		{
			InitializeComponent();
		}  

		#region OnCreateControl
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Runs after the base handler, so the style color is the last one assigned and
			// replaces any design-time color.
			if(_defaultProperty)
				this.BackColor = LableStyle.BACKCOLOR;
		}
		#endregion

		#region Dispose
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
		#endregion

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
		}
		#endregion

		#region IHJBaseControl 成员

		#region ControlOldValue 获取控件初始值
		/// <summary>
		/// Only the ControlText setter updates it; setting Text directly or calling Reset leaves it
		/// unchanged.
		/// </summary>
		private string _controlOldValue = "";
		public string ControlOldValue
		{
			get { return this._controlOldValue; } 
		}
		#endregion

		#region DataType 设置或者读取控件DataType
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
		#endregion

		#region ColumnName 设置或者读取控件所绑定的字段名称
		[Browsable(true)]
		public string ColumnName
		{
			get {return this._columnName;}
			set {this._columnName = value;}
		}
		#endregion

		#region Reset 控件复位
		/// <summary>
		/// 接口方法 控件复位
		/// </summary>
		public void Reset()
		{
			// Clearing the text raises CurrentValueChanged through OnTextChanged.
			this.Text = "";
		}
		#endregion

		#region SetReadOnly 设置控件只读
		/// <summary>
		/// 接口方法 设置控件成只读
		/// </summary>
		/// <param name="flag">是否只读</param>
		public void SetReadOnly(bool flag)
		{
			// Read-only is expressed by disabling the control rather than through a separate flag.
			this.Enabled = !flag;
		}
		#endregion

		#region ControlText 设置或者读取控件的文本[Text]
		[Browsable(true)]
		public string ControlText
		{
			get {return this.Text;}
			set 
			{
				this.Text = value;
                // The same value becomes the old value, so ControlOldValue matches the text right
                // after this setter.
                this._controlOldValue = value;
			}
		}
		#endregion

        #region 值改变后事件
        /// <summary>
        /// Backing delegate for the custom add and remove accessors below; it stays null while
        /// nothing is subscribed.
        /// </summary>
        private ValueChangedEventHandler _currentValueChanged;

        /// <summary>
        /// 值改变后事件
        /// </summary>
        public event ValueChangedEventHandler CurrentValueChanged
        {
            add { this._currentValueChanged += value; }
            remove { this._currentValueChanged -= value; }
        }

        #endregion

        #region 值改变激发事件，用于动态显示插件
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Fires for every text change, whether made through Text, ControlText or Reset, and
            // passes the label itself.
            if (this._currentValueChanged != null)
                this._currentValueChanged(this);
        }
        #endregion

        #region DefaultProperty 是否使用窗体的默认属性 当为false时 窗体不设置对象的默认属性
		/// <summary>
		/// 是否使用默认属性
		/// </summary>
		[Browsable(true),Description("是否使用默认属性")]
		public bool DefaultProperty
		{
			get
			{
				return this._defaultProperty;
			}
			set
			{
				this._defaultProperty = value;
			}
		}
		#endregion

		#endregion
	}
}

/*
 * A toolbar button tool created under a given key that also carries an IsSpliter flag, false by
 * default; nothing in this class reads the flag.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;


namespace HJMainUI.HJControls
{
	public class HJChildMenuItem : Infragistics.Win.UltraWinToolbars.ButtonTool
	{ 
		private bool _isSpliter = false;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        public HJChildMenuItem(string key):base(key)
		{
			InitializeComponent();

		}

		public bool IsSpliter {
			get { return _isSpliter; }
			set { _isSpliter = value; }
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

	}
}
